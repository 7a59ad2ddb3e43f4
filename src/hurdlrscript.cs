/*
 * Ends a run on hitting a hurdle: a collision with a "hurdle"-tagged object turns it red, and two
 * seconds later the game pauses and the fail dialog shows the time from HudCameraScript.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class hurdlrscript : MonoBehaviour 
{
    public GameObject faildialoug;
    public Text time;
    public AudioClip impact;
    private AudioSource audioSource;

    void Awake()
    {
        // This runs in Awake, so CallingAdds.instance must already be set when this object wakes,
        // or the call throws.
        CallingAdds.instance.intersetialload();
    }

    void Start()
    {
    audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {

    }
    void OnCollisionEnter(Collision collision)
    {
       
        if (collision.gameObject.tag == "hurdle")
        {
            collision.gameObject.GetComponent<MeshRenderer>().material.color = Color.red;
            StartCoroutine(wait());   
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        Time.timeScale = 0;
        faildialoug.SetActive(true);
        time.text = HudCameraScript.instance.mytime.ToString();
    }
 }
