/*
 * Keeps the screen awake and, 3.5 seconds after the scene starts, loads the "Mainmenu" scene.
 */
using UnityEngine;

public class SplashController : MonoBehaviour
{
    void Start()
    {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("LoadSplash",3.5f);
    }
    void LoadSplash()
    {
        Application.LoadLevel("Mainmenu");
    }
}
