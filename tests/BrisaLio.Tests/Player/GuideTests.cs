using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 71 GUIDE: the feature guides of the func table run at login (C_Player_GuideFunctionInfo.init) and
    /// on level events: a guide whose level is reached opens its feature and saves the open flags.</summary>
    [Collection("UnityEngine")]
    public class GuideTests : PlayerHost
    {
        const int Jiaojie = 6;   // Enum_Guide_function.jiaojie, open slot 4

        [Fact]
        public void ReachingTheGuidesLevelOpensItsFeatureAndSavesIt()
        {
            BootData = d =>
            {
                // func table (Func.getData): id, appear rule "type;value" (1 = player level), function, texts, kind,
                // reward: the hand-over opens at level 10.
                d.AddRow("func", 901, "1;10", Jiaojie, "", "", 0, "");
                // The hero at level 9, 100 exp short of 10, no feature open; its main quest is to be turned in to the
                // city's elder.
                QuestTests.Character(d, new object[] { 5, 9 }, new[] { QuestTests.Mine(100010, 2, 1) }, new SFSArray[0]);
                d.AddRow("Questlist", QuestTests.Quest(100010, "q1", "q1_o", 9, "101", "1", 9, 101, "q1_done", "1;0"));
                QuestTests.City(d, "q1_done", "[101]:Thank you, <player>!");
                d.AddRow("actorlv", 9, 100, "", "", 0, "", "");
                d.AddRow("actorlv", 10, 200, "", "", 0, "", "");
            };
            BootMainZone();
            Assert.True(RunUntil(() => Const.GameActorControl, 300));
            Assert.Equal(0, Z_Player_Function.getInstants().function_open[4]);
            Assert.False(Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GetGuideFunctionIsFinis(Jiaojie));

            // The player turns the quest in at the elder; the server's 100 exp take the hero to level 10, which the
            // program tells the server, and the hand-over opens and is saved.
            WalkToNpc(101);
            UICamera.Click(TalkFromTheTracker().transform.Find("completeBtn").gameObject);
            var finish = Sent("TaskInfo", "FinishLogic");
            Reply("TaskInfo", Obj("method", "FinishLogic", "Reslut", 1, "Exp", 100, "sendMessageID", finish.Params.GetInt("sendMessageID")), 5);
            Assert.Equal(10, Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
            Assert.Equal(10, Sent("userInfoSendHandler", "LevelUP").Params.GetInt("para1"));
            Assert.Equal(1, Z_Player_Function.getInstants().function_open[4]);
            Assert.Equal("1", LastSent("playerOpenIcon").Params.GetUtfString("openIcon").Split(',')[4]);
        }
    }
}
