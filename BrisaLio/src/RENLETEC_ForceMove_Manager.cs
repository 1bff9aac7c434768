/*
 * Moves an actor under a forced motion (knockback, launch, push or steering to a point) and
 * returns its position for each frame. setForceMove loads a move record by ID, turns its power
 * strings into starting velocity and acceleration, adjusts them by move kind and activates the
 * force. Each frame updataForceMove waits out the start delay, integrates velocity, keeps the
 * actor in the zone and calls ClearForce on landing or timeout; kinds 7 and 9 go through
 * MoveTypePush and EnemyMoveToPoint. ClearForce resets everything and, after a fast fall, chains a
 * short landing move chosen from jump_state and the last vertical speed.
 */
using System;
using UnityEngine;
public class RENLETEC_ForceMove_Manager
{
    /// <summary>
    /// Values for state: unactive means no force, active means updataForceMove moves the actor, and
    /// pause freezes it until pauseTime runs out or resumeForce is called.
    /// </summary>
    public const int FORCEMOVE_STATE_UNACTIVE = 0;
    public const int FORCEMOVE_STATE_ACTIVE = 1;
    public const int FORCEMOVE_STATE_PAUSE = 2;
    public const float XXX = 3f;

    public int currentMoveID = -1;
    public string attackPid = string.Empty;
    public int attackCurrentMoveID;
    public int state;
    public int currentDir;
    public Transform myTransform;
    /// <summary>
    /// Velocity and acceleration in units per second. The x value assumes the actor faces right and
    /// is mirrored in updataForceMove when currentDir is not 0.
    /// </summary>
    public Vector3 tmpMoveSpeedVector3;
    public Vector3 tmpMoveaccelSpeedVector3;
    public Z_Moveing_data_info move_data;
    public float timeLeft;

    /// <summary>
    /// Height returned on the previous active frame. The landing checks compare against it to tell
    /// a move that started on the ground from one that fell onto it.
    /// </summary>
    public float lastUp_height;
    public float pauseTime;

    public bool isBullet;
    public RENLETEC_ActorBasic attacker;
    public bool attackIsBullet;

    private float currentForceCountinueTime;
    public Vector3 attackDis;
    public Vector3 moveToPoint = Vector3.zero;//临时代替目标

    /// <summary>
    /// Tuning for kind 9 steering in initTrack and getV. The values set the base speed and its
    /// growth, the turn step and its growth, the cap on that step, and the range of the random
    /// sideways start speed.
    /// </summary>
    public float SPEED_V0 = -220f;
    public float SPEED_AX = -200f;
    public float ROT_V0 = 33.333332f;
    public float ROT_A0 = 50;

    public float BOMBBALL_MAXAX = 600;
    public float APPEAR_VY = 50;
    public float APPEAR_AY = 33.333332f;

    /// <summary>
    /// When set, updataForceMove ignores the move's horizontal motion and only lets the actor fall
    /// under gravity until it lands.
    /// </summary>
    public bool lockedMove;
    public RENLETEC_ActorBasic actor_basic;

    public RENLETEC_ForceMove_Manager(Transform trans, RENLETEC_ActorBasic actor_basic1)
    {
        actor_basic = actor_basic1;
        this.myTransform = trans;
    }

    public void setLockedMove(bool flag)
    {
        lockedMove = flag;
    }
    /// <summary>
    /// A negative ID puts the actor on the ground and ends the force. Any other ID restarts that
    /// move in the current direction, with timeLeft1 replacing the time from the record.
    /// </summary>
    public void changeForceMove(int MoveID, float timeLeft1)
    {
        if (MoveID < 0)
        {
            myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
            ClearForce();
        }
        else
        {
            setForceMove(MoveID, currentDir);
            this.timeLeft = timeLeft1;
        }
    }
    public void setForceMove(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attackIsBullet1, Vector3 moveToPoint, float continueTime)
    {
        setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attackIsBullet1, Vector3.zero, Vector3.zero, moveToPoint, continueTime, null);
    }
    public void setForceMove(int MoveID, int dir, float jump_height = 0, bool isBullet = false, string atkpid = "", bool attackIsBullet1 = false)
    {
        setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attackIsBullet1, Vector3.zero, Vector3.zero, Vector3.zero, 0, null);
    }
    public void setForceMove(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attackIsBullet1, Vector3 atkV3, Vector3 hurtV3, RENLETEC_ActorBasic attack)
    {
        setForceMove(MoveID, dir, jump_height, isBullet, atkpid, attackIsBullet1, atkV3, hurtV3, Vector3.zero, 0, attack);
    }
    public void setForceMove(int MoveID, int dir, float jump_height, bool isBullet, string atkpid, bool attackIsBullet1, Vector3 atkV3, Vector3 hurtV3, Vector3 moveToPoint1, float continueTime1, RENLETEC_ActorBasic attack)
    {
        if (myTransform == null)
        {
            return;
        }
        // Unless actor_basic is present and dead, a force that arrives during a kind 9 move is
        // ignored, so the move to the point is not cut short.
        if (move_data != null && move_data.getMovekind() == 9 && !(actor_basic != null && actor_basic.isDead()))//死亡的角色执行这个方法后A不到地面，显示僵直状态没退出
        {
            return;
        }
        // This is the horizontal offset from attacker to target at the moment of the hit;
        // MoveTypePush keeps the target at this offset from the attacker.
        attackDis = hurtV3 - atkV3;
        attackDis.y = 0;
        this.attackIsBullet = attackIsBullet1;
        this.attackPid = atkpid;
        this.currentMoveID = MoveID;
        this.attacker = attack;
        if (attacker != null)
        {
            attackCurrentMoveID = attacker.my_force_manager.currentMoveID;
        }
        this.currentDir = dir;
		move_data= Z_Moveing_data_control.getInstants().GetDataByID(MoveID);
        // Record times are in milliseconds, so a move time of 500 gives 0.5 seconds of motion.
        // getMymoveing sets how long updataForceMove holds still before any motion starts.
        this.timeLeft = move_data.getMovetime() / 1000.0f;
        this.delayTime = move_data.getMymoveing() / 1000.0f;
        state = FORCEMOVE_STATE_ACTIVE;
        
		
        // From each power string, index 1 is read as start speed and index 2 as deceleration,
        // negated so a positive value slows the motion. Each array therefore needs at least three
        // entries.
        int[] px = Z_Tools.SplitStringToIntArray(move_data.getPowerx());
        int[] py = Z_Tools.SplitStringToIntArray(move_data.getPowery());
        int[] pz = Z_Tools.SplitStringToIntArray(move_data.getPowerz());

        tmpMoveSpeedVector3.x = px[1];
        tmpMoveSpeedVector3.z = pz[1];
        tmpMoveaccelSpeedVector3.x = -px[2];
        tmpMoveaccelSpeedVector3.z = -pz[2];

        // jump_state starts at 0 for every new force. The landing paths set it to 6, and that
        // value is what lets ClearForce pick a cushion move.
        jump_state = 0;
        // Airborne targets, and targets given a jump height, keep a falling motion. Kinds 2 and 8
        // take the record's vertical values as they are. With no vertical power, kind 7 stops
        // vertical speed, while other kinds keep their earlier vertical speed and get -980 gravity
        // if nothing pulls them down. With vertical power, the record's values get -980 gravity if
        // neither points down.
        if (myTransform.localPosition.y > 0 || jump_height > 0)
        {
            Vector3 v3 = myTransform.localPosition;
            v3.Set(myTransform.localPosition.x, myTransform.localPosition.y + jump_height, myTransform.localPosition.z);

            if (move_data.getMovekind() == 2 || move_data.getMovekind()== 8)
            {
                tmpMoveSpeedVector3.y = (py[1]);
                tmpMoveaccelSpeedVector3.y = -(py[2]);
            }
            else if (py[1] == 0 && py[2] == 0)//			没有重力加速度
            {
                if (move_data.getMovekind()== 7)//		推开
                {
                    tmpMoveSpeedVector3.y = 0;
                }
                else if (tmpMoveSpeedVector3.y >= 0 && tmpMoveaccelSpeedVector3.y >= 0)//			完全没有跳起速度，第一次斩击飞起			
                {
                    tmpMoveaccelSpeedVector3.y = -980f;
                }
            }
            else
            {

                tmpMoveSpeedVector3.y = (py[1]);
                tmpMoveaccelSpeedVector3.y = -(py[2]);

                if (tmpMoveSpeedVector3.y >= 0 && tmpMoveaccelSpeedVector3.y >= 0)//原本有垂直速度，但方向为向上
                {
                    tmpMoveaccelSpeedVector3.y = -980f;
                }
            }
        }

        else//人物在地表面状态
        {
            tmpMoveSpeedVector3.y = (py[1]);
            tmpMoveaccelSpeedVector3.y = -(py[2]);

            // On the ground, a kind 4 move that launches upward with no downward acceleration also
            // gets -980 gravity so that it lands.
            if (move_data != null &&move_data.getMovekind() == 4 && tmpMoveSpeedVector3.y > 0 && tmpMoveaccelSpeedVector3.y >= 0)
            {
                tmpMoveaccelSpeedVector3.y = -980f;
            }
        }

        this.isBullet = isBullet;
        currentForceCountinueTime = 0;
        // Kind 9 takes its destination and duration from the caller instead of the record time. A
        // dead actor has the force cleared at once; otherwise steering starts from a random
        // velocity.
        if (move_data != null && move_data.getMovekind() == 9)
        {
            this.moveToPoint = moveToPoint1;
            this.timeLeft = continueTime1;
            if (actor_basic != null && actor_basic.isDead())
            {
                ClearForce();
            }
            else
            {
                initTrack();
            }
        }
        else if (move_data != null && move_data.getMovekind() == 10)
        {
            //定向飞
            if ((actor_basic.controlCommand & 1) != 0)
            {
                // Kind 10 turns the horizontal speed 45 degrees toward +z for command bit 1 or
                // toward -z for bit 2. Since sin(pi/4) is about 0.707, vx 300 becomes vx 212.1 and
                // vz ±212.1.
                float initMovevx = tmpMoveSpeedVector3.x;
                tmpMoveSpeedVector3.z = Mathf.Abs(initMovevx) * Mathf.Sin(0.7853981f);
                tmpMoveSpeedVector3.x = initMovevx * Mathf.Sin(0.7853981f);
            }
            else if ((actor_basic.controlCommand & 2) != 0)
            {
                float initMovevx = tmpMoveSpeedVector3.x;
                tmpMoveSpeedVector3.z = -Mathf.Abs(initMovevx) * Mathf.Sin(0.7853981f);
                tmpMoveSpeedVector3.x = initMovevx * Mathf.Sin(0.7853981f);
            }
        }
        else if (move_data != null && move_data.getMovekind() == 11)
        {
            //侧向飞
            if ((actor_basic.controlCommand & 4) != 0)
            {
            }
            else if ((actor_basic.controlCommand & 8) != 0)
            {
            }
            else if (actor_basic != null && (actor_basic.controlMode == 2 || actor_basic.controlMode == 5))
            {
            }
            else
            {
                // Kind 11 keeps its horizontal motion only while command bit 4 or 8 is set or
                // controlMode is 2 or 5; otherwise x speed and acceleration are zeroed.
                tmpMoveSpeedVector3.x = 0;
                tmpMoveaccelSpeedVector3.x = 0;
            }
        }
        else if (move_data != null && move_data.getMovekind() == 12)
        {
            // Kind 12 drives straight down at a constant 1960 units per second.
            tmpMoveSpeedVector3.y = -1960f;
            tmpMoveaccelSpeedVector3.y = 0;
        }
        else if (move_data != null && move_data.getMovekind() == 7 && !actor_basic.isHurt())
        {
            // Kind 7 on an actor that is not already hurt switches its state: world height 0
            // chooses the ground reaction, and any other height the airborne one.
            if (myTransform.position.y == 0)
            {
                actor_basic.changeState("hit2");
            }
            else
            {
                actor_basic.changeState("AerialUp");
            }
        }
    }

    /// <summary>
    /// With the default of 0 the pause lasts one frame, because pauseTime drops below 0 on the next
    /// update and the state returns to active. A negative value keeps the force paused until
    /// resumeForce is called.
    /// </summary>
    public void PauseForce(float pause_time = 0)
    {
        state = FORCEMOVE_STATE_PAUSE;
        pauseTime = pause_time;
    }

    public void ClearForce()
    {
        if (myTransform == null)
        {
            return;
        }
        // With no move record this returns at once, so a second call does nothing; the ended
        // record is kept in last_movedata.
        if (move_data == null)
        {
            return;
        }
        if (myTransform.localPosition.y > 0 && move_data.getMovekind() != 2)
        {
        }
        int cmid = currentMoveID;
        last_movedata = move_data;
        currentMoveID = -1;
        move_data = null;
        timeLeft = 0;
        state = FORCEMOVE_STATE_UNACTIVE;

        attacker = null;
        attackCurrentMoveID = 0;
        delayTime = 0;
        movePushEnd = false;
        #region 对战斗之后落地的一次缓冲运动
        // Landing cushion: an actor that was airborne and is now below height 5 gets a follow-up
        // move chosen by its downward speed. For example, -400 lies between -342 and -484 and
        // gives 8886, -500 gives 8887, and -600 or lower gives 8888; anything slower than -342
        // gives none. The cushion IDs are excluded so that ending a cushion does not start
        // another.
        if (jump_state > 0 && cmid != 8886 && cmid != 8887 && cmid != 8888)//原本不在地表上
        {
            if (myTransform.localPosition.y < 5) //是从落地上那一帧移动到地表
            {
                if (tmpMoveSpeedVector3.y < -342f && tmpMoveSpeedVector3.y > -484f)
                {
                    setForceMove(8886, currentDir);
                }
                else if (tmpMoveSpeedVector3.y <= -484f && tmpMoveSpeedVector3.y > -594f)
                {
                    setForceMove(8887, currentDir);
                }

                else if (tmpMoveSpeedVector3.y <= -594f)
                {
                    setForceMove(8888, currentDir);
                }

            }
        }
        #endregion
    }

    //恢复击飞运动
    public void resumeForce()
    {
        state = FORCEMOVE_STATE_ACTIVE;
        pauseTime = 0;
    }

    //updataForceMove每帧更新一次
    public Vector3 updataForceMove()
    {
        // Called once per frame, and the caller applies the position this returns. Landing paths
        // also write that position to the transform before ClearForce.
        if (state == FORCEMOVE_STATE_ACTIVE)
        {
            if (lockedMove)
            {
                Vector3 newv3 = myTransform.localPosition;
                if (newv3.y > 0)
                {
                    tmpMoveSpeedVector3.y = tmpMoveSpeedVector3.y + -980f * Time.deltaTime;
                    Vector3 tmpoffset = tmpMoveSpeedVector3 * Time.deltaTime;
                    newv3.y = newv3.y + tmpoffset.y;
                    if (newv3.y < 0)
                    {
                        newv3.y = 0;
                        jump_state = 6;
                    }
                }
                if (newv3.y == 0)
                {
                    myTransform.localPosition = newv3;
                    ClearForce();
                }
                if (setInZone(ref newv3))
                {

                }
                return newv3;
            }
            // While the start delay runs the actor stays in place and no other timer advances.
            if (delayTime > 0)
            {
                delayTime -= Time.deltaTime;
                return myTransform.localPosition;
            }
            if (currentMoveID >= 0 && move_data != null)
            {
                currentForceCountinueTime += Time.deltaTime;
                if (move_data.getMovekind() == 7)//不移动
                {
                    return MoveTypePush();
                }
                else if (move_data.getMovekind() == 9)
                {
                    return EnemyMoveToPoint();
                }
                // Kinds 7 and 9 returned above, so this covers every other kind. Velocity is
                // updated first, then offset = velocity × deltaTime, and height is capped at 600.
                tmpMoveSpeedVector3 = tmpMoveSpeedVector3 + tmpMoveaccelSpeedVector3 * Time.deltaTime;
                timeLeft -= Time.deltaTime;

                Vector3 newposition = myTransform.localPosition;
                Vector3 offset = tmpMoveSpeedVector3 * Time.deltaTime;
              
                newposition.y = newposition.y + offset.y;
                if (newposition.y > 600)
                {
                    newposition.y = 600;
                }

                if (currentDir == 0)//		朝右
                {

                }
                else
                {
                    offset.x = -offset.x;
                    
                }
                // Kinds 2 and 8 end only when their time runs out, whatever the height. Bullets
                // skip the zone clamp.
                if (move_data.getMovekind() == 2 || move_data.getMovekind() == 8)
                {
                    newposition.x = newposition.x + offset.x;
                    newposition.z = newposition.z + offset.z;
                    if (!isBullet)
                    {
                        setInZone(ref newposition);
                    }

                    if (timeLeft < 0)
                    {
                        myTransform.localPosition = newposition;
                        ClearForce();
                    }
                    
                }
                else
                {
                    // Kind 4 never moves backward: once the decelerating x offset points against
                    // the facing, it is set to 0.
                    if (move_data.getMovekind() == 4)
                    {
                        if (currentDir == 0 && offset.x <= 0)
                        {
                            offset.x = 0;
                        }
                        else if (currentDir != 0 && offset.x >= 0)
                        {
                            offset.x = 0;
                        }
                    }

                    newposition.x = newposition.x + offset.x;
                    newposition.z = newposition.z + offset.z;
                    if (!isBullet)
                    {
                        setInZone(ref newposition);
                    }


                    ////		起跳高度为0，但降落非0
                    if (newposition.y <= 0 && lastUp_height == 0 && offset.y < 0)
                    {
                        // This branch and the next two end the move. A move that was at height 0
                        // last frame ends when it goes down, and one that was in the air ends on
                        // reaching 0. One sliding along the ground with no downward motion runs
                        // until timeLeft goes negative. Any height below 0 is lifted back to 0.
                        jump_state = 6;
                        if (newposition.y < 0)
                        {

                            newposition.y = 0;
                        }

                        myTransform.localPosition = newposition;
                        ClearForce();
                    }

                    ////起跳高度不为0，降落为0
                    else if (newposition.y <= 0 && lastUp_height > 0)
                    {
                        jump_state = 6;
                        if (newposition.y < 0)
                        {
                            newposition.y = 0;
                        }

                        myTransform.localPosition = newposition;
                        ClearForce();
                    }

                    ////		起跳高度非0，降落为0
                    else if (timeLeft < 0 && newposition.y <= 0)
                    {
                        if (newposition.y < 0)
                        {
                            newposition.y = 0;
                        }

                        myTransform.localPosition = newposition;
                        ClearForce();
                    }
                    else if (newposition.y < 0)//空中y值不为0
                    {
                        newposition.y = 0;
                    }
                }

                lastUp_height = newposition.y;
                return newposition;
            }
            else //没有移动ID了直接强制在地面为停止运动
            {
                // With no move ID or record, the actor is put on the ground and the force is
                // cleared.
                myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
                ClearForce();
                return myTransform.localPosition;
            }
        }
        else if (state == FORCEMOVE_STATE_PAUSE)
        {
            // pauseTime counts down only while it is not negative; see PauseForce.
            if (pauseTime >= 0)
            {
                pauseTime -= Time.deltaTime;
                if (pauseTime <= 0)
                {
                    state = FORCEMOVE_STATE_ACTIVE;
                }
            }
        }
        else if (!isBullet)
        {
            // While no force is active, anything other than a bullet is kept on the ground.
            if (myTransform.localPosition.y > 0)
            {
                myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
            }
        }
        return myTransform.localPosition;
    }

    private int jump_state;
    /// <summary>
    /// Derives the jump state from height and vertical speed. Above 0.001 it is 3 while rising or
    /// still and 5 while falling; on the ground, a nonzero state with no upward speed becomes 6. A
    /// body below height 3 with no vertical speed or acceleration is snapped to the ground, though
    /// that call still returns 3.
    /// </summary>
    public int getJumpState()
    {
        if (myTransform == null)
        {
            return 0;
        }
        if (myTransform.localPosition.y > 0.001f)//上升或下落状态
        {
            if (tmpMoveSpeedVector3.y >= 0)//速度向上
            {
                jump_state = 3;//上升
            }
            else if (tmpMoveSpeedVector3.y < 0)//速度向下
            {
                jump_state = 5;//下落
            }
            if (tmpMoveaccelSpeedVector3.y == 0 && tmpMoveSpeedVector3.y == 0)
            {
                if (myTransform.localPosition.y < 3)
                {
                    myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
                }
            }
        }
        else if (jump_state != 0 && tmpMoveSpeedVector3.y <= 0)
        {
            jump_state = 6;//落地
        }
        return jump_state;
    }

    /**
    *  设置飞行状态。怪物，NPC都会在地上
    * @param m_state
    */
    public void setJumpState(int m_state)
    {
        jump_state = m_state;
    }

    public void clearJumpState()
    {
        jump_state = 0;
    }

    /// <summary>
    /// Set once the attacker's move differs from the one recorded at the hit; after that
    /// MoveTypePush stops following and lets the target fall.
    /// </summary>
    public bool movePushEnd;
    public Z_Moveing_data_info last_movedata;
    public Vector3 MoveTypePush()
    {

        // With no attacker object, the first bullet whose p_id contains attackPid becomes the
        // attacker. An empty attackPid skips the search.
        if (attacker == null)
        {
            foreach (RENLETEC_BulletControl tmp in RENLETEC_WorldManager.getInstance().BullutList)
            {
                if (string.IsNullOrEmpty(attackPid))
                {
                    break;
                }
                if (tmp.p_id.Contains(attackPid))
                {
                    attacker = tmp;
                    break;
                }
            }
        }
        if (!movePushEnd && attacker != null && attacker.myGameObject != null && attacker.my_force_manager != null && attacker.my_force_manager != null && attacker.myGameObject.activeInHierarchy)
        {
            Vector3 newposition = myTransform.localPosition;
            Vector3 offset = attacker.my_force_manager.tmpMoveSpeedVector3 * Time.deltaTime;
            // If the attacker is itself under a push, the target is dropped to the ground and its
            // force ends.
            if (attacker.my_force_manager.move_data != null && attacker.my_force_manager.move_data.getMovekind() == 7)
            {
                myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
                ClearForce();
            }
            else
            {
                // Gravity applies only while the attacker has no vertical motion, so a rising
                // attacker does not pull the target down.
                if (newposition.y > 0 && offset.y == 0)
                {
                    tmpMoveSpeedVector3.y = (tmpMoveSpeedVector3.y) + -980f * Time.deltaTime;
                    Vector3 tmpoffset = tmpMoveSpeedVector3 * Time.deltaTime;
                    newposition.y = newposition.y + tmpoffset.y;
                    if (newposition.y < 0)
                    {
                        newposition.y = 0;
                        jump_state = 6;
                    }
                }

                // Target x/z is the attacker's position plus the offset from the hit. In server
                // mode a child named Pos, when found, shifts that position, mirrored by the
                // attacker's direction: the offset is subtracted when direction is 1.
                if (BattleZoneManager.getInstants().isServerMode != 0)
                {
                    Transform pos = attacker.myTransform.FindChild("Pos");
                    if (pos != null)
                    {
                        if (attacker.direction == 1)
                        {
                            newposition.x = attacker.myTransform.localPosition.x - pos.localPosition.x + attackDis.x;
                            newposition.z = attacker.myTransform.localPosition.z - pos.localPosition.z + attackDis.z;
                        }
                        else
                        {
                            newposition.x = attacker.myTransform.localPosition.x + pos.localPosition.x + attackDis.x;
                            newposition.z = attacker.myTransform.localPosition.z + pos.localPosition.z + attackDis.z;
                        }
                    }
                    else
                    {
                        newposition.x = attacker.myTransform.localPosition.x + attackDis.x;
                        newposition.z = attacker.myTransform.localPosition.z + attackDis.z;
                    }
                }
                else
                {
                    newposition.x = attacker.myTransform.localPosition.x + attackDis.x;
                    newposition.z = attacker.myTransform.localPosition.z + attackDis.z;
                }

                if (setInZone(ref newposition))
                {
                }
            }
            // The push ends once the attacker starts another move or has none, but this frame's
            // position is still returned.
            if (attacker == null || attacker.my_force_manager.currentMoveID != attackCurrentMoveID || attacker.my_force_manager.move_data == null)
            {
                movePushEnd = true;
            }

            return newposition;
        }
        else
        {
            // After the push the target falls under gravity, and the force ends on the first frame
            // at height 0; timeLeft plays no part in kind 7.
            Vector3 newposition = myTransform.localPosition;
            if (newposition.y > 0)
            {
                tmpMoveSpeedVector3.y = (tmpMoveSpeedVector3.y) + -980f * Time.deltaTime;
                Vector3 offset = tmpMoveSpeedVector3 * Time.deltaTime;
                newposition.y = newposition.y + offset.y;
                if (newposition.y < 0)
                {
                    newposition.y = 0;
                    jump_state = 6;
                }
            }
            if (newposition.y == 0)
            {
                myTransform.localPosition = newposition;
                ClearForce();
            }

            if (setInZone(ref newposition))
            {
            }
            return newposition;
        }
    }




    public float delayTime;
    /* 敌人移动至某点专用 */
    public Vector3 EnemyMoveToPoint()
    {
        // One kind 9 step: fall under gravity, steer x/z toward moveToPoint with getV, and clamp
        // to the zone. The move ends only after landing, and only when the actor is dead or
        // timeLeft has run out.
        Vector3 newposition = myTransform.localPosition;
        if (newposition.y > 0)
        {
            tmpMoveSpeedVector3.y = (tmpMoveSpeedVector3.y) + -980f * Time.deltaTime;
            Vector3 offset = tmpMoveSpeedVector3 * Time.deltaTime;
            newposition.y = newposition.y + offset.y;
            if (newposition.y < 0)
            {
                newposition.y = 0;
                jump_state = 6;
            }
        }
        getV(moveToPoint.x, moveToPoint.z, newposition.x, newposition.z);
        newposition.x += vx * Time.deltaTime;
        newposition.z += vy * Time.deltaTime;
        if (setInZone(ref newposition))
        {
        }

        timeLeft -= Time.deltaTime;
        if (newposition.y == 0 && actor_basic != null && actor_basic.isDead())
        {
            myTransform.localPosition = newposition;
            ClearForce();
        }
        else if (newposition.y == 0 && timeLeft < 0)
        {
            myTransform.localPosition = newposition;
            ClearForce();
        }
        return newposition;
    }


    #region//幽灵/三角弹片追踪使用的变量
    float vx;
    float vy;
    float ax;
    float m_aliveTime;

    /// <summary>
    /// Sets random start speeds for kind 9 within ±SPEED_V0 on x and ±APPEAR_VY on the second axis,
    /// which EnemyMoveToPoint applies to z.
    /// </summary>
    public void initTrack()
    {
        vx = UnityEngine.Random.Range(-SPEED_V0, SPEED_V0);
        vy = UnityEngine.Random.Range(-APPEAR_VY, APPEAR_VY);
    }

    /// <summary>
    /// Steers vx/vy from the current point (m_x, m_y) toward the target (x, y), where y is the z
    /// axis. The axis with the larger gap gets speed SPEED_V0 + SPEED_AX*m_aliveTime, and the other
    /// is scaled so both gaps close together. Signs point at the target, and each velocity moves
    /// toward its goal by at most ax per call. Example with m_aliveTime 0, from (0,0) to (100,0): x
    /// dominates, the goal vx is +220, the goal vy is 0, and vx steps by 33.33 per call.
    /// </summary>
    public void getV(float x, float y, float m_x, float m_y)
    {
        float vlength = 0;
        bool cx = false;
        float nvx = 0;
        float nvy = 0;
        if (Mathf.Abs(x - m_x) > Mathf.Abs(y - m_y))
        {
           vlength= m_x - x;
            cx = true;
        }
        else
        {
           vlength = y - m_y;
            cx = false;
        }
        if (cx)
        {
            nvx = SPEED_V0 + SPEED_AX * m_aliveTime;
            ax = ROT_V0 + ROT_A0 * m_aliveTime;
        }
        else
        {
            nvy = -SPEED_V0 + SPEED_AX * m_aliveTime;
            ax = ROT_V0 + ROT_A0 * m_aliveTime;
        }

        if (cx)
        {
            if (y - m_y == 0)
            {
                nvy = 0;
            }
            else if (vlength / nvx != 0)
            {
                nvy = Mathf.Abs((y - m_y) / (vlength / nvx));
            }
            else
            {
                nvy = Mathf.Abs(y - m_y);
            }
        }
        else
        {
            if (x - m_x == 0)
            {
                vx = 0;
            }
            else if (vlength / nvy != 0)
            {
                nvx = -Mathf.Abs((x - m_x) / (vlength / nvy));
            }
            else
            {
                nvx = -Mathf.Abs(x - m_x);
            }
        }
        if (m_x > x)
        {
            nvx = -Mathf.Abs(nvx);
        }
        else
        {
            nvx = Mathf.Abs(nvx);
        }

        if (m_y > y)
        {
            nvy = -Mathf.Abs(nvy);
        }
        else
        {
            nvy = Mathf.Abs(nvy);
        }

        if (vx > nvx)
        {
            vx -= ax;
            if (vx < nvx)
            {
                vx = nvx;
            }
        }
        else if (vx < nvx)
        {
            vx += ax;
            if (vx > nvx)
            {
                vx = nvx;
            }
        }
        if (vy > nvy)
        {
            vy -= ax;
            if (vy < nvy)
            {
                vy = nvy;
            }
        }
        else if (vy < nvy)
        {
            vy += ax;
            if (vy > nvy)
            {
                vy = nvy;
            }
        }

        if (ax > BOMBBALL_MAXAX)
        {
            ax = BOMBBALL_MAXAX;
        }
    }
    #endregion

    /// <summary>
    /// Keeps a forced move inside the level borders (RENLETEC_AICondCheckFactory.setInZone) but
    /// leaves its height alone; true when the position had to be pulled back.
    /// </summary>
    bool setInZone(ref Vector3 pos)
    {
        Vector3 inZone = RENLETEC.AIFun.RENLETEC_AICondCheckFactory.setInZone(pos);
        inZone.y = pos.y;
        bool isHit = inZone.x != pos.x || inZone.z != pos.z;
        pos = inZone;
        return isHit;
    }
}
