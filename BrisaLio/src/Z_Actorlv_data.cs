/*
 * Holds one level row: the level number, the experience value, three goal strings, an SP int and
 * one more string. init reads seven elements in the order int, int, string, string, int, string,
 * string and returns the next index. Z_Actorlv_data_Control stores these rows and finds them by
 * actorlv.
 */
using System;
using Sfs2X.Entities.Data;

    /// <summary>
    /// 角色等级的类定义  
    /// </summary>
   public class Z_Actorlv_data
    {

        /// <summary>
        /// The fields are public, and Z_Actorlv_data_Control reads actorlv and exp directly rather
        /// than through the getters.
        /// </summary>
        public int actorlv;
        public int exp;
        public String goal1;
        public String goal2;
        public int SP;
        public String goal3;
        public String jjcrenwujiangli;


        public String getJjcrenwujiangli()
        {
            return jjcrenwujiangli;
        }
        public void setJjcrenwujiangli(String jjcrenwujiangli)
        {
            this.jjcrenwujiangli = jjcrenwujiangli;
        }
        public String getGoal3()
        {
            return goal3;
        }
        public void setGoal3(String goal3)
        {
            this.goal3 = goal3;
        }
        public int getActorlv()
        {
            return actorlv;
        }
        public void setActorlv(int lv)
        {
            this.actorlv = lv;
        }
        public int getExp()
        {
            return exp;
        }
        public void setExp(int exp1)
        {
            this.exp = exp1;
        }
        public String getGoal1()
        {
            return goal1;
        }
        public void setGoal1(String goal1)
        {
            this.goal1 = goal1;
        }
        public String getGoal2()
        {
            return goal2;
        }
        public void setGoal2(String goal2)
        {
            this.goal2 = goal2;
        }
        public int getSP()
        {
            return SP;
        }
        public void setSP(int sP)
        {
            SP = sP;
        }
        /// <summary>
        /// SP sits between goal2 and goal3 on the wire, and jjcrenwujiangli comes last. Starting at
        /// index 1 returns 8.
        /// </summary>
        public int init(ISFSArray sfsa, int index)
        {
            setActorlv(sfsa.GetInt(index++));
            setExp(sfsa.GetInt(index++));
            setGoal1(sfsa.GetUtfString(index++));
            setGoal2(sfsa.GetUtfString(index++));
            setSP(sfsa.GetInt(index++));
            setGoal3(sfsa.GetUtfString(index++));
            setJjcrenwujiangli(sfsa.GetUtfString(index++));
            return index;
        }

    }
