using System;
using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>54 TOWER and 55 DIYU: the DiYu floors from the treasure hub (Z_CangBao_UIManager.GoInFuTuTa ->
    /// Z_Hall_MonoManager.ShowDiYu -> ext playerFututa getFututaInfo -> handlePlayerFututa, G_FuTuTaBaseData ->
    /// Z_DiYu_NewUIManager): floors, their best players, the sweep's refusal and a floor's challenge; the climbed floors'
    /// hang-up (fututaHangUp); the reset offered by the floors' reset button (Z_DiYuChongZhiTip, refreshFututa). The city's tower entry opens these floors: nothing opens G_FuTuTaPanelManager.</summary>
    [Collection("UnityEngine")]
    public class TowerTests : ModesHost
    {
        static G_FuTuTaBaseData Tower { get { return G_FuTuTaBaseData.getInstants(); } }

        // One floor as levelStatus.getData reads it: reward state, district, id, no rewards, unlock money type and value, pass state.
        static SFSArray Floor(int bouns, int id, int pass)
        {
            return Arr(bouns, 28000 + id, id, 0, 1, 10, pass);
        }

        // getFututaInfo's data: uid, top floor, challenges today, bought today, finish time, version, floors, cd.
        static SFSArray Data(int tier, int challenges, int bought, params SFSArray[] floors)
        {
            SFSArray d = new SFSArray();
            d.AddUtfString(Uid);
            foreach (int v in new[] { tier, challenges, bought, 0, 7, floors.Length }) d.AddInt(v);
            foreach (SFSArray f in floors) d.AddSFSArray(f);
            d.AddInt(30);
            return d;
        }

        // Three floors (stage 2800000, districts 28001..), sweepable up to the given one (a sweep item 950008 each);
        // the hero's times on them.
        static void ThreeFloors(SfsBootData d, int sweepTo)
        {
            PlayerData(d, OpenIcon, Opened(2, 5, 6, 13, 18, 19));
            for (int id = 1; id <= 3; id++) d.AddRow("fututaOutPutList", id, "", 28000 + id, 28100 + id, "", "", "", sweepTo + ";950008;1");
            SFSArray state = Arr(2800000, 1, 1);
            state.AddIntArray(new int[3]);
            state.AddIntArray(new[] { 65, 0, 0 });
            d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("LevelStateInfo", Arr(1, state));
            Stage(d, 2800000);
        }

        [Fact]
        public void TheFloorsOpenAtTheFirstUnclaimedOneWithItsBestPlayerAndItsChallengeEntersTheTower()
        {
            BootWith = d =>
            {
                ThreeFloors(d, 0);
                // Floors 1 and 2 passed (1's chest taken, 2's still locked), 3 to climb; Ace holds floor 2's best time.
                d.SetReply("playerFututa", "method=getFututaInfo", Obj("method", "getFututaInfo", "result", 1,
                    "data", Data(3, 0, 0, Floor(G_FuTuTaBaseData.BOUNS_GETTED, 1, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 2, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 3, 0)),
                    "passInfo", Obj("count", 3, "0", Arr(), "1", Arr(2800000, 1, 28002, "u5", "Ace", 1, 900, 42, 0, 0), "2", Arr())));
            };
            ConnectMainZone();

            Click(UpButton("02_MeiRi"));
            Click(Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_fututa);
            Assert.NotNull(Sent("playerFututa", "getFututaInfo"));
            RunUntil(() => false, 5);
            Z_DiYu_NewUIManager ui = Z_DiYu_NewUIManager.getInstance();
            Assert.Equal(3, Tower.levelStatuslist.Count);
            Assert.Equal(2, ui.current_ceng_num);
            Assert.Equal("Best floor: 2", ui.my_best_ceng_label.text);
            Assert.Equal("Ace", ui.best_player_name_label.text);
            Assert.Equal("dy_btn01", ui.tiaozhan_bg_sp.spriteName);

            // Nothing is sweepable: the refusal says why.
            Click(ui, "SaoDangBtn");
            Z_DiYuSaoDangNoTip no = G_PanelRoot.instance.promptRoot.Find("DiYuSaoDangNoTip").GetComponent<Z_DiYuSaoDangNoTip>();
            Assert.Equal(new[] { "Best 2", "Sweep to 0", "Climb higher" }, new[] { no.des01_label.text, no.des02_label.text, no.des03_label.text });
            Assert.False(Asked("playerFututa", "hangUpFututa"));

            // Floor 3, then its challenge: the tower's stage at the floor's district.
            Click(ui, "RightBtn");
            Assert.Equal(3, ui.current_ceng_num);
            Assert.Equal("--", ui.best_player_name_label.text);
            Click(ui, "TiaoZhanBtn");
            Assert.Equal(2800000, Sent("PlayerSceneInfo", "verifyEnterBattle").Params.GetInt("levelID"));
            Assert.Equal(28003, G_GameDataCentre.willEnterDistrictID);
        }

        [Fact]
        public void TheClimbedFloorsAreHungUpForTheMissingSweepItemsDiamondsAndTheirChestsTaken()
        {
            BootWith = d =>
            {
                // Floors 1 and 2 climbed (chests not taken) and sweepable, 3 to climb; 100 diamonds, 10 a missing sweep item.
                ThreeFloors(d, 2);
                PlayerData(d, Diamonds, 100);
                Settings(d, 143, 10);
                Items(d, 950008);
                d.SetReply("playerFututa", "method=getFututaInfo", Obj("method", "getFututaInfo", "result", 1,
                    "data", Data(3, 0, 0, Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 1, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 2, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 3, 0)),
                    "passInfo", Obj("count", 3, "0", Arr(), "1", Arr(), "2", Arr())));
            };
            ConnectMainZone();

            Click(UpButton("02_MeiRi"));
            Click(Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_fututa);
            RunUntil(() => false, 5);
            Z_DiYu_NewUIManager ui = Z_DiYu_NewUIManager.getInstance();
            Assert.False(ui.saodang_gray.activeSelf);

            // Two floors' sweep takes two items; the hero has none, so 20 diamonds buy them.
            Click(ui, "SaoDangBtn");
            Z_DiYuSaoDangTip tip = G_PanelRoot.instance.promptRoot.Find("DiYuSaoDangTip").GetComponent<Z_DiYuSaoDangTip>();
            Assert.Equal(new[] { "Missing 2", "Diamonds 20" }, new[] { tip.des03_label.text, tip.des04_label.text });
            Click(tip, "ok_btn_go");
            ISFSObject p = Sent("playerFututa", "fututaHangUp").Params;
            Assert.Equal(new[] { 1, 2 }, p.GetIntArray("hangLayerIds"));
            Assert.Equal(new[] { 0, 20 }, new[] { p.GetInt("realCostItemCount"), p.GetInt("costDiamond") });

            Reply("playerFututa", Obj("method", "fututaHangUp", "result", 1, "hangLayerIds", new[] { 1, 2 }, "usedCailiao", Arr(0), "diamondCount", 80));
            RunUntil(() => false, 5);
            Assert.Equal(80, Player.getActordiamond());
            Assert.Equal(new[] { 2, 2, 0 }, Tower.levelStatuslist.Cast<G_FuTuTaBaseData.levelStatus>().Select(f => f.bounsStatus));
            // Nothing is left to sweep.
            Assert.True(ui.saodang_gray.activeSelf);
        }

        [Fact]
        public void AResetTakesTheServersCountsAndFloorsAndAFailedOneKeepsThem()
        {
            BootWith = d =>
            {
                // Three resets a day; a reset item 950007 in the bag (its stack, then its bag box).
                ThreeFloors(d, 0);
                Settings(d, 15, 3);
                Items(d, 950007);
                d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("itemData", Arr(1, Arr(2, 950007, 1, 99, "r1", 1, 0, 0, 0f, Arr(0))));
                d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("PackageData", Arr(1, 1, "r1", 0, 0f, 0, 0));
                d.SetReply("playerFututa", "method=getFututaInfo", Obj("method", "getFututaInfo", "result", 1,
                    "data", Data(3, 3, 0, Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 1, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 2, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 3, 0)),
                    "passInfo", Obj("count", 3, "0", Arr(), "1", Arr(), "2", Arr())));
            };
            ConnectMainZone();
            Click(UpButton("02_MeiRi"));
            Click(Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_fututa);
            RunUntil(() => false, 5);

            // The reset's offer, from the floors' reset button: OK spends the reset item.
            Z_DiYu_NewUIManager ui = Z_DiYu_NewUIManager.getInstance();
            Z_DiYuChongZhiTip tip = Reset(ui);
            Assert.Equal("wz_queding", tip.ok_wz_sp.spriteName);
            Reply("playerFututa", Obj("method", "refreshFututa", "result", 1, "data", Data(1, 1, 1, Floor(0, 1, 0)), "itemData", Arr(0)));
            Assert.Equal(1, Tower.getBuyChallengeNumForDay());
            Assert.Equal(1, Tower.getChallengeNumForDay());
            Assert.Single(Tower.levelStatuslist);

            // The server fails the next one: the floors stay as they were, and the session ends.
            Reset(ui);
            Reply("playerFututa", Obj("method", "refreshFututa", "result", 0, "data", Data(5, 5, 5)));
            Assert.Equal(1, Tower.getTierNum());
            Assert.Equal(1, Tower.getBuyChallengeNumForDay());
            Assert.Equal("Account data error: log in again", G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>().m_showlabel.text);
        }

        // The floors' reset button, then OK on its offer: the reset is asked for.
        Z_DiYuChongZhiTip Reset(Z_DiYu_NewUIManager ui)
        {
            Func<int> resets = () => Server.Requests.Count(r => r.Command == "playerFututa" && r.Params.GetUtfString("method") == "refreshFututa");
            int asked = resets();
            Click(ui, "ResetBtn");
            Z_DiYuChongZhiTip tip = G_PanelRoot.instance.promptRoot.Find("DiYuChongZHiTip").GetComponent<Z_DiYuChongZhiTip>();
            Click(tip, "ok_btn_go");
            Assert.True(RunUntil(() => resets() == asked + 1, 100));
            Assert.False(tip.gameObject.activeSelf);
            return tip;
        }
    }
}
