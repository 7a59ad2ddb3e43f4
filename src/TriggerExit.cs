/*
 * When a "Player"-tagged collider leaves this trigger, sets check and finds the main camera; from
 * then on Update logs every frame, since check is never cleared.
 */
using UnityEngine;

public class TriggerExit : MonoBehaviour {
	public Transform[] vehicles;
	public Transform targert;
	[HideInInspector]
	public GameObject CameraTarget;
	public bool check= false;
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{ 
			check = true;
			CameraTarget = GameObject.FindWithTag ("MainCamera");

			Debug.Log ("player exit");
      }
  		}
	void Update()
	{
		if (check == true) {
			Debug.Log ("height incresed");

		}
	}
	}
