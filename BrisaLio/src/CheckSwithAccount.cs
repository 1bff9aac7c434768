using UnityEngine;

public class CheckSwithAccount : MonoBehaviour {

	public GameObject ccko;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(EventHandle.instance.loginFailed){
			ccko.SetActive(true);
			// Clearing the flag shows the panel once per reported failure.
			EventHandle.instance.loginFailed=false;
		}
	}



}
