using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>52 LUANDOU: the brawl's data and paid opponent refresh (ext luandou -> HandleLuandou, Z_Luandou;
    /// Z_LuanDouUI_ZhenWu.refresh_btn).</summary>
    [Collection("UnityEngine")]
    public class LuanDouTests : ModesHost
    {
        Z_Player_basicInfo Player { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

        [Fact]
        public void TheBrawlDataLoadsChallengesBadgesAndTheRevengeList()
        {
            ConnectMainZone();
            Z_Luandou.Instants = null;
            NetworkManager.getInstants().getLuandou();
            Assert.NotNull(Sent("luandou", "getLuandou"));

            SFSArray revenge = Arr(1);
            revenge.AddUtfString("u9"); revenge.AddUtfString("Foe"); revenge.AddInt(12); revenge.AddInt(0);
            SFSArray data = new SFSArray();
            data.AddUtfString(Uid); data.AddInt(4); data.AddInt(0); data.AddUtfString("");
            data.AddSFSArray(revenge); data.AddInt(1); data.AddInt(30);
            Reply("luandou", Obj("method", "getLuandou", "result", 1, "data", data));

            Z_Luandou l = Z_Luandou.getInstants();
            Assert.Equal(4, l.getTiaozhan_num());
            Assert.Equal(30, l.getLuandou_jiangpai_num());
            Assert.Equal("u9", Assert.Single(l.getFuchou_player_list()).getFuchou_uid());
        }

        [Fact]
        public void APaidRefreshIsSentOnlyWithThePriceInDiamondsAndTheReplySetsTheBalance()
        {
            ConnectMainZone();
            ClientConst.getInstants().setLuandou_refresh_diamond_num(20);
            Player.setActordiamond(19);
            Z_LuanDouUI_ZhenWu ui = Panel<Z_LuanDouUI_ZhenWu>();
            UICamera.Notify(ui.gameObject, "refresh_btn", null);
            RunUntil(() => false, 5);
            Assert.False(Received("luandou"));

            Player.setActordiamond(25);
            UICamera.Notify(ui.gameObject, "refresh_btn", null);
            Assert.Equal(0, Sent("luandou", "refreshLuandou").Params.GetInt("refresh_type"));
            Reply("luandou", Obj("method", "refreshLuandou", "result", 1, "refresh_type", 0, "diamond", 5));
            Assert.Equal(5, Player.getActordiamond());
        }
    }
}
