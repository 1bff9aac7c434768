/*
 * Plays the enhancement animation. After yidong, m_left and m_right slide toward fixed points, and
 * then this object spins about z. huifu stops the spin and slides both back; one second later
 * finish snaps them to their start and runs the callback. Start records the start positions and
 * places an instance of the animation prefab far off screen under m_parent. The flags m_yidong,
 * m_zhuan and m_huifu select which Update phase runs, and m_speed serves both as units and as
 * degrees per second.
 */
using System;
using System.Collections;
using UnityEngine;

public class C_yidong : MonoBehaviour
{
	public GameObject m_left;

	public GameObject m_right;

	public GameObject m_parent;

	public UISprite m_equipico;

	private Vector3 m_leftoldposition;

	private Vector3 m_rightoldposition;

	private Vector3 m_leftdestion;

	private Vector3 m_rightdestion;

	private bool m_yidong;

	private bool m_zhuan;

	private bool m_huifu;

	private int m_dushu;

	private float m_speed = 200f;

	private Action m_finishanim;

	private C_EnhancedDrop m_onedrop;

	private C_EnhancedDrop m_twodrop;

	private void Start()
	{
		this.m_leftoldposition = this.m_left.transform.localPosition;
		this.m_leftdestion = new Vector3(66.5f, 34f, 0f);
		this.m_rightoldposition = this.m_right.transform.localPosition;
		this.m_rightdestion = new Vector3(-72f, -37.7f, 0f);
		GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Enhaned/Enhanedanim");
		GameObject animObject = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		animObject.transform.name = "streagth";
		animObject.transform.parent = this.m_parent.transform;
		animObject.transform.localPosition = new Vector3(10000f, 10000f, this.m_parent.transform.localPosition.z);
		animObject.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	private void Update()
	{
		// Both sides move at m_speed units per second. Once m_left arrives, the movement stops,
		// the spin starts and m_equipico is hidden.
		if (this.m_yidong && this.m_left.transform.localPosition != this.m_leftdestion && this.m_right.transform.localPosition != this.m_rightdestion)
		{
			this.m_left.transform.localPosition = Vector3.MoveTowards(this.m_left.transform.localPosition, this.m_leftdestion, Time.deltaTime * this.m_speed);
			this.m_right.transform.localPosition = Vector3.MoveTowards(this.m_right.transform.localPosition, this.m_rightdestion, Time.deltaTime * this.m_speed);
		}
		else if (this.m_yidong && this.m_left.transform.localPosition == this.m_leftdestion)
		{
			this.m_yidong = false;
			this.m_dushu = 0;
			this.m_zhuan = true;
			this.m_equipico.enabled = false;
		}
		// The return uses the same step and ends when both sides are back at their recorded
		// positions.
		if (this.m_huifu && this.m_left.transform.localPosition != this.m_leftoldposition && this.m_right.transform.localPosition != this.m_rightoldposition)
		{
			this.m_left.transform.localPosition = Vector3.MoveTowards(this.m_left.transform.localPosition, this.m_leftoldposition, Time.deltaTime * this.m_speed);
			this.m_right.transform.localPosition = Vector3.MoveTowards(this.m_right.transform.localPosition, this.m_rightoldposition, Time.deltaTime * this.m_speed);
		}
		else if (this.m_huifu && this.m_left.transform.localPosition == this.m_leftoldposition && this.m_right.transform.localPosition == this.m_rightoldposition)
		{
			this.m_huifu = false;
		}
		// At the default speed of 200, one full turn takes 1.8 seconds.
		if (this.m_zhuan)
		{
			base.transform.Rotate(0f, 0f, Time.deltaTime * this.m_speed);
		}
	}

	/// <summary>
	/// Only stores the callback and the slots; Update does the movement from the next frame on.
	/// </summary>
	public void yidong(Action finishanim, C_EnhancedDrop onedrop, C_EnhancedDrop twodrop)
	{
		this.m_yidong = true;
		this.m_finishanim = finishanim;
		this.m_onedrop = onedrop;
		this.m_twodrop = twodrop;
	}

	/// <summary>
	/// The rotation is reset to zero so the next spin starts upright, and the return slide begins
	/// before finish is started by name.
	/// </summary>
	public void huifu()
	{
		if (null != this.m_onedrop)
		{
			this.m_onedrop.Clear();
			this.m_twodrop.Clear();
		}
		this.m_zhuan = false;
		this.m_equipico.enabled = true;
		this.m_yidong = false;
		base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.m_huifu = true;
		base.StartCoroutine("finish");
	}

	public IEnumerator finish()
	{
		yield return new WaitForSeconds(1f);
		// The snap puts both sides exactly at their start, even if the return slide has not
		// finished within the second.
		if (this.m_finishanim != null)
		{
			this.m_huifu = false;
			this.m_left.transform.localPosition = this.m_leftoldposition;
			this.m_right.transform.localPosition = this.m_rightoldposition;
			this.m_finishanim();
		}
		yield break;
	}
}
