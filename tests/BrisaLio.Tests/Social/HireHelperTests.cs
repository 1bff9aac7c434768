using System.Linq;
using BrisaLio.Tests.Battle;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 70 HIRE: a helper hired on the stage panel (G_LevelInfoPanelManager's Enter -> onEmployBtnClick ->
    /// G_EmployFriendManager: the helpers offered, ext PlayerHireApcHandler getEmployPlayerList; one dearer than the gold
    /// held refused; the second tab shows the second list, data2, paid in diamonds) goes into the stage with the hero
    /// by the list's Enter (guyongenter: verifyEnterBattle asks for it as apcs2, the battle room's join as apcs) and
    /// fights beside him (the join's reply holds its data: G_FightManager.loadApcHandler).</summary>
    [Collection("UnityEngine")]
    public class HireHelperTests : BattleHost
    {
        // PlayerApcPageInfo.getData: price, type, friend, uid, name, profession, level, power, charge, sex, VIP, money type.
        static SFSArray Helper(long price, string uid, string name, int moneyType) => Arr(price, "player", false, uid, name, 1, 30, 9000, 0, 0, 0, moneyType);

        [Fact]
        public void AHelperHiredFromTheSecondTabFightsBesideTheHeroWhileOneDearerThanTheGoldIsNot()
        {
            ISFSObject hero = null;
            BootWithStage(boot =>
            {
                hero = boot.Reply("PlayerInfo", "Key=getData.ALL");
                Replace(hero, "BasicData", 1, 300);
                Replace(hero, "BasicData", 3, 50);
                // Beside the AI models BootWithStage holds, the one a hired warrior fights with (RENLETEC_AIControl:
                // zhanshi_guyong): it goes for its target.
                Parts(boot, "enemyAi", ("enemyAiThree", Rows(Ai("zhanshi_guyong", Action("chase", Line("walk", "MoveToTarget:0.5,-30,30,-10,10", ""))))));
            });
            Server.SetExtensionHandler("PlayerHireApcHandler", q => Reply(q, Obj("method", q.Params.GetUtfString("method"), "result", 1,
                "data", Arr(2, Helper(500L, "20001", "Ava", 0), Helper(200L, "20003", "Cy", 0)), "data2", Arr(1, Helper(30L, "20002", "Bo", 2)))));
            // The battle room's join answered with the hired helper's data (as PlayerInfo holds a player's).
            SFSObject bo = Obj("u_id", "20002");
            bo.PutSFSArray("BasicData", hero.GetSFSArray("BasicData"));
            Replace(bo, "BasicData", 0, "Bo");
            Replace(bo, "BasicData", 37, 1);
            Server.SetExtensionHandler("OnUserJoinRoom", q => Reply(q, Obj("reslut", 1, "levelID", q.Params.GetInt("levelID"),
                "districtID", q.Params.GetInt("districtID"), "difficult", q.Params.GetInt("difficult"), "doubleItem", false, "apcCount", 1, "apcData0", bo)));

            OpenStagePanel();
            Transform panel = G_GameDataCentre.levelInfoPanel.transform;
            UICamera.Click(panel.Find("uiPanel/levelPanel/btnPanelDown/enterBtn").gameObject);
            Assert.NotNull(Sent("PlayerHireApcHandler", "getEmployPlayerList"));
            RunUntil(() => false, 3);
            G_EmployFriendManager hire = panel.GetComponentInChildren<G_EmployFriendManager>();
            G_EmployFriendItem[] rows = hire.dragPanel.GetComponentsInChildren<G_EmployFriendItem>();
            Assert.Equal(new[] { "[ff0000]500", "200" }, rows.Select(r => r.spendGoldNum.text));
            UICamera.Click(rows[0].m_guyongobj);
            Assert.Equal("0/1", hire.m_employnum.text);
            RunUntil(() => false, 3);
            Assert.Equal("Not enough gold to hire", Object.FindObjectOfType<Z_Tip_MonoManager>().GetComponentsInChildren<Z_Tip_TipLabel>().Last().label.text);
            UICamera.Click(rows[1].m_guyongobj);
            Assert.Equal("1/1", hire.m_employnum.text);
            // The second tab: its list, priced in diamonds; the pick on the first dropped.
            UICamera.Click(panel.Find("uiPanel/employPanel/gaoshouTab").gameObject);
            Assert.Equal("0/1", hire.m_employnum.text);
            rows = hire.dragPanel.GetComponentsInChildren<G_EmployFriendItem>();
            Assert.Equal(new[] { "30 icon_diamond" }, rows.Select(r => r.spendGoldNum.text + " " + r.m_spendico.spriteName));
            UICamera.Click(rows[0].m_guyongobj);
            Assert.Equal("1/1", hire.m_employnum.text);
            Assert.Equal("icon_01", hire.playerIcon.spriteName);

            UICamera.Click(panel.Find("uiPanel/employPanel/tongguan").gameObject);
            Assert.Equal("20002", Sent("PlayerSceneInfo", "verifyEnterBattle").Params.GetSFSArray("apcs2").GetUtfString(1));
            // The stage's loading over: the player has control (the city's entry timer may still have marked it entered).
            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && G_GameDataCentre.isCompleteEnterScene
                && Z_Player_Manager.getInstants().actor_control != null && Const.GameActorControl, 2000));
            ISFSArray apcs = Server.Requests.Last(r => r.Command == "OnUserJoinRoom").Params.GetSFSArray("apcs");
            Assert.Equal("20002", apcs.GetUtfString(1));
            Assert.True(RunUntil(() => G_GameDataCentre.apcObjTabel.ContainsKey("20002"), 300));
            GameObject model = (GameObject)G_GameDataCentre.apcObjTabel["20002"];
            RENLETEC_ActorControl helper = RENLETEC_WorldManager.getInstance().ActorList.OfType<RENLETEC_ActorControl>().Single(a => a.myGameObject == model);
            var wolves = RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<RENLETEC_ActorControl>().ToList();
            Assert.DoesNotContain(helper, wolves);
            Assert.Equal("Bo", helper.getPlayerManager().getPlayeInfo().getName(true));
            Z_FightUI_Team_Hp bar = Z_FightUI_Manager.instance.GetComponentInChildren<Z_FightUI_Team>().persons[0];
            Assert.True(RunUntil(() => bar.gameObject.activeSelf && bar.name_label.text == "Bo", 60));
            // On the hero's side, it goes for a wolf as its hire AI says.
            Assert.True(RunUntil(() => wolves.Any(w => Vector3.Distance(w.myTransform.localPosition, helper.myTransform.localPosition) < 40), 120));
            Assert.Equal("chase", helper.Aicontrol.AImodel.currentAction.name);
        }
    }
}
