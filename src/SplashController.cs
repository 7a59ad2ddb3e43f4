using UnityEngine;

public class SplashController : MonoBehaviour
{
    void Start()
    {
		// -1 is SleepTimeout.NeverSleep, which keeps the screen on for the whole app.
		Screen.sleepTimeout = -1;
        // The string must match the LoadSplash method name.
        Invoke("LoadSplash",3.5f);
    }
    void LoadSplash()
    {
        Application.LoadLevel("Mainmenu");
    }
}
