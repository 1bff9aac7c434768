/*
 * Drives the character's Animator, found on the "MainBone" child, and each frame caches its
 * layer-0 state info and a frame index taken from normalized time at a fixed 30 frames per second.
 * Update first checks the global pause flag: 1 freezes the Animator and 2 resumes it and clears
 * the flag. It then refreshes the cache, runs the timed holds and forced-frame jumps, and counts
 * down the lying time. IsPlayAnim, the frame helpers and the hold logic all read the cached
 * currentStateInfo and anim_time. Those values reflect the last UpdateAni or GetNameHash call. The
 * setters write the Animator parameters "state", "substate", "SpecialState", "height", "rape" and
 * "LyingTime".
 */
using UnityEngine;

public class Z_Player_Model_AnimController : MonoBehaviour {
    //人物动画组件
    [HideInInspector]
    public Animator Body_Animator = null;
    //人物当前动画信息
    public AnimatorStateInfo currentStateInfo;
    //人物当前动画播放帧信息
    public AnimationInfo[] currentAnimationInfos;
    //当前动画播放时间
    public float anim_time = 0f;
    //玩家管理
    Z_Player_Manager player_manager;
    //obj对象
    object obj;
    //当前播放对象类型
    public Z_Collider_Manager.Collider_Obj_Type obj_type;
    //玩家Collider管理类
    Z_Collider_Manager collider_manager;
    //人物动画状态
    int bodyAni_state = 0;
    //人物动画子状态
    int bodyAni_substate = 0;
    //当前动画播放到第几帧
    public int currentAnimationFrame = 0;
    //是否重置当前播放动画
    bool isResetAni = false;
    //动画延时时间(用于延时后才播放动画效果)
    float delay_time = 0f;
    //强制帧操作用延时时间
    float delay_time_force = 0f;
    //强制帧值
    int force_frame = 0;
    public bool isDelayAnim = false;
    public bool isDelayAnimForce = false;

    public float current_ani_speed = 1.0f;
    /// <summary>
    /// Start needs a Z_Collider_Manager on the same object and a child named "MainBone" carrying an
    /// Animator; obj and obj_type are copied from the collider manager here.
    /// </summary>
    void Start() {
        collider_manager = transform.GetComponent<Z_Collider_Manager>();
        obj = collider_manager.obj;
        obj_type = collider_manager.obj_type;
        Body_Animator = transform.FindChild("MainBone").GetComponent<Animator>();
    }

    public void Init(Z_Player_Manager manager)
    {
        player_manager = manager;
    }

    //设置倒地后躺在地上的时间
    public void SetLyingTime(float lying_time)
    {
        Body_Animator.SetFloat("LyingTime", lying_time);
    }

    /// <summary>
    /// 设置跳跃高度
    /// </summary>
    public void SetHeight(float height)
    {
        // Skips the write when the parameter already holds the value, using exact float equality.
        if (Body_Animator.GetFloat("height") == height)
        {
            return;
        }
        Body_Animator.SetFloat("height", height);
    }
    
    /// <summary>
    /// 设置强奸类型
    /// </summary>
    public void SetRape(int rape)
    {
        if (Body_Animator.GetInteger("rape") == rape)
        {
            return;
        }
        Body_Animator.SetInteger("rape", rape);
    }

    /// <summary>
    /// 设置人物动画状态
    /// </summary>
    /// <param name="state"></param>
    public void SetPlayerAnimState(int state, int substate)
    {
        // Speed goes back to 1 before the state changes, so a slowdown set through
        // SetCurrentAniSpeed does not carry into the new animation.
        SetCurrentAniSpeed(1f);
        Body_Animator.SetInteger("state", state);
        Body_Animator.SetInteger("substate", substate);
    }

    /// <summary>
    /// 设置人物动画特殊不可填断状态
    /// </summary>
    /// <param name="special_state"></param>
    public void SetPlayerSpecialState(int special_state)
    {
        Body_Animator.SetInteger("SpecialState", special_state);
    }

    /// <summary>
    /// 直接播放人物动画文件
    /// </summary>
    /// <param name="ani_name"></param>
    public void PlayAni(string ani_name)
    {
        if (Body_Animator != null)
        {
            Body_Animator.Play(ani_name);
        }
    }

    /// <summary>
    /// 设置动画播放速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetPlayerAnimSpeed(float speed)
    {
        // This changes only the Animator; UpdateAni reapplies current_ani_speed every frame, so a
        // direct call lasts until the next Update, and SetCurrentAniSpeed is the lasting way to
        // change speed.
        Body_Animator.speed = speed;
    }

    /// <summary>
    /// 读取动画播放速度
    /// </summary>
    /// <returns></returns>
    public float GetPlayerAnimSpeed()
    {
        return Body_Animator.speed;
    }

    /// <summary>
    /// 根据传入的状态和子状态判断并且动画正在播放中
    /// </summary>
    /// <param name="state"></param>
    /// <param name="substate"></param>
    /// <returns></returns>
    public bool IsPlayAnim(int state, int substate)
    {
        int currentSubState = Body_Animator.GetInteger("substate");
        // Decides from the state argument which clip name to compare against.
        switch (state)
        {
            case (int)Z_Main_State.STAND:
                return currentStateInfo.IsName("stand01");
            case (int)Z_Main_State.WALK:
                return currentStateInfo.IsName("walk01");
            case (int)Z_Main_State.SKILL_NORMAL_01:
            case (int)Z_Main_State.SKILL_NORMAL_02:
            case (int)Z_Main_State.SKILL_NORMAL_03:
            case (int)Z_Main_State.SKILL_NORMAL_04:
            case (int)Z_Main_State.SKILL_NORMAL_05:
            case (int)Z_Main_State.SKILL_NORMAL_06:
            case (int)Z_Main_State.SKILL_NORMAL_07:
            case (int)Z_Main_State.SKILL_NORMAL_08:
            case (int)Z_Main_State.SKILL_NORMAL_09:
            case (int)Z_Main_State.SKILL_NORMAL_10:
            case (int)Z_Main_State.SKILL_NORMAL_11:
            case (int)Z_Main_State.SKILL_NORMAL_12:
            case (int)Z_Main_State.SKILL_NORMAL_13:
            case (int)Z_Main_State.SKILL_NORMAL_14:
            case (int)Z_Main_State.SKILL_NORMAL_15:
            case (int)Z_Main_State.SKILL_NORMAL_16:
            case (int)Z_Main_State.SKILL_NORMAL_17:
            case (int)Z_Main_State.SKILL_NORMAL_18:
            case (int)Z_Main_State.SKILL_NORMAL_19:
            case (int)Z_Main_State.SKILL_NORMAL_20:
            case (int)Z_Main_State.SKILL_CATCH_01:
            case (int)Z_Main_State.SKILL_CATCH_02:
                // Skill states map to clip names by subtracting 100 and padding to two digits, so
                // a state value of 103 checks "SkillStates.skill03"; the substate argument is
                // ignored here.
                return currentStateInfo.IsName("SkillStates.skill" + (state - 100).ToString("d2"));
            case (int)Z_Main_State.HIT:
                // For hits the substate picks the clip, so substate 5 checks "hit.hit05".
                return currentStateInfo.IsName("hit.hit" + substate.ToString("d2"));
            default:
                // Other states compare the Animator parameters rather than the clip. They count as
                // playing only away from the clip's end. For clips over 10 frames, that means up
                // to two frames before the last: a 1 s clip has 30 frames and counts while the
                // frame is below 28. For shorter clips, normalized time must lie strictly between
                // 0.01 and 0.9.
                if (Body_Animator.GetInteger("state") == state && Body_Animator.GetInteger("substate") == substate)
                {
                    if (GetCurrentTotalFrame() > 10)
                    {
                        if (currentAnimationFrame < GetCurrentTotalFrame() - 2)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (anim_time > 0.01f && anim_time < 0.9f)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    return false;
                }
        }
    }
    /// <summary>
    /// 根据动作名字判断并且动画正在播放中
    /// </summary>
    /// <param name="ani_name"></param>
    /// <returns></returns>
    public bool IsPlayAnimByAniName(string ani_name)
    {
        if (currentStateInfo.IsName(ani_name))
        {
            return true;
        }
        return false;
    }

    public bool IsPlayAnim(int nameHash)
    {
        // Counts the matching state as playing only before 90% of normalized time. Because
        // normalized time keeps growing past 1 in a looping state, this returns false after the
        // first pass.
        if (currentStateInfo.nameHash == nameHash)
        {
            if (anim_time < 0.9f)
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获取当前播放动画的状态
    /// </summary>
    /// <returns></returns>
    public int GetBodyAnimatorState()
    {
        return Body_Animator.GetInteger("state");
    }
    /// <summary>
    /// 获取当前播放动画的子状态
    /// </summary>
    /// <returns></returns>
    public int GetBodyAnimatorSubState()
    {
        return Body_Animator.GetInteger("substate");
    }
    /// <summary>
    /// 获取当前播放的动画的播放组成
    /// </summary>
    /// <returns></returns>
    public float GetNormalizedTime()
    {
        return currentStateInfo.normalizedTime;
    }
    /// <summary>
    /// 获取动画总时间
    /// </summary>
    /// <returns></returns>
    public float GetAnimLengthTime()
    {
        return currentStateInfo.length;
    }
    /// <summary>
    /// 获取动画hash值，用作状态判定
    /// </summary>
    /// <returns></returns>
    public int GetNameHash()
    {
        // Refreshes the cached state info as a side effect, so later queries in the same frame see
        // the Animator's current state.
        currentStateInfo = Body_Animator.GetCurrentAnimatorStateInfo(0);
        return currentStateInfo.nameHash;
    }

    /// <summary>
    /// 获取延时时间
    /// </summary>
    /// <returns></returns>
    public float GetDelayTime()
    {
        return delay_time;
    }
    /// <summary>
    /// 设置延时动作
    /// </summary>
    /// <param name="m_delay_time"></param>
    public void SetDelayAnim(float m_delay_time)
    {
        // Only stores the duration; the caller must also set isDelayAnim for Update to run
        // DelayAnimLogic.
        delay_time = m_delay_time;
    }
    /// <summary>
    /// 延时等待
    /// </summary>
    public void DelayAnimLogic()
    {
        // While time remains, each frame forces the state's normalized time to the anim_time value
        // UpdateAni just read. When the countdown reaches zero or below, the remainder is clamped
        // to 0 and the flag clears.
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
    /// <summary>
    /// 强制动画播放指定帧
    /// </summary>
    /// <param name="m_delay_time"></param>
    public void SetDelayAnimForce(float m_delay_time, int m_force_frame)
    {
        delay_time_force = m_delay_time;
        force_frame = m_force_frame;
        // Unlike SetDelayAnim this raises its own flag, so the countdown starts on the next
        // Update.
        isDelayAnimForce = true;
    }
    /// <summary>
    /// 强制动作播放
    /// </summary>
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
            // After the countdown, a positive force_frame jumps that many frames past the current
            // one. At frame 12 with force_frame 5 in a 1 s clip, that forces 17/30 ≈ 0.567. Zero
            // or negative values just end the hold.
            if (force_frame > 0)
            {
                ForceJumpToFrame(currentAnimationFrame + force_frame);
                force_frame = 0;
                isDelayAnimForce = false;
            }else{
                isDelayAnimForce = false;
            }
        }
    }

    /// <summary>
    /// 设置当前播放动作速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetCurrentAniSpeed(float speed)
    {
        current_ani_speed = speed;
        Body_Animator.speed = speed;
    }

    /// <summary>
    /// 读取每帧的播放时间单位
    /// </summary>
    /// <returns></returns>
    public float GetEveryFrameLength()
    {
        // Gives the share of normalized time one frame takes, so a 2 s clip of 60 frames gives
        // about 0.0167. A clip shorter than 1/30 s yields 0 frames, and the float division then
        // gives infinity.
        int allFrames = GetCurrentTotalFrame();
        float frameLength = 1.0f / allFrames;
        return frameLength;
    }
    /// <summary>
    /// 强制播放动作的指定帧动画效果
    /// </summary>
    /// <param name="frame"></param>
    public void ForceJumpToFrame(int frame)
    {
        int allFrames = GetCurrentTotalFrame();
        // Converts a frame index back to normalized time using the same frame count. Frame 15 of a
        // 1 s clip forces 0.5, and frames past the total give values over 1.
        float jumpUntilFrameLength = (float)frame / allFrames;
        Body_Animator.ForceStateNormalizedTime(jumpUntilFrameLength);
    }
    /// <summary>
    /// 读取当前动画的总的播放帧数
    /// </summary>
    /// <returns></returns>
    public int GetCurrentTotalFrame()
    {
        float frameJump = 0;
        float animLength = 0;
        frameJump = 30;
        animLength = currentStateInfo.length;
        // Uses a fixed 30 frames per second and truncates, so a 0.95 s clip gives 28 frames.
        int totalFrames = (int)(frameJump * animLength);
        return totalFrames;
    }

    void Update()
    {
        // Pause value 1 freezes the Animator and skips every step below, including the lying
        // countdown. Value 2 sets speed 1 and resets the flag to 0 once; UpdateAni then reapplies
        // current_ani_speed.
        if (Const.Pause_Game_World == 1)
        {
            Body_Animator.speed = 0;
            return;
        }
        else if (Const.Pause_Game_World == 2)
        {
            Body_Animator.speed = 1f;
            Const.SetPauseGameWorld(0);
        }
        // UpdateAni runs first so the hold logic below uses this frame's normalized time.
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

    /// <summary>
    /// 根据倒地控制躺地时间
    /// </summary>
    void UpdateLyingTime()
    {
        if (collider_manager != null && collider_manager.my_force_manager != null)
        {
            // The countdown runs only while the body's local height is at most 1. Reaching zero
            // switches my_lying_hit to the stand-up type. LyingTime stops being sent to the
            // Animator once the timer falls to -1 or below.
            if (collider_manager.myTransform.localPosition.y <= 1)
            {
                collider_manager.my_lying_time -= Time.deltaTime;
                if (collider_manager.my_lying_time <= 0)
                {
                    collider_manager.my_lying_hit = (int)Z_Lying_Type.Lying_Collider_Hit_Stand;
                }
                if(collider_manager.my_lying_time > -1)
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
        bodyAni_state = GetBodyAnimatorState();
        bodyAni_substate = GetBodyAnimatorSubState();
        // The frame index updates only while normalized time is at most 1, so after a loop or a
        // finished clip it keeps its last value; 0.5 of a 2 s clip gives frame 30.
        if (anim_time <= 1.0f)
        {
            currentAnimationFrame = (int)(anim_time * GetCurrentTotalFrame());
        }

        // While isResetAni is set, the state is rewound to its start every frame. The flag clears
        // once the Animator reports a normalized time of exactly 0.
        if (isResetAni)
        {
            Body_Animator.ForceStateNormalizedTime(0);
        }

        if (currentStateInfo.normalizedTime == 0)
        {
            isResetAni = false;
        }
        // Reapplying the stored speed every frame overrides direct writes made through
        // SetPlayerAnimSpeed.
        SetPlayerAnimSpeed(current_ani_speed);
    }
}
