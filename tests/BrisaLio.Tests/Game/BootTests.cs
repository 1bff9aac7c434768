using GameLoginManagerState = GameLoginManager.enum_statename;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Game
{
    [Collection("UnityEngine")]
    public class BootTests : GameHost
    {
        // ClientConst.getData reads this layout from the loadDevID reply.
        const string ClientConstLayout = "18i4s12i3s1i7s1i1f5i4s24i1s1i5s5i1s1f5i3s11i2s3i1s3i1f2s2i1s3i1s2f4i5s2i1s";

        [Fact]
        public void BootConnectsTheLoginZoneAndMovesOnWhenLoadDevIdIsAnswered()
        {
            Boot();
            Assert.True(RunUntil(() => Received("loadDevID")));
            Assert.Equal(GameLoginManagerState.loginzone, GameLoginManager.getInstane().CurrentStateName);

            SFSObject reply = new SFSObject();
            SFSArray versions = new SFSArray();
            versions.AddInt(0);
            reply.PutSFSArray("Version", versions);
            reply.PutSFSArray("clientConst", Row(ClientConstLayout));
            reply.PutBool("fristStage", false);
            Server.Sessions[0].SendExtensionResponse("loadDevID", reply);

            Assert.True(RunUntil(() => GameLoginManager.getInstane().CurrentStateName == GameLoginManagerState.loadtable));
        }

        [Fact]
        public void ATooOldClientStaysAtTheLoginZone()
        {
            Boot();
            Assert.True(RunUntil(() => Received("loadDevID")));
            SFSObject reply = new SFSObject();
            reply.PutInt("loadReslut", 1);
            Server.Sessions[0].SendExtensionResponse("loadDevID", reply);

            RunUntil(() => false, 50);
            Assert.Equal(GameLoginManagerState.loginzone, GameLoginManager.getInstane().CurrentStateName);
        }
    }
}
