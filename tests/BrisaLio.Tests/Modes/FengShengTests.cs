using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>53 FENGSHENG: the FengShen tournament from the hall (Z_Hall_MonoManager.fengsheng -> chat-zone ext arenaSystem
    /// RequestType 65538 -> ChatManager.handleNewPlayerArenaSystem -> C_FengShengPanelManager) and its sign-up
    /// (C_FSBaoMingPanelManager.baoming -> RequestType 65552); signed up, its points stage (the rank, points and chests, the
    /// rank list (65553), the opponent search (65539 -> 65541/65542)) and its knockout (fengshengSystem 0x40001 ->
    /// GL_HolyBattleHandler -> the bracket of C_FSJinJiePanelManage; ready 0x40009), its match (0x40004 -> the battle zone's PK
    /// room, sub type 18, as the arena's duel) won, its result (0x40005 -> C_FengShengJieSuan) and OK back to the city.</summary>
    [Collection("UnityEngine")]
    public class FengShengTests : ArenaHost
    {
        static C_Player_JiangeInfo Info { get { return Z_Player_Manager.getInstants().getPlayer_JiangeInfo(); } }

        int[] TypesAsked()
        {
            return Server.Requests.Where(r => r.Command == "arenaSystem").Select(r => r.Params.GetInt("RequestType")).ToArray();
        }

        [Fact]
        public void TheTournamentOpensOnItsSignUpWithTheWeeksContestsAndASignUpIsRefusedThenTaken()
        {
            BootWith = d =>
            {
                // The weekly contests: Wednesday 20-21 h (item 250001), Saturday to Sunday 19-20 h (item 250002).
                d.AddRow("fengsheng", 1, 2, "", "", "3;3", "20:00;21:00", "250001");
                d.AddRow("fengsheng", 7, 2, "", "", "6;7", "19:00;20:00", "250002");
                Items(d, 250001, 250002);
            };
            ConnectMainZone();
            ConnectChatZone();

            int before = TypesAsked().Length;
            Click(Hall, "FengShengBtn");
            Assert.Equal(65538, TypesAsked().Last());
            // Not signed up, the points stage starts in an hour, the second season.
            Reply("arenaSystem", Obj("RequestType", 65538, "result", 0, "arenaType", 0, "jianGeEndTime", 7200000L, "LeftTime", 3600000L, "periodIndex", 2), "Chat");
            C_FengShengPanelManager ui = C_FengShengPanelManager.getInstance();
            Assert.True(ui.m_fsbaomingmanager.gameObject.activeSelf);
            Assert.False(ui.m_fsjifenmanager.gameObject.activeSelf);
            Assert.InRange(Info.m_starttime, 3590, 3600);   // counting down
            Assert.Equal(new[] { "20:00-21:00", "19:00-20:00" }, ui.m_fsbaomingmanager.m_baomings.Select(p => p.m_time.text));
            Assert.True(ui.m_fsbaomingmanager.m_baomings[1].m_items[0].gameObject.activeSelf);

            C_AffirmManager affirm() { return G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>(); }
            Click(ui.m_fsbaomingmanager, "baomingBtn");
            Assert.Equal(65552, TypesAsked().Last());
            Reply("arenaSystem", Obj("RequestType", 65552, "result", 0), "Chat");
            Assert.Equal("Sign-up failed", affirm().m_showlabel.text);

            Click(ui.m_fsbaomingmanager, "baomingBtn");
            Reply("arenaSystem", Obj("RequestType", 65552, "result", 1, "jifen", 100), "Chat");
            Assert.Equal("You start with 100 points", affirm().m_showlabel.text);
            Assert.Equal(new[] { 65538, 65552, 65552 }, TypesAsked().Skip(before));
        }

        // A tournament member (GL_HolyBattleMember.GetData): uid, name, group, match, place, result (1 won), ready, fighting.
        static SFSArray Member(string uid, string name, int ready, int result = 0)
        {
            SFSArray m = Arr(uid, name, 1, (int)GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A, 0, result);
            m.AddShort((short)ready); m.AddShort(0);
            return m;
        }

        // The knockout's bracket: one group, its first match (group A's) the hero against u2, paired.
        static SFSArray Bracket()
        {
            SFSArray group = Arr(1, 2, 1);
            group.AddSFSArray(Arr((int)GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A, (int)GL_HolyBattleMatch.HolyBattleMatchStutes.MATCHED, 0, 0, Uid, "u2"));
            SFSArray battle = Arr(1, 1);
            battle.AddSFSArray(group);
            return battle;
        }

        [Fact]
        public void ThePointsStageShowsTheRanksAndSearchesAnOpponentAndTheKnockoutItsBracketReadiesAndFightsToItsResult()
        {
            BootWith = d =>
            {
                ArenaData(d);   // the duel's ground and what its fight takes
                d.AddRow("fengsheng", 1, 2, "", "3;1", "3;3", "20:00;21:00", "250001");
                // The points chests at 100 to 500 points.
                for (int i = 1; i <= 5; i++) d.AddRow("fengsheng", 1 + i, 1, (i * 100) + ";250001;1", "", "", "", "");
                d.AddRow("fengsheng", 7, 2, "", "", "6;7", "19:00;20:00", "250002");
                Items(d, 250002);
            };
            ConnectMainZone();
            ConnectChatZone();

            // Signed up, the points stage on: fifth with 150 points, two of the day's three matches played, chest 1 taken,
            // chest 2 to take.
            Click(Hall, "FengShengBtn");
            Reply("arenaSystem", Obj("RequestType", 65538, "result", 1, "arenaType", 0, "jianGeEndTime", 7200000L, "LeftTime", 0L, "periodIndex", 2,
                "playerRank", 5, "playerMark", 150, "leftArenaTimes", 2, "baoxiangState", "2;1;0;0;0"), "Chat");
            C_FSJiFenPanelManager points = C_FengShengPanelManager.getInstance().m_fsjifenmanager;
            Assert.True(points.gameObject.activeSelf);
            Assert.Equal(new[] { "5", "150" }, new[] { points.m_paiming.text, points.m_jifen.text });
            Assert.Equal(new[] { true, true, false }, points.m_xings.Select(x => x.activeSelf));
            Assert.Equal(new[] { "100 min", "500 min" }, new[] { points.m_baoxiangs[0].m_fen_label.text, points.m_baoxiangs[4].m_fen_label.text });
            Assert.Equal("chengjiu_baoxiang01_02", points.m_baoxiangs[0].m_ico.spriteName);
            Assert.True(points.m_baoxiangs[1].m_baoxiangtexiao.activeSelf);

            // The rank list: its first page of three.
            Assert.Equal(1, Sent("arenaSystem").Params.GetInt("page"));
            SFSArray ranks = Arr(2, Uid, 1, 40, 1, "Ace", 300, 0, "u2", 2, 40, 1, "Bo", 200, 0);
            Reply("arenaSystem", Obj("RequestType", 65553, "page", 1, "totalNum", 3, "arenaRank", ranks), "Chat");
            Transform rows = points.m_jiangerankmanager.m_jiangepacks.transform;
            Assert.Equal(new[] { "Ace", "Bo" }, new[] { rows.Find("pack0"), rows.Find("pack1") }.Select(r => r.GetComponent<C_Jiange_pack>().m_name.text));
            Assert.False(rows.Find("pack2").GetComponent<C_Jiange_pack>().m_name.enabled);
            Assert.Equal("1/3", points.m_jiangerankmanager.m_currentpagelabel.text);

            // A search no opponent answers, then one that finds Cy.
            Click(points, "m_tiaozhanbtn");
            Assert.Equal(65539, Sent("arenaSystem").Params.GetInt("RequestType"));
            Reply("arenaSystem", Obj("RequestType", 65542), "Chat");
            Assert.Equal("No opponent", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(points.m_findmanager.gameObject.activeSelf);
            Click(points, "m_tiaozhanbtn");
            Reply("arenaSystem", Obj("RequestType", 65541, "enemyUid", "u3", "enemyName", "Cy", "enemyJob", 2, "enemyLevel", 42, "enemyTitle", 0, "enemyTotal_score", 0), "Chat");
            Assert.True(points.m_findmanager.m_userobj.activeSelf);
            Assert.StartsWith("Cy 42", points.m_findmanager.m_name.text);
            Assert.Equal("42L", points.m_findmanager.m_lv.text);

            // The knockout of 128: group A's first match, the hero against Bo, paired; the hero to fight (result 2) readies.
            Reply("fengshengSystem", Obj("RequestType", 0x40001, "result", 1, "holyBattlePlayer", Arr(2, Member(Uid, "Lio", 0), Member("u2", "Bo", 1)),
                "HolyBattle", Bracket(), "groupID", 1, "periodIndex", 2), "Chat");
            Reply("fengshengSystem", Obj("RequestType", 0x40008, "result", 2, "isJoin", 1, "stage", 1, "shengyuTime", 60000L, "zongTime", 600000L, "changci", 1), "Chat");
            C_FSJinJiePanelManage knockout = C_FengShengPanelManager.getInstance().m_fsjinjiemanager;
            Assert.True(knockout.gameObject.activeSelf);
            Assert.False(points.gameObject.activeSelf);
            Assert.Equal(new[] { "128th", "64th" }, new[] { knockout.m_waibiaoqians[0].text, knockout.m_neibiaoqians[0].text });
            Assert.Equal(new[] { "Lio", "Bo" }, new[] { knockout.m_fenzuduizhanpacks[0].m_shanguser.m_name.text, knockout.m_fenzuduizhanpacks[0].m_xiauser.m_name.text });
            Assert.True(knockout.m_fenzuduizhanpacks[0].m_xiauser.m_yizhunbei.enabled);
            Assert.Equal("wz_zhunbei", knockout.m_zhunbei_label.spriteName);
            Click(knockout, "m_zhunbeibtn");
            Assert.Equal(0x40009, Sent("fengshengSystem").Params.GetInt("RequestType"));
            Reply("fengshengSystem", Obj("RequestType", 0x40009, "result", 1), "Chat");
            Assert.Equal("wz_btn_yizhunbei", knockout.m_zhunbei_label.spriteName);
            Assert.False(knockout.m_zhunbeicolider.enabled);

            // Bo ready too, the match starts (0x40004): the battle zone's PK room (mode 3, the knockout's sub type 18).
            Server.SetExtensionHandler("userLeaveRoom", q => q.Session.SendExtensionResponse(q.Command, Obj("sendMessageID", q.Params.GetInt("sendMessageID"))));
            PkRoom();
            Reply("fengshengSystem", Obj("RequestType", 0x40004, "enemyUid", "u2", "enemyName", "Bo", "enemyJob", 1, "enemyLevel", 40, "enemyTitle", 0,
                "enemyTotal_score", 0, "roomId", "fs1", "lvelID", 2000301, "districtID", 200031, "team_id", 0), "Chat");
            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && BattleZoneManager.getInstants().state == BattleZoneManager.BATTLE_ZONE_START_CRATEBTSCENEOVER, 2000));
            Assert.Equal(new[] { 3, 18 }, new[] { BattleZoneManager.getInstants().isServerMode, BattleZoneManager.getInstants().subState });
            // The duellists placed (as in the arena), the fight started.
            Duel(Uid, "u2", "Bo");

            // Won 2 to 1: no duel result (sub type 18), the tournament's own (0x40005): the round of 128, both sides, the score.
            Reply("playerPkMode", Obj("method", "Win", "win_uid", Uid, "opponentID", "u2", "subState", 18, "winType", 0), "BattleZone");
            Assert.Null(G_PanelRoot.instance.promptRoot.Find("jiesuan"));
            Reply("fengshengSystem", Obj("RequestType", 0x40005, "stage", 1, "winUid", Uid, "winName", "Lio", "winJob", 1, "winScore", 2, "winPlayerActorlv", 10,
                "failUid", "u2", "failName", "Bo", "failJob", 1, "failScore", 1, "failPlayerActorlv", 40), "Chat");
            C_FengShengJieSuan result = G_PanelRoot.instance.promptRoot.Find("FengShengJieSuan").GetComponent<C_FengShengJieSuan>();
            Assert.Equal(new[] { "128th", "Lio", "Bo", "40", "2", "1" }, new[] { result.m_title.text, result.m_winname.text, result.m_losename.text,
                result.m_loselevel.text, result.m_win_score.spriteName, result.m_lose_score.spriteName });
            Assert.True(result.m_jinjieobj.activeSelf);
            Assert.False(result.m_jifenobj.activeSelf);

            // OK: out of the fight, back in the city, the tournament asked for again.
            int asked = TypesAsked().Length;
            Click(result, "okBtn");
            Assert.True(RunUntil(() => Application.loadedLevelName == "Level" && TypesAsked().Length > asked, 2000));
            Assert.Equal(65538, TypesAsked().Last());
        }

        [Fact]
        public void APointsStageThatStartsAgainWhileItsPanelIsOpenCanBeChallenged()
        {
            ConnectMainZone();
            ConnectChatZone();
            // Signed up, the points stage over for now (a time left of -1): no challenge.
            Click(Hall, "FengShengBtn");
            Reply("arenaSystem", Obj("RequestType", 65538, "result", 1, "arenaType", 0, "jianGeEndTime", 0L, "LeftTime", -1L, "periodIndex", 2,
                "playerRank", 5, "playerMark", 150, "leftArenaTimes", 2, "baoxiangState", "0;0;0;0;0"), "Chat");
            C_FSJiFenPanelManager points = C_FengShengPanelManager.getInstance().m_fsjifenmanager;
            Assert.True(points.gameObject.activeSelf);
            Assert.False(points.m_tiaozhanbtn.activeSelf);
            // It starts (65550): the challenge is back and searches an opponent.
            Reply("arenaSystem", Obj("RequestType", 65550, "LeftTime", 3600000L), "Chat");
            Assert.True(RunUntil(() => points.m_tiaozhanbtn.activeSelf, 20));
            Click(points, "m_tiaozhanbtn");
            Assert.Equal(65539, Sent("arenaSystem").Params.GetInt("RequestType"));
        }

        [Fact]
        public void AKnockoutWithATotalTimeOfMinusOneIsOverForTheDay()
        {
            ConnectMainZone();
            ConnectChatZone();
            Click(Hall, "FengShengBtn");
            Assert.Equal(65538, TypesAsked().Last());
            Reply("arenaSystem", Obj("RequestType", 65538, "result", 0, "arenaType", 0, "jianGeEndTime", 7200000L, "LeftTime", 0L, "periodIndex", 2), "Chat");
            // The knockout of 128: the hero has won the first round; the day's matches are over (a total time of -1).
            Reply("fengshengSystem", Obj("RequestType", 0x40001, "result", 1, "holyBattlePlayer", Arr(2, Member(Uid, "Lio", 1, 1), Member("u2", "Bo", 1)),
                "HolyBattle", Bracket(), "groupID", 1, "periodIndex", 2), "Chat");
            Reply("fengshengSystem", Obj("RequestType", 0x40008, "result", 1, "isJoin", 1, "stage", 1,
                "shengyuTime", 0L, "zongTime", -1L, "changci", 1), "Chat");
            RunUntil(() => false, 5);
            C_FSJinJiePanelManage knockout = C_FengShengPanelManager.getInstance().m_fsjinjiemanager;
            Assert.True(knockout.gameObject.activeSelf);
            Assert.Equal("Top 64 is over for today: come back tomorrow", knockout.m_bisaitishi.text);
        }
    }
}
