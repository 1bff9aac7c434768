/*
 * Wraps either an enemy manager or a player manager behind one set of getters and setters, so
 * callers can read or change HP, SP, direction, state, jump state, transform, move target and
 * special states without knowing which kind they hold. Each method compares managerType with
 * type_enemy first and type_player second, then reaches into the matching manager. Enemy stats go
 * through mono_manager.collider_manager and player stats through
 * press_controller.collider_manager. setManagerType and the matching manager setter have to run
 * before any other call, because the branches use that manager directly.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    /// <summary>
    /// One view over either an enemy or a player; managerType must equal type_enemy or type_player
    /// and the matching manager must be set, or calls return defaults or do nothing.
    /// </summary>
    public class Z_Object_Manager
    {
        /// <summary>
        /// These tags are public fields on each instance, and managerType is matched against them
        /// with ordinal, case-sensitive string Equals. Changing a tag on an instance therefore
        /// changes which string setManagerType must receive for that instance.
        /// </summary>
        public string type_player = "playertype";
        public string type_enemy = "enemytype";
        public string type_apc = "apctype";
        public string enemy_type;

        /// <summary>
        /// Only the manager chosen by managerType is used, so setting both managers does not merge
        /// or combine them.
        /// </summary>
        Z_Enemy_Manager enemyManager;
        Z_Player_Manager playerManager;

        /// <summary>
        /// This stays null until setManagerType runs. type_enemy.Equals(null) returns false, so an
        /// unset type falls through every branch to the default.
        /// </summary>
        string managerType;

        public void setManagerType(string val)
        {
            this.managerType = val;
        }

        public string getManagerType()
        {
            return managerType;
        }

        public void setEnemyManager(Z_Enemy_Manager manager)
        {
            enemyManager = manager;
        }

        public Z_Enemy_Manager getEnemyManager()
        {
            return enemyManager;
        }

        public void setPlayerManager(Z_Player_Manager val)
        {
            this.playerManager = val;
        }

        public Z_Player_Manager getPlayerManager()
        {
            return playerManager;
        }

        public void clearSpecialState(long val)
        {
            // An unset or unknown managerType makes the call do nothing.
            if (type_enemy.Equals(managerType))
            {
                // The value is passed on unchanged. Enemies and players each keep their special
                // states in their own battle-value object, reached through a different getter.
                enemyManager.getBattleValue().ClearSpecialState(val);
            }
            else if (type_player.Equals(managerType))
            {
                playerManager.getPlayer_fight_battleValue().ClearSpecialState(val);
            }
        }

        public bool getIsLittle8ti()
        {
            if (type_enemy.Equals(managerType))
            {
                // Only enemies store this flag directly. Players always report false here, even
                // after setIsLittle8ti has set the state in their buff manager.
                return enemyManager.isLittle8ti;
            }
            else if (type_player.Equals(managerType))
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// An enemy view sets the enemy's own flag; any other view goes through the player
        /// manager, so it needs a player manager.
        /// </summary>
        public void setIsLittle8ti(bool val)
        {
            if (type_enemy.Equals(managerType))
            {
                enemyManager.isLittle8ti = val;
                return;
            }
            if (val) {
                // The enum member is cast to long because the buff manager takes special states as
                // long, the same type clearSpecialState receives.
                playerManager.actor_control.buffManager.SetSpecialState((long)CharacterRecord.SpecialState.Little8ti);
            } else {
                playerManager.actor_control.buffManager.ClearSpecialState((long)CharacterRecord.SpecialState.Little8ti);
            }
        }

        /// <summary>
        /// Enemies animate through mono_manager and players through press_controller.
        /// </summary>
        public void setAnimation(string anim)
        {
            if (type_enemy.Equals(managerType))
            {
                enemyManager.mono_manager.SetAnimation(anim);
            }
            else if (type_player.Equals(managerType))
            {
                if (anim.Contains("skill")) {
                }
                playerManager.press_controller.SetAnimation(anim);
            }
        }

        public void setMoveEndPos(Vector3 point)
        {
            if (type_enemy.Equals(managerType))
            {
                // Enemy moves also pass the collider's PID so the target is tied to that
                // character.
                enemyManager.setMoveEndPos(point, getEnemyManager().mono_manager.collider_manager.getPID());
            }
            else if (type_player.Equals(managerType))
            {
                playerManager.press_controller.setMoveEndPos(point);
            }
        }
        public Vector3 getMoveEndPos()
        {
            if (type_enemy.Equals(managerType))
            {
                // The enemy manager keeps its move target itself, while a player's target lives on
                // press_controller, the same object setMoveEndPos writes to.
                return enemyManager.getMoveEndPos();
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.getMoveEndPos();
            }

            // Falls back to Vector3.zero when the type matches neither.
            return default(Vector3);
        }

        public void setBase_move_speed(float speed)
        {
            // For players this setter changes nothing, though the getter still reads the player's
            // value.
            if (type_enemy.Equals(managerType))
            {
                enemyManager.base_move_speed = speed;
            }
            else if (type_player.Equals(managerType))
            {
            }
        }


        public float getBase_move_speed() {
            if (type_enemy.Equals(managerType))
            {
                return enemyManager.base_move_speed;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.base_move_speed;
            }
            return 0;
        }

        /// <summary>
        /// The int is stored as given, with no range check. getState returns it unchanged for the
        /// same type.
        /// </summary>
        public void setState(int state)
        {
            if (type_enemy.Equals(managerType))
            {
                enemyManager.enemyState = state;
            }
            else if (type_player.Equals(managerType))
            {
                playerManager.playerState = state;
            }
        }
        public int getState()
        {
            if (type_enemy.Equals(managerType))
            {
                return enemyManager.enemyState;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.playerState;
            }
            // Any int, including 0, can be stored by setState, so a 0 here does not by itself show
            // that the type was unmatched.
            return 0;
        }

        public int getJumpState()
        {
            if (type_enemy.Equals(managerType))
            {
                // Both kinds read their jump state from their force manager, and an unmatched type
                // reports 0.
                return enemyManager.getForceManager().getJumpState();
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.getForceManager().getJumpState();
            }
            return 0;
        }

        public string getModel_Id()
        {
            if (type_enemy.Equals(managerType))
            {
                // Only enemies have a model ID, read from info_data. Players and unmatched types
                // both give string.Empty.
                return (enemyManager.info_data.model_ID);
            }
            else if (type_player.Equals(managerType))
            {
                return string.Empty;
            }
            return string.Empty;
        }

        public Transform getMyTransform()
        {
            if (type_enemy.Equals(managerType))
            {
                // Enemies hold their transform directly, while players reach it through
                // press_controller. The result is null when the type is unmatched.
                return enemyManager.myTransform;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.myTransform;
            }
            return null;
        }

        public float getSelfHP()
        {
            if (type_enemy.Equals(managerType))
            {
                // Current and max values come from the same collider manager that
                // getColliderManager returns. For example, 50 HP out of a max of 200 gives 0.25
                // when divided by getSelfMaxHP. For an unmatched type both getters return 0, and
                // 0f / 0f is NaN.
                return enemyManager.mono_manager.collider_manager.my_hp;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.my_hp;
            }
            return 0;
        }

        public float getSelfMaxHP()
        {
            if (type_enemy.Equals(managerType))
            {
                return enemyManager.mono_manager.collider_manager.max_hp;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.max_hp;
            }
            return 0;

        }

        public float getSelfMP()
        {
            if (type_enemy.Equals(managerType))
            {
                // MP is read from the collider manager's my_sp field, and getSelfMaxMP reads
                // max_sp.
                return enemyManager.mono_manager.collider_manager.my_sp;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.my_sp;
            }
            return 0;
        }

        public float getSelfMaxMP()
        {
            if (type_enemy.Equals(managerType))
            {
                return enemyManager.mono_manager.collider_manager.max_sp;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.max_sp;
            }
            return 0;
        }

        public int getDirction()
        {
            if (type_enemy.Equals(managerType))
            {
                // The direction is one int on the collider manager, shared by getDirction and
                // setDirction, so a value written by one is what the other reads.
                return enemyManager.mono_manager.collider_manager.my_direction;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.my_direction;
            }
            return 0;
        }

        public void setDirction(int dir)
        {
            if (type_enemy.Equals(managerType))
            {
                enemyManager.mono_manager.collider_manager.my_direction = dir;
            }
            else if (type_player.Equals(managerType))
            {
                playerManager.press_controller.collider_manager.my_direction = dir;
            }
        }

        public bool isDeah()
        {
            if (type_enemy.Equals(managerType))
            {
                // An unmatched type is reported as not dead.
                return enemyManager.mono_manager.collider_manager.isDead;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.isDead;
            }
            return false;
        }

        public int getTeamId()
        {
            if (type_enemy.Equals(managerType))
            {
                return enemyManager.mono_manager.collider_manager.team_id;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager.team_id;
            }
            // -1 means no team could be read, which keeps it apart from a real team 0.
            return -1;
        }

        public void setTeamId(int teamId)
        {
            if (type_enemy.Equals(managerType))
            {
            }
            else if (type_player.Equals(managerType))
            {
            }
        }

        //获取角色的碰撞属性，用来添加buff技能
        public Z_Collider_Manager getColliderManager()
        {
            if (type_enemy.Equals(managerType))
            {
                // A null result is possible, so the value is a reference to the same collider
                // manager object that the HP, SP, direction, death and team getters read. Anything
                // changed through it shows up in those getters.
                return enemyManager.mono_manager.collider_manager;
            }
            else if (type_player.Equals(managerType))
            {
                return playerManager.press_controller.collider_manager;
            }
            return null;
        }

    }
}
