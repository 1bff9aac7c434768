using System;
using System.Linq;
using BrisaLio.Tests.Game;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// The program booted to the city as a player goes (GameHost.BootToCity): its main-zone and chat-zone connections are
    /// the ones the boot made to the stand-in server; the hall (Z_Hall_MonoManager) is the screens' opener.
    /// </summary>
    public abstract class SocialHost : GameHost, IDisposable
    {
        /// <summary>The boot data's character.</summary>
        protected const string Me = "10001";
        protected const string SensitiveWord = "badword";

        /// <summary>The program's main-zone and chat-zone connections as the stand-in server sees them.</summary>
        protected SfsStandInSession Main, Chat;

        protected Z_Hall_MonoManager Hall { get { return Z_Hall_MonoManager.Instance; } }
        protected Z_Player_basicInfo Info { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

        private Action<SfsBootData> beforeBoot;

        /// <summary>Boots to the city and waits for the chat zone that the boot joins (ChatManager.start); data, if given,
        /// adds to the stand-in's boot data (tables, replies) before the boot asks for it.</summary>
        protected void City(Action<SfsBootData> data = null)
        {
            beforeBoot = data;
            Xunit.Assert.True(BootToCity());
            Xunit.Assert.True(RunUntil(() => ChatManager.getInstance().state == ChatManager.CHATZONE_INIT_OVER));
            Xunit.Assert.True(RunUntil(() => Const.GameActorControl, 1000));
            Main = Server.Sessions.Last(s => s.Zone == G_GameDataCentre.getMainName());
            Chat = Server.Sessions.Last(s => s.Zone != G_GameDataCentre.getMainName() && s.Zone != "LoginZone");
        }

        protected override void WithBootData(SfsBootData data)
        {
            FreshStatics();
            CityAnswers(Server);
            if (beforeBoot != null) beforeBoot(data);
        }

        /// <summary>The game keeps its state in statics and the tests run one program after another in one process: what an
        /// earlier test left there of the social screens goes before a boot (GameHost's boot clears the rest), and what
        /// these tests leave goes after them.</summary>
        static void FreshStatics()
        {
            // A program holds no earlier test's VIP page, mall tab, chat channel, arena queue, team ready-check or PK
            // prompt.
            C_Player_ArenaInfo.SetXuning(false);
            C_PiPeiManager.g_quxiaoaction = null;
            C_TeamStatusData.Instants = null;
            C_PVPQueRen.isShowPVP01 = false;
            Z_StoreNew_Manager.store_type = Z_StoreNew_Manager.STORE_TYPE.STORE;
            Z_StoreNew_Manager.store_page_state = Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
            Z_StoreNew_VipManager.isNeedUpdateCurVip = false;
            C_ChatManager.g_selectqieye = 1;
            C_SendMessageManager.g_autouserid = string.Empty;
            C_SendMessageManager.g_autousername = string.Empty;
        }

        void IDisposable.Dispose()
        {
            FreshStatics();
            Dispose();
        }

        /// <summary>The replies the social screens' first main-zone requests wait for (their ordered queue stops until they
        /// come) beyond those of the boot data, as an empty account has them.</summary>
        static void CityAnswers(SfsStandInServer server)
        {
            SfsBootData d = server.BootData();
            // The mail server answers under "playerMail".
            server.SetExtensionHandler("playermail", r => { if (r.Params.GetUtfString("method") == "getPlayerMail") r.Session.SendExtensionResponse("playerMail",
                Obj("method", "getPlayerMail", "maxMailSize", 30, "mailData", Arr(0), "sendMessageID", r.Params.GetInt("sendMessageID"))); });
            d.SetReply("playerChengjiu", "method=getChengjiuInfo", Obj("method", "getChengjiuInfo", "result", 0));
        }

        // Positions in the PlayerInfo reply's BasicData (Z_Player_basicInfo.GetData's order), in loadDevID's clientConst
        // (ClientConst.getData's order) and in actor_info's profession row (maxpower, after the row count). TouZi is the
        // investment record (plan id; levels claimed), ZhpEnd the VIP trial's (VIP; end time; trial used).
        protected const int Gold = 1, Diamonds = 3, Level = 5, Power = 8, OpenIcon = 64, TotalChargeRMB = 77, TouZi = 112,
            ZhpEnd = 121;
        protected const int ActivityBuyLimit = 10, ActivityPrice = 11, ActivityNumForBuy = 12;
        protected const int MaxPower = 36;

        /// <summary>The character as the boot's PlayerInfo reply holds it: (position, value) pairs.</summary>
        protected static void PlayerData(SfsBootData d, params object[] at)
        {
            Set(d.Reply("PlayerInfo", "Key=getData.ALL").GetSFSArray("BasicData"), at);
        }

        /// <summary>The client settings as the boot's loadDevID reply holds them: (position, value) pairs.</summary>
        protected static void Settings(SfsBootData d, params object[] at)
        {
            Set(d.Reply("loadDevID").GetSFSArray("clientConst"), at);
        }

        /// <summary>The player's bag as the login's PlayerInfo reply holds it (PackageData: Player_PackageInfo.GetData, itemData:
        /// Player_ItemInfo.GetData): that many open boxes, the first ones holding the given props (basic id, count).</summary>
        protected static void Bag(SfsBootData d, int boxes, params int[] props)
        {
            Items.ItemKit.Bag(d, boxes, 0, Enumerable.Range(0, props.Length / 2).Select(i => Items.ItemKit.Prop(props[2 * i], "p" + i, props[2 * i + 1])).ToArray());
        }

        /// <summary>A held table's values: (position, value) pairs (position 0 is the row count).</summary>
        protected static void TableData(SfsBootData d, string table, params object[] at)
        {
            Set(d.Table(table), at);
        }

        static void Set(ISFSArray a, object[] at)
        {
            System.Reflection.PropertyInfo elements = typeof(SFSArray).GetProperty("Elements", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            for (int i = 0; i < at.Length; i += 2)
                ((System.Collections.IList)elements.GetValue(a))[(int)at[i]] = ((System.Collections.IList)elements.GetValue(Arr(at[i + 1])))[0];
        }

        /// <summary>For the tests of other jobs in this folder (HireTests): the city with both zones.</summary>
        protected void BootMainZone() { City(); }

        /// <summary>Clicks the object at the path below the root (a button) and runs a few frames.</summary>
        protected void Click(Component root, string path)
        {
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            Xunit.Assert.True(t != null, "no " + path + " under " + root.name);
            UICamera.Click(t.gameObject);
            RunUntil(() => false, 3);
        }

        /// <summary>The last request of this command (and method, where given), after running frames until it was sent.</summary>
        protected ReceivedRequest Sent(string command, string method = null)
        {
            Func<ReceivedRequest> last = () => Server.Requests.LastOrDefault(r => r.Command == command
                && (method == null || (r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method)));
            RunUntil(() => false, 3);
            RunUntil(() => last() != null, 50);
            return last();
        }

        /// <summary>Answers the last request of this command (and method) on its own connection, echoing its sendMessageID.</summary>
        protected void Reply(string request, string replyCmd, ISFSObject reply, string requestMethod = null)
        {
            ReceivedRequest r = Sent(request, requestMethod);
            if (r.Params.ContainsKey("sendMessageID")) reply.PutInt("sendMessageID", r.Params.GetInt("sendMessageID"));
            r.Session.SendExtensionResponse(replyCmd, reply);
            RunUntil(() => false, 3);
        }

        /// <summary>Pushes a reply nobody asked for on the given connection (Main or Chat).</summary>
        protected void Push(SfsStandInSession session, string cmd, ISFSObject data)
        {
            session.SendExtensionResponse(cmd, data);
            RunUntil(() => false, 3);
        }

        /// <summary>The exceptions and errors the game logged.</summary>
        protected string[] Errors
        {
            get { return Log.Where(l => l.StartsWith("Exception: ") || l.StartsWith("Error: ")).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray(); }
        }
    }
}
