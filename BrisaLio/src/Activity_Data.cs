/*
 * Stores one activity's configuration as sent by the server: identity and kind, two descriptions,
 * a repeat period, ten goal/reward string pairs, reward-repeat and delivery flags, begin and end
 * strings, and a third description. getData reads exactly 32 positional elements per record and
 * returns the next index. Activity_Control creates these one after another from a single array.
 * GetState gives names to the progress values 1 and 2.
 */
using System;
using Sfs2X.Entities.Data;

 public class Activity_Data
    {
        private int activityid;         //活动ID
        private int open;//开启
        /// <summary>
        /// Read as an int; this class gives it no further meaning.
        /// </summary>
        private int activitnub;//活动序列号
        private int activitkind;//分类
        private String describe1;//描叙
        private String describe2;//描叙
        private int repeattime;//更新时间(1：表示天，2：表示周，3：表示月)
        /// <summary>
        /// Goals and rewards stay as raw strings. Nothing in this class parses them, so their inner
        /// format is fixed by the server and by the code that reads them.
        /// </summary>
        private String goal1;//阶段1目标
        private String reward1;//阶段1奖励
        private String goal2;//阶段2目标
        private String reward2;//阶段2奖励
        private String goal3;//阶段3目标
        private String reward3;//阶段3奖励
        private String goal4;//阶段4目标
        private String reward4;//阶段4奖励
        private String goal5;//阶段5目标
        private String reward5;//阶段5奖励
        private String goal6;//阶段6目标
        private String reward6;//阶段6奖励
        private String goal7;//阶段7目标
        private String reward7;//阶段7奖励
        private String goal8;//阶段8目标
        private String reward8;//阶段8奖励
        private String goal9;//阶段9目标
        private String reward9;//阶段9奖励
        private String goal10;//阶段10目标
        private String reward10;//阶段10奖励
        private int repeatreward;//能否重复奖励(0：表示否，1：表示是)
        private int endreward;//奖励方式(1：表示邮件，2：表示背包)
        /// <summary>
        /// Start and end are unparsed strings; this class does no date handling or comparison.
        /// </summary>
        private String begin;//开始时间
        private String theend;//结束时间
        /// <summary>
        /// Last element of each record. The note on its read in getData lists the status words it
        /// carries.
        /// </summary>
        private String describe3;

        /// <summary>
        /// A reward stage's progress value as ActivityInGame keeps it (getGoal1 to getGoal10): 1 the
        /// reward can be claimed, 2 it was claimed (G_ActivityPanelManager.getResponse sets 2).
        /// </summary>
        public enum GetState
        {
            CanGet = 1,
            HaveGet = 2,
        }

        /// <summary>
        /// The accessors for stages 7 to 10 and describe3 are declared before the others.
        /// Declaration order has no effect on parsing, because getData assigns fields directly
        /// instead of calling these setters.
        /// </summary>
        public string getGoal7()
        {
            return goal7;
        }

        public void setGoal7(string goal7)
        {
            this.goal7 = goal7;
        }

        public string getReward7()
        {
            return reward7;
        }

        public void setReward7(string reward7)
        {
            this.reward7 = reward7;
        }

        public string getGoal8()
        {
            return goal8;
        }

        public void setGoal8(string goal8)
        {
            this.goal8 = goal8;
        }

        public string getReward8()
        {
            return reward8;
        }

        public void setReward8(string reward8)
        {
            this.reward8 = reward8;
        }

        public string getGoal9()
        {
            return goal9;
        }

        public void setGoal9(string goal9)
        {
            this.goal9 = goal9;
        }

        public string getReward9()
        {
            return reward9;
        }

        public void setReward9(string reward9)
        {
            this.reward9 = reward9;
        }

        public string getGoal10()
        {
            return goal10;
        }

        public void setGoal10(string goal10)
        {
            this.goal10 = goal10;
        }

        public string getReward10()
        {
            return reward10;
        }

        public void setReward10(string reward10)
        {
            this.reward10 = reward10;
        }

        public string getDescribe3()
        {
            return describe3;
        }

        public void setDescribe3(string describe3)
        {
            this.describe3 = describe3;
        }

        public int getActivityid()
        {
            return activityid;
        }

        public void setActivityid(int activityid)
        {
            this.activityid = activityid;
        }

        public int getOpen()
        {
            return open;
        }

        public void setOpen(int open)
        {
            this.open = open;
        }

        public int getActivitnub()
        {
            return activitnub;
        }

        public void setActivitnub(int activitnub)
        {
            this.activitnub = activitnub;
        }

        public int getActivitkind()
        {
            return activitkind;
        }

        public void setActivitkind(int activitkind)
        {
            this.activitkind = activitkind;
        }

        public string getDescribe1()
        {
            return describe1;
        }

        public void setDescribe1(string describe1)
        {
            this.describe1 = describe1;
        }

        public string getDescribe2()
        {
            return describe2;
        }

        public void setDescribe2(string describe2)
        {
            this.describe2 = describe2;
        }

        public int getRepeattime()
        {
            return repeattime;
        }

        public void setRepeattime(int repeattime)
        {
            this.repeattime = repeattime;
        }

        public string getGoal1()
        {
            return goal1;
        }

        public void setGoal1(string goal1)
        {
            this.goal1 = goal1;
        }

        public string getReward1()
        {
            return reward1;
        }

        public void setReward1(string reward1)
        {
            this.reward1 = reward1;
        }

        public string getGoal2()
        {
            return goal2;
        }

        public void setGoal2(string goal2)
        {
            this.goal2 = goal2;
        }

        public string getReward2()
        {
            return reward2;
        }

        public void setReward2(string reward2)
        {
            this.reward2 = reward2;
        }

        public string getGoal3()
        {
            return goal3;
        }

        public void setGoal3(string goal3)
        {
            this.goal3 = goal3;
        }

        public string getReward3()
        {
            return reward3;
        }

        public void setReward3(string reward3)
        {
            this.reward3 = reward3;
        }

        public string getGoal4()
        {
            return goal4;
        }

        public void setGoal4(string goal4)
        {
            this.goal4 = goal4;
        }

        public string getReward4()
        {
            return reward4;
        }

        public void setReward4(string reward4)
        {
            this.reward4 = reward4;
        }

        public string getGoal5()
        {
            return goal5;
        }

        public void setGoal5(string goal5)
        {
            this.goal5 = goal5;
        }

        public string getReward5()
        {
            return reward5;
        }

        public void setReward5(string reward5)
        {
            this.reward5 = reward5;
        }

        public string getGoal6()
        {
            return goal6;
        }

        public void setGoal6(string goal6)
        {
            this.goal6 = goal6;
        }

        public string getReward6()
        {
            return reward6;
        }

        public void setReward6(string reward6)
        {
            this.reward6 = reward6;
        }

        public int getRepeatreward()
        {
            return repeatreward;
        }

        public void setRepeatreward(int repeatreward)
        {
            this.repeatreward = repeatreward;
        }

        public int getEndreward()
        {
            return endreward;
        }

        public void setEndreward(int endreward)
        {
            this.endreward = endreward;
        }

        public string getBegin()
        {
            return begin;
        }

        public void setBegin(string begin)
        {
            this.begin = begin;
        }

        public string getTheend()
        {
            return theend;
        }

        public void setTheend(string theend)
        {
            this.theend = theend;
        }


        /// <summary>
        /// Assigns fields directly in this order: four ints, two strings, int repeattime, twenty
        /// strings alternating goalN and rewardN for N from 1 to 10, two ints, then three strings.
        /// Starting at index 1 returns 33. Every record must carry all ten stage pairs, used or
        /// not, because the next record starts right after describe3.
        /// </summary>
        public int getData(ISFSArray sfsa, int index)
        {
            activityid = sfsa.GetInt(index++);//添加活动ID
            open = sfsa.GetInt(index++);//开启
            activitnub = sfsa.GetInt(index++);//活动序列号
            activitkind = sfsa.GetInt(index++);//分类
            describe1 = sfsa.GetUtfString(index++);//描叙
            describe2 = sfsa.GetUtfString(index++);//描叙
            repeattime = sfsa.GetInt(index++);//更新时间(1：表示天，2：表示周，3：表示月)
            // Each goal is followed by its reward. Swapping any pair would shift every later stage
            // and the trailing ints.
            goal1 = sfsa.GetUtfString(index++);//阶段1目标
            reward1 = sfsa.GetUtfString(index++);//阶段1奖励
            goal2 = sfsa.GetUtfString(index++);//阶段2目标
            reward2 = sfsa.GetUtfString(index++);//阶段2奖励
            goal3 = sfsa.GetUtfString(index++);//阶段3目标
            reward3 = sfsa.GetUtfString(index++);//阶段3奖励
            goal4 = sfsa.GetUtfString(index++);//阶段4目标
            reward4 = sfsa.GetUtfString(index++);//阶段4奖励
            goal5 = sfsa.GetUtfString(index++);//阶段5目标
            reward5 = sfsa.GetUtfString(index++);//阶段5奖励
            goal6 = sfsa.GetUtfString(index++);//阶段6目标
            reward6 = sfsa.GetUtfString(index++);//阶段6奖励

            goal7 = sfsa.GetUtfString(index++);//阶段7目标
            reward7 = sfsa.GetUtfString(index++);//阶段7奖励
            goal8 = sfsa.GetUtfString(index++);//阶段8目标
            reward8 = sfsa.GetUtfString(index++);//阶段8奖励

            goal9 = sfsa.GetUtfString(index++);//阶段9目标
            reward9 = sfsa.GetUtfString(index++);//阶段9奖励
            goal10 = sfsa.GetUtfString(index++);//阶段10目标
            reward10 = sfsa.GetUtfString(index++);//阶段10奖励

            // These two ints come after the twenty stage strings. A record sent with fewer stage
            // pairs would make these int reads land on string elements.
            repeatreward = sfsa.GetInt(index++);//能否重复奖励(0：表示否，1：表示是)
            endreward = sfsa.GetInt(index++);//奖励方式(1：表示邮件，2：表示背包)
            begin = sfsa.GetUtfString(index++);//开始时间
            theend = sfsa.GetUtfString(index++);//结束时间
            // This is the final read of the record. The returned index points at the next record's
            // activity id.
            describe3 = sfsa.GetUtfString(index++);//活动状态(passive:表示 未开始 open:表示开启中 completed:表示已结束)
            return index;
        }
    }
