/*
 * Raises fr while a Tyre-tagged collider stays in this trigger and clears it on exit;
 * HudCameraScript polls it through the static instance.
 */
using UnityEngine;

public class FR : MonoBehaviour {
    public bool fr;

    public static FR instance;

	// Use this for initialization
    void Awake()
    {
        instance = this;
    }
	
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Tyre")
        {
            fr = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Tyre")
        {
            fr = false;
        }
    }
}
