using UnityEngine;

public class playertriggercontroller : MonoBehaviour {

	[HideInInspector]
	public GameObject CameraTarget;
	public bool check= false;
	public Transform targert;
	public Transform[] vehicles;
	public Camera maincamera;
	public float force = 100.0f;
	
	void Start () 
    {
    }
	
	void OnTriggerEnter(Collider other)
	{
			// Only colliders tagged "cube" start the field-of-view widening.
			if (other.gameObject.tag == "cube")
      {
				CameraTarget = GameObject.FindWithTag ("MainCamera");

				Debug.Log ("enter");
			check = true;
      }			
			
		}
	void OnTriggerExit(Collider other)
	{

		if (other.gameObject.tag == "cube") 
        {
            check = false;
        }
					// The field of view snaps back to 60 on any exit, whatever the tag.
					maincamera.fieldOfView = 60;
			
			Debug.Log ("exit");
		
			}
	void Update()
	{
		if (check == true) {
			// Widens by 20 degrees per second while check holds.
			maincamera.fieldOfView += Time.deltaTime*20;

			Debug.Log ("increased");
				}

     // An impulse is added every rendered frame, scaled by the frame's time so that the push per
     // second is force whatever the frame rate.
     targert.GetComponent<Rigidbody>().AddForce(transform.forward * force * Time.deltaTime,ForceMode.Impulse);
     print("Adding Force");
     }
	void switchcamera()
	{

	}
	}
