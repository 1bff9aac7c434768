using UnityEngine;
public class Z_Eff_SJ : MonoBehaviour {

	private float count_time;
	private bool reset_ani=true;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// Calling this again while the effect is visible does not restart the timer.
	/// </summary>
	public void ResetAni(bool is_sj, bool is_rw, bool is_reborn)
	{
		reset_ani = true;
		this.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(reset_ani)
		{
			count_time+=Time.deltaTime;
			// Hides the effect after more than one second and zeroes the timer, so the next
			// ResetAni gets a full second.
			if(count_time>1)
			{
				count_time = 0;
				reset_ani = false;
				this.gameObject.SetActive(false);
			}
		}
		
	}
}
