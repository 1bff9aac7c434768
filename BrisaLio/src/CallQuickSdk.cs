using UnityEngine;

public class CallQuickSdk : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void CallQuickSdkLogin()
	{
		quicksdk.QuickSDK.getInstance().login();
		// Records that login was requested, then hides this object.
		Z_Tools.hasCallLoginMethod=true;
		
		this.gameObject.SetActive(false);
	}
}
