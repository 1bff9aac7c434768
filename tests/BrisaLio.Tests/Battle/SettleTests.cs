using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>SETTLE: the stage's end (its incident opens the victory once both wolves are killed) reported to the
    /// battle server (StageInfoHandler FinishStage), whose settlement opens the settlement panel; its animation
    /// chain deals the five cards of the draw (C_LuckManager); the first card turned is free and shows what the
    /// server drew (enemyDropItemHandler luckDraw), the second costs gold the hero lacks. SCENE: the settlement's exit
    /// and the HUD's countdown then leave the stage for the city.</summary>
    [Collection("UnityEngine")]
    public class SettleTests : BattleHost
    {
        [Fact]
        public void TheStagesEndOpensTheSettlementAndItsFirstCardShowsTheServersDraw()
        {
            DistrictEvents = "701";
            BootWithStage(boot =>
            {
                // ClientConst: the paid draws' diamond prices (18) and the second draw's gold (109, times level/10 + 1).
                Replace(boot.Reply("loadDevID"), "clientConst", 18, "20;40;80;160");
                Replace(boot.Reply("loadDevID"), "clientConst", 109, 5000);
                // BasicData: 1000 gold (1).
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 1, 1000);
                // The levels' exp (Z_Actorlv_data: level, exp to the next, goals, SP, ...).
                boot.SetTable("actorlv", Rows(new object[] { 1, 1000, "", "", 0, "", "" }, new object[] { 2, 2000, "", "", 0, "", "" }));
                // Two friends (Friend.getData: uid, name, type 0, status, exp, level, ...), no requests.
                boot.Reply("playerFriendInfo", "method=getFriendList").PutSFSArray("friendList", Arr(2, Arr("u200", "Mia", 0, 1, 0, 30, "", "", "", "", 0, 0, 1, "s1", 0, 1),
                    Arr("u300", "Kai", 0, 0, 0, 30, "", "", "", "", 0, 0, 1, "s1", 0, 1), 0, 0, 0, 0));
                // 701: once two monsters are killed (1100), the victory (UI 0) opens 2 s later.
                Parts(boot, "level_incident", ("levelincident_data_first", Rows(IncidentTests.Incident(701, 10, "1100", "0;2", "1030", "0;2"))));
            });
            Server.SetExtensionHandler("enemyDropItemHandler", q =>
            {
                if (q.Params.GetUtfString("method") == "killmonster")
                    Reply(q, Obj("method", "killmonster", "pID", q.Params.GetUtfString("pID"), "dontDrop", true, "itemData", Arr(0), "Money", 0, "Exp", 0));
                else   // the draw: 300 gold (itemObject: type 8, basicID -1, num, maxNum; then the num)
                    Reply(q, Obj("method", "luckDraw", "u_id", q.Params.GetUtfString("u_id"), "userName", "me", "position", q.Params.GetInt("position"),
                        "time", q.Params.GetInt("time") + 1, "result", 1, "actorGold", 1300, "actorDiamond", 0, "itemObject", Arr(1, Arr(8, -1, 300, 0), 300)));
            });
            // The settlement: combo rate, combo, time, best, rating (8), exp and gold in all, base exp and gold, then the
            // parts (exp: rating .. district; gold: rating .. vip; the friends' 12 and 30), skill points (first clear 0,
            // rating 1); the five cards (basicID, type, num); the stage's fastest clear so far (level, difficulty, district,
            // player's id, name, profession, score, time, ...).
            Server.SetExtensionHandler("StageInfoHandler", q =>
            {
                if (q.Params.GetUtfString("method") == "FinishStage")
                    Reply(q, Obj("method", "FinishStage", "PassTime", 42, "selfPassTime", 42,
                        "settleData", Arr(50, 3, 42, 42, 8, 132, 230, 100, 200, 20, 0, 12, 0, 0, 0, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0, 0, 1),
                        "luckDraw", Arr(5, -1, 8, 300, -1, 7, 50, FangID, 3, 1, -1, 8, 600, -1, 10, 5),
                        "levelPassTimeInfo", Arr(StageID, 1, DistrictID, "u2", "Swift", 1, 0, 60, 0, 0)));
            });
            EnterStage();
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();
            int exp = player.getActorexp();
            RunUntil(() => false, 150);   // 3 s in the stage before the hero strikes

            UICamera.Click(Z_FightUI_Manager.instance.skill_buttons[2].gameObject);
            Assert.True(RunUntil(() => Sent("StageInfoHandler", "FinishStage", 1) != null, 400));
            // What the fight counted: four hits in one combo (two on each wolf), 3 s from the stage's start.
            Sfs2X.Entities.Data.ISFSObject finish = Sent("StageInfoHandler", "FinishStage").Params;
            Assert.Equal(4, finish.GetInt("max_combo"));
            Assert.Equal(3, finish.GetInt("finishTime"));
            G_SettleAccountsManager settle = G_SettleAccountsManager.instance;   // made with the fight, shown at its end
            Assert.True(RunUntil(() => settle.gameObject.activeSelf, 100));
            Assert.Equal("00 : 42" + Z_Tools.ui_chars_get("xinjilu"), settle.infoHandler.label_finishTime.text);
            Assert.Equal(exp + 132, player.getActorexp());
            Assert.EndsWith("%[-](2" + Z_Tools.ui_chars_get("ren") + ")", settle.infoHandler.labelFriendAward.text);   // the friends, not the gold
            C_LuckPan[] cards = settle.m_luckmanager.m_pans;
            Assert.True(RunUntil(() => cards[0].m_moneyobj.activeSelf, 1000));   // dealt, shuffled, open to a pick
            Assert.Equal(new[] { "1", "5", "50", "300", "600" }, cards.Select(c => c.m_num.text).OrderBy(t => t.Length).ThenBy(t => t));
            Assert.Equal("1", settle.infoHandler.m_awardNum2.text);   // the rating's skill point, on the one panel shown

            UICamera.Click(cards[2].gameObject);
            Assert.Equal(0, Sent("enemyDropItemHandler", "luckDraw").Params.GetInt("time"));
            RunUntil(() => false, 5);
            Assert.True(cards[2].m_fanzheng);
            Assert.Equal("300", cards[2].m_num.text);
            Assert.Equal("me", cards[2].m_nameobj.text);
            Assert.Equal(1300, player.getActorgold());
            Assert.True(settle.m_exit.activeSelf);

            // The next card costs 5000 gold (level 1): too little, nothing is asked of the server.
            int draws = Server.Requests.Count(r => r.Command == "enemyDropItemHandler");
            UICamera.Click(cards[3].gameObject);
            RunUntil(() => false, 5);
            Assert.Equal(draws, Server.Requests.Count(r => r.Command == "enemyDropItemHandler"));
            Assert.False(cards[3].m_fanzheng);

            // SCENE: the settlement's exit turns the cards left face up and hides it; the HUD's countdown then leaves
            // the stage, through Loading, for the city.
            UICamera.Click(settle.m_exit);
            Assert.True(cards[3].m_fanzheng);
            Assert.True(RunUntil(() => !settle.gameObject.activeSelf && Z_FightUI_Manager.instance.back_city_number.gameObject.activeSelf, 200));
            Assert.True(RunUntil(() => Application.loadedLevelName == "Loading", 800));   // 3 s, then the HUD's 10 s
            Assert.True(RunUntil(() => Application.loadedLevelName == "Level" && G_GameDataCentre.mainPlayer != null, 1000));
        }
    }
}
