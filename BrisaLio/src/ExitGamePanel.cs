using UnityEngine;

public class ExitGamePanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void exitGame()
	{
		Debug.Log("=========exit game=======");

		#if UNITY_ANDROID
		Application.Quit();
		#endif
	}


	public void cancelExit()
	{
		Debug.Log("=========cacel exit=======");
		this.gameObject.SetActive(false);
	}

}
