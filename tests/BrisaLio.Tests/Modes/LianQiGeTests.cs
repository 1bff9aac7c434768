using System.Linq;
using BrisaLio.Tests.Items;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>69 LIANQIGE: the refining pavilion, the meridian screen's second tab (hall Hall_Func_Btn01 -> C_JingMaiManager
    /// .showlianqige -> C_LianQiGeManager, ext lianqige): a room occupied from the room picker, a guard hired for it
    /// (C_MyLianQiGeManager.yaoqing -> PlayerHireApcHandler list -> C_ZentarenQingManager -> inviteGuard), a raid on it won
    /// back from its records (lianqigeGuardRecord -> C_FangWeiManager), and a room raided from the raid picker (startGrap ->
    /// the raid's battle).</summary>
    [Collection("UnityEngine")]
    public class LianQiGeTests : EventsHost
    {
        // My room as Lianqige.getData reads it: uid, quality, start, end, pulse left, finished (0 none, 1 occupied),
        // refreshes, occupations, raids, raid count, raided time, guards.
        static SFSArray Room(int quality, int finished, int raids, int refreshes = 0)
        {
            SFSArray a = Arr(Uid);
            foreach (int v in new[] { quality, Today, Today + 3600, 50, finished, refreshes, finished, raids, 0, 0 }) a.AddInt(v);
            a.AddSFSArray(new SFSArray());
            return a;
        }

        C_LianQiGeManager Pavilion(int gold, int diamonds = 0, int refreshes = 0)
        {
            BootWith = d =>
            {
                // The meridians (hall function 1) and the pavilion (other function 24) open; the pavilion's settings: three
                // uses a day, rooms of quality 1 / 2 / 3 held 8 / 4 / 2 hours for 30 / 20 / 10 pulse an hour; one free
                // room refresh, then (paid refreshes) * 10 * 2 diamonds.
                PlayerData(d, At.OpenIcon, string.Join(",", Enumerable.Range(0, 58).Select(i => i == 1 || i == 18 + 24 ? "1" : "0")), At.Gold, gold,
                    At.Diamonds, diamonds);
                Settings(d, 98, 3, 100, "8;4;2", 101, "30;20;10", 103, 10, 104, 1, 105, 2);
                // The meridians: eight channels, each with its first acupoint (the channel table's row, Channel_Data.Init:
                // id, channel, name, rank limit 3, ...), at rank 0, the first open (pulseInfo: count, then id, rank, state and
                // rate each, then the zhenqi, 50).
                PulseTests.Channels(d, Enumerable.Range(1, 8).Select(c => PulseTests.Acupoint(c * 100000 + 1101, "Point" + c, "", 100)).ToArray());
            };
            ConnectMainZone();
            HallButton(1);
            C_JingMaiManager meridians = Hall.ComMainBg_tran.Find("JingMaiPanel").GetComponent<C_JingMaiManager>();
            Click(meridians, "BasePanel/lianqige");
            Assert.NotNull(Sent("lianqige", "getMyRoom"));
            Reply("lianqige", Obj("method", "getMyRoom", "result", 1, "data", Room(0, 0, 1, refreshes)));
            return meridians.m_lianqigemanager;
        }

        [Fact]
        public void ARoomIsOccupiedGuardedByTheHiredPlayerThatTheGoldPaysAndARaidOnItWonBack()
        {
            C_LianQiGeManager ui = Pavilion(300);
            Assert.Equal(new[] { "3/3", "2/3" }, new[] { ui.m_cishu_label.text, ui.m_fight_cishu.text });

            Click(ui, "mainpanel/shangceng/roombtn");
            Assert.NotNull(Sent("lianqige", "getLianqiRoomList"));
            Reply("lianqige", Obj("method", "getLianqiRoomList", "result", 1, "data", Arr(3, 2, 1)));
            C_RoomPack middle = ui.m_roommanager.m_rooms[1];
            Assert.Equal("[cb61f2]Middle", middle.m_lv_label.text);
            Assert.Equal("[cb61f2]4 h", middle.m_time_label.text);
            Click(middle, "zhanyong");
            Assert.Equal(2, Sent("lianqige", "occupyRoom").Params.GetInt("quality"));
            Reply("lianqige", Obj("method", "occupyRoom", "result", 1, "data", Room(2, 1, 1)));
            Assert.True(ui.m_mylianqige.gameObject.activeSelf);
            Assert.Equal("[cb61f2]20 pulse/h", ui.m_mylianqige.m_speed_label.text);
            Assert.Equal("80", ui.m_mylianqige.m_zongzhenqi.text);

            // The guards on offer (PlayerApcPageInfo: price, type, friend, uid, name, profession, level, power, ...): a
            // player dearer than the gold held, a friend at half price, an APC not listed.
            Click(ui.m_mylianqige, "yaoqingBtn");
            Assert.NotNull(Sent("PlayerHireApcHandler", "getEmployPlayerList"));
            SFSArray offer = Arr(3, Arr(500L, "player", false, "20001", "Ava", 1, 30, 9000, 0, 0, 0, 0),
                Arr(200L, "player", true, "20002", "Bo", 2, 28, 7000, 0, 0, 0, 1), Arr(50L, "apc", false, "a1", "Guard", 1, 20, 100, 0, 0, 0, 0));
            Reply("PlayerHireApcHandler", Obj("method", "getEmployPlayerList", "result", 1, "data", offer, "data2", Arr()));
            C_ZentarenQingManager hire = C_ZentarenQingManager.instance;
            C_ZentarenQingPack[] rows = hire.m_packs.GetComponentsInChildren<C_ZentarenQingPack>();
            Assert.Equal(new[] { "Ava", "Bo" }, rows.Select(r => r.m_name.text));
            Assert.Equal(new[] { "[ff0000]500", "100" }, rows.Select(r => r.m_costlabel.text));
            Click(rows[0], "m_guyongobj");
            Assert.Equal("Not enough gold to hire", Tip());
            Click(rows[1], "m_guyongobj");
            Assert.True(rows[1].m_quxiaoobj.activeSelf);
            Assert.Equal("1/2", hire.m_yaoqingnum.text);
            Click(hire, "yaoqingBtn");
            ISFSArray invited = Sent("lianqige", "inviteGuard").Params.GetSFSArray("inviteUids");
            Assert.Equal(new[] { "20002" }, Enumerable.Range(0, invited.Size()).Select(invited.GetUtfString));
            Reply("lianqige", Obj("method", "inviteGuard", "result", 1, "actorgold", 200));
            Assert.Equal(200, Player.getActorgold());
            Assert.Equal(new[] { "20002" }, Lianqige.getInstance().getemploys());
            Assert.Equal("20002", Sent("getTheOtherPlayerInfo").Params.GetUtfString("p_id"));

            // Back on the menu, a raid is refused while the room is held; the room button goes back to my room.
            Click(ui.m_mylianqige, "fanhui");
            Click(ui, "mainpanel/shangceng/fightbtn");
            Assert.Equal("Refining in progress", Tip());
            Assert.Null(Sent("lianqige", "getGrabRoom"));
            Click(ui, "mainpanel/shangceng/roombtn");
            Assert.True(ui.m_mylianqige.gameObject.activeSelf);

            // The raids on my room (GuardRecord: id, guard, raider, time, result (2 lost, 1 held), pulse taken, won back,
            // dealt, name, power, level): the lost one is won back, a battle against its raider.
            Click(ui.m_mylianqige, "jiluBtn");
            Assert.NotNull(Sent("lianqige", "lianqigeGuardRecord"));
            Reply("lianqige", Obj("method", "lianqigeGuardRecord", "result", 1, "data", Arr(2, "r1", Uid, "20005", Today, 2, 40, 0, 0, "Dax", 8000, 31,
                "r2", Uid, "20006", Today, 1, 0, 0, 0, "Eve", 5000, 22)));
            C_FangWeiPack[] raids = C_FangWeiManager.instance.m_packs.GetComponentsInChildren<C_FangWeiPack>();
            Assert.Equal(new[] { "Dax", "Eve" }, raids.Select(r => r.m_name.text));
            Assert.Equal(new[] { "wz_bai", "wz_sheng" }, raids.Select(r => r.m_result.spriteName));
            Assert.True(raids[0].m_duohuibtn.activeSelf && !raids[1].m_duohuibtn.activeSelf);
            Click(raids[0], "m_duohuibtn");
            Assert.Equal("r1", C_LianQiGeManager.getguardID());
            Assert.False(C_LianQiGeManager.getislueduo());
            Assert.NotNull(Sent("userLeaveRoom"));
        }

        [Fact]
        public void ARoomIsRaidedFromTheRaidPickerItsOwnerAndGuardsBecomingTheOpponents()
        {
            C_LianQiGeManager ui = Pavilion(300);
            Click(ui, "mainpanel/shangceng/fightbtn");
            Assert.NotNull(Sent("lianqige", "getGrabRoom"));
            // GrabRoomRecord: uid, name, level, power, raids, start, quality, times raided, guards.
            SFSArray rooms = Arr(2, "20001", "Ava", 30, 9000, 2, Today, 1, 0, Arr("20003"), "20004", "Cy", 25, 6000, 0, Today, 3, 1, Arr());
            Reply("lianqige", Obj("method", "getGrabRoom", "result", 1, "data", rooms, "grabNum", 4));
            C_Lueduoroompack[] packs = ui.m_fightmanager.m_lueduopacks;
            Assert.Equal(new[] { "Ava  LV.30", "Cy  LV.25" }, packs.Take(2).Select(p => p.m_name.text));
            Assert.False(packs[2].gameObject.activeSelf);
            Assert.Equal("4", ui.m_fightmanager.m_lueduo.text);

            Click(packs[0], "lueduoBtn");
            Assert.Equal("20001", Sent("lianqige", "startGrap").Params.GetUtfString("beGrabedUid"));
            Reply("lianqige", Obj("method", "startGrap", "result", 9));
            Assert.Equal("Room already raided", Tip());
            Click(packs[0], "lueduoBtn");
            Reply("lianqige", Obj("method", "startGrap", "result", 1, "guardId", "g7"));
            Assert.Equal("g7", C_LianQiGeManager.getguardID());
            Assert.True(C_LianQiGeManager.getislueduo());
            // The raid's battle: the city's room is left for it.
            Assert.NotNull(Sent("userLeaveRoom"));
            Assert.Equal(new[] { "20001", "20003" }, ui.getuids());
        }
        [Fact]
        public void APaidRefreshCostsMoreEachTimeAndARefusedOneKeepsTheCountAndTheDiamonds()
        {
            // One refresh done today: the next costs 20 diamonds, of the 60 held.
            C_LianQiGeManager ui = Pavilion(300, 60, 1);
            Click(ui, "mainpanel/shangceng/roombtn");
            Reply("lianqige", Obj("method", "getLianqiRoomList", "result", 1, "data", Arr(3, 2, 1)));
            Assert.Equal("-20", ui.m_roommanager.m_xuanshi.text);

            Click(ui.m_roommanager, "shuaxinBtn");
            C_AffirmManager confirm = G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>();
            Assert.Equal("Refresh the rooms for 20 diamonds?", confirm.m_showlabel.text);
            Click(confirm, "okBtn");
            Assert.NotNull(Sent("lianqige", "refreshRoom"));
            Reply("lianqige", Obj("method", "refreshRoom", "result", 1, "data", Arr(1, 3, 3), "diamond", 40, "refreshTimes", 2));
            Assert.Equal(40, Player.getActordiamond());
            Assert.Equal("-40", ui.m_roommanager.m_xuanshi.text);

            // The server refuses the next: the count and the diamonds stay.
            int asked = Server.Requests.Count(r => r.Command == "lianqige" && r.Params.GetUtfString("method") == "refreshRoom");
            Click(ui.m_roommanager, "shuaxinBtn");
            Click(G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>(), "okBtn");
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "lianqige" && r.Params.GetUtfString("method") == "refreshRoom") == asked + 1, 20));
            Reply("lianqige", Obj("method", "refreshRoom", "result", 2, "data", Arr(1), "diamond", 0, "refreshTimes", 3));
            Assert.Equal("not enough diamonds", Tip());
            Assert.Equal("-40", ui.m_roommanager.m_xuanshi.text);
            Assert.Equal(40, Player.getActordiamond());
        }
    }
}
