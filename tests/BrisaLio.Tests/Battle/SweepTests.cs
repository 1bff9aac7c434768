using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>SWEEP: the sweep request (ext HangUp) and the server's end-of-sweep reply (cmd HangUp ->
    /// ServerSendList.HandleHangUpEvent) applied to the player. The sweep panels themselves need their preview
    /// model (Z_SweepPlayerControl) and reward widgets from the prefab, so the requests are made as their buttons make them.</summary>
    [Collection("UnityEngine")]
    public class SweepTests : BattleHost
    {
        Z_Player_basicInfo player;

        void Setup()
        {
            BootPlayer();
            ConnectMainZone();
            C_Level_Status level = new C_Level_Status();
            level.setLevelID(101);
            level.setLevelDifficulty(1);
            level.setSdconsumegold(50);
            level.setExpendPower(6);
            C_Level_Status_Control.getInstance().getLevelStatusList().Add(level);
            player = Z_Player_Manager.getInstants().getPlayeInfo();
            player.setActorgold(1000);
            player.setPower(30);
        }

        static SFSObject EndHangUp(int result)
        {
            SFSObject o = new SFSObject();
            o.PutUtfString("method", "endHangUp");
            o.PutInt("result", result);
            o.PutInt("gold", 300);
            o.PutInt("exp", 40);
            o.PutBool("needStart", false);
            o.PutInt("levelID", 101);
            o.PutInt("difficulty", 1);
            return o;
        }

        [Fact]
        public void AFiveSweepIsRequestedAndItsRewardIsPaidLessTheSweepCost()
        {
            Setup();
            NetworkManager.getInstants().hangUpMutipleImmediatelyEnd(5, 101, 1);
            var sent = Sent(Main, "HangUp", "mutipleImmediatelyEnd");
            Assert.NotNull(sent);
            Assert.Equal(5, sent.Params.GetInt("num"));
            Assert.Equal(101, sent.Params.GetInt("levelID"));

            int times = player.getEveryDayHangUpTimes();
            int mark = Log.Count;
            Push(Main, "HangUp", EndHangUp(1));
            Assert.Equal(1250, player.getActorgold());       // 300 won, 50 sweep cost
            Assert.Equal(24f, player.getPower());
            Assert.Equal(times + 1, player.getEveryDayHangUpTimes());
            Assert.Equal("", ExceptionsSince(mark));
        }

        [Fact]
        public void ASweepThatIsNotOverYetPaysNothing()
        {
            Setup();
            Push(Main, "HangUp", EndHangUp(7));
            Assert.Equal(1000, player.getActorgold());
            Assert.Equal(30f, player.getPower());
        }
    }
}
