/*
 * Each frame, once the FL, FR, BR and BL singletons all report true, turns the parking point green
 * and shows the circle image.
 */
using UnityEngine;
using UnityEngine.UI;

public class parking : MonoBehaviour 
{

    public GameObject parkingpoint; 
    public GameObject circleimage;
    public GameObject circleimage1;
    
    void Start()
    {
    }
    void Update() 
    {
        if(FL.instance.fl && FR.instance.fr && BR.instance.br && BL.instance.bl)
        {
            parkingpoint.gameObject.GetComponent<MeshRenderer>().material.color = Color.green;
            circleimage.SetActive(true);
        }  
    }    
 }
