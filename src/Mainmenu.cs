using UnityEngine;

public class Mainmenu : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	}

	public void admobinit(){
		// Each handler needs its helper's instance assigned before a button is pressed, or it
		// throws a NullReferenceException.
		AdmobScript.instance.showInterstitial ();
	}

	public void admonbaner(){
		AdmobScript.BannerTL ();
	}

	public void fbload(){
		CallingAdds.instance.intersetialload ();

	}

		public void fbinit(){
		CallingAdds.instance.intersetial ();

	}

	public void chartbost(){
		CallingAdds.instance.chartboostadd ();

	}

	public void asunity(){
		CallingAdds.instance.unityadd ();
	}

	public void loadnative(){
		// Loading goes through nativeadds, but native() shows through CallingAdds.
		nativeadds.instance.LoadAd ();
	}
		
	public void native(){
		CallingAdds.instance.Nativead ();
	
	}
}
