/*
 * Holds one activity template: id, name, type, list classification, time mode with begin and end
 * strings, a countdown display flag and a description. getData fills it by position from an
 * ISFSArray and returns the next index. ActivityTemplateControl creates one of these for each
 * record while reading a counted list.
 */
using System;
using Sfs2X.Entities.Data;

    /// <summary>
    /// 活动模板
    /// </summary>
    public class ActivityTemplate
    {
        private int activityId;

        private String name;

        private int type;//活动类型

        /*活动列表分类（根据该参数可以区分 活动大厅菜单及,活动列表）
         * 1、在线礼包，
         * 2、活动签到，
         * 3、登陆礼包，
         * 4、开服活动礼包，
         * 5、回归礼包;
         * 6、点卡消费有礼，
         * 7、总点卡消费有礼，
         * 8、游戏币转账
         * 9、充值挑担子,
         * 10、充值摇摇乐
         * 以上是活动类型
        */
        private int classify;

        private int timeType;//0 表示相对时间   1表示绝对时间

        /// <summary>
        /// Kept as raw strings and never parsed here; how they are read depends on timeType and on
        /// the code that consumes them.
        /// </summary>
        private String timeBegin;//开始时间 相对活动期间

        private String timeEnd;//结束时间

        private String desc;//描述

        private int isCDTime; //0:不显示CD倒数 1显示CD倒数
        public ActivityTemplate() { }

        public int getIsCDTime()
        {
            return isCDTime;
        }

        public void setIsCDTime(int isCDTime)
        {
            this.isCDTime = isCDTime;
        }

        public int getActivityId()
        {
            return activityId;
        }

        public void setActivityId(int activityId)
        {
            this.activityId = activityId;
        }

        public String getName()
        {
            return name;
        }

        public void setName(String name)
        {
            this.name = name;
        }

        public int getType()
        {
            return type;
        }

        public void setType(int type)
        {
            this.type = type;
        }

        public int getClassify()
        {
            return classify;
        }

        public void setClassify(int classify)
        {
            this.classify = classify;
        }

        public int getTimeType()
        {
            return timeType;
        }

        public void setTimeType(int timeType)
        {
            this.timeType = timeType;
        }

        public String getTimeBegin()
        {
            return timeBegin;
        }

        public void setTimeBegin(String timeBegin)
        {
            this.timeBegin = timeBegin;
        }

        public String getTimeEnd()
        {
            return timeEnd;
        }

        public void setTimeEnd(String timeEnd)
        {
            this.timeEnd = timeEnd;
        }

        public String getDesc()
        {
            return desc;
        }

        public void setDesc(String desc)
        {
            this.desc = desc;
        }

        /// <summary>
        /// Reads nine elements in this order: int id, string name, ints type, classify and
        /// timeType, strings timeBegin and timeEnd, int isCDTime, and finally string desc. On the
        /// wire isCDTime comes before desc, unlike the field declaration order. Starting at index
        /// 10 returns 19.
        /// </summary>
        public int getData(ISFSArray sfsa, int index)
        {
            setActivityId(sfsa.GetInt(index++));
            setName(sfsa.GetUtfString(index++));
            setType(sfsa.GetInt(index++));
            setClassify(sfsa.GetInt(index++));
            setTimeType(sfsa.GetInt(index++));
            setTimeBegin(sfsa.GetUtfString(index++));
            setTimeEnd(sfsa.GetUtfString(index++));
            setIsCDTime(sfsa.GetInt(index++));
            setDesc(sfsa.GetUtfString(index++));
            return index;
        }
    }
