/*
 * Plays a character model's "liangxiang" pose and "LiangxiangBreath" idle on the select screen and
 * fires camera shakes at fixed frames. SetChoseState writes "chose_state" to the Animator, plays
 * the matching state and resets the frame events. Each frame, Update reads the base layer and
 * turns normalized time into a frame number at 30 fps. Once the pose is underway, Update flips the
 * state back to breath and starts the effect particles. While the Animator still reports
 * "liangxiang", LiangXiangLogic fires each event whose frame has been reached, once, through
 * player_panel_manager.StartVirbationCamera.
 */
using UnityEngine;

public class Z_ChoseAnimController : MonoBehaviour {

	public enum PLAYER_KIND {CK = 0, XSS, WD , MX};
	
	public const int CHOSE_STATE_BREATH = 0;
	public const int CHOSE_STATE_LIANGXIANG = 1;
	
	[HideInInspector]
	public Animator Body_Animator;
	[HideInInspector]
	public AnimatorStateInfo currentStateInfo;
	[HideInInspector]
	public float anim_time;
	
	public GameObject liangxiang_ani_go;
	
	private ParticleSystem[] particle_systems;
	private Animator[] animators;
	
	private int state;

	public PLAYER_KIND player_kind;
	private Z_ChoseAnimEvent[] anim_events;

	public G_PlayerPanelManager player_panel_manager;

	private int current_frame;

	void Start () 
	{
		Init();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
	{
		// Caches the effect object's child particles and animators and hides the object; without
		// it both arrays stay null.
		Body_Animator = transform.GetComponent<Animator>();
		if (liangxiang_ani_go != null)
		{
			particle_systems = liangxiang_ani_go.transform.GetComponentsInChildren<ParticleSystem>();
			animators = liangxiang_ani_go.transform.GetComponentsInChildren<Animator>();
			liangxiang_ani_go.SetActive(false);
		}

		// The event table depends on player_kind. WD gets none, so anim_events stays null and no
		// events fire.
		if (player_kind == PLAYER_KIND.CK)
		{
			anim_events = new Z_ChoseAnimEvent[3];
			// Each entry is (frame, type, other). For type 0, other is split into an int array
			// whose first two values go to StartVirbationCamera. For example, "1;1" at frame 22
			// triggers once current_frame reaches 22. Type 1 entries are only marked as fired.
			anim_events[0] = new Z_ChoseAnimEvent(22 , 0 , "1;1");
			anim_events[1] = new Z_ChoseAnimEvent(88 , 0 , "2;1");
			anim_events[2] = new Z_ChoseAnimEvent(10 , 1 , "sound");

		}
		else if (player_kind == PLAYER_KIND.XSS)
		{
			anim_events = new Z_ChoseAnimEvent[3];
			anim_events[0] = new Z_ChoseAnimEvent(10, 0, "8;4");
			anim_events[1] = new Z_ChoseAnimEvent(102, 0, "3;1");
			anim_events[2] = new Z_ChoseAnimEvent(10, 1, "sound");
		}
		else if(player_kind == PLAYER_KIND.MX)
		{
			anim_events = new Z_ChoseAnimEvent[5];
			anim_events[0] = new Z_ChoseAnimEvent(20, 0, "4;1");
			anim_events[1] = new Z_ChoseAnimEvent(30, 0, "5;1");
			anim_events[2] = new Z_ChoseAnimEvent(45, 0, "6;1");
			anim_events[3] = new Z_ChoseAnimEvent(83, 0, "7;1");
			anim_events[4] = new Z_ChoseAnimEvent(10, 1, "sound");
		}
	}
	
	/// <summary>
	/// 设置动画状态
	/// </summary>
	/// <param name="m_state"></param>
	public void SetChoseState(int m_state)
	{
		state = m_state;
		Body_Animator.SetInteger("chose_state", state);
		
		if (state == CHOSE_STATE_BREATH)
		{
			Body_Animator.Play("LiangxiangBreath");
		}
		else if(state == CHOSE_STATE_LIANGXIANG)
		{
			Body_Animator.Play("liangxiang");
			// Every effect animator is reactivated and rewound to normalized time 0 so the effect
			// replays from its start.
			if (animators != null)
			{
				for (int i = 0; i < animators.Length; i++)
				{
					animators[i].gameObject.SetActive(true);
					animators[i].ForceStateNormalizedTime(0);
				}
			}
		}

		// 将动画事件状态重置
		if (anim_events != null)
		{
			for (int i = 0; i < anim_events.Length; i++)
			{
				anim_events[i].Reset();
			}
		}

	}
	
	/// <summary>
	/// 是否动画结束
	/// </summary>
	/// <param name="state"></param>
	/// <returns></returns>
	public bool IsPlayAnim(int state)
	{
		// True only while the Animator's chose_state equals the given state and the last sampled
		// normalized time lies strictly between 0.01 and 0.9.
		int anim_state = Body_Animator.GetInteger("chose_state");
		if (Body_Animator.GetInteger("chose_state") == state)
		{
			if (anim_time > 0.01f && anim_time < 0.9f)
				return true;
			else 
				return false;
		}
		else
			return false;
	}
	
	/// <summary>
	/// 获取当前演示总帧数
	/// </summary>
	/// <returns></returns>
	public int GetCurrentTotalFrame()
	{
		float fps = 0;
		float length = 0;
		//帧速
		fps = 30;
		//动画时间
		length = currentStateInfo.length;
		
		// Clip length in seconds times 30, truncated. For example, a 3.5 s clip gives 105 frames.
		int temp = (int)(fps*length);
		return temp;
		
	}

	// Update is called once per frame
	void Update () 
	{
		currentStateInfo = Body_Animator.GetCurrentAnimatorStateInfo(0);
		
		anim_time = currentStateInfo.normalizedTime;

		// 设置当前的帧数
		if (anim_time <= 1f)
		{
			current_frame = (int)(anim_time * GetCurrentTotalFrame());
		}

		if (state == CHOSE_STATE_BREATH)
		{
			// The arrays exist only when liangxiang_ani_go was set in Init, which this null check
			// covers.
			if (currentStateInfo.IsName("LiangxiangBreath") && liangxiang_ani_go != null)
			{
				for (int i = 0; i < particle_systems.Length; i++)
				{
					if (particle_systems[i] != null && particle_systems[i].isPlaying)
					{
						particle_systems[i].Stop();
					}
				}
				for (int i = 0; i < animators.Length; i++)
				{
					if (animators[i].gameObject.activeSelf)
					{
						animators[i].gameObject.SetActive(false);
						animators[i].ForceStateNormalizedTime(0);
					}
				}
			}

			// 晾相
			if (currentStateInfo.IsName("liangxiang")) 
			{
				LiangXiangLogic();
			}
		}
		else if(state == CHOSE_STATE_LIANGXIANG)
		{
			// As soon as the pose passes 1% of its time, the state returns to breath and the
			// effect object turns on with its particles playing. Event firing is then left to the
			// breath branch.
			if ( IsPlayAnim(CHOSE_STATE_LIANGXIANG))
			{
				state = CHOSE_STATE_BREATH;
				Body_Animator.SetInteger("chose_state" , state);
				if (liangxiang_ani_go != null)
				{
					liangxiang_ani_go.SetActive(true);
					for (int i = 0; i < particle_systems.Length; i++)
					{
						if (particle_systems[i] != null && !particle_systems[i].isPlaying)
						{
							particle_systems[i].Play();
						}
					}
				}
			}
		}
		
		
	}

	/// <summary>
	/// 晾相逻辑
	/// </summary>
	public void LiangXiangLogic()
	{
		if (player_panel_manager != null && anim_events != null)
		{
			for (int i = 0; i < anim_events.Length; i++)
			{
				Z_ChoseAnimEvent evenet = anim_events[i];

				// Each event fires once per SetChoseState, because isEvent stays latched until
				// Reset.
				if (current_frame >= evenet.frame && !evenet.isEvent)
				{
					if (evenet.type == 0)
					{
						int[] parameter = Z_Tools.SplitStringToIntArray(evenet.other);
						player_panel_manager.StartVirbationCamera(parameter[0], parameter[1]);
					}
					else if (evenet.type == 1)
					{
						// 音效
					}
					evenet.isEvent = true;
				}
			}

		}
	}
}

/// <summary>
/// 动画事件
/// </summary>
public class Z_ChoseAnimEvent
{
	/// <summary>
	/// frame is compared with current_frame, type selects the action, other carries its parameters,
	/// and isEvent marks it as fired.
	/// </summary>
	public int frame;
	public int type;
	public string other;

	public bool isEvent;

	public Z_ChoseAnimEvent(int m_frame, int m_type, string m_other)
	{
		frame = m_frame;
		type = m_type;
		other = m_other;

		isEvent = false;
	}

	/// <summary>
	/// 重置动画事件状态
	/// </summary>
	public void Reset()
	{
		isEvent = false;
	}

}
