/*
 * Starts the unlock-all purchase and reports the outcome through vehicleselection1.instance. On
 * payment it completes the unlock, stores Purchase = 1 and shows the success panel; otherwise it
 * shows the failure panel.
 */
using UnityEngine;
using Billing;

/// <summary>
/// The unlock-all purchase, on the vehicle selection's object.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public void BuyUnlockAll()
    {
        Store.Purchase("unlockall", paid =>
        {
            if (paid)
            {
                vehicleselection1.instance.PurchaseComplete();
                PlayerPrefs.SetInt("Purchase", 1);
                vehicleselection1.instance.paymentsuccess.SetActive(true);
            }
            else
            {
                vehicleselection1.instance.paymentfailed.SetActive(true);
            }
        });
    }
}
