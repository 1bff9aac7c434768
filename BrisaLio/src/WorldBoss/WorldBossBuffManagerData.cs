/*
 * Data types for the world boss buff system. Data_ForWorldBuffManagerInit carries the room name
 * and a queue of server buffs that arrived before the manager applied them. Data_ForBuyBuff is one
 * purchasable offer: it holds the price, a buff definition looked up on first use, and the
 * confirm-and-request flow. Data_SyncWorldbossBUFF reads one buff's id, level and remaining time
 * from an SFS object.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

namespace WorldBoss
{
    public class Data_ForWorldBuffManagerInit
    {
        public Data_ForBuyBuff[] buffdata_array_forsell;
        public List<Data_SyncWorldbossBUFF> buffDataList_unApplied = new List<Data_SyncWorldbossBUFF>();//未被添加的BUFF，这里的原因是 服务器发送的时机比argee消息快
        public string roomname;
    }

    public class Data_ForBuyBuff{
        private string roomid;
        private int buffid;
        private int bufflv;
        /// <summary>
        /// The price wrapper is built in the constructor from the currency id and amount.
        /// </summary>
        private Data_Currency currencyData_ForBuyBuff;

        private Z_State_data_info buffdata;

        public Data_ForBuyBuff(string _roomid, int _buffid, int _bufflv, int _currencyID, int _currentcy)
        {
            buffid = _buffid;
            bufflv = _bufflv;

            currencyData_ForBuyBuff = new Data_Currency();
            currencyData_ForBuyBuff.Init(_currencyID, _currentcy);
            roomid = _roomid;
        }

        public Data_Currency CurrencyData_ForBuyBuff
        {
            get
            {
                return currencyData_ForBuyBuff;
            }
        }

        Z_State_data_info GetBuffData
        {
            get
            {
                // The definition is looked up once and then cached. A null result is not cached,
                // so it is looked up again on the next access.
                if(buffdata == null)
                { 
                    buffdata = Z_State_data_control.getInstants().GetDataByIDandLv(buffid, bufflv); 
                }
                return buffdata;
            }
        }

        internal string GetBuffIconName()
        {
            // The icon suffix comes from the definition's getGoal, not from buffid. An empty
            // string is returned when no definition is found.
            if(GetBuffData == null) { UnityEngine.Debug.LogError("没有获取到buff信息"); return string.Empty; }
            return "state_" + GetBuffData.getGoal();
        }

        public void OpenBuyBuffCheckUI()
        {
            // When the currency is insufficient, no confirmation panel is shown.
            bool iscurrencyenough = UI_Control_Tools.IsCurrencyEnough(2, CurrencyData_ForBuyBuff.num);
            if (!iscurrencyenough) { return; }

            UI_General_TipPanel tipPanel = UI_General_TipPanel.CreatePanel();
            string text = Z_Tools.ui_chars_get("worldbossbuybufftip");
            // The amount is written directly before the currency name in the tip text.
            text = text.Replace("[货币]", currencyData_ForBuyBuff.num + currencyData_ForBuyBuff.name);
            text = text.Replace("[buffname]", GetBuffData.getStatename());


            // Confirming the panel calls RequestBuyBuff.
            tipPanel.UpdateTip(RequestBuyBuff, null, text);
        }

        public string GetBuffIntroduce()
        {
            if (GetBuffData == null) { UnityEngine.Debug.LogError("没有获取到buff信息"); return string.Empty; }
            return GetBuffData.getStateIntroduce();
        }

        public void RequestBuyBuff()
        {
            // The request sends only roomid and buffid. bufflv is not included.
            UnityEngine.Debug.Log("这里向服务器发送请求购买buff");
            //这里向服务器发送请求
            BattleZoneManager.getInstants().c2s_buyWorldBossBuffer(roomid, buffid);
        }

        internal string GetBuffname()
        {
            if (GetBuffData == null) { UnityEngine.Debug.LogError("没有获取到buff信息"); return string.Empty; }
            return GetBuffData.getStatename();
        }

        public int BuffID {
            get {
                return buffid;
            }
        }
    }

    public class Data_SyncWorldbossBUFF
    {
        public int buffid;
        public int bufflv;
        public float buffremaintime;

        public Data_SyncWorldbossBUFF(ISFSObject dt)
        {
            // Each field is read by its key name from the server object.
            buffid = dt.GetInt("buffid");
            bufflv = dt.GetInt("bufflv");
            buffremaintime = dt.GetFloat("buffremaintime");
        }

    }
}
