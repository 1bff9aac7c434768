using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 5 NET: main-zone connection, the request queue and the dispatch of replies.</summary>
    [Collection("UnityEngine")]
    public class NetTests : NetHost
    {
        [Fact]
        public void TheMainZoneLoginSendsRequestsWithTheirIdAndDispatchesAPushedReply()
        {
            var main = JoinMainZone("u1001");
            var login = (LoginRequest)Server.Requests.Last(r => r.Request is LoginRequest).Request;
            Assert.Equal("MainZone", login.ZoneName);

            NetworkManager.getInstants().getQiandaoInfo(0, 0);
            Assert.True(RunUntil(() => Last("playerQiandao", "getQiandaoInfo") != null));
            Assert.True(Last("playerQiandao", "getQiandaoInfo").Params.GetInt("sendMessageID") > 0);

            // A push without sendMessageID ("time") reaches HandleServerTime.
            SFSObject time = new SFSObject();
            time.PutLong("t", 1700000000000L);
            main.SendExtensionResponse("time", time);
            Assert.True(RunUntil(() => TimeManager.InstanceForMainZone.getServerTime() >= 1700000000000L, 20));
        }

        [Fact]
        public void AnOrderedRequestWaitsUntilTheOneInFlightIsAnswered()
        {
            var main = JoinMainZone("u1002");
            NetworkManager.getInstants().saveQiandaoInfo(1);
            NetworkManager.getInstants().saveQiandaoInfo(2);
            Assert.True(RunUntil(() => Last("playerQiandao", "saveQiandao") != null));
            RunUntil(() => false, 10);
            var first = Server.Requests.Where(r => r.Command == "playerQiandao").ToList();
            Assert.Single(first);
            Assert.Equal(1, first[0].Params.GetInt("position"));

            SFSObject reply = new SFSObject();
            reply.PutInt("sendMessageID", first[0].Params.GetInt("sendMessageID"));
            reply.PutUtfString("method", "other");
            main.SendExtensionResponse("playerQiandao", reply);
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "playerQiandao") == 2, 20));
            Assert.Equal(2, Last("playerQiandao").Params.GetInt("position"));
        }
    
        [Fact]
        public void AReplyWhoseHandlerThrowsStillFreesTheOrderedQueue()
        {
            var main = JoinMainZone("u1003");
            NetworkManager.getInstants().getQiandaoInfo(0, 0);
            NetworkManager.getInstants().saveQiandaoInfo(3);
            var first = Sent("playerQiandao", "getQiandaoInfo");

            SFSObject reply = ReplyTo(first, "getQiandaoInfo");
            reply.PutInt("result", 1); // without its "qiandao" rows the handler fails
            main.SendExtensionResponse("playerQiandao", reply);

            Assert.NotNull(Sent("playerQiandao", "saveQiandao"));
            Assert.Contains(Log, l => l.Contains("Exception handling response"));
        }
    }
}
