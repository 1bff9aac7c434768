/*
 * Pulses the alpha of the sprites in sps between about 0.2 and 1 while a static countdown set by
 * StartFlash is positive. act_go is active only during that time. Because flash_time is static,
 * one StartFlash call affects every instance, and each instance's Update subtracts its frame time
 * from the same countdown.
 */
using UnityEngine;

public class Z_HongFlash : MonoBehaviour {

	public GameObject act_go;

	public UISprite[] sps;

	static float flash_time = 0;

	bool isUp = false;
	float alp = 1.0f;
	float speed = 1.5f;

	// Use this for initialization
	void Start () {
	
	}

	public static void StartFlash(float f_time = 1f ){
		Z_HongFlash.flash_time = f_time;
	}
	
	// Update is called once per frame
	void Update () {
		// While the trailer is being controlled, the effect is hidden and the countdown does not
		// advance.
		if(G_GameDataCentre.Trailer_Data.IsControlingTrailer)
		{
			if(act_go.activeSelf == true)
			{
				act_go.SetActive(false);
			}
			return;
		}
		else
		{
			if(flash_time > 0)
			{
				if(act_go.activeSelf == false)
				{
					act_go.SetActive(true);
				}
				// Alpha bounces between the limits. At 1.5 per second, going from 1 down to 0.2
				// takes about 0.53 seconds.
				if(isUp == true)
				{
					alp += speed * Time.deltaTime;
					if(alp >= 1)
					{
						isUp = false;
					}
				}
				else
				{
					alp -= speed * Time.deltaTime;
					if(alp <= 0.2f)
					{
						isUp = true;
					}
				}
				
				for (int i = 0; i < sps.Length; i++)
				{
					// Alpha can overshoot past 1 or below 0.2 for one frame before the direction
					// flips.
					sps[i].color = new Color(1,1,1,alp);
				}
				flash_time -= Time.deltaTime;
			}
			else
			{
				if(act_go.activeSelf == true)
				{
					act_go.SetActive(false);
				}
			}
		}
	}
}
