/*
 * Wraps one RENLETEC_ActorBasic for the AI timeline code. Getters read health, mana, team,
 * direction, position and move end from it. Setters forward move ends, speed, direction, team and
 * a special-state flag, and setAnimation turns timeline animation names into control-command
 * values and state changes. setActorBasic must be called before any member that touches
 * actor_basic.
 */
namespace RENLETEC
{
    using System;
    using UnityEngine;

    public class RENLETEC_AI_Object_Manager
    {
        public string enemy_type;
        private string ActorType;
        private RENLETEC_ActorBasic actor_basic;
        /// <summary>
        /// Callers compare these strings with getActorType to choose behaviour for each kind of
        /// actor.
        /// </summary>
        public string type_apc = "apctype";
        public string type_enemy = "enemytype";
        public string type_player = "playertype";

        public void clearSpecialState(long val)
        {
            this.actor_basic.buffManager.ClearSpecialState(val);
        }

        public int getDirction() =>
            this.actor_basic.direction;

        public string getActorType() => 
            this.ActorType;

        public RENLETEC_ActorBasic getActorBasic() => 
            this.actor_basic;

        /// <summary>
        /// Reads the same special-state bit that setIsLittle8ti sets and clears; 262144L and
        /// 0x40000L are equal.
        /// </summary>
        public bool getIsLittle8ti()
        {
            if (this.actor_basic.buffManager.isSpecialState(262144L))
            {
                return true;
            }
            return false;
        }

        public Transform getMyTransform() => 
            this.actor_basic.myTransform;

        public Vector3 getMoveEndPos() => 
            this.actor_basic.moveToPoint;

        public RENLETEC_ActorBasic getPlayerSelf() => 
            RENLETEC_WorldManager.getInstance().playerSelf;

        /// <summary>
        /// Returns a new Z_Player_Manager on every call.
        /// </summary>
        public Z_Player_Manager getPlayerManager() => 
            new Z_Player_Manager();

        /// <summary>
        /// Goes through the actor basic's own player manager rather than getPlayerManager.
        /// </summary>
        public int getEmptyBoxNum() =>
            getActorBasic().getPlayerManager().getPlayer_PackageInfo().getEmptyBoxNum();

        public float getSelfHP() =>
            this.actor_basic.getMyHp();

        public float getSelfMaxHP() =>
            this.actor_basic.getMaxHp();

        public float getSelfMP() =>
            this.actor_basic.getMyMp();

        public float getSelfMaxMP() =>
            this.actor_basic.getMaxMp();

        public int getTeamId() =>
            this.actor_basic.team_id;

        public bool isDeah() =>
            this.actor_basic.isDead();

        public void setActorType(string val)
        {
            this.ActorType = val;
        }

        public void setActorBasic(RENLETEC_ActorBasic actorbasic)
        {
            this.actor_basic = actorbasic;
        }

        /// <summary>
        /// Names are checked in order. Exactly normalAttackDown ORs 0x400 into the existing command
        /// and enters attack01. Exactly normalAttackUp enters stand1 and zeroes the command. Names
        /// containing walk set the command to int.MinValue, the top bit only, without changing
        /// state.
        /// </summary>
        public void setAnimation(string anim)
        {
            if (anim.Equals("normalAttackDown"))
            {
                this.actor_basic.controlCommand |= 0x400;
                this.actor_basic.changeState("attack01");
            }
            else if (anim.Equals("normalAttackUp"))
            {
                this.actor_basic.changeState("stand1");
                this.actor_basic.controlCommand = 0;
            }
            else if (anim.Contains("walk"))
            {
                this.actor_basic.controlCommand = -2147483648;
            }
            else if (anim.Contains("skill"))
            {
                // Skill names lose their first six characters, one more than "skill", before
                // "skill" is put back; for example, "skill_12" enters state "skill12".
                string str = anim.Substring(6);
                this.actor_basic.controlCommand = 0;
                this.actor_basic.changeState("skill" + str);
            }
            else
            {
                this.actor_basic.controlCommand = 0;
                // Any other name zeroes the command, and names containing hit change no state.
                if (!anim.Contains("hit"))
                {
                    this.actor_basic.changeState(anim);
                }
            }
        }

        public void setMoveEndPos(Vector3 point)
        {
            this.actor_basic.setMoveEndPos(point);
        }

        public void setBase_move_speed(float speed)
        {
            this.actor_basic.setMoveSpeed(speed);
        }

        public void setDirction(int dir)
        {
            this.actor_basic.direction = dir;
        }

        public void setIsLittle8ti(bool val)
        {
            if (val)
            {
                this.actor_basic.buffManager.SetSpecialState(0x40000L);
            }
            else
            {
                this.actor_basic.buffManager.ClearSpecialState(0x40000L);
            }
        }

        public void setTeamId(int teamId)
        {
            this.actor_basic.setTeamID(teamId);
        }

        public float getBase_move_speed() =>
            this.actor_basic.getMoveSpeed();

    }
}
