/*
 * Wraps a Unity Animator for one actor. It tracks the playing state by name and counts frames at
 * 30 frames per second, and it can pause for a set time. playAnim resets the frame counters and
 * the speed. The pause methods save the running speed in ani_pause_resum_speed and set the speed
 * to zero; setAnimResum restores that speed and can jump ahead to a saved frame. updataAnimation
 * is meant to run every frame: it honours the global pause switch, counts pauseTime down by
 * Time.deltaTime according to pauseType, replays the tracked state if the Animator has left it,
 * and marks the animation finished once normalized time reaches 1.
 */
using UnityEngine;

public class RENLETEC_AnimationController
{
	public string currentAnimName = string.Empty;
	public int type;
	public Animator animator;
	public int totalFrame;
	public int currentFrame;
	public int skipToFrame;
	public float pauseTime;
	public int pauseType;
	public float baseAnimSpeed = 1.0f;
	public float currentAnimSpeed = 1.0f;
	public float lastAnimSpeed = 1.0f;
	public RENLETEC_ActorBasic actor_basic;
	/// <summary>
	/// Speed saved before a pause. It is written only while the current speed is non-zero, so
	/// pausing twice in a row keeps the speed from before the first pause.
	/// </summary>
	float ani_pause_resum_speed;
	bool playerOver = false;
	/// <summary>
	/// playerOver only counts while overAnimName equals currentAnimName; see isAnimationPlayOver.
	/// </summary>
	string overAnimName = string.Empty;

	public void playAnim(string name)
	{
		if (string.IsNullOrEmpty(name)) return;
		
		if (animator != null)
		{
			animator.Play(name);
			currentAnimName = name;
			totalFrame = 0;
			currentFrame = 0;
			skipToFrame = 0;
			// setAnimSpeed writes nothing if animator.speed is already 1, so lastAnimSpeed changes
			// only on a real speed change.
			setAnimSpeed(1);
			playerOver = false;
		}
	}

	public void setAnimPauseWithPara(float time, int skipaddto, int type)
	{
		if (time <= 0)
			return;

		pauseType = type;
		pauseTime = time;

		if (type == 0)//0用于攻击崩血
		{
			// For example, paused at frame 12 with skipaddto 3: when the countdown in
			// updataAnimation ends, setAnimResum(skipToFrame) jumps to frame 15. Other types only
			// record the time and type here, and updataAnimation acts on them.
			skipToFrame = currentFrame + skipaddto;
			if (currentAnimSpeed != 0)
				ani_pause_resum_speed = currentAnimSpeed;
			setAnimSpeed(0);
		}
	}

	/// <summary>
	/// With the default of 9999 seconds the pause holds until setAnimResum is called. skipToFrame
	/// is set to the current frame, so a timed resume does not jump.
	/// </summary>
	public void setAnimPause(float pasueT = 9999)
	{
		if (currentAnimSpeed != 0)
			ani_pause_resum_speed = currentAnimSpeed;
		pauseTime = pasueT;
		skipToFrame = currentFrame;
		setAnimSpeed(0);
	}

	public void setAnimResum(int skippto = 0)
	{
		// A saved speed of zero means nothing was saved, so the speed falls back to 1 and a resume
		// cannot leave the animation frozen.
		if (ani_pause_resum_speed == 0) ani_pause_resum_speed = 1;
		setAnimSpeed(ani_pause_resum_speed);
		pauseTime = 0;
		pauseType = 0;

		// Only forward jumps are made, and only once totalFrame is known. For example, skippto 15
		// of 30 frames replays the clip at normalized time 0.5.
		if (skippto > currentFrame && totalFrame > 0)
		{
			currentFrame = skippto;
			float per = (float)skippto/totalFrame;
			setAnimRate(per);
		}	
	}

	public void setAnimRate(float rate)
	{
		playerOver = false;
		// Replays the tracked state on layer 0, the only layer this class reads.
		animator.Play( currentAnimName, 0, rate);
	}
	
	public void setAnimSpeed(float speed)
	{
		// The check compares with animator.speed rather than currentAnimSpeed. A direct write to
		// animator.speed, like the global pause in updataAnimation, therefore still lets a later
		// call update currentAnimSpeed.
		if(animator.speed != speed)
		{
			lastAnimSpeed = this.currentAnimSpeed;
			AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
			this.currentAnimSpeed = speed;
			animator.speed = this.currentAnimSpeed;
		}
	}

	public float AnimPlayRate()
	{
		try
		{
			AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
			// Returns 0 while the Animator has not yet entered the tracked state, for example
			// right after Play.
			if(!animatorStateInfo.IsName(currentAnimName) )
				return 0;
			
			//播放比例	0~1有效值
			float normalizedTime =  animatorStateInfo.normalizedTime ;
			
			return normalizedTime ;
		}
		catch(System.Exception){}
		return 0;
	}
	
	public int GetCurrentTotalFrame()
	{
		float	frame		= 0;
		float	second		= 0;
		if(animator != null)
		{
			AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);	
			if(!animatorStateInfo.IsName(currentAnimName))
				return 0;
			// Frames are counted at a fixed 30 per second: a 1.5 s clip gives (int)(30 × 1.5) =
			// 45. A different state or a null animator gives 0.
			frame = 30 ;
			second = animatorStateInfo.length;
		}
		int TotalFrame = (int)(frame * second);
		return TotalFrame;
	}

	public int getCurrentFrame()
	{
		// totalFrame is cached until playAnim resets it to 0. While the state has not started, the
		// lookup returns 0 and is retried on each call.
		if(totalFrame == 0)
		{
			totalFrame = GetCurrentTotalFrame();
			if(totalFrame != 0 && actor_basic.AttackCanbeChangeTONextFrame == 0)
			{
				// Sets the actor's cancel points at 85% of the clip, but only if none is set yet.
				// For example, 45 frames gives 38.
				actor_basic.AttackCanbeChangeTONextFrame = (int)(totalFrame * 0.85f);
				actor_basic.AttackCanbeChangeTOWlakFrame = (int)(totalFrame * 0.85f);
			}
		}

		if(animator == null && actor_basic.controlMode == RENLETEC_Const.CONTROL_BY_TRAILER)
		{
			RENLETEC_WorldManager.getInstance().clearTrailerRes();
			return 0;
		}
		// While the Animator is stopped it does not advance, so the stored frame is returned.
		// Otherwise rate 0.5 on 45 frames gives frame 22.
		if(animator.speed == 0)
		   return currentFrame;

		float rate = AnimPlayRate();
		currentFrame = (int)(rate * totalFrame);
		return currentFrame;
	}


	public void updataAnimation()
	{
		// A switch value of 1 freezes the Animator and skips everything else. A value of 2 writes
		// speed 1 directly, bypassing currentAnimSpeed, then sets the switch back to 0 and carries
		// on with this frame.
		if( Const.Pause_Game_World == 1)
		{
			if(animator != null) animator.speed = 0;
			return ;
		}else if(Const.Pause_Game_World == 2)
		{
			if(animator != null) animator.speed = 1;
			Const.SetPauseGameWorld(0);
		}

		if(animator == null) 
			return;

		// For type 1, a hit reaction other than hit01 waits until currentFrame reaches 3 and then
		// becomes a type 0 timed pause. Any other animation jumps to its midpoint and becomes type
		// 2.
		if(pauseType == 1)
		{
			if((currentAnimName.Contains("hit") && !currentAnimName.Equals("hit01")))//如果是被击，帧数小于3就先不要
			{
				if(currentFrame >= 3 && totalFrame > 0)
					setAnimPauseWithPara(pauseTime, 0, 0);
			}else
			{
				pauseType = 2;
				setAnimRate(0.5f);
			}
		}else if(pauseType == 2 || pauseType == 3)
		{
			// Types 2 and 3 also pause and resume the actor's force manager. A remaining time no
			// longer than this frame's deltaTime ends the pause.
			if(pauseTime > 0 && pauseTime <= Time.deltaTime)
			{
				pauseTime = 0;
				setAnimResum(skipToFrame);
				actor_basic.my_force_manager.resumeForce();
			}else if(pauseTime > 0)
			{
				// Pausing only while the speed is non-zero makes this run once, on the first frame
				// of the countdown.
				if(animator.speed != 0.0f)
				{
					setAnimPause(pauseTime);
					actor_basic.my_force_manager.PauseForce(pauseTime);
				}
				pauseTime -= Time.deltaTime;
			}else if(pauseTime == 0 && animator.speed == 0)
			{
				if(ani_pause_resum_speed != 0)
				{
					setAnimResum();
				}else
				{
					setAnimSpeed(1);
				}
				actor_basic.my_force_manager.resumeForce();
			}
		}else if(pauseTime > 0 && pauseTime <= Time.deltaTime)
		{
			pauseTime = 0;
			setAnimResum(skipToFrame);
		}
		else if(pauseTime > 0)
		{
			pauseTime -= Time.deltaTime;  
		}
		
		else if(pauseTime == 0)
		{
			// Only a stopped Animator is acted on; a speed that merely differs from
			// currentAnimSpeed is left alone.
			if(animator.speed == 0 || animator.speed != currentAnimSpeed)
			{
				if(animator.speed == 0)
				{
					if(ani_pause_resum_speed != 0)
					{
						setAnimResum();
					}else
					{
						setAnimSpeed(1);
					}
					actor_basic.my_force_manager.resumeForce();
				}
			}
		}


		// If the Animator has left the tracked state, the state is restarted through playAnim,
		// which also resets the frames and the speed.
		if(!animator.GetCurrentAnimatorStateInfo(0).IsName(currentAnimName))
		{
			playAnim(currentAnimName);
			playerOver = false;
		}else if(AnimPlayRate() >= 1)
		{
			overAnimName = currentAnimName;
			playerOver = true;
		}
	}

	public bool isAnimationPlayOver()
	{
		// True only when the finish was recorded for the animation now tracked.
		if(currentAnimName.Equals(overAnimName))
		{
			return playerOver;
		}
		return false;
	}
}
