/*
 * Drives one parking level. Start reads the Level and Vehicle prefs, shows that level's end point,
 * enables the chosen car at the level's spawn point, and loads the level's time limit. Each frame,
 * Update counts the timer down and, while all four wheel triggers report a tyre, fills a bar whose
 * completion ends the level. The completion, time-up and skip paths write Earning, Time and
 * GameOver to PlayerPrefs and then load the Game Over scene; FinalGameOver reads the same keys.
 * Pause, skip, restart and menu handlers change Time.timeScale, which also freezes or resumes the
 * countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class HudCameraScript : MonoBehaviour {

    public GameObject pauseMenu;
    [HideInInspector]
    public GameObject CameraTarget;

    [HideInInspector]
    public bool isPause;

    [HideInInspector]
    public bool gameOver;

    [HideInInspector]
    public int cameraPosition;


    public Image fillimage;
    [HideInInspector]
    public bool startPosition;

    [HideInInspector]
    public bool endPosition;

    [HideInInspector]
    public float mytime;

    [HideInInspector]
    public float timeBarValue;

    [HideInInspector]
    public float totalTime;

    [HideInInspector]
    public int earning;

    public Text timeRemaning;

    public AudioClip click;

    bool isLevelSeven;

    public GameObject Loading;

    public GameObject loaderspawnobj;

    public GameObject Loader;

    public GameObject[] Cars;

    public List<GameObject> Spawnpoints = new List<GameObject>();

    public int levelpref;

    public Toggle settingtoggle;

    public GameObject leftcanvas;
    public GameObject rightcanvas;

    public GameObject parkingpoint;

    public GameObject circleimage;

    public GameObject circleimage1;


    /// <summary>
    /// Indexed by Level minus one, like Spawnpoints, so each entry's position must match its level
    /// number.
    /// </summary>
    public LevelInfo[] levels;

	public static HudCameraScript instance;


    void Awake()
    {
		CallingAdds.instance.intersetialload();
            instance = this;
    }

    void addsshow()
    {
    }

	
	// Use this for initialization
    void Start()
    {

        levelpref = PlayerPrefs.GetInt("Level");



        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Level is read as 1-based: level 1 uses element 0 here and in Spawnpoints, so Level must
        // be at least 1.
        levels[levelpref - 1].EndPoint.transform.parent.gameObject.SetActive(true);

        // Vehicle is also 1-based: Vehicle 2 picks Cars[1].
        Loader = Cars[PlayerPrefs.GetInt("Vehicle") - 1];

        Loader.SetActive(true);

        // Spawn points are gathered in hierarchy child order, and the car is placed at the first
        // child of the entry for this level.
        for (int a = 0; a < loaderspawnobj.transform.childCount; a++)
        {

            Spawnpoints.Add(loaderspawnobj.transform.GetChild(a).gameObject);
        }

            Loader.transform.position = Spawnpoints[levelpref - 1].transform.GetChild(0).position;
            Loader.transform.rotation = Spawnpoints[levelpref - 1].transform.GetChild(0).rotation;

        

        timeRemaning.text = " " + (int)mytime + " Sec";

            mytime = levels[levelpref - 1].levelTime;

        cameraPosition = 1;

        switchCameraFunction();
    }

    public void skipLevelButtonClick()
    {
        playClickSound();
        // Time.timeScale 0 halts the countdown too, because TimeCalcultion subtracts the scaled
        // Time.deltaTime.
        Time.timeScale = 0;
    }

    public void switchCameraFunction()
    {
    }

    public void skipLevelyesButton()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Earning", 0);
        PlayerPrefs.SetInt("Time", (int)mytime);
        PlayerPrefs.SetString("GameOver", "LevelSkipped");
        Application.LoadLevel("Game Over");
    }

    public void skipLevelNoButton()
    {

        Time.timeScale = 1;
        resumeFunction();
    }

    
    // Update is called once per frame
    void Update()
    {
        // Looked up by tag every frame; an object tagged parkingarea must exist, or the colour
        // changes below fail.
        parkingpoint = GameObject.FindGameObjectWithTag("parkingarea");

        if (!gameOver) TimeCalcultion();

        // The bar grows only while all four wheel triggers hold a tyre; if any one wheel leaves,
        // the bar resets to 0 below.
        if(BL.instance.bl && BR.instance.br && FL.instance.fl && FR.instance.fr)
        {
            // Fills at 0.25 per second, so the car must stay fully inside for about 4 seconds.
            fillimage.fillAmount += 1f * 0.25f * Time.deltaTime;

            parkingpoint.gameObject.GetComponent<MeshRenderer>().material.color =Color.green;
            circleimage.SetActive(true);
        }
        else
        {
            fillimage.fillAmount = 0;

            parkingpoint.gameObject.GetComponent<MeshRenderer>().material.color = Color.yellow;
            circleimage.SetActive(false);
        }

        // Image clamps fillAmount to 1, so the exact comparison is reached; this path pays 200 and
        // records the remaining seconds.
        if(fillimage.fillAmount == 1)
        {
			PlayerPrefs.SetInt("Earning",200);
			PlayerPrefs.SetInt("Time" , (int)mytime);
			PlayerPrefs.SetString("GameOver","LevelComplete");
			Application.LoadLevel("Game Over");
        }

             

    }

    public void PauseButton()
    {
        playClickSound();
        pauseFunction();
    }

    void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

	/// <summary>
	/// A second completion route, paying 150, that runs only when parkinglogic.instance.car is
	/// true.
	/// </summary>
	public void LevelComplete(){
		if(parkinglogic.instance.car){

			PlayerPrefs.SetInt("Earning",150);
			PlayerPrefs.SetInt("Time" , (int)mytime);
			PlayerPrefs.SetString("GameOver","LevelComplete");
			Application.LoadLevel("Game Over");
		}

	}


    /// <summary>
    /// gameOver stops Update from calling TimeCalcultion again before the scene change.
    /// </summary>
    void TimeOver()
    {
        gameOver = true;


        PlayerPrefs.SetInt("Earning", 0);
        PlayerPrefs.SetInt("Time", 0);
        PlayerPrefs.SetString("GameOver", "TimeUp");

        Application.LoadLevel("Game Over");

    }

    public void restart()
    {
		CallingAdds.instance.unityadd();
        playClickSound();

        // WaitForSeconds runs on scaled time, so after the pause menu set the scale to 0, the
        // six-second wait would never finish without this reset.
        Time.timeScale = 1;
        // The level timer stops, so time-up can't end the level during the wait.
        gameOver = true;

        Loading.SetActive(true);

        StartCoroutine(Wait());

    }

    IEnumerator Wait()
   {

       yield return new WaitForSeconds(6f);
       Application.LoadLevel("Gameplay");
   }

    /// <summary>
    /// Freezes gameplay by setting the time scale to 0; resumeFunction sets it back to 1.
    /// </summary>
    public void pauseFunction()
    {
		CallingAdds.instance.intersetial();
        isPause = true;
        pauseMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public void Menu()
    {
		CallingAdds.instance.unityadd();
        playClickSound();

        Time.timeScale = 1;
        gameOver = true;

        Loading.SetActive(true);

        StartCoroutine(Waitmenu());
      
    }

    IEnumerator Waitmenu()
   {

       yield return new WaitForSeconds(6f);
       Application.LoadLevel("Mainmenu");
   }

    public void settingtogglefunction()
    {
        // Maps the toggle to the Control pref: on stores 0, off stores 1.
        if (settingtoggle.isOn)
        {
            PlayerPrefs.SetInt("Control", 0);
        } 
        
        else if(!settingtoggle.isOn)
        {
            PlayerPrefs.SetInt("Control", 1);
        }
    }

    public void resumeFunction()
    {
        isPause = false;
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }


    public void TimeCalcultion()
    {
        // Counts down while mytime is at least 0; the first frame it falls below 0, TimeOver ends
        // the round.
        if (mytime >= 0)
        {
            mytime -= Time.deltaTime;

            if (mytime < 60)
            {
                timeRemaning.text = ((int)mytime).ToString() + "Sec";
            }
            else
            {

                // From one minute up, shows minutes and seconds, so 125.7 seconds shows as 2:05;
                // below 60 it shows, for example, 45Sec.
                timeRemaning.text = string.Format("{0}:{1:00}", (int)mytime / 60, (int)mytime % 60);

            }


        }
        else
        {
            TimeOver();
        }
    }

}
