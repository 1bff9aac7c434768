/*
 * Drives an enemy's body Animator, found under a child named MainBone, by wrapping its parameter
 * writes and playback speed. Each Update, unless the world pause flag is 1, it samples layer 0
 * state info and derives a frame index at a fixed 30 frames per second. It then reapplies
 * current_ani_speed, runs any pending hold timers, and counts down the collider manager's lying
 * time. Holds freeze the pose by forcing normalized time back to anim_time every frame. The delay
 * setters do not raise isDelayAnim or isDelayAnimForce, and the hold logic runs only while the
 * matching public flag is true.
 */
using UnityEngine;

[RequireComponent(typeof(Z_SelfEff_Controller))]
public class Z_Enemy_Model_AnimController : MonoBehaviour
{
    [HideInInspector]
    public Animator Body_Animator;
    /// <summary>
    /// Snapshot of layer 0, refreshed by UpdateAni and GetNameHash; readers such as
    /// IsPlayAnimByAniName see the last refresh.
    /// </summary>
    public AnimatorStateInfo currentStateInfo;
    public AnimationInfo[] currentAnimationInfos;

    /// <summary>
    /// Normalized time sampled in UpdateAni; hold logic forces the animator back to this value.
    /// </summary>
    [HideInInspector]
    public float anim_time;
    public int state;

    private Z_Enemy_MonoManager enemy_monomanager;
    private Z_Collider_Manager collider_manager;

    public int currentAnimationFrame;
    public int currentTotalFrame;

    public int bodyAnim_state;

    public float delay_time;

    float delay_time_force;

    int force_frame;

    public bool isDelayAnim;
    public bool isDelayAnimForce;


    /// <summary>
    /// Seconds since the last SetAnimState, which resets it to 0.
    /// </summary>
    public float animation_time = 0;

    //动画速度
    public float current_ani_speed = 1;

    void Start()
    {                    
        enemy_monomanager = transform.GetComponent<Z_Enemy_MonoManager>();
        collider_manager = transform.GetComponent<Z_Collider_Manager>();
        Init();
    }

    public void Init()
    {
        // Falls back to the nested MainBone path when the first lookup yields no Animator.
        Body_Animator = transform.FindChild("MainBone").GetComponent<Animator>();
        if (Body_Animator == null)
        {
          Body_Animator = transform.FindChild("MainBone/MainBone").GetComponent<Animator>();           
        }
    }

    public void SetLyingTime(float lying_time)
    {
        Body_Animator.SetFloat("LyingTime", lying_time);
    }

    public void SetHeight(float height)
    {
        // Skips the write when the value is unchanged.
        if (Body_Animator.GetFloat("height") == height)
        {
            return;
        }
        Body_Animator.SetFloat("height", height);
    }

    public void SetAnimState(int state)
    {
        // Resolves the animator lazily in case this runs before Start.
        if (Body_Animator == null)
        {
            Body_Animator = transform.FindChild("MainBone").GetComponent<Animator>();           
        }
         
        animation_time = 0;
        Body_Animator.SetInteger("state", state);
        bodyAnim_state = state;
        // For these four values, any pending hold is cancelled and the state rewinds to its start.
        if (state == 24 || state == 25 || state == 26 || state == 27)
        {
            isDelayAnim = false;
            Body_Animator.ForceStateNormalizedTime(0);
        }
    }

    public void SetRape(int rape)
    {
        if (Body_Animator.GetInteger("rape") == rape)
        {
            return;
        }
        Body_Animator.SetInteger("rape", rape);
    }

    public void SetIsDead(bool isDead)
    {
        Body_Animator.SetBool("isDead", isDead);
    }

    /// <summary>
    /// Lasts one frame only, because UpdateAni overwrites speed with current_ani_speed.
    /// </summary>
    public void SetAnimSpeed(float speed)
    {
        Body_Animator.speed = speed;
    }

    /// <summary>
    /// Persistent speed, reapplied every frame by UpdateAni.
    /// </summary>
    public void SetCurrentAniSpeed(float speed)
    {
        current_ani_speed = speed;
        Body_Animator.speed = speed;
    }

    public void PlayAni(string anim_str)
    {
        if (Body_Animator != null)
        {
            Body_Animator.Play(anim_str);
        }
    }

    public bool IsPlayAnimByState(int state , string ani_str) {
		if (Body_Animator.GetInteger ("state") == state) {
			if (currentStateInfo.IsName (ani_str)) {
				return true;
			} else if (currentAnimationFrame < GetCurrentTotalFrame () - 2 && GetNameHash () == Animator.StringToHash(ani_str)) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
    }

    public bool IsPlayAnimByAniName(string ani_name)
    {
        if (currentStateInfo.IsName(ani_name))
        {
            return true;
        }
        else
        {
            return false;
        }
    }



    public int GetBodyAnimatorState()
    {
        return Body_Animator.GetInteger("state");
    }

    public float GetNormalizedTime()
    {
        return currentStateInfo.normalizedTime;
    }

    public float GetAnimLengthTime()
    {
        return currentStateInfo.length;
    }  

    public int GetNameHash()
    {
        currentStateInfo = Body_Animator.GetCurrentAnimatorStateInfo(0);
        return currentStateInfo.nameHash;
    }

    public void SetDelayAnim(float m_delay_time)
    {
        delay_time = m_delay_time;
    }

    public void DelayAnimLogic()
    {
        // Counts down by frame time while pinning the pose; at zero the flag clears.
        if (delay_time > 0)
        {
            delay_time -= Time.deltaTime;
            Body_Animator.ForceStateNormalizedTime(anim_time);
        }
        else
        {
            delay_time = 0;
            isDelayAnim = false;
        }

    }

    public void SetDelayAnimForce(float m_delay_time , int m_force_frame)
    {
        delay_time_force = m_delay_time;
        force_frame = m_force_frame;       
    }


    public void DelayAnimForceLogic()
    {
        if (delay_time_force > 0)
        {
            delay_time_force -= Time.deltaTime;
            Body_Animator.ForceStateNormalizedTime(anim_time);
        }
        else
        {
            delay_time_force = 0;
            if (force_frame > 0)
            {
                // Skips ahead from the current frame: frame 10 plus 5 in a 30-frame clip gives
                // 15/30 = 0.5.
                ForceJumpToFrame(currentAnimationFrame + force_frame);
                force_frame = 0;
                isDelayAnimForce = false;
            }
            else
            {
                isDelayAnimForce = false;
            }
        }
    }


    public float GetEveryFrameLength()
    {
        int total_frame = GetCurrentTotalFrame();
        // Size of one frame in normalized units, e.g. 1/30 for a 30-frame clip.
        float everyFrameLength = 1.0f / total_frame;
        return everyFrameLength;
    }
    
    /// <summary>
    /// 强制跳动帧
    /// </summary>
    public void ForceJumpToFrame(int frame)
    {
        int total_frame = GetCurrentTotalFrame();
        // Converts a frame index to normalized time: frame 15 of 30 gives 0.5.
        float jump_value = (float)frame / total_frame;
        Body_Animator.ForceStateNormalizedTime(jump_value);

    }

    public int GetCurrentTotalFrame()
    {
        float frame_num = 0;
        float total_time = 0;
        frame_num = 30;
        total_time = currentStateInfo.length;
        // Assumes 30 fps and truncates: a 1.2 s clip gives 36 frames.
        int frame = (int)(frame_num * total_time);
       
        return frame;
    }

    void Update()
    {	
                // Flag 1 freezes the animator and skips all per-frame work; flag 2 restores speed
                // 1, resets the flag to 0, then continues.
                if(Const.Pause_Game_World == 1)
                {
                        Body_Animator.speed = 0;
                        return;
                }
                else if(Const.Pause_Game_World == 2)
                {
                	Body_Animator.speed = 1;
                	Const.SetPauseGameWorld(0);
                }
                // Runs first so anim_time holds this frame's sample before any hold forces it.
                UpdateAni();
                if (isDelayAnim)
                {
                    DelayAnimLogic();
                }
                if (isDelayAnimForce)
                {
                    DelayAnimForceLogic();
                }
                UpdateLyingTime();
    }

    void UpdateLyingTime()
    {
        if (collider_manager != null && collider_manager.my_force_manager != null)
        {
            // Lying time counts down only while local y is at most 1. At zero or below the lying
            // hit count resets. The animator value stops updating once the time passes -1.
            if (collider_manager.myTransform.localPosition.y <= 1)
            {
                collider_manager.my_lying_time -= Time.deltaTime;
                if (collider_manager.my_lying_time <= 0)
                {
                    collider_manager.my_lying_hit = 0;
                }
                if (collider_manager.my_lying_time > -1)
                {
                    SetLyingTime(collider_manager.my_lying_time);
                }
            }
        }
    }

    void UpdateAni()
    {
        currentStateInfo = Body_Animator.GetCurrentAnimatorStateInfo(0);

        anim_time = currentStateInfo.normalizedTime;

        animation_time += Time.deltaTime;

        // Elapsed seconds times 30 gives the frame within clip length; normalized time times total
        // frames overrides it while at most 1, e.g. 0.5 of 36 gives 18.
        if (animation_time <= GetCurrentTotalFrame() / 30.0f)
            currentAnimationFrame = (int)(animation_time * 30.0f);

        if (anim_time <= 1)
            currentAnimationFrame = (int)(anim_time * GetCurrentTotalFrame());

        // Reapplying here undoes one-off SetAnimSpeed calls and the pause-resume speed of 1.
        SetAnimSpeed(current_ani_speed);
    }




}
