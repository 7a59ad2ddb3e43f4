/*
 * Runs the vehicle selection screen. The left and right handlers move a wrapping index over
 * vehicleList and show the matching model, spec panel and price, while Update redraws the earnings
 * text, arrow buttons and lock state every frame from PlayerPrefs. Ownership lives in the keys
 * "Vehicle1" to "Vehicle6", where 1 means owned, and coins live in "TotalEarning"; buying deducts
 * the price and sets the key. The next and back buttons show a loading overlay and switch panels
 * after a delay, and next also saves the chosen index as "Vehicle" (one-based) and "texture"
 * (zero-based).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class vehicleselection1 : MonoBehaviour
{
    public AudioClip click, SettingsClick;
    private Camera mainCamera;
    /// <summary>
    /// setLocks recomputes this every frame: it is true when the shown vehicle is not yet owned,
    /// and the purchase branches also set it right after a purchase.
    /// </summary>
    private bool isLocked = false;
    public Text totalEarningTxt, vehiclepricetxt;    
    public Vector3 cameraOffset;
    public GameObject lockedImage;
    /// <summary>
    /// This is the index of the shown vehicle; vehicleList, vehicles, Car_Specs and vehicleprice
    /// are all read at this index, so they must line up entry for entry.
    /// </summary>
    public int activeObjectIdx = 0;
    public GameObject rightButton, leftButton;
    public GameObject[] vehicleList;
    public GameObject[] vehicles;
    public int[] vehicleprice;
    /// <summary>
    /// These prices are checked and deducted for indices 1 to 5, while vehicleprice is only
    /// displayed as text.
    /// </summary>
    public int Vehicle2Price, Vehicle3Price, Vehicle4Price, Vehicle5Price, Vehicle6Price;
    
    public GameObject unlockDialog, insuficientCash;
    
    public Transform[] Car_Specs;
    public GameObject vehcicleselectionPanel, mainMenuPanel, LevelSelectionPanel;
    //scripts
    public GameObject loading, mainMenuScript, LevelSelectionScript, vehicleSelectionScript;

    public GameObject buyBtn,backbutton,unlockkallbtn;
    public GameObject rewardsuccess, rewardfailed;
    public GameObject paymentsuccess, paymentfailed;
   

    public static vehicleselection1 instance;

    void Awake ()
    {
        instance = this;
        mainCamera = Camera.main;


        totalEarningTxt.text = " $ " + PlayerPrefs.GetInt("TotalEarning");
        isLocked = false;
        // The first vehicle is marked owned on every load, so index 0 never shows as locked.
        PlayerPrefs.SetInt("Vehicle1", 1);
        
        PlayerPrefs.SetInt("texture", activeObjectIdx);


    }

    void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

    void SettingsClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(SettingsClick);
    }


    /// <summary>
    /// Marks vehicles 2 to 6 owned in one step and hides the unlock-all button, without deducting
    /// any coins.
    /// </summary>
    public void PurchaseComplete()
    {
        PlayerPrefs.SetInt("Vehicle2", 1);
        PlayerPrefs.SetInt("Vehicle3", 1);
        PlayerPrefs.SetInt("Vehicle4", 1);
        PlayerPrefs.SetInt("Vehicle5", 1);
        PlayerPrefs.SetInt("Vehicle6", 1);
        

       

       
        unlockkallbtn.SetActive(false);

    }
    void OnEnable()
    {
        // Hides the unlock-all button each time the screen is enabled if "Purchase" reads 1; this
        // class never writes that key.
        if (PlayerPrefs.GetInt("Purchase") == 1)
        {
            unlockkallbtn.SetActive(false);
        }
    }
        void Update ()
    {
        totalEarningTxt.text = PlayerPrefs.GetInt("TotalEarning") + "$";

        // The bounds are 0 and the last index, so with six vehicles, index 5 hides the right arrow
        // and index 0 hides the left.
        setLeftRightButtons(activeObjectIdx, 0, (vehicleList.Length - 1));

        setLocks();
    }
    public void LeftFun()
    {
        SettingsClickSound();
        activeObjectIdx--;
        // Stepping left from 0 wraps to the last index, for example 5 with six vehicles.
        if (activeObjectIdx < 0)
        {
            activeObjectIdx = (vehicleList.Length - 1);
        }

     setAllGameObjectFalse(vehicleList);
     setGameObjectActive(vehicleList, activeObjectIdx);
     // The price text comes from vehicleprice, not from the VehicleNPrice fields that
     // unlockFunction charges.
     vehiclepricetxt.text = vehicleprice[activeObjectIdx] + "$"; 
     }
	
	public void RightFun()
    {
        Debug.Log(activeObjectIdx);
        SettingsClickSound();
        activeObjectIdx++;
        // Stepping right past the last index wraps back to 0.
        if ((activeObjectIdx) >= vehicleList.Length)
        {
            activeObjectIdx = 0;
        }
		setAllGameObjectFalse(vehicleList);
        setGameObjectActive(vehicleList, activeObjectIdx);
        vehiclepricetxt.text = vehicleprice[activeObjectIdx] + "$";
      
    }
    
    /// <summary>
    /// All three checks run in order, so with a single vehicle (min = max = 0) the last one wins:
    /// the right arrow is hidden and the left is shown.
    /// </summary>
    void setLeftRightButtons(int number, int min, int max)
    {
        if ((number != min) && (number != max))
        {
            rightButton.SetActive(true); leftButton.SetActive(true);
        }
        if (number == min)
        {
            leftButton.SetActive(false); rightButton.SetActive(true);
        }
        if (number == max)
        {
            rightButton.SetActive(false); leftButton.SetActive(true);
        }
    }

    public void showAd()
    {
         CallingAdds.instance.UnityRewarded();   
    }

    public void GiveReward()
    {
        // Adds 300 to the stored coins, so 150 becomes 450; the earnings text picks this up on the
        // next Update.
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 300);
    }
    void showDialogs()
    {
        // Opens the purchase only for an unowned vehicle the coins cover; every other case,
        // including index 0 or a vehicle already owned, shows the insufficient-cash dialog.
        if ((activeObjectIdx == 1) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle2Price) && (PlayerPrefs.GetInt("Vehicle2") == 0))
        {
            unlockFunction();
        }
        else if ((activeObjectIdx == 2) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle3Price) && (PlayerPrefs.GetInt("Vehicle3") == 0))
        {
            unlockFunction();
        }
        else if ((activeObjectIdx == 3) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle4Price) && (PlayerPrefs.GetInt("Vehicle4") == 0))
        {
            unlockFunction();
        }
        else if ((activeObjectIdx == 4) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle5Price) && (PlayerPrefs.GetInt("Vehicle5") == 0))
        {
            unlockFunction();
        }
        else if ((activeObjectIdx == 5) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle6Price) && (PlayerPrefs.GetInt("Vehicle6") == 0))
        {
            unlockFunction();
        }
        else
        {
            insuficientCash.SetActive(true);
        }
    }
    /// <summary>
    /// Buys only an unowned vehicle that the coins cover. E.g. 1000 coins, Vehicle3Price 600 at
    /// index 2 leaves 400 and sets "Vehicle3" to 1.
    /// </summary>
    void unlockFunction()
    {
        if ((activeObjectIdx == 1) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle2Price) && (PlayerPrefs.GetInt("Vehicle2") == 0))
        {
            // The balance is read again just before subtracting, so the deduction matches the
            // check above; each branch tests a different index, so at most one runs per call.
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle2Price);
            PlayerPrefs.SetInt("Vehicle2", 1);
            buyBtn.SetActive(false);
            isLocked = true;
        }
        if ((activeObjectIdx == 2) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle3Price) && (PlayerPrefs.GetInt("Vehicle3") == 0))
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle3Price);
            PlayerPrefs.SetInt("Vehicle3", 1);
            buyBtn.SetActive(false);
            isLocked = true;
        }
        if ((activeObjectIdx == 3) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle4Price) && (PlayerPrefs.GetInt("Vehicle4") == 0))
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle4Price);
            PlayerPrefs.SetInt("Vehicle4", 1);
            buyBtn.SetActive(false);
            isLocked = true;
        }
        if ((activeObjectIdx == 4) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle5Price) && (PlayerPrefs.GetInt("Vehicle5") == 0))
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle5Price);
            PlayerPrefs.SetInt("Vehicle5", 1);
            isLocked = true;
        }
        if ((activeObjectIdx == 5) && (PlayerPrefs.GetInt("TotalEarning") >= Vehicle6Price) && (PlayerPrefs.GetInt("Vehicle6") == 0))
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle6Price);
            PlayerPrefs.SetInt("Vehicle6", 1);
            isLocked = true;
        }
    }

    void setLocks()
    {  
        // Each frame starts from the unlocked state and then shows the buy button and lock image
        // again only if the current index's key reads 0.
        buyBtn.SetActive(false);
        lockedImage.SetActive(false);
        isLocked = false;

        if (activeObjectIdx == 0)
        {
         if (PlayerPrefs.GetInt("Vehicle1") == 0)
            {
                buyBtn.SetActive(true);
                lockedImage.SetActive(true);
                isLocked = true;
            }
        }
        if (activeObjectIdx == 1)
        {
            if (PlayerPrefs.GetInt("Vehicle2") == 0)
            {
                buyBtn.SetActive(true);
                lockedImage.SetActive(true);
                isLocked = true;
            }
        }
        if (activeObjectIdx == 2)
        {
            if (PlayerPrefs.GetInt("Vehicle3") == 0)
            {
                buyBtn.SetActive(true);
                lockedImage.SetActive(true);
                isLocked = true;
            }
        }
        if (activeObjectIdx == 3)
        {
            if (PlayerPrefs.GetInt("Vehicle4") == 0)
            {
                buyBtn.SetActive(true);
                lockedImage.SetActive(true);
                isLocked = true;
            }
        }
        if (activeObjectIdx == 4)
        {
            if (PlayerPrefs.GetInt("Vehicle5") == 0)
            {
                buyBtn.SetActive(true);
                lockedImage.SetActive(true);
                isLocked = true;
            }
        }
        if (activeObjectIdx == 5)
        {
            if (PlayerPrefs.GetInt("Vehicle6") == 0)
            {
                buyBtn.SetActive(true);
                lockedImage.SetActive(true);
                isLocked = true;
            }
        }
        
    }
    /// <summary>
    /// Car_Specs and vehicles are indexed by mlist's length, so both need at least as many entries
    /// as mlist, or this throws IndexOutOfRangeException.
    /// </summary>
    void setAllGameObjectFalse(GameObject[] mlist)
    {
        for (int i = 0; i < mlist.Length; i++)
        {
            mlist[i].gameObject.SetActive(false);
            Car_Specs[i].gameObject.SetActive(false);
            vehicles[i].SetActive(false);
        }
    }
    /// <summary>
    /// This is called after setAllGameObjectFalse, so exactly one model, spec panel and vehicle
    /// object end up active, all at index n.
    /// </summary>
    void setGameObjectActive(GameObject[] mlist, int n)
    {
        Car_Specs[n].gameObject.SetActive(true);
        mlist[n].gameObject.SetActive(true);
        vehicles[n].SetActive(true);
    }
    //Buttons Functions
    public void BackButtonFun()
    {
        playClickSound();
        loading.SetActive(true);
        // The loading overlay stays up for the six-second wait in waitforback before the panels
        // switch.
        StartCoroutine(waitforback());
       
      
    }
   
    public void CashOKBtnFun()
    {
        playClickSound();
        insuficientCash.SetActive(false);
    }
 
    public void UnlockYesFun()
    {
        playClickSound();
        // For a locked vehicle this goes through showDialogs, which buys it if the coins cover it.
        // For an unlocked one the key already reads 1, so every check in unlockFunction fails, and
        // only the text refresh and dialog close take effect.
        if (isLocked)
        {
            showDialogs();
        }
        else
        {
            unlockFunction();
            totalEarningTxt.text = " " + PlayerPrefs.GetInt("TotalEarning") + " $";
            unlockDialog.SetActive(false);
        }
    }
    public void UnlockNoBtn()
    {
        playClickSound();
        unlockDialog.SetActive(false);
    }
    public void NextBtnFun()
    {
        // AdmobScript.bannerView must be non-null here, or this throws before the click sound
        // plays.
        AdmobScript.bannerView.Hide();
        playClickSound();
        if (isLocked)
        {
           // A locked vehicle cannot be taken forward; the press becomes a purchase attempt
           // through showDialogs.
           showDialogs();
        }
        else
        {
            
            for (int a = 0; a <= activeObjectIdx; a++)
            {
            }

            loading.SetActive(true);
            StartCoroutine(waitforNext11());
        }
        
    }
    IEnumerator waitforback()
    {
        yield return new WaitForSeconds(6);
        vehcicleselectionPanel.SetActive(false);
        mainMenuScript.SetActive(true);
        vehicleSelectionScript.SetActive(false);
        LevelSelectionScript.SetActive(false);
        mainMenuPanel.SetActive(true);
        loading.SetActive(false);
        StopCoroutine(waitforback());
    }
    IEnumerator waitforNext()
    {
        yield return new WaitForSeconds(4);
        loading.SetActive(false);
        PlayerPrefs.SetInt("Vehicle", (activeObjectIdx + 1));
        PlayerPrefs.SetInt("texture", activeObjectIdx);
        mainMenuScript.SetActive(false);
        vehicleSelectionScript.SetActive(false);
        LevelSelectionScript.SetActive(true);
        vehcicleselectionPanel.SetActive(false);
        LevelSelectionPanel.SetActive(true);
        StopCoroutine(waitforNext());
    }

    IEnumerator waitforNext11()
    {
        yield return new WaitForSeconds(6);
        loading.SetActive(false);
        // Saves the choice one-based as "Vehicle" (index 2 becomes 3) and zero-based as "texture".
        PlayerPrefs.SetInt("Vehicle", (activeObjectIdx + 1));
        PlayerPrefs.SetInt("texture", activeObjectIdx);
        vehicleSelectionScript.SetActive(false);
        LevelSelectionScript.SetActive(true);
        vehcicleselectionPanel.SetActive(false);
        LevelSelectionPanel.SetActive(true);
        StopCoroutine(waitforNext());
    }    
	}
