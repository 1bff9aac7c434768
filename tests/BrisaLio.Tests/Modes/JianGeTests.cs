using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>51 JIANGE: the Sword Pavilion rank pages (C_JianGe_RankManager -> chat-zone ext arenaSystem,
    /// RequestType 65553 -> handleNewPlayerArenaSystem).</summary>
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

        int[] PagesAsked()
        {
            return Server.Requests.Where(r => r.Command == "arenaSystem" && r.Params.GetInt("RequestType") == 65553)
                .Select(r => r.Params.GetInt("page")).ToArray();
        }

        [Fact]
        public void TheRankListOpensOnPageOneAndPagesOnUntilTheLastPage()
        {
            ConnectMainZone();
            ConnectChatZone();
            Z_Player_Manager.getInstants().setPlayer_JiangeInfo(new C_Player_JiangeInfo());
            C_JianGe_RankManager ui = Panel<C_JianGe_RankManager>();
            UICamera.Notify(ui.gameObject, "show", null);
            Assert.Equal(new[] { 1 }, PagesAsked());
            Assert.Equal(Uid, Sent("arenaSystem").Params.GetUtfString("u_id"));

            Reply("arenaSystem", Obj("RequestType", 65553, "page", 1, "totalNum", 2, "arenaRank", Ranks("a", "b")), "ChatZone");
            Assert.Equal(new[] { "a", "b" }, Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist.Select(r => r.m_uid));
            Assert.Equal(1, C_JianGe_RankManager.g_currentpage);

            UICamera.Notify(ui.gameObject, "onClickNextPageBtn", null);
            RunUntil(() => PagesAsked().Length == 2, 20);
            Reply("arenaSystem", Obj("RequestType", 65553, "page", 2, "totalNum", 2, "arenaRank", Ranks("c")), "ChatZone");
            Assert.Equal("c", Assert.Single(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist).m_uid);

            // On the last page neither "next" nor "last" asks again; "previous" does.
            UICamera.Notify(ui.gameObject, "onClickNextPageBtn", null);
            UICamera.Notify(ui.gameObject, "onClickLastPageBtn", null);
            UICamera.Notify(ui.gameObject, "onClickPrevPageBtn", null);
            RunUntil(() => false, 5);
            Assert.Equal(new[] { 1, 2, 1 }, PagesAsked());
        }
    }
}
