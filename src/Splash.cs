using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Splash : MonoBehaviour {
	 

	// Use this for initialization
	void Start () {
	
		StartCoroutine(wait ());

	}
	IEnumerator wait()
	{
		// Runs on scaled time. The scene "unit" must be listed in the build settings for LoadLevel
		// to find it.
		yield return new WaitForSeconds (6);
		Application.LoadLevel ("unit");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
