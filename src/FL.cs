/*
 * Raises fl while a Tyre-tagged collider stays in this trigger and clears it on exit;
 * HudCameraScript polls it through the static instance.
 */
using UnityEngine;

public class FL : MonoBehaviour {
    public bool fl;

    public static FL instance;

	// Use this for initialization
    void Awake()
    {
        instance = this;
    }
	
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Tyre")
        {
            fl = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Tyre")
        {
            fl = false;
        }
    }
}
