using BrisaLio;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>TRAILER: a stage's incident (2000) starts the trailer cg01_1 (G_LevelManager.startTrailer ->
    /// GalvaTraManager and its TrailerAnimPlay_* players, driven by its clip's events): its camera, its heroes, its
    /// dialogue, which pauses the clip until continued; the black bars' skip button ends it.</summary>
    [Collection("UnityEngine")]
    public class TrailerPlayTests : BattleHost
    {
        [Fact]
        public void AStagesIncidentPlaysTheTrailerAndTheSkipButtonEndsIt()
        {
            DistrictEvents = "701";
            BootWithStage(boot =>
            {
                boot.AddRow("dialog_text", "cg01_1_d1", ":Who walks into my den?");
                Parts(boot, "level_incident", ("levelincident_data_first", Rows(IncidentTests.Incident(701, 10, "1000", "0", "2000", "cg01_1", cycle: 1))));
            });
            int mark = Log.Count;
            EnterStage();

            // The dialogue's event pauses the clip with the wolf speaking (its name from its monster data), the hero and
            // the wolf walking, the fight's actors hidden.
            Assert.True(RunUntil(() => G_TrailerDialogManager.getInstance().isTalking(), 300), ExceptionsSince(mark));
            GameObject trailer = G_GameDataCentre.Trailer_Data.go_trailer;
            GalvaTraManager galva = trailer.GetComponent<GalvaTraManager>();
            Data_Hero hero = trailer.GetComponent<TrailerAnimPlay_Manager>().heroDataArray[0];
            Data_Enemy wolf = trailer.GetComponent<TrailerAnimPlay_Manager>().enemyyDataArray[0];
            Assert.Equal("walk", hero.actorControl.currentStateName);
            Assert.Equal("walk", wolf.actorControl.currentStateName);
            Assert.Equal(0f, galva.trailerCam.depth);
            Assert.Equal(Camera.main.transform.position, galva.trailerCam.transform.position);
            Assert.Equal(0f, galva.animator.speed);
            Z_TalkManager talk = G_TrailerDialogManager.getInstance().GetTalk().GetComponent<Z_TalkManager>();
            Assert.Equal("Who walks into my den?", talk.m_hidelabel.text);
            Assert.Contains("Wolf", talk.m_npcname.text);
            Assert.True(wolf.monsterGo.transform.Find("HeadCamera").gameObject.activeSelf);
            Assert.False(RENLETEC_WorldManager.getInstance().playerSelf.myGameObject.activeSelf);
            Assert.False(Const.GameActorControl || UI.UIFSM_TrailerLevel.Instance.isShowSkillButtons);   // no control meanwhile

            // Once the line is typed, continue: the clip plays on; then skip.
            Assert.True(RunUntil(() => talk.talkLabel.text == "Who walks into my den?" && !talk.m_typewrite.typing, 300));
            UICamera.Click(talk.transform.Find("contiunBtn").gameObject);
            Assert.True(RunUntil(() => galva.animator.speed == 1f, 20));
            // A touch held on the screen plays it at double speed, with the speed-up hint shown.
            Input.SetTouches(new Touch());
            bool hint = RunUntil(() => G_TrailerBoundAnim.Instance.speedUpTip.activeSelf, 30);
            Input.SetTouches();
            Assert.True(hint);
            GameObject skip = G_TrailerBoundAnim.Instance.skipBtn;
            UICamera.Click(skip);
            Assert.True(RunUntil(() => G_IncidentTools.getInstance().trailerFinish && G_TrailerBoundAnim.Instance == null, 100), ExceptionsSince(mark));
            RunUntil(() => false, 30);

            Assert.Equal(new[] { "cg01_1" }, GalvaTraManager.finishedTrailerName);
            Assert.Equal("walk", hero.actorControl.currentStateName);   // ended before the clip's next event
            Assert.True(G_GameDataCentre.Trailer_Data.go_trailer == null && trailer == null);
            Assert.False(G_GameDataCentre.Trailer_Data.IsPlaying);
            Assert.True(RENLETEC_WorldManager.getInstance().playerSelf.myGameObject.activeSelf);
            Assert.True(Const.GameActorControl && UI.UIFSM_TrailerLevel.Instance.isShowSkillButtons);
            Assert.NotNull(T_IncidentManager.getInstance().getFinishIncidentForID(701));
        }
    }
}
