/*
 * Drives a settings dialog. Button handlers write the control mode and steering choice into
 * PlayerPrefs and switch the master audio volume. Update reads "controlls" every frame and shows
 * whichever checkbox matches the stored mode. The two sound buttons swap visibility, so only the
 * button for the opposite action is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settingss : MonoBehaviour 
{
    public GameObject soundon;
    public GameObject soundoff;
    public GameObject Steeringchkbox;
    public GameObject buttonschkbox;
    public GameObject settingdialoug;

    void Start () 
    {
    }    
    void Update ()
    {
        // An unset key reads as 0 and matches neither branch, so both checkboxes keep their scene
        // state until a mode is chosen.
        if (PlayerPrefs.GetInt("controlls") == 1)
        {
            Steeringchkbox.SetActive(true);
            buttonschkbox.SetActive(false);
        }
        if (PlayerPrefs.GetInt("controlls") == 2)
        {
            Steeringchkbox.SetActive(false);
            buttonschkbox.SetActive(true);
        }
        if(PlayerPrefs.GetInt("steering") == 3)
        {

        }
        if (PlayerPrefs.GetInt("steering") == 4)
        {
    
        } 
   }
    public void settings()
    {
        settingdialoug.SetActive(true);
    }
    public void soundonfun()
    {
        // This sets the global listener volume, so every AudioSource is muted or restored at once;
        // these handlers do not store the value in PlayerPrefs.
        AudioListener.volume = 1;
        soundon.SetActive(false);
        soundoff.SetActive(true);
    }
    public void soundofffun()
    {
        AudioListener.volume = 0;
        soundon.SetActive(true);
        soundoff.SetActive(false);
    }
    public void Steeringcontrols()
   {
        PlayerPrefs.SetInt("controlls", 1);
        Steeringchkbox.SetActive(true);
        buttonschkbox.SetActive(false);
   }
   public void buttoncontrolls()
   {
        PlayerPrefs.SetInt("controlls", 2);
        Steeringchkbox.SetActive(false);
        buttonschkbox.SetActive(true);
   }
   public void steeringposition()
   {
        PlayerPrefs.SetInt("steering", 3);
   }
   public void steeringposition1()
   {
        PlayerPrefs.SetInt("steering", 4);
   }
   public void plusbtn()
   {    
   }
 }
