/*
 * Plays a sprite-frame effect on one or two NGUI UISprite children. StartPlayAni builds a sorted
 * list of atlas sprite names that match a prefix. Update then steps through that list at a fixed
 * interval and calls End after the last frame, which blanks the sprite, marks the effect DEAD and
 * moves it far away. UpdateEff instead follows an outside animation frame by sprite name. When
 * that frame exists only in the second atlas, it queues extra frame numbers, and Update shows them
 * one per call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Z_SelfEff : MonoBehaviour
{

	private UISprite atlasSp01;
	private UISprite atlasSp02;
	protected STATE _state = STATE.DEAD;//status of sprite
	
	private int start_frame;
	private int end_frame;
	private int framesNum;
	private string current_spriteName = string.Empty;

	private Transform myTransform;
	private int index = 0;//index of play extra fx
	private string current_ani_name = string.Empty;
	private bool isStartPlayAni = false;

	private int current_frame = 0;
	private float per_frame_time = 0;
	private float count_time = 0;
	private ArrayList mSpriteNames = new ArrayList ();
	private bool play_sp_01 = false;
	private bool play_sp_02 = false;

	private string start_ani_name = string.Empty;
	private ArrayList play_ex_fx_frame = new ArrayList ();//which fx will play extra
	private ArrayList played_fx_frame = new ArrayList ();

	public enum STATE{DEAD = 0,ALIVE = 1}

	public STATE State{
		get { return _state;}
		set { _state = value; }
	}
	void Awake()
	{
		atlasSp01 = transform.FindChild ("AtlasSp01").GetComponent<UISprite> ();
		Transform sp2 =transform.FindChild ("AtlasSp02");
		if(sp2!=null)
		{
			// AtlasSp02 is optional; play_sp_02 is only set to true when it exists.
			atlasSp02 = sp2.GetComponent<UISprite>();
		}

		myTransform = transform;
	}
	/// <summary>
	/// Reset the specified res_spriteName, m_start_frame and m_framesNum.
	/// </summary>
	/// <param name="res_spriteName">name prefix of sprite name.</param>
	/// 
	public void Reset(string res_spriteName,int m_start_frame,int m_framesNum)
	{
		current_spriteName = res_spriteName;
		start_frame = m_start_frame;
		// end_frame is one past the last frame: start 5 with 4 frames gives 9.
		end_frame = m_start_frame + m_framesNum;
		framesNum = m_framesNum;

		State = STATE.ALIVE;
	}

	public void End()
	{
		atlasSp01.spriteName = "blank";
		State = STATE.DEAD;
		// The effect is moved far away instead of deactivated, so its GameObject stays active and
		// Update keeps running.
		myTransform.localPosition = new Vector3(100000,100000,0);
		play_ex_fx_frame.Clear ();
		played_fx_frame.Clear ();
		index = 0;
	}
	/// <summary>
	/// Starts the play ani.attack effect
	/// </summary>
	/// <param name="ani_name">Name prefix of the animation sprites.</param>
	/// <param name="m_current_frame">Current frame.</param>
	/// <param name="m_per_frame_time">Time per frame.</param>
	/// <param name="pos">Position.</param>
	/// <param name="size">Size.</param>
	public void StartPlayAni(string ani_name,int m_current_frame,float m_per_frame_time,Vector3 pos,Vector3 size)
	{
		start_ani_name = ani_name;
		isStartPlayAni = true;
		count_time = 0;
		myTransform.localPosition = pos;
		myTransform.localScale = size;
		current_frame = 0;
		
		per_frame_time = m_per_frame_time;

		ResetSpriteNameList (ani_name);
	}

	public void ResetSpriteNameList(string m_ani_name)
	{
		mSpriteNames.Clear ();
		
		if (atlasSp01 != null && atlasSp01.atlas != null)
		{
			List<UIAtlas.Sprite> sprites = atlasSp01.atlas.spriteList;
			int i = 0;
			for (int imax = sprites.Count; i < imax; ++i)
			{
				UIAtlas.Sprite sp = sprites[i];
				
				// An empty prefix accepts every sprite in the atlas. Sorting by name puts
				// zero-padded names such as x001 and x002 in play order.
				if (string.IsNullOrEmpty(m_ani_name) || sp.name.StartsWith(m_ani_name))
				{
					mSpriteNames.Add(sp.name);
				}
			}
			mSpriteNames.Sort();
		}
	}


	void Update()
	{
		if (isStartPlayAni)
		{
			
			count_time+=Time.deltaTime;
			// A frame advances only after more than per_frame_time has built up. The counter then
			// resets to zero, so any leftover time is dropped.
			if(count_time > per_frame_time)
			{
				atlasSp01.spriteName = mSpriteNames[current_frame].ToString();
				
				current_frame++;
				count_time = 0;
			}
			// Once the last name has been shown, the effect ends and playback stops until
			// StartPlayAni runs again.
			if(current_frame >= mSpriteNames.Count)
			{
				current_frame = 0;
				End ();
				isStartPlayAni = false;
				
			}
		}
		//attack effect extra;
		if(play_ex_fx_frame.Count > 0)
		{
			// Each Update shows at most one queued extra frame. Only End resets index, so each
			// queued frame plays once per effect cycle.
			if(index < play_ex_fx_frame.Count)
			{
				int src = (int)play_ex_fx_frame[index];
				played_fx_frame.Add(src);

				
				// Frame numbers are zero-padded to three digits, so prefix "a" with frame 7 gives
				// "a007".
				string sp_name = current_ani_name + src.ToString("d3");
				if(play_sp_01)
				{
					atlasSp01.enabled = true;
					if(atlasSp02!=null)
					{
						atlasSp02.enabled = false;
					}
					atlasSp01.spriteName = sp_name;
					atlasSp01.MakePixelPerfect ();
				}
				if(play_sp_02)
				{
					atlasSp01.enabled = false;
					if(atlasSp02!=null)
					{
						atlasSp02.enabled = true;
					}
					atlasSp02.spriteName = sp_name;
					atlasSp02.MakePixelPerfect ();
				}
				index++;
			}
		}

	}
	/// <summary>
	/// Play the specified ani_name,m_current_ani_frame.
	/// </summary>
	public void UpdateEff(string ani_name,int m_current_ani_frame,Vector3 pos,Vector3 size,Color color)
	{
		if(State == STATE.ALIVE)
		{
			if(atlasSp01 == null)
			{
				atlasSp01 = transform.FindChild ("AtlasSp01").GetComponent<UISprite> ();
			}
			atlasSp01.color = color;
			if(atlasSp02!=null)
			{
				atlasSp02.color = color;
			}
			play_sp_01 = false;
			play_sp_02 = false;			
			current_ani_name = ani_name;
			played_fx_frame.Add (m_current_ani_frame);

			string sp_name = ani_name + m_current_ani_frame.ToString("d3");
			
			// Nothing happens if the first sprite already shows this name; otherwise the first
			// atlas is tried before the second.
			if(!atlasSp01.spriteName.Equals(sp_name))
			{
				if(atlasSp01.atlas.GetSprite(sp_name)!=null)
				{
					atlasSp01.spriteName = sp_name;
					atlasSp01.MakePixelPerfect();
				}
				else if(atlasSp02!=null && atlasSp02.atlas.GetSprite(sp_name)!=null)//try play extra frame
				{
					play_sp_02 = true;
					// Scans the second atlas starting at index and skips "blank". The last two
					// characters of each name are read as a frame number, and each frame up to the
					// current one is queued once. For example, a name ending in 03 is queued when
					// the current frame is 3 or more.
					for(int i = index;i<atlasSp02.atlas.spriteList.Count;i++)
					{
						if(atlasSp02.atlas.spriteList[i].name.Equals("blank"))
						{
							continue;
						}
						int nameLength = atlasSp02.atlas.spriteList[i].name.Length;
						int frame = int.Parse(atlasSp02.atlas.spriteList[i].name.Substring(nameLength-2));
						if(frame <= m_current_ani_frame)
						{
							if(!play_ex_fx_frame.Contains(frame))
							{
								play_ex_fx_frame.Add(frame);
							}
						}
					}
				}
			}

			myTransform.localPosition = pos;
			myTransform.localScale = size;
		}
		else
		{
			// An update that reaches a DEAD effect ends it again, keeping it blank and moved away.
			End();
		}
	}
}
