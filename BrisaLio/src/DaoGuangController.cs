/*
 * Drives a required WeaponTrail and an optional second one (trail2, which may be null) in step.
 * Start begins both with timings 0.2 and 0.1 unless SetTrail already ran. ShowTrail and HideTrail
 * toggle their GameObjects and the isShowTrail flag, and LateUpdate advances the trails only while
 * that flag is set.
 */
using UnityEngine;

public class DaoGuangController : MonoBehaviour {

	public WeaponTrail trail;
	public WeaponTrail trail2;

	/// <summary>
	/// Set by SetTrail, so timings passed before Start are not overwritten by Start's defaults.
	/// </summary>
	private bool isSetTrail = false;
	
	private bool isShowTrail = false;
	
	protected float t = 0.033f;  //0.033f
	
	void Start () {

		if (!isSetTrail)
			SetTrail (0.2f, 0.1f);
		
	}

	public void SetTrailHeight(float height)
	{
		this.trail.height = height;
		if(trail2 != null)
			this.trail2.height = height;
	}

	public void SetTrailColor(Color color)
	{
		this.trail.SetTrailColor (color);
	}

	public void SetTrail(float timeToTweenTo,float fadeInTime)
	{
		isSetTrail = true;
		trail.StartTrail(timeToTweenTo,fadeInTime);
		if(trail2 != null)
			trail2.StartTrail(timeToTweenTo,fadeInTime);
	}
	
	
	public void ShowTrail()
	{
		if (!trail.gameObject.activeInHierarchy) {
			if(trail.gameObject != null)
				trail.gameObject.SetActive(true);
			if(trail2 != null)
				trail2.gameObject.SetActive(true);
		}
		isShowTrail = true;
	}
	
	public void HideTrail()
	{
		if (trail.gameObject.activeInHierarchy) {
			trail.gameObject.SetActive(false);
			if(trail2 != null)
				trail2.gameObject.SetActive(false);
		}
	
		isShowTrail = false;
	}

	void LateUpdate () {
		if(!isShowTrail)
			return ;
		// While time is positive the trail gets Itterate with Time.time minus t, then UpdateTrail;
		// otherwise it is cleared.
		if(trail.time>0)
		{
			
			trail.Itterate(Time.time-t);
		}else{
			trail.ClearTrail();
		}
		
		if(trail.time>0)
		{
			trail.UpdateTrail(Time.time,t); 
		}
		if(trail2 != null)
		{
			if(trail2.time>0)
			{
				trail2.Itterate(Time.time-t);
			}else{
				trail2.ClearTrail();
			}
			
			if(trail2.time>0)
			{
				trail2.UpdateTrail(Time.time,t); 
			}
		}

	}
}
