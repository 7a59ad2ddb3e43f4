using System.Collections;
using UnityEngine;

/// <summary>
/// The level list: levels up to "UnlockedLevel" are open, the rest show their lock.
/// </summary>
public class LevelSelection : MonoBehaviour
{
    // locks[n - 1] is level n's lock.
    public GameObject[] locks;

    public GameObject loading;

    public AudioClip click;

    void OnEnable()
    {
        // Level 1 is always open.
        if (PlayerPrefs.GetInt("UnlockedLevel") < 1)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }
        for (int a = 0; a < locks.Length; a++)
        {
            locks[a].SetActive(a + 1 > PlayerPrefs.GetInt("UnlockedLevel"));
        }
    }

    public void LevelButton(int level)
    {
        if (level > PlayerPrefs.GetInt("UnlockedLevel"))
        {
            return;
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
        PlayerPrefs.SetInt("Level", level);
        loading.SetActive(true);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(6f);
        Application.LoadLevel("Gameplay");
    }
}
