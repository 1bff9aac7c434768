/*
 * Describes one action state for an actor: numeric id, owner name in who, state name, animation
 * name, state type and flag ints, next name and a skillMain int. saveData appends these eight
 * fields to an ISFSArray and getData reads them back in the same order, so a record saved and then
 * loaded from the same position round-trips. ActorStateInfo_data_control reads lists of these
 * records.
 */
using System;
using Sfs2X.Entities.Data;

    /*
     * ActorStateInfo_data 动作状态信息的数据类
     * */
    public class ActorStateInfo_data
    {
        public int id;
        /// <summary>
        /// The owner name that ActorStateInfo_data_control compares with actor names and with the
        /// shared owners "Common" and "mCommon". It has no initializer, so it stays null until set.
        /// </summary>
        public String who;
        /// <summary>
        /// Name, animName and nextName start as empty strings rather than null.
        /// </summary>
        public String Name = String.Empty;
        public string animName = String.Empty;   //动画名字
        public int stateType; //动作状态类型  比如攻击的 移动的 	AttackIdle=4, 	 // Idle
        public int stateFlag;  //动作状态动作附加标识	见StateInfo类 enum StateControlFlag { Move,CanDo_JudgeEnd,Hurt,LongWait_Ready,MoveIdle_Do,Long_Idle,Single_Attack,Single_NotAttack,CriAttack,Damage,Heavy,WaitSelect,Copy,Else,Else2,Else3 }
        public String nextName = String.Empty;   //技能名字
        public int skillMain; //标记动作是否需要主技能

        public int getSkillMain()
        {
            return skillMain;
        }

        public void setSkillMain(int skillMain)
        {
            this.skillMain = skillMain;
        }

        public int getId()
        {
            return id;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public String getWho()
        {
            return who;
        }

        public void setWho(String who)
        {
            this.who = who;
        }

        /// <summary>
        /// 动作状态的名字
        /// </summary>
        /// <returns></returns>
        public String getName()
        {
            return Name;
        }

        public void setName(String name)
        {
            Name = name;
        }

        public String getAnimName()
        {
            return animName;
        }

        public void setAnimName(string animName)
        {
            this.animName = animName;
        }

        public int getStateType()
        {
            return stateType;
        }
        public void setStateType(int stateType)
        {
            this.stateType = stateType;
        }

        public int getStateFlag()
        {
            return stateFlag;
        }

        public void setStateFlag(int stateFlag)
        {
            this.stateFlag = stateFlag;
        }


        public String getNextName()
        {
            return nextName;
        }

        public void setNextName(String nextName)
        {
            this.nextName = nextName;
        }


        /// <summary>
        /// Appends eight elements to the end of sfsa: int id, strings who, Name and animName, ints
        /// stateType and stateFlag, string nextName, int skillMain. Any elements that belong before
        /// this record must be written first.
        /// </summary>
        public void saveData(ISFSArray sfsa)
        {
            sfsa.AddInt(id);
            sfsa.AddUtfString(who);
            sfsa.AddUtfString(Name);
            sfsa.AddUtfString(animName);
            sfsa.AddInt(stateType);
            sfsa.AddInt(stateFlag);
            sfsa.AddUtfString(nextName);
            sfsa.AddInt(skillMain);
        }

        /// <summary>
        /// Mirrors saveData's order exactly; skillMain is read last, although its accessors are
        /// declared first. Starting at index 0 returns 8.
        /// </summary>
        public int getData(ISFSArray sfsa, int index)
        {    
            setId(sfsa.GetInt(index++));
            setWho(sfsa.GetUtfString(index++));
            setName(sfsa.GetUtfString(index++));
            setAnimName(sfsa.GetUtfString(index++));
            setStateType(sfsa.GetInt(index++));
            setStateFlag(sfsa.GetInt(index++));
            setNextName(sfsa.GetUtfString(index++));
            setSkillMain(sfsa.GetInt(index++));
            return index;
        }
    }
