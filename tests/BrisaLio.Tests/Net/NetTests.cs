using System.Linq;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 5 NET: the main zone's ordered requests go one at a time, each with its sendMessageID, the next only
    /// once the reply to the one in flight has come back.</summary>
    [Collection("UnityEngine")]
    public class NetTests : NetHost
    {
        protected override void WithBootData(SfsBootData data)
        {
            // The server is slow with the world boss's room (one of the city's first, ordered requests): it answers it
            // only when the test says.
            data.SetReply("worldBoss", "method=getBossInfo", null);
        }

        [Fact]
        public void TheCitysOrderedRequestsWaitForTheReplyToTheOneInFlight()
        {
            Assert.True(BootToCity());
            ReceivedRequest boss = Sent("worldBoss", "getBossInfo", 200);
            Assert.NotNull(boss);
            RunUntil(() => false, 30);
            Assert.Null(Last("playerGetAward", "getAwardDataByType"));

            boss.Session.SendExtensionResponse("worldBoss", Obj("method", "getBossInfo", "result", 1, "data", Arr(0),
                "sendMessageID", boss.Params.GetInt("sendMessageID")));
            ReceivedRequest next = Sent("playerGetAward", "getAwardDataByType");
            Assert.NotNull(next);
            Assert.Equal(boss.Params.GetInt("sendMessageID") + 1, next.Params.GetInt("sendMessageID"));
            Assert.Single(Server.Requests.Where(r => r.Command == "worldBoss"));
        }
    }
}
