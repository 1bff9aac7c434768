/*
 * Shows a logo before revealing the anchor UI. While state is 1, Update accumulates Time.deltaTime
 * and calls ShowAnchor once the wait is reached. ShowAnchor swaps the logo for the anchor and
 * moves state to 2, which stops Update. When isShowLogo is false, the anchor appears on the first
 * Update.
 */
using UnityEngine;

public class Z_MainMenu_Logo : MonoBehaviour {

	public GameObject anchor_go;

	private float wait_time;
	private static float wait_max_time = 2f;
	
	public static int state;
	public static void SetShowLogo(bool isShow)
	{
		state = 1;
		isShowLogo = isShow;
		// wait_max_time is static and is not set back to 2 here, so after one SetShowLogo(false)
		// every later wait is 0.5 s.
		if(!isShowLogo)
		wait_max_time = 0.5f;
	}
	
	static int logoCount = 0;
	public static bool isShowLogo;
	
	
	public GameObject logo_go;
	
	void Awake()
	{
		anchor_go.SetActive(false);
		// The post-increment tests the previous count, so only the first Awake, at count 0, turns
		// the logo on and sets isShowLogo.
		if(logoCount++ <= 0)
		{
			logo_go.SetActive(true);
			isShowLogo = true;
		}
		state = 1;
	}

	public void ShowAnchor()
	{
		anchor_go.SetActive(true);
		logo_go.SetActive(false);
		if(state == 1)
			state += 1;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(state == 1)
		{
			if(isShowLogo)
			{
				anchor_go.SetActive(false);
				if(!logo_go.activeSelf)
					logo_go.SetActive(true);
				wait_time += Time.deltaTime;
				if(wait_time >= wait_max_time)
				{
					ShowAnchor();
					isShowLogo = false;
				}
			}else
			{
				ShowAnchor();
			}
		}
	}
}
