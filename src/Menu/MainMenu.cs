/*
 * Runs the start menu: Awake calls AdmobScript.BannerTL and keeps the screen awake, and the
 * buttons play a click and open store pages or the exit dialog. Play calls the banner and
 * interstitial hooks, shows the loading object and, after a six-second coroutine, swaps the main
 * menu panel for vehicle selection.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour {
	private Camera maincamera;
	public GameObject exitDialog;

    public GameObject Loading;

    public GameObject VehicleSelction;

    public GameObject MainMenupanel;

    public GameObject vehicleselectionscript;

    public GameObject mainmenuscript;

    public AudioClip click;

	void Awake () {

        AdmobScript.BannerTL();

		maincamera = Camera.main;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}

    void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

    public void RateUsButton()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.ulimateparkinglegends");
    }

    public void MoreAppsButton()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+Games");
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so the dialog is reactivated repeatedly
        // until the key is released.
        if (Input.GetKey(KeyCode.Escape))
        {
            exitDialog.SetActive(true);
           
        }
    }

    public void Exit()
    {
        exitDialog.SetActive(true);
    }

    public void ExitDialogYesButton()
    {
        playClickSound();
        Application.Quit();
    }

    public void ExitDialogNoButton()
    {
        playClickSound();
        exitDialog.SetActive(false);
    }

	
	public void Play()
	{

        AdmobScript.bannerView.Hide();

		AdmobScript.instance.showInterstitial();
		playClickSound();

        Loading.SetActive(true);

        StartCoroutine(Wait());
	}

    /// <summary>
    /// Uses scaled time, so it completes only while Time.timeScale is above 0; it then enables the
    /// vehicle selection objects before disabling the menu and loading objects.
    /// </summary>
    IEnumerator Wait()
    {

        yield return new WaitForSeconds(6f);
        VehicleSelction.SetActive(true);
        vehicleselectionscript.SetActive(true);
        mainmenuscript.SetActive(false);
        MainMenupanel.SetActive(false);
        Loading.SetActive(false);
        StopCoroutine("wait");
    }
}
