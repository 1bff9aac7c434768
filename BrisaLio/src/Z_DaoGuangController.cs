/*
 * Feeds a Z_WeaponTrail from the trail's own transform position every frame. LateUpdate hands
 * Itterate the value Time.time minus t together with that position, or clears the trail when its
 * time is not positive. It then calls UpdateTrail and saves the position in last_pos. Start begins
 * trail and the optional trail2 with timings 0.9 and 1.4. ShowTrail and HideTrail only toggle
 * GameObjects and do not gate LateUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a point, an up direction and a time; the two-argument constructor leaves upDir at
/// Vector3.zero.
/// </summary>
internal class TronTrailSection
{
	public Vector3 point;
	public Vector3 upDir;
	public float time;

	public TronTrailSection() {}

	public TronTrailSection(Vector3 p, float t)
	{
		this.point = p;
		this.time = t;
	}
}

public class Z_DaoGuangController : MonoBehaviour {
	
	public Z_WeaponTrail trail;
	
	/// <summary>
	/// Must be assigned, because LateUpdate reads its position every frame.
	/// </summary>
	public Transform trail_r;
	
	public Z_WeaponTrail trail2;
	
	private Animator anim;
	
	protected float t = 0.033f;  //0.033f
	
	private Vector3 last_pos;
	
	
	void Start () {
		anim = transform.GetComponent<Animator>();
		trail.StartTrail (0.9f, 1.4f);
		if (trail2 != null) {
			trail2.StartTrail (0.9f, 1.4f);
		}
	}
	
	
	public void ShowTrail()
	{
		if (!trail.gameObject.activeInHierarchy) {
			trail.gameObject.SetActive (true);
			if (trail2 != null) {
				trail2.gameObject.SetActive (true);
			}
		}
	}
	
	public void HideTrail()
	{
		if (trail.gameObject.activeInHierarchy) {
			trail.gameObject.SetActive (false);
			if (trail2 != null) {
				trail2.gameObject.SetActive (false);
			}
		}
	}
	
	void LateUpdate () {
		
		List<Vector3> points = new List<Vector3> ();
		
		Vector3 up = trail_r.position;
		Vector3 down_r = last_pos;
		Vector3 down_l = trail.transform.position;
		points.Add (down_l);
		
		// points holds exactly one entry, the trail's current position, so this loop runs once per
		// frame.
		for (int i = 0; i < points.Count; i++) {
			if (trail.time > 0) {
				trail.Itterate (Time.time - t,points[i]);
			} else {
				trail.ClearTrail ();
			}
		}
		
		if (trail.time > 0) {
			trail.UpdateTrail (Time.time, t);
		} 
		last_pos = trail.transform.position;
	}
}
