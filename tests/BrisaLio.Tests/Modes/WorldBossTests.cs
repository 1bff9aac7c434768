using System.Linq;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>57 WORLDBOSS: the hall asks the boss list on entry (Z_Hall_MonoManager.Start -> ext worldBoss getBossInfo ->
    /// HandleWorldBoss, WorldBossInfoManager); opening a room charges what the server says, a refused one nothing.</summary>
    [Collection("UnityEngine")]
    public class WorldBossTests : ModesHost
    {
        static SFSArray Bosses(params int[] statuses)
        {
            SFSArray a = Arr(statuses.Length);
            for (int i = 0; i < statuses.Length; i++)
            {
                a.AddUtfString("room" + i); a.AddInt(900 + i); a.AddUtfString(""); a.AddUtfString("");
                a.AddInt(30); a.AddInt(statuses[i]); a.AddUtfString(""); a.AddUtfString(""); a.AddInt(0); a.AddInt(0);
                a.AddUtfString(""); a.AddUtfString("1000");
            }
            return a;
        }

        [Fact]
        public void TheHallAsksTheBossListOnEntry()
        {
            BootWith = d => d.SetReply("worldBoss", "method=getBossInfo", Obj("method", "getBossInfo", "result", 1, "data", Bosses(1, 2)));
            ConnectMainZone();
            var list = WorldBossInfoManager.Instance.getWorldInfoList();
            Assert.Equal(new[] { 900, 901 }, list.Select(b => b.getBossId()));
            Assert.Equal(2, list[1].getStatus());
        }

        [Fact]
        public void OpeningARoomChargesTheServersBalanceAndARefusalNothing()
        {
            BootWith = d => PlayerData(d, Diamonds, 100);
            ConnectMainZone();
            NetworkManager.getInstants().openWorldBossRoom("room1");
            Assert.Equal("room1", Sent("worldBoss", "openWorldBoss").Params.GetUtfString("roomId"));
            Reply("worldBoss", Obj("method", "openWorldBoss", "result", 4, "actorDiamond", 0));
            Assert.Equal(100, Player.getActordiamond());
            Reply("worldBoss", Obj("method", "openWorldBoss", "result", 1, "roomId", "room1", "actorDiamond", 60));
            Assert.Equal(60, Player.getActordiamond());
        }
    }
}
