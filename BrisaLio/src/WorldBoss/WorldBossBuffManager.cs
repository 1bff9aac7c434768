/*
 * Tracks world boss buffs on the local player and drives the buff purchase UI. The static
 * data_forInit must be set before Init, which creates the UI and parses purchase offers. Every 20
 * frames, Update applies any server buffs queued in data_forInit to the player's actor. It records
 * them in CurBuffDataList and refreshes the icons. ReAddBuff reapplies recorded buffs with their
 * remaining time. Clear destroys the UI and drops data_forInit, after which queued buffs are no
 * longer applied.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace WorldBoss
{
    public class WorldBossBuffManager : MonoBehaviour
    {
        private List<BuffData> curbuffDataList_fromServer = new List<BuffData>();

        public static Data_ForWorldBuffManagerInit data_forInit;
        public System.Action onAddBuff;

        private UI_Fight_WorldBuff buyBuffUI;//用于展示可购买的UI
        public Data_ForBuyBuff[] buffdata_array_forsell;

        public RENLETEC_ActorBasic myActor
        {
            get
            {
                if (RENLETEC_WorldManager.getInstance() == null) { return null; }
                return RENLETEC_WorldManager.getInstance().playerSelf;
            }
        }

        //提供给UI端的访问接口
        public List<BuffData> CurBuffDataList
        {
            get
            {
                return curbuffDataList_fromServer;
            }
        }
        #region init
        //专用来初始化Manager    【这个系统里的所有东西使用时机要在进入关卡之后】
        internal void Init()
        {
            // Without init data Init stops here, so neither the UI nor the sale offers are
            // created.
            if (data_forInit == null) { Debug.LogError("没有初始化用的准备数据，麻烦检查一下"); return; }
            if (buyBuffUI == null)
            {
                buyBuffUI = UI_Fight_WorldBuff.CreateUI();
            }
            UpdateBuyBuffUI();
        }

        private void Update()
        {
            // The buff work runs only on every 20th frame, and only once the local player actor
            // exists.
            if (Time.frameCount % 20 == 0)
            {
                if (myActor == null) { return; }
                //在这里我们是做一些缓慢更新的处理
                CheckAnddAddNotApplyedBuff();
                // This line relies on Init having created buyBuffUI.
                buyBuffUI.UpdateCurrentBuffIcon();
            }
        }

        //重新添加buff【进入房间之后会发生】
        internal void ReAddBuff()
        {
            for (int i = 0; i < CurBuffDataList.Count; i++)
            {
                BuffData buffdata = CurBuffDataList[i];
                // timespace is the time elapsed since the buff was recorded. For example, with
                // remaintime 30 and the buff added 12 seconds ago, it is reapplied with 18 seconds
                // left.
                float timespace = Time.time - buffdata.AddTime;

                if (timespace > buffdata.remaintime) { continue; }//如果已经超时 则不做重新添加（其实服务器也已经做了判断）
                myActor.buffManager.recivebuf(null, buffdata.buffid, buffdata.bufflv);                                          //直接添加buff
                // continsBuf looks up the buff just added so that its time can be replaced with
                // the remaining duration.
                myActor.buffManager.continsBuf(buffdata.buffid, buffdata.bufflv).time = buffdata.remaintime - timespace;       //buff持续时间改成应该的时间
            }
        }


        internal void Clear()
        {
            if (buyBuffUI != null)
            {
                buyBuffUI.Clear();
                if (buyBuffUI.gameObject != null)
                {
                    Destroy(buyBuffUI.gameObject);
                }
            }
            buyBuffUI = null;
            data_forInit = null;

        }

        /// <summary>  检查是否有未被添加的BUFF 【主要涉及 开始前的BUFF，Init之前的BUFF】 </summary>
        internal void CheckAnddAddNotApplyedBuff()
        {
            // After Clear, data_forInit is null, so queued buffs are skipped.
            if (data_forInit == null) { return; }

            for (int i = 0; i < data_forInit.buffDataList_unApplied.Count; i++)
            { AddBuffToPlayer(data_forInit.buffDataList_unApplied[i]); }

            // Emptying the queue makes sure each queued buff is applied and recorded only once.
            data_forInit.buffDataList_unApplied.Clear();
        }

        /// <summary> 为玩家方添加BUFF </summary>
        private void AddBuffToPlayer(Data_SyncWorldbossBUFF buffdata)
        {
            myActor.buffManager.recivebuf(null, buffdata.buffid, buffdata.bufflv);                          //直接添加buff
            myActor.buffManager.continsBuf(buffdata.buffid, buffdata.bufflv).time = buffdata.buffremaintime; //buff持续时间改成应该的时间

            BuffData newbuf = new BuffData();
            newbuf.Init(buffdata.buffid, buffdata.bufflv, buffdata.buffremaintime);
            // The record takes the server's remaining time and the current time as AddTime, which
            // ReAddBuff later uses to compute the elapsed time.
            CurBuffDataList.Add(newbuf);

            if (onAddBuff != null) { onAddBuff(); }

        }

        /// <summary> 更新购买BUFF的UI </summary>
        private void UpdateBuyBuffUI()
        {
            string buyBuffInfo = WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.buyBuffData;
            string[] buffarray = buyBuffInfo.Split(';');//分割BUFF数据

            int index = 0;
            // Each offer takes four fields: buff id, buff level, currency id and amount. Integer
            // division drops leftovers, so "5;1;2;100;6;1;2;200;" splits into 9 parts and yields 2
            // offers.
            buffdata_array_forsell = new Data_ForBuyBuff[buffarray.Length / 4];
            for (int i = 0; i < buffdata_array_forsell.Length; i++)
            {
                // C# evaluates the arguments left to right, so index moves through the four fields
                // of each offer in order.
                buffdata_array_forsell[i] = new Data_ForBuyBuff(data_forInit.roomname, int.Parse(buffarray[index++]), int.Parse(buffarray[index++]), int.Parse(buffarray[index++]), int.Parse(buffarray[index++]));
            }//逐个解析BUFF数据

            if(buyBuffUI != null)
            {
                buyBuffUI.UpdateUI();
            }
        }
        #endregion

        internal void HideBuffUI()
        {
            buyBuffUI.gameObject.SetActive(false);
        }
    }
}
