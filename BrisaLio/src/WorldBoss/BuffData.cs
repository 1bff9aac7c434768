/*
 * Client-side record of one buff, stamped with Time.time at Init so that IsTimeOver can compare
 * elapsed time with remaintime.
 */
using UnityEngine;

namespace WorldBoss
{
    public class BuffData
    {
        public int buffid;
        public int bufflv;
        float addtime;   //添加时间
        public float remaintime;  //剩余时间

        public float AddTime
        {
            get
            {
                return addtime;
            }
        }

        public bool IsTimeOver
        {
            get
            {
                // For example, added at 10 with remaintime 5, it counts as over once Time.time
                // exceeds 15.
                return (Time.time - addtime) > remaintime;
            }
        }

        internal void Init(int id, int lv, float rtime)
        {
            buffid = id;
            bufflv = lv;
            remaintime = rtime;
            addtime = Time.time;
        }

        public string iconname
        {
            // For example, buff 7 gives "state_7".
            get { return "state_" + buffid; }
        }
    }
}
