/*
 * Runs scripted moves for one transform. setForceMove loads a move record by id, turns its three
 * power strings into speed and acceleration per axis, and marks the move active. Each frame,
 * updataForceMove moves the body by Time.deltaTime and returns the new local position, which the
 * caller applies; it writes localPosition itself only when a move ends. Updates are routed by the
 * record's move kind: push follows the attacker found in G_GameDataCentre.actorList, track-back
 * steers toward moveToPoint through getV, and the other kinds fly as plain arcs. ClearForce ends a
 * move and may start a landing move picked by the downward speed.
 */
using UnityEngine;

//对象运动管理器(玩家或敌人)2013-10-28 

public partial class T_ForceMove_Manager
{
    // Move kinds of the move table and jump states, the numbers RENLETEC_ForceMove_Manager tests at
    // the same places (2 or 8 move, 4 the arc, 7 push, 9 track back, 10 to 12 dashes and runs;
    // jump 3 rising, 5 dropping, 6 landing).
    enum moveType { MT_Move1 = 2, MT_Move2 = 4, MT_Move3 = 8, MT_Push = 7, MT_TarckBack = 9, MT_DashSideway = 10, MT_DashInSitu = 11, MT_SpecialRun = 12 }
    enum jumpState { JS_NoJump = 0, JS_Jumping = 3, JS_Dropping = 5, JS_Falling = 6 }


    /// <summary>
    /// Default downward acceleration in units per second squared. It is used when a move starts in
    /// the air with no vertical slowdown, and its double is the fixed fall speed of the special
    /// run.
    /// </summary>
    public const float MOVE_GRIVITY_SPEED = 980f;   //重力
    /// <summary>
    /// Downward acceleration used each frame by MoveTypePush and EnemyMoveToPoint to drop an
    /// airborne body. With deltaTime 0.02, vertical speed falls by 9.5 per frame.
    /// </summary>
    public const float MOVEPUSH_AYSPEED = 475f;     //重力 减半
    /// <summary>
    /// updataForceMove branches on these three state values. Pause counts pauseTime down and then
    /// switches back to active.
    /// </summary>
    public const int FORCEMOVE_STATE_UNACTIVE = 0;
    public const int FORCEMOVE_STATE_ACTIVE = 1;
    public const int FORCEMOVE_STATE_PAUSE = 2;
    //--------------------------------------------------
    public const float XXX = 3f;//位置判断高度容错差
    //--------------------------------------------------
    public int state = FORCEMOVE_STATE_UNACTIVE;        //强制运动标记
    /// <summary>
    /// updataForceMove moves the body only while this is 0 or more and move_data is set. ClearForce
    /// puts it back to -1.
    /// </summary>
    public int currentMoveID = -1;  // -1表示没有强制运动
    /// <summary>
    /// Compared with ObjDir.OD_Left. Any other value negates the x step each frame, so one table
    /// row serves both facings.
    /// </summary>
    public int currentDir = 0;  //发起者方向，左右不同要做出镜像变更	
    public Transform  myTransform; //this对象的transform
    /// <summary>
    /// Speed per second: x comes from powerx, y from powery, z from powerz. Acceleration is added
    /// to it every frame.
    /// </summary>
    public Vector3 tmpMoveSpeedVector3 = Vector3.zero; //运动速度
    public Vector3 tmpMoveaccelSpeedVector3 = Vector3.zero; //运动加速度
    public Z_Moveing_data_info move_data; //数据对象
    /// <summary>
    /// Held in seconds once setForceMove divides the table time by 1000. It counts down by
    /// deltaTime, and a negative value ends timed moves.
    /// </summary>
    public float timeLeft = 0f; //剩余时间 ms
    /// <summary>
    /// Height at the end of the previous regular update. A landing counts as a fall from height
    /// only when this was above 0.
    /// </summary>
    public float lastUp_height = 0;//空中有上升的检查
    public float pauseTime = 0;
    //---------------------bullet--------------------
    public bool isBullet = false;
    public Z_Collider_Manager attacker = null;
    public bool attackIsBullet = false;
    /// <summary>
    /// Seconds since the current move started. A push with no attacker found ends only after more
    /// than 2 seconds on the ground.
    /// </summary>
    private float currentForceCountinueTime = 0;
    /// <summary>
    /// Matched against each actor's p_id with Contains. For bullet attacks the last four characters
    /// are dropped first.
    /// </summary>
    public string attackPid = string.Empty;
    /// <summary>
    /// Horizontal offset from attacker to target (y zeroed). A push keeps the target at the
    /// attacker's position plus this offset.
    /// </summary>
    public Vector3 attackDis = Vector3.zero;
    //----------------------------------------------
    public Vector3 moveToPoint = Vector3.zero;

    /// <summary>
    /// While set, an active update ignores the move table: the body only drops under 1875 units/s²
    /// and the move ends on reaching the ground.
    /// </summary>
    public bool lockedMove = false;

    public Z_Collider_Manager collider_manager = null;

    /// <summary>
    /// Seconds to wait before the move starts advancing. Meanwhile the position and timers stay
    /// frozen.
    /// </summary>
    public float delayTime = 0; //延迟结算

    /// <summary>
    /// ClearForce stores the record of the move it ends here.
    /// </summary>
    public Z_Moveing_data_info last_movedata = null;
    //----------------------导弹追踪引用的 属性-------------------
    public float SPEED_V0 = -220;//导弹飞行速度
    public float SPEED_AX = -200;//导弹随着时间变化的加速度
    public float ROT_V0 = 100.0f / XXX;//炸弹自转的速度
    public float ROT_A0 = 50.0f;//炸弹自转的加速度
    public float BOMBBALL_MAXAX = 600;//炸弹最人的加速度
    public float APPEAR_VY = 150.0f / XXX;//炸弹最人的速度
    public float APPEAR_AY = 100.0f / XXX;//炸弹最大的加速度

    /// <summary>
    /// Holds one of the jumpState values, stored as an int so callers can compare raw numbers.
    /// </summary>
    int jump_state = (int)jumpState.JS_NoJump;

    /// <summary>
    /// Tracking velocity from getV: vx drives x and vy drives z. ax is the step size per call, not
    /// per second.
    /// </summary>
    private float vx;
    private float vy;
    private float ax;
    //----------------------------------------------------------

    public T_ForceMove_Manager(Transform trans, Z_Collider_Manager collider)
    {
        collider_manager = collider;
        myTransform = trans;
    }
    public void setLockedMove(bool flag)
    {
        lockedMove = flag;
    }

    public void changeForceMove(int MoveID, float timeLeft1)
    {
        // A negative id does not start a move: it puts the body on the ground and ends the current
        // move.
        if (MoveID < 0)
        {
            myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0.0f, myTransform.localPosition.z);
            ClearForce();
            return;
        }
        // Reuses the current facing and then replaces the table duration with the given time.
        setForceMove(MoveID, currentDir, 0, false, string.Empty, false);
        timeLeft = timeLeft1;
    }


    /// <summary>
    /// The key bits pick the direction of a sideways dash and can keep the speed of a dash in
    /// place.
    /// </summary>
    public void setForceMoveWithKey(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attkisbullet1, int key)
    {
        this.setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attkisbullet1, Vector3.zero, Vector3.zero, Vector3.zero, 0, key);
    }
    /// <summary>
    /// moveToPoint and continueTime matter only for track-back moves, where they become the target
    /// and the time limit.
    /// </summary>
    public void setForceMove(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attackIsBullet1, Vector3 moveToPoint, float continueTime)
    {
        this.setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attackIsBullet1, Vector3.zero, Vector3.zero, moveToPoint, continueTime, 0);
    }

    public void setForceMove(int MoveID, int dir, float jump_height = 0, bool isBullet = false, string atkpid = "", bool attackIsBullet1 = false)
    {
        this.setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attackIsBullet1, Vector3.zero, Vector3.zero, Vector3.zero, 0, 0);

    }

    /// <summary>
    /// The attacker and hurt positions set attackDis, which a push move follows.
    /// </summary>
    public void setForceMove(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attackIsBullet1, Vector3 atkV3, Vector3 hurtV3)
    {
        this.setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attackIsBullet1, atkV3, hurtV3, Vector3.zero, 0, 0);
    }

    public void setForceMove(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attackIsBullet1, Vector3 atkV3, Vector3 hurtV3, Vector3 moveToPoint1, float continueTime1, int key)
    {
        if (myTransform == null)
            return;
        // A running track-back move can't be replaced unless the owner is dying or dead.
        if (move_data != null && move_data.getMovekind() == 9)//追踪类型 不能重复
        {
            if (collider_manager != null && (collider_manager.isStartDead || collider_manager.isDead))
            {
            }
            else
            {
                return;
            }
        }
        // Example: hurt (5,2,3) minus attacker (1,0,0) gives (4,0,3) once y is zeroed.
        this.attackDis = hurtV3 - atkV3;
        this.attackDis.y = 0;
        this.attackIsBullet = attackIsBullet1;
        this.attackPid = atkpid;
        // Cleared so MoveTypePush looks up the attacker again for this move.
        attacker = null;

        currentMoveID = MoveID;
        this.currentDir = dir;
        move_data = Z_Moveing_data_control.getInstants().GetDataByID(currentMoveID);
        // Table times are in milliseconds: 500 becomes 0.5 s of movement, and the same applies to
        // the start delay.
        this.timeLeft = move_data.getMovetime() / 1000f;
        this.delayTime = move_data.getMymoveing() / 1000f;
        state = FORCEMOVE_STATE_ACTIVE;
        int[] moveSpeedparams = Z_Tools.SplitStringToIntArray(move_data.getPowerx());
        int[] jumpSpeedparams = Z_Tools.SplitStringToIntArray(move_data.getPowery());
        int[] pushSpeedparams = Z_Tools.SplitStringToIntArray(move_data.getPowerz());
        // [0]=位移    [1]=初速度    [2]=加速度(恒量,加减速度都用这个)

        tmpMoveSpeedVector3.x = moveSpeedparams[1];
        // Acceleration is stored negated, so a positive table value slows the move. Powerx
        // "0,300,600" gives x speed 300 and acceleration -600, reaching zero after 0.5 s.
        tmpMoveSpeedVector3.z = pushSpeedparams[1];
        tmpMoveaccelSpeedVector3.x = -moveSpeedparams[2];
        tmpMoveaccelSpeedVector3.z = -pushSpeedparams[2];
        // Reset here; getJumpState works out the real phase from height and speed later.
        jump_state = (int)jumpState.JS_NoJump;
        //判断是否为浮空或上升时,y位置不归0
        if (myTransform.localPosition.y > 0f || jump_height > 0f)
        {
            Vector3 pos = myTransform.localPosition;
            pos.Set(myTransform.localPosition.x, myTransform.localPosition.y + jump_height, myTransform.localPosition.z);

            // Airborne start with no vertical values in the table. Kinds 2 and 8 keep the vertical
            // speed and acceleration left from the last move, push stops vertical speed, and
            // others get gravity if neither is already negative.
            if (jumpSpeedparams[1] == 0 && jumpSpeedparams[2] == 0)
            {
                if (move_data.getMovekind() == (int)moveType.MT_Move1 || move_data.getMovekind() == (int)moveType.MT_Move3)
                {

                }
                else if (move_data.getMovekind() == (int)moveType.MT_Push)
                {
                    tmpMoveSpeedVector3.y = 0;
                }
                else if (tmpMoveSpeedVector3.y >= 0 && tmpMoveaccelSpeedVector3.y >= 0)
                {
                    tmpMoveaccelSpeedVector3.y = -MOVE_GRIVITY_SPEED;
                }
            }
            else
            {
                // The table's vertical values apply. If they still leave the body rising without
                // slowing down, gravity is put in so it comes back down.
                tmpMoveSpeedVector3.y = jumpSpeedparams[1];
                tmpMoveaccelSpeedVector3.y = -jumpSpeedparams[2];
                if (tmpMoveSpeedVector3.y >= 0 && tmpMoveaccelSpeedVector3.y >= 0)
                {
                    //如果是飞来的持续运动并且速度为向上则Y轴减速运动
                    tmpMoveaccelSpeedVector3.y = -MOVE_GRIVITY_SPEED;
                }
            }
        }
        else
        {
            // Ground start. Powery "0,600,1200" gives speed 600 and acceleration -1200, so the
            // body peaks after 0.5 s at a height of 150.
            tmpMoveSpeedVector3.y = jumpSpeedparams[1];
            tmpMoveaccelSpeedVector3.y = -jumpSpeedparams[2];
        }
        this.isBullet = isBullet;
        // Restarts the per-move clock used by the push fallback.
        currentForceCountinueTime = 0;
        if (move_data != null && move_data.getMovekind() == (int)moveType.MT_TarckBack)
        {
            // Track-back ignores the table time: the given continue time becomes the limit, and
            // initTrack sets a random starting velocity.
            this.moveToPoint = moveToPoint1;
            this.timeLeft = continueTime1;
            if (collider_manager != null)
            {
                if (collider_manager.isStartDead || collider_manager.isDead)
                {
                    // A dying owner gets no track-back move at all; the move is ended at once.
                    this.ClearForce();
                    return;
                }
            }
            initTrack();
        }
        else if (move_data != null && move_data.getMovekind() == (int)moveType.MT_DashSideway)
        {
            // Sideways dash splits the x speed at 45 degrees. Speed 400 becomes x 282.8 and z
            // +282.8 with Left held, or −282.8 with Right held. With neither key, the speed stays
            // on x.
            if ((key & (int)KeyboardState.KS_Left) != 0)
            {
                float tmp_Speed = tmpMoveSpeedVector3.x;
                tmpMoveSpeedVector3.z = tmp_Speed * Mathf.Sin(Mathf.PI / 4f);
                tmpMoveSpeedVector3.x = tmp_Speed * Mathf.Sin(Mathf.PI / 4f);
            }
            else if ((key & (int)KeyboardState.KS_Right) != 0)
            {
                float tmp_Speed = tmpMoveSpeedVector3.x;
                tmpMoveSpeedVector3.z = -tmp_Speed * Mathf.Sin(Mathf.PI / 4f);
                tmpMoveSpeedVector3.x = tmp_Speed * Mathf.Sin(Mathf.PI / 4f);
            }
        }
        else if (move_data != null && move_data.getMovekind() == (int)moveType.MT_DashInSitu)
        {
            // Dash in place keeps its table x speed while Up or Down is held or the player is AI.
            // Otherwise the x speed and acceleration are zeroed, leaving only vertical motion.
            if ((key & (int)KeyboardState.KS_Up) != 0)
            {
                ///强制运动指令表明当前为正在上下移动，期间冲击不再继续移动
            }
            else if ((key & (int)KeyboardState.KS_Down) != 0)
            {
                ///强制运动指令表明当前为正在上下移动，期间冲击不再继续移动
            }
            else if (collider_manager != null && (collider_manager.player_PressController != null)
                && collider_manager.player_PressController.player_manager != null &&
                collider_manager.player_PressController.player_manager.isAI)
            {
                //如果是AI的玩家 那除待机或者移动停止之外就不处理
            }
            else
            {
                tmpMoveSpeedVector3.x = 0;
                tmpMoveaccelSpeedVector3.x = 0;//不然跳起的虚无射击会产生x轴移动
            }
        }
        else if (move_data != null && move_data.getMovekind() == (int)moveType.MT_SpecialRun)
        {
            // Special run drops at a steady 1960 per second with no acceleration.
            tmpMoveSpeedVector3.y = -2 * MOVE_GRIVITY_SPEED;
            tmpMoveaccelSpeedVector3.y = 0;
        }
    }

    public void PauseForce(float pause_time = 0)
    {
        // pauseTime 0 resumes after one paused frame, because the first decrement makes it
        // non-positive. A negative value stays paused until resumeForce is called.
        state = FORCEMOVE_STATE_PAUSE;
        pauseTime = pause_time;
    }

    public void ClearForce()
    {

        // With no transform or no running move this does nothing, so calling it twice is harmless.
        if (myTransform == null || move_data == null) return;
        if (myTransform.localPosition.y > 0 && move_data.getMovekind() != (int)moveType.MT_Move1)
        {
        }

        // The id is kept so the landing check below can skip the three landing moves and not start
        // one from another.
        int tMoveid = this.currentMoveID;
        last_movedata = move_data;
        currentMoveID = -1;
        move_data = null;
        timeLeft = 0;
        state = FORCEMOVE_STATE_UNACTIVE;
        attacker = null;
        delayTime = 0;

        // After any jump state, a body below height 20 gets a landing move picked by its vertical
        // speed. Between −200 and −1000 it gets 8886, down to −1500 it gets 8887, and beyond that
        // 8888. A speed of −1200 therefore starts 8887, and −200 or slower starts nothing.
        if (jump_state > (int)jumpState.JS_NoJump && tMoveid != 8886 && tMoveid !=8887 && tMoveid !=8888)
        {
            if (myTransform.localPosition.y < 20)
            {
                if (tmpMoveSpeedVector3.y < -200 && tmpMoveSpeedVector3.y > -1000) {
                    setForceMove(8886, currentDir);
                }
                else if (tmpMoveSpeedVector3.y <= -1000 && tmpMoveSpeedVector3.y > -1500)
                {
                    setForceMove(8887, currentDir);
                }
                else if (tmpMoveSpeedVector3.y <= -1500 )
                {
                    setForceMove(8888, currentDir);
                }
            }
        }
    }

    public void resumeForce()
    {
        // Continues from the current speeds, because pausing kept them.
        state = FORCEMOVE_STATE_ACTIVE;
        pauseTime = 0;
    }

    float m_aliveTime = 0;//从出来到消失的存活时间

    /// <summary>
    /// Returns the position for this frame; the caller is expected to write it to the transform.
    /// Paused and inactive states return the current position.
    /// </summary>
    public Vector3 updataForceMove()
    {
        if (state == FORCEMOVE_STATE_ACTIVE)
        {
            // Locked branch: gravity is 1875 here, not the table's. Touching the ground ends the
            // move, so the next call takes the inactive branch.
            if (lockedMove)
            {
                Vector3 pos = myTransform.localPosition;

                if (pos.y > 0.0f)
                {
                    tmpMoveSpeedVector3.y += -1875f * (Time.deltaTime);
                    Vector3 tmpvec3 = tmpMoveSpeedVector3 * (Time.deltaTime);
                    pos.y += tmpvec3.y;

                    if (pos.y < 0.0f)
                    {
                        pos.y = 0.0f;
                        jump_state = (int)jumpState.JS_Falling;
                    }
                }
                if (pos.y == 0.0f)
                {
                    myTransform.localPosition = pos;
                    ClearForce();
                }
                // setInZone clamps x and z to the level while keeping the height.
                bool isHit = setInZone(ref pos);
                if (isHit)
                {

                }
                return pos;
            }

            // The delay freezes everything, timeLeft included, so the full duration runs once the
            // delay is over.
            if (delayTime > 0)
            {
                delayTime -= Time.deltaTime;
                return myTransform.localPosition;
            }
            if (currentMoveID >= 0 && move_data != null)
            {
                // Push and track-back have their own update, but both still need this clock.
                currentForceCountinueTime += Time.deltaTime;
                if (move_data.getMovekind() == (int)moveType.MT_Push)
                {
                    return MoveTypePush();
                }
                else if (move_data.getMovekind() == (int)moveType.MT_TarckBack)
                {//边追踪边朝敌人的方向不断的飞出 再追踪再飞出直接到看不见
                    return EnemyMoveToPoint();
                }

                // Speed is updated before position. Speed 600 with acceleration -1200 and
                // deltaTime 0.02 gives speed 576 and a step of 11.52.
                tmpMoveSpeedVector3 += tmpMoveaccelSpeedVector3 * (Time.deltaTime);
                timeLeft -= Time.deltaTime;
                Vector3 pos = myTransform.localPosition;
                Vector3 vec3 = tmpMoveSpeedVector3 * (Time.deltaTime);

                //Z向运动无须镜像
                pos.y += vec3.y;

                //反方向要求镜像取反
                if (currentDir != (int)ObjDir.OD_Left)
                {
                    // Only x is mirrored. Vertical and z motion are the same for both facings.
                    vec3.x = -vec3.x;
                }
                // Kinds 2 and 8 end only when their time runs out, however high the body is.
                if (move_data.getMovekind() == (int)moveType.MT_Move1 || move_data.getMovekind() == (int)moveType.MT_Move3)
                {
                    pos.x += vec3.x;
                    pos.z += vec3.z;
                    if (!isBullet) setInZone(ref pos);
                    if (timeLeft < 0)
                    {
                        myTransform.localPosition = pos;
                        ClearForce();
                    }
                }
                else
                {

                    // Kind 4 drops the x step once it would turn back (≤0 facing left, ≥0 after
                    // mirroring otherwise). Deceleration then brings the body to rest instead of
                    // reversing it.
                    if (move_data.getMovekind() == (int)moveType.MT_Move2)
                    {
                        bool iszbian = false;
                        if (currentDir == (int)ObjDir.OD_Left)
                        {
                            if (vec3.x <= 0)
                            {
                                iszbian = true;
                                vec3.x = 0;
                            }
                        }
                        else
                        {
                            if (vec3.x >= 0)
                            {
                                iszbian = true;
                                vec3.x = 0;
                            }
                        }
                    }
                    pos.x += vec3.x;
                    pos.z += vec3.z;
                    if (!isBullet) setInZone(ref pos);

                    // A move ends on the ground in three ways: dropping onto it from level ground,
                    // reaching it from height, or running out of time there. Each case clamps the
                    // height to 0 first. The last else only clamps, and the move goes on.
                    if (pos.y <= 0 && lastUp_height == 0 && vec3.y < 0)
                    {
                        jump_state = (int)jumpState.JS_Falling;
                        if (pos.y < 0.0f)
                        {
                            pos.y = 0.0f;
                        }
                        myTransform.localPosition = pos;
                        ClearForce();
                    }
                    else if (pos.y <= 0 && lastUp_height > 0)
                    {
                        jump_state = (int)jumpState.JS_Falling;
                        if (pos.y < 0.0f)
                        {
                            pos.y = 0.0f;
                        }
                        myTransform.localPosition = pos;
                        ClearForce();
                    }
                    else if (timeLeft < 0.0f && pos.y <= 0)//高度到地面
                    {
                        if (pos.y < 0.0f)
                        {
                            pos.y = 0.0f;
                        }
                        myTransform.localPosition = pos;
                        ClearForce();
                    }
                    else if (pos.y < 0.0f)
                    {
                        pos.y = 0.0f;
                    }
                }
                // Saved for the next frame's landing check.
                lastUp_height = pos.y;
                return pos;
            }
            // The move is active but no record is loaded, so the body is put down and the move
            // cleared.
            myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0.0f, myTransform.localPosition.z);
            ClearForce();
            return myTransform.localPosition;

        }
        else if (state == FORCEMOVE_STATE_PAUSE)
        {
            // Counts down only for non-negative pause times; a negative time waits for
            // resumeForce.
            if (pauseTime >= 0)
            {
                pauseTime -= Time.deltaTime;
                if (pauseTime <= 0)
                {
                    state = FORCEMOVE_STATE_ACTIVE;
                }
            }
        }
        else
        {
            // With no move running, non-bullet bodies are pulled back to the ground every frame.
            if (!isBullet)//子弹的y轴不再归0
            {
                if (myTransform.localPosition.y > 0.0f)
                {
                    myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0.0f,
                        myTransform.localPosition.z);
                }
            }
        }
        return myTransform.localPosition;
    }

   /// <summary>
   /// Works out the phase from the transform: above 0.001 it is rising (speed ≥ 0) or dropping. On
   /// the ground, any non-zero phase becomes 6 and stays so until reset.
   /// </summary>
   public int getJumpState()
    {
        if (myTransform == null)
            return (int)jumpState.JS_NoJump;
        //判断是否为浮空,并且持续跳状态是上升或下降
        if (myTransform.localPosition.y > 0.001f)
        {
            if (tmpMoveSpeedVector3.y >= 0)
            {
                jump_state = (int)jumpState.JS_Jumping;
            }
            else if (tmpMoveSpeedVector3.y < 0)
            {
                jump_state = (int)jumpState.JS_Dropping;
            }
            //判断垂直速度为0并且
            if (tmpMoveaccelSpeedVector3.y == 0 && tmpMoveSpeedVector3.y == 0)
            {
                // A body left hanging below height 3 with no vertical speed or acceleration is put
                // down to the ground.
                if (myTransform.localPosition.y < 3f)
                {
                    myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0f, myTransform.localPosition.z);
                }
            }
        }
        else
        {
            if (jump_state != (int)jumpState.JS_NoJump)
            {
                jump_state = (int)jumpState.JS_Falling;
            }
        }
        return jump_state;
    }


    public void setJumpState(int m_state)
    {
        jump_state = m_state;
    }

    public void clearJumpState()
    {
        jump_state = (int)jumpState.JS_NoJump;
    }

    /// <summary>
    /// Push update: the target keeps its offset from a moving attacker and falls under
    /// MOVEPUSH_AYSPEED until it lands.
    /// </summary>
    public Vector3 MoveTypePush()
    {
        if (attacker == null)
        {
            // The attacker is looked up once per move and kept. The first actor whose p_id
            // contains the key is taken.
            foreach (Z_Collider_Manager tmpDefender in G_GameDataCentre.actorList)
            {
                if (attackIsBullet)
                {
                    // For bullets the last four characters are dropped before matching, so
                    // "ab12wxyz" matches on "ab12".
                    if (tmpDefender.p_id.Contains(this.attackPid.Substring(0, attackPid.Length - 4)))
                    {
                        attacker = tmpDefender;
                        break;
                    }
                }
                else
                {
                    if (tmpDefender.p_id.Contains(this.attackPid))
                    {
                        attacker = tmpDefender;
                        break;
                    }
                }
            }
        }
        if (attacker != null && ((attacker.gameObject) != null) && (attacker.my_force_manager != null) &&
            (attacker.my_force_manager.move_data != null))
        {
            if (attacker.my_force_manager != null && (attacker.my_force_manager.state != FORCEMOVE_STATE_UNACTIVE) && attacker.gameObject.activeInHierarchy)
            {
                Vector3 pos = myTransform.localPosition;
                Vector3 atk_moveSpeed = attacker.my_force_manager.tmpMoveSpeedVector3 * Time.deltaTime;
                // If the attacker is itself being pushed, this push ends at once and the target is
                // put on the ground.
                if (attacker.my_force_manager.move_data != null && attacker.my_force_manager.move_data.getMovekind() == (int)moveType.MT_Push)
                {
                    myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0.0f, myTransform.localPosition.z);
                    ClearForce();
                }
                else if (attackIsBullet || attacker.my_force_manager.move_data.getMovekind() != 0)
                {

                    // The target falls only while the attacker has no vertical step this frame;
                    // otherwise it holds its height.
                    if (pos.y > 0.0f && atk_moveSpeed.y == 0)
                    {
                        tmpMoveSpeedVector3.y += -MOVEPUSH_AYSPEED * (Time.deltaTime);
                        Vector3 tmpvec3 = tmpMoveSpeedVector3 * (Time.deltaTime);
                        pos.y += tmpvec3.y;

                        if (pos.y < 0.0f)
                        {
                            pos.y = 0.0f;
                            jump_state = (int)jumpState.JS_Falling;

                        }
                    }
                    // The horizontal position is taken straight from the attacker plus attackDis
                    // rather than built up from speed.
                    pos.x = attacker.myTransform.localPosition.x + attackDis.x;
                    pos.z = attacker.myTransform.localPosition.z + attackDis.z;

                    bool isHit = setInZone(ref pos);
                    if (isHit)
                    {

                    }
                }
                return pos;
            }
            else
            {
                // Attacker found but no longer moving or active: the target drops and the move
                // ends when it lands.
                Vector3 pos = myTransform.localPosition;
                if (pos.y > 0.0f)
                {
                    tmpMoveSpeedVector3.y += -MOVEPUSH_AYSPEED * (Time.deltaTime);
                    Vector3 tmpvec3 = tmpMoveSpeedVector3 * (Time.deltaTime);
                    pos.y += tmpvec3.y;

                    if (pos.y < 0.0f)
                    {
                        pos.y = 0.0f;
                        jump_state = (int)jumpState.JS_Falling;
                    }
                }

                if (pos.y == 0.0f)
                {
                    myTransform.localPosition = pos;
                    ClearForce();
                }
                bool isHit = setInZone(ref pos);
                if (isHit)
                {

                }
                return pos;
            }
        }
        else
        {
            // No attacker matched: the target drops, and the move ends only once it is on the
            // ground and the move is over 2 seconds old.
            Vector3 pos = myTransform.localPosition;
            if (pos.y > 0.0f)
            {
                tmpMoveSpeedVector3.y += -MOVEPUSH_AYSPEED * (Time.deltaTime);
                Vector3 tmpvec3 = tmpMoveSpeedVector3 * (Time.deltaTime);
                pos.y += tmpvec3.y;

                if (pos.y < 0.0f)
                {
                    pos.y = 0.0f;
                    jump_state = (int)jumpState.JS_Falling;
                }
            }
            if (pos.y == 0.0f && currentForceCountinueTime > 2f)
            {
                myTransform.localPosition = pos;
                ClearForce();
            }
            bool isHit = setInZone(ref pos);
            if (isHit)
            {

            }
            return pos;
           
        }
    }

    /// <summary>
    /// Track-back update: falls under MOVEPUSH_AYSPEED while getV steers x and z toward
    /// moveToPoint. It ends on the ground when the owner is dying or the time is up.
    /// </summary>
    public Vector3 EnemyMoveToPoint()
    {
        Vector3 pos = myTransform.localPosition;
        if (pos.y > 0.0f)
        {
            tmpMoveSpeedVector3.y += -MOVEPUSH_AYSPEED * (Time.deltaTime);
            Vector3 tmpvec3 = tmpMoveSpeedVector3 * (Time.deltaTime);
            pos.y += tmpvec3.y;

            if (pos.y < 0.0f)
            {
                pos.y = 0.0f;
                jump_state = (int)jumpState.JS_Falling;
            }
        }

        // Target first, current position second; getV's z velocity comes back in vy.
        getV(this.moveToPoint.x, this.moveToPoint.z, pos.x, pos.z);
        pos.x += vx * Time.deltaTime;
        pos.z += vy * Time.deltaTime;
        bool isHit = setInZone(ref pos);
        if (isHit)
        {

        }
        // On the ground, a dying owner ends the move at once, even with time left.
        this.timeLeft -= Time.deltaTime;
        if (pos.y == 0.0f)
        {
                if (collider_manager != null)
                {
                    if (collider_manager.isStartDead || collider_manager.isDead)
                    {
                        myTransform.localPosition = pos;
                        ClearForce();
                        return pos;
                    }
                }

                if (timeLeft < 0)
                {
                    myTransform.localPosition = pos;
                    ClearForce();
                }
        }

        return pos;
    }

    //------------------------------以下是追踪的-------------------------

    //飞行开始前，一些参数的初始化
    public void initTrack()
    {
        // Random start: vx within ±220 and vy within ±50, so each track-back begins with a
        // different drift.
        vx = Random.Range(-SPEED_V0, SPEED_V0);
        vy = Random.Range(-APPEAR_VY, APPEAR_VY);
    }

    //计算vx与vy的值
    //这个函数的目的是为了去改变vx与vy的值，根据vx与vy的值使产生追踪效果
    public void getV(float x, float y, float m_x, float m_y)
    {
        // Steers toward (x, y) from (m_x, m_y) on the ground plane. With m_aliveTime 0, target
        // (100,0) and position (0,40): x leads (100 > 40), vt = −100, the target x speed is 220,
        // and the z speed is 40 ÷ (100/220) = 88, pointing toward −z.
        float vt = 0;
        bool isX = false;
        float vx1 = 0;
        float vy1 = 0;

        if (Mathf.Abs(x - m_x) > Mathf.Abs(y - m_y))
        {
            vt = m_x - x;
            isX = true;
        }
        else
        {
            vt = y - m_y;
            isX = false;
        }

        if (isX == true)
        {
            // The leading axis gets the missile speed, and ax the rotation rate; both grow with
            // m_aliveTime.
            vx1 = SPEED_V0 + SPEED_AX * m_aliveTime;
            ax = ROT_V0 + ROT_A0 * m_aliveTime;
        }
        else
        {
            vy1 = -SPEED_V0 + SPEED_AX * m_aliveTime;
            ax = ROT_V0 + ROT_A0 * m_aliveTime;
        }

        if (isX == true)
        {
            if (y - m_y == 0)
            {
                vy1 = 0;
            }
            else if (vt / vx1 != 0)
            {
                // The other axis's speed is scaled so both distances are covered in the same time.
                vy1 = Mathf.Abs((y - m_y) / (vt / vx1));
            }
            else
            {
                vy1 = Mathf.Abs(y - m_y);
            }
        }
        else
        {
            if (x - m_x == 0)
            {
                vx = 0;
            }
            else if (vt / vy1 != 0)
            {
                vx1 = -Mathf.Abs((x - m_x) / (vt / vy1));
            }
            else
            {
                vx1 = -Mathf.Abs(x - m_x);
            }
        }

        // Signs are set from positions alone, so each target speed points from the body toward the
        // goal.
        if (m_x > x)
        {
            vx1 = -Mathf.Abs(vx1);
        }
        else
        {
            vx1 = Mathf.Abs(vx1);
        }

        if (m_y > y)
        {
            vy1 = -Mathf.Abs(vy1);
        }
        else
        {
            vy1 = Mathf.Abs(vy1);
        }

        //达到匀速的状态(因为存在两个匀速的状态，所以得到的效果是会来回震动
        //但是这里只考虑用匀速到达目标点
        if (vx > vx1)
        {

            // The current speed moves toward the target by ax per call and is held at the target
            // instead of going past it. With ax 33.3, going from 0 to 220 takes 7 calls.
            vx -= ax;
            if (vx < vx1)
            {
                vx = vx1;
            }

        }
        else if (vx < vx1)
        {
            vx += ax;
            if (vx > vx1)
            {
                vx = vx1;
            }
        }

        if (vy > vy1)
        {
            vy -= ax;
            if (vy < vy1)
            {
                vy = vy1;
            }
        }
        else if (vy < vy1)
        {
            vy += ax;
            if (vy > vy1)
            {
                vy = vy1;
            }
        }

        // ax is capped after the speed steps, so the cap applies from the next call on.
        if (ax > BOMBBALL_MAXAX)
        {
            ax = BOMBBALL_MAXAX;
        }
    }

    /// <summary>
    /// Keeps a forced move inside the level borders (RENLETEC_AICondCheckFactory.setInZone) but
    /// leaves its height alone; true when the position had to be pulled back.
    /// </summary>
    bool setInZone(ref Vector3 pos)
    {
        // The factory clamps the whole vector; only its x and z are kept. A change on either axis
        // is reported as a hit.
        Vector3 inZone = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.setInZone(pos);
        inZone.y = pos.y;
        bool isHit = inZone.x != pos.x || inZone.z != pos.z;
        pos = inZone;
        return isHit;
    }
}
