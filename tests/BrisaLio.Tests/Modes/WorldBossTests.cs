using System.Linq;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>57 WORLDBOSS: the lobby's boss list and opening a boss room (ext worldBoss -> HandleWorldBoss,
    /// WorldBossInfoManager). The room's own open check (Data_WorldBossLevel) needs the bossroom table: its request
    /// builder is driven directly.</summary>
    [Collection("UnityEngine")]
    public class WorldBossTests : ModesHost
    {
        Z_Player_basicInfo Player { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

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
        public void TheBossListIsAskedAndTheReplyReplacesIt()
        {
            ConnectMainZone();
            NetworkManager.getInstants().getWorldBoss();
            Assert.NotNull(Sent("worldBoss", "getBossInfo"));
            Reply("worldBoss", Obj("method", "getBossInfo", "result", 1, "data", Bosses(1, 2)));
            var list = WorldBossInfoManager.Instance.getWorldInfoList();
            Assert.Equal(new[] { 900, 901 }, list.Select(b => b.getBossId()));
            Assert.Equal(2, list[1].getStatus());
        }

        [Fact]
        public void OpeningARoomSendsItsIdAndTheReplyChargesTheDiamondBalance()
        {
            ConnectMainZone();
            Player.setActordiamond(100);
            NetworkManager.getInstants().openWorldBossRoom("room1");
            Assert.Equal("room1", Sent("worldBoss", "openWorldBoss").Params.GetUtfString("roomId"));
            Reply("worldBoss", Obj("method", "openWorldBoss", "result", 1, "roomId", "room1", "actorDiamond", 60));
            Assert.Equal(60, Player.getActordiamond());
        }

        [Fact]
        public void ARefusedOpeningChargesNothing()
        {
            ConnectMainZone();
            Player.setActordiamond(100);
            NetworkManager.getInstants().openWorldBossRoom("room1");
            Assert.NotNull(Sent("worldBoss", "openWorldBoss"));
            Reply("worldBoss", Obj("method", "openWorldBoss", "result", 4, "actorDiamond", 0));
            Assert.Equal(100, Player.getActordiamond());
        }
    }
}
