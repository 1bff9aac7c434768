using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>51 JIANGE: in the arena (ArenaHost.IntoArena), the Sword Pavilion's button (C_JiangeInfo.jiangebtn ->
    /// C_JianGeMonomanager): its rank list from the chat zone's arenaSystem (RequestType 65553 pages), the search for an
    /// opponent (65541 -> C_FindJiangePerson), a revive refused with none left.</summary>
    [Collection("UnityEngine")]
    public class JianGeTests : ArenaHost
    {
        [Fact]
        public void ThePavilionShowsItsRanksFindsAnOpponentAndRefusesARevive()
        {
            BootWith = ArenaData;
            ConnectMainZone();
            ConnectChatZone();

            C_ArenaMonoManager arena = IntoArena();
            Click(arena.m_jiangeinfo, "jiangeBtn");
            C_JianGeMonomanager jiange = arena.m_jiangemanager;
            Assert.True(jiange.gameObject.activeSelf);

            // The first page of two: Ace first, the hero second.
            Assert.Equal(1, Sent("arenaSystem").Params.GetInt("page"));
            SFSArray ranks = Arr(2, "u1", 1, 40, 1, "Ace", 300, 0, Uid, 2, 1, 1, "Lio", 120, 0);
            Reply("arenaSystem", Obj("RequestType", 65553, "page", 1, "totalNum", 2, "arenaRank", ranks), "Chat");
            Transform rows = jiange.m_jiangerankmanager.m_jiangepacks.transform;
            Assert.Equal(new[] { "1", "2" }, new[] { "pack0", "pack1" }.Select(r => rows.Find(r).GetComponent<C_Jiange_pack>().m_ranklabel.text));
            Assert.Equal("Lio", rows.Find("pack1").GetComponent<C_Jiange_pack>().m_name.text);
            Assert.Equal("1/2", jiange.m_jiangerankmanager.m_currentpagelabel.text);

            // The search: Cy found.
            Click(jiange, "startBtn");
            Assert.True(jiange.m_findmanager.gameObject.activeSelf);
            Reply("arenaSystem", Obj("RequestType", 65541, "enemyUid", "u3", "enemyName", "Cy", "enemyJob", 2, "enemyLevel", 42, "enemyTitle", 0, "enemyTotal_score", 0), "Chat");
            Assert.StartsWith("Cy 42", jiange.m_findmanager.m_name.text);
            Assert.True(jiange.m_dontcontrol.activeSelf);

            // No revive bought yet today, none left: refused.
            Click(jiange, "fuhuoBtn");
            Assert.Equal("No revives left", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(Received("updataPlayerInfo"));
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception") || l.Contains("ui_chars didn't have"));
        }
    }
}
