/*
 * Flags a tyre inside this trigger: OnTriggerStay sets bl while a Tyre-tagged collider stays,
 * OnTriggerExit clears it; HudCameraScript polls it via instance.
 */
using UnityEngine;



public class BL : MonoBehaviour {

    public bool bl;

    public static BL instance;
	// Use this for initialization
    void Awake()
    {
        instance = this;
    }
	
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Tyre")
        {
            bl = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Tyre")
        {
            bl = false;
        }
    }
}
