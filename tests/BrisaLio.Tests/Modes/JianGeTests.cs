using System.Linq;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>51 JIANGE: a page of the Sword Pavilion ranks (chat-zone ext arenaSystem, RequestType 65553 ->
    /// handleNewPlayerArenaSystem) replaces the list and sets the pages. Its screen (C_JianGeMonomanager) lives in the Arena
    /// scene, which the host does not hold yet.</summary>
    [Collection("UnityEngine")]
    public class JianGeTests : ModesHost
    {
        static SFSArray Ranks(params string[] uids)
        {
            SFSArray a = Arr(uids.Length);
            for (int i = 0; i < uids.Length; i++)
            {
                a.AddUtfString(uids[i]); a.AddInt(i + 1); a.AddInt(40); a.AddInt(1); a.AddUtfString("N" + i); a.AddInt(100 - i); a.AddInt(0);
            }
            return a;
        }

        [Fact]
        public void ARankPageReplacesTheListAndSetsThePages()
        {
            ConnectMainZone();
            ConnectChatZone();
            Reply("arenaSystem", Obj("RequestType", 65553, "page", 1, "totalNum", 2, "arenaRank", Ranks("a", "b")), "Chat");
            Reply("arenaSystem", Obj("RequestType", 65553, "page", 2, "totalNum", 2, "arenaRank", Ranks("c")), "Chat");
            Assert.Equal("c", Assert.Single(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist).m_uid);
            Assert.Equal(2, C_JianGe_RankManager.g_currentpage);
            Assert.Equal(2, C_JianGe_RankManager.g_totalpage);
        }
    }
}
