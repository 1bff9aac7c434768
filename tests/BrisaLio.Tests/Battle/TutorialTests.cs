using System.Linq;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>71 GUIDE: the teaching level. A new device (loadDevID's fristStage) goes from the table load straight to the
    /// teaching level (GameLoginManager teachlevel -> G_BaseDataLoading: ClientConst's teach level and district, a hero of
    /// a random profession 1, 2 or 4) without the main menu's login; the fight makes the tutorial's lessons (Newbie.
    /// NewBieManager "NewBie_TrailerLevel"): the move lesson, begun with the hero in its area, shows only the move stick
    /// (UIFSM_TrailerLevel.MoveTeach); the hero walked on with it to the stage's incident 930003 ends it and begins the
    /// attack lesson, which shows the stick and the attack pad (AttackTeach) and is done 1.3 s after the pad's first
    /// attack. The stage's victory leaves the level: the first stage is reported done (uploadfristStage finishFristStage)
    /// and the program goes back to its main menu.</summary>
    [Collection("UnityEngine")]
    public class TutorialTests : BattleHost
    {
        protected override void WithBootData(SfsBootData data)
        {
            StageData(data);
            data.Reply("loadDevID").PutBool("fristStage", true);
            // ClientConst: the teaching task, level and district.
            Replace(data.Reply("loadDevID"), "clientConst", 0, 100000);
            Replace(data.Reply("loadDevID"), "clientConst", 1, StageID);
            Replace(data.Reply("loadDevID"), "clientConst", 2, DistrictID);
            foreach (var (job, model) in new[] { (2, "Xingshushi"), (4, "Moxia") })
                data.AddRow("actor_info", Fields("1i9s3i3f10i2s15i", 0, job, 1, model, 4, "10;1", 5, "10;1", 6, "10;1", 7, "10;1", 8, "100;10", 9, "100;10",
                    13, 1f, 14, 1f, 15, 1f, 26, "0.01;0.01;0.01;0.01;0.01;0.01;0.01;0.01;0.01;0.01;0.01", 27, string.Join(";", Enumerable.Repeat("1", 21))));
            // The new hero's twelve skills of each profession (Z_Tools.GetNewPlayerManager: profession * 100000 + 101 + slot * 100).
            data.SetTable("skillmain", Rows(new[] { 1, 2, 4 }.SelectMany(job => Enumerable.Range(0, 10).Concat(new[] { 98, 97 })
                .Select(n => Skill(job * 100000 + 101 + n * 100, job, 0))).ToArray()));
            Parts(data, "Monster_Info", ("monsterInfo_data_first", Rows(Monster(WolfID, "Wolf", "wolf"))));
            Parts(data, "Monster_Attribute", ("monsterAttribute_data_first", Rows(Fields("4i9f1i7f8i", 0, WolfID, 1, 1, 7, 1f, 8, 1f, 9, 1f, 16, 100f, 18, 10f))));
            Parts(data, "enemyAi", ("enemyAiFirst", Rows(new[] { "zhanshi_guaji", "fashi_guaji", "cike_guaji" }.Select(ai => Ai(ai, Action("idle", Line("stand1", "Wait", "")))).ToArray())),
                ("enemyAiSecond", Rows(Ai("wolf", Action("idle", Line("stand1", "Wait", ""))))));
            // 930003 begins once the hero has walked to x 300 (1041: any player in the strip from x 300, 1000 wide) and starts
            // the stage's timer 2; 701 opens the victory 2 s after timer 2 has run 3 s.
            Parts(data, "level_incident", ("levelincident_data_first", Rows(IncidentTests.Incident(930003, 10, "1041", "1;300;0;1000;0", "1040", "2;3;0;0", "701", 1))),
                ("levelincident_data_last", Rows(IncidentTests.Incident(701, 10, "1010", "2;3", "1030", "0;2"))));
        }

        [Fact]
        public void ANewDevicePlaysTheTeachingLevelsMoveAndAttackLessonsAndItsVictoryEndsTheFirstStage()
        {
            DistrictEvents = "930003";
            Boot();

            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && RENLETEC_WorldManager.getInstance().ActorList.Count == 3
                && G_GameDataCentre.Trailer_Data.Newbie_GO != null, 2000));
            Assert.Equal(GameLoginManager.enum_statename.teachlevel, GameLoginManager.getInstane().CurrentStateName);
            Assert.True(G_GameDataCentre.IsTeachLevel());
            Assert.Equal(StageID, G_GameDataCentre.currentLevelID);
            // The move lesson begins with the hero in its area (the stage's start) and shows only the move stick.
            Newbie.NewBieManager lessons = G_GameDataCentre.Trailer_Data.Newbie_GO.GetComponent<Newbie.NewBieManager>();
            GameObject stick = Z_FightUI_Manager.instance.transform.Find("move_joystick").gameObject;
            GameObject pad = Z_FightUI_Manager.instance.transform.Find("attack_pad").gameObject;
            Assert.True(RunUntil(() => lessons.CurrentNewbie != null && Const.GameActorControl && stick.activeSelf && !pad.activeSelf, 300));
            Assert.Equal("move", lessons.CurrentNewbie.name);

            // The player walks the hero right with the stick to x 300: 930003 ends the move lesson and begins the attack
            // lesson, which shows the stick and the attack pad but not the skill buttons.
            UICamera.Press(stick);
            UICamera.Drag(new Vector2(60f, 0f));
            Assert.True(RunUntil(() => lessons.CurrentNewbie != lessons.newBieList[0], 300));
            UICamera.Release();
            Assert.True(G_GameDataCentre.mainPlayer.transform.localPosition.x >= 300f);
            Assert.True(lessons.newBieList[0].isFinish);
            Assert.Equal("attack", lessons.CurrentNewbie.name);
            Assert.True(RunUntil(() => pad.activeSelf, 10));
            Assert.True(stick.activeSelf);
            Assert.True(Z_FightUI_Manager.ishideAllDownBtns);

            // The attack pad held: 1.3 s after its first attack the lesson is done.
            UICamera.Press(pad);
            Assert.True(RunUntil(() => lessons.CurrentNewbie == null, 100));
            UICamera.Release();
            Assert.True(lessons.newBieList[1].isFinish);

            Assert.True(RunUntil(() => GameLoginManager.getInstane().CurrentStateName != GameLoginManager.enum_statename.teachlevel, 3000));
            Assert.Equal("finishFristStage", Sent("uploadfristStage").Params.GetUtfString("method"));
            Assert.False(PlayerDevID.getInstants().fristStage);
            Assert.False(G_GameDataCentre.IsTeachLevel());
            Assert.True(RunUntil(() => Application.loadedLevelName == "MainMenu", 300));
        }
    }
}
