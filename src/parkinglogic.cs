/*
 * Times a stay inside this trigger. Three seconds in, the parking point turns green and both
 * circle images show; four seconds later car is set and HudCameraScript's LevelComplete runs. Any
 * collider leaving resets this countdown, and the static instance exposes car to other scripts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class parkinglogic : MonoBehaviour {

    public bool car;
    bool staying;

    public GameObject circleimage;
    public GameObject circleimage1;
    public GameObject parkingpoint;
    public static parkinglogic instance;

    void Awake () 
    {
        instance = this;
        car = false;
	}	
	void Start ()
    {
    }
    void Update ()
    {
	}
    /// <summary>
    /// OnTriggerStay fires every physics step; only the first step of a stay starts the stay coroutine.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        Debug.Log("working");
        if (!staying)
        {
            staying = true;
            StartCoroutine(stay());
        }
    }
    void OnTriggerExit(Collider other)
    {
        car = false;
        // Clearing staying lets the next stay restart the countdown, and StopAllCoroutines cancels
        // whichever of stay or wait is pending, so a car leaving at 5 seconds never completes the
        // level.
        staying = false;
        circleimage.SetActive(false);
        circleimage1.SetActive(false);
        StopAllCoroutines();
    }
    IEnumerator stay()
    {
        yield return new WaitForSeconds(3);
        parkingpoint.gameObject.GetComponent<MeshRenderer>().material.color = Color.green;
        circleimage.SetActive(true);
        circleimage1.SetActive(true);
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(4);
        car = true;
        HudCameraScript.instance.LevelComplete();
    }
    IEnumerator wait1()
     {
        yield return new WaitForSeconds(2);
    }
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel(Application.loadedLevel);
    }
}
