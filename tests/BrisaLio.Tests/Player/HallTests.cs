using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 10 HALL: the growth helper asks the level's average combat power and colours the player's own
    /// score against it.</summary>
    [Collection("UnityEngine")]
    public class HallTests : PlayerHost
    {
        C_GameHelper OpenHelper(int lv, int score)
        {
            BootMainZone();
            PlayerTests.LoadProfession(2);
            Reply("PlayerInfo", Obj("u_id", Me, "BasicData", PlayerTests.Basic(5, lv, 37, 2, 55, score)));
            GameObject go = new GameObject("GameHelper");
            go.SetActive(false);
            C_GameHelper helper = go.AddComponent<C_GameHelper>();
            helper.m_currentzhanli = new GameObject("cur").AddComponent<UILabel>();
            helper.m_tuijianzhanli = new GameObject("avg").AddComponent<UILabel>();
            helper.m_dragpanel = new GameObject("drag").AddComponent<UIDraggablePanel>();
            helper.m_dragpanel.gameObject.AddComponent<UIPanel>();
            go.SetActive(true);
            // C_GameHelper.show's request (show itself needs the shared panel background of the hall scene).
            NetworkManager.getInstants().getAverageTotalScore(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
            return helper;
        }

        [Fact]
        public void TheLevelAverageIsAskedAndAScoreBelowItShowsRed()
        {
            C_GameHelper helper = OpenHelper(12, 900);
            var r = Sent("getLevelTotalScore");
            Assert.Equal(12, r.Params.GetInt("level"));

            Reply("getLevelTotalScore", Obj("result", 1, "aveTotalScore", 1000, "sendMessageID", r.Params.GetInt("sendMessageID")));
            Assert.Equal("1000", helper.m_tuijianzhanli.text);
            Assert.Equal("[ff0000]900", helper.m_currentzhanli.text);
        }

        [Fact]
        public void AScoreEqualToTheAverageShowsGreenAndAFailedReplyChangesNothing()
        {
            C_GameHelper helper = OpenHelper(12, 1000);
            var r = Sent("getLevelTotalScore");
            Reply("getLevelTotalScore", Obj("result", 1, "aveTotalScore", 1000, "sendMessageID", r.Params.GetInt("sendMessageID")));
            Assert.Equal("[00ff00]1000", helper.m_currentzhanli.text);

            helper.m_currentzhanli.text = "---";
            Reply("getLevelTotalScore", Obj("result", 0, "aveTotalScore", 5));
            Assert.Equal("---", helper.m_currentzhanli.text);
        }
    }
}
