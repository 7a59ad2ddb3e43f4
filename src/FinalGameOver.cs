/*
 * Builds the result screen once in Start from what gameplay left in PlayerPrefs (Earning, Time,
 * GameOver). It adds the earning to the saved total, fills the texts, and shows the panel and
 * sound for the outcome. A completed level may also unlock the next level and open the rate
 * dialog. The buttons show the loading object and, after a six-second coroutine wait, load the
 * gameplay or main menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FinalGameOver : MonoBehaviour
{



    public GameObject crash;

    public GameObject timeUp;

     public  GameObject levelComplete;

    public GameObject loading;

    public GameObject earningTxt;

    public GameObject totalEarningTxt;
    public GameObject timeTxt;

    public GameObject dialog;
    public AudioClip levelCompleteClip;
    public AudioClip CrashClip;

    public int totalEarning;

    void Awake()
    {
        

    }
	// Use this for initialization
	void Start () {

        // Adds this round's Earning to the stored total each time the scene starts; for example,
        // 400 saved plus 200 earned stores 600.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);


        timeTxt.transform.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Time") + " Sec";
        earningTxt.transform.GetComponent<Text>().text = " $ " + PlayerPrefs.GetInt("Earning");

        // Only TimeUp, Crash and LevelComplete activate a panel; any other GameOver value leaves
        // all three hidden and plays no sound.
        if(PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            CallingAdds.instance.unityadd();
            playCrashSound();
            timeUp.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "Crash")
        {
            playCrashSound();
            crash.SetActive(true);
        }

        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {
            AdmobScript.instance.showInterstitial();

            playCompleteSound();

            // Unlocks only when the level just won is the highest unlocked one: UnlockedLevel 4
            // with Level 4 gives 5, while replaying level 2 changes nothing.
            if(PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level") )
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }

            // Offers the rate dialog after levels 3, 6, 9 and 12, but setting RateUs to 1 means it
            // appears at most once.
            if (PlayerPrefs.GetInt("Level") % 3 == 0 && PlayerPrefs.GetInt("RateUs") == 0)
            {
                dialog.SetActive(true);
                PlayerPrefs.SetInt("RateUs", 1 );
                
            }
            levelComplete.SetActive(true);

            
        }
	}

    void playCompleteSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
        
    }

    void playCrashSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(CrashClip);
    }

    public void Restart()
    {


        loading.SetActive(true);

        StartCoroutine(Wait());
    }

    IEnumerator Wait()
  {
      yield return new WaitForSeconds(6f);
       Application.LoadLevel("Gameplay");
  }

    public void mainMenu()
    {
		CallingAdds.instance.unityadd();
        loading.SetActive(true);
      StartCoroutine(Wait1());
    }

    IEnumerator Wait1()
    {
        yield return new WaitForSeconds(6f);
        Application.LoadLevel("Mainmenu");
    }

    public void Next()
    {
        // Level 12 is the cap: at 12 the button does nothing, and below it the level number
        // advances before the Gameplay reload.
        if (PlayerPrefs.GetInt("Level") < 12)
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

        
            StartCoroutine(Wait2());
        }
        
    }

    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(6f);
        Application.LoadLevel("Gameplay");
    }

    public void rateuslater()
    {
        dialog.SetActive(false);
    }

    public void rateusnow()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.ulimateparkinglegends");
        PlayerPrefs.SetInt("RateUs",1);
        dialog.SetActive(false);
    }
}
