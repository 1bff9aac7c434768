using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>52 LUANDOU: the brawl from the treasure hub (Z_CangBao_UIManager.GoInLuanDou -> Z_Hall_MonoManager.ShowLuanDou
    /// -> Z_LuanDouUIManager; ext luandou getLuandou / refreshLuandou -> HandleLuandou, Z_Luandou): challenges, badges,
    /// the revenge list and the paid opponent refresh.</summary>
    [Collection("UnityEngine")]
    public class LuanDouTests : ModesHost
    {
        [Fact]
        public void TheBrawlShowsChallengesBadgesAndRevengeAndAPaidRefreshBringsAnOpponent()
        {
            BootWith = d =>
            {
                PlayerData(d, Diamonds, 25, OpenIcon, Opened(2, 5, 6, 13, 18, 19));
                // Five duels and three revenges a day, a refresh costs 20 diamonds; badge bands 0-99 (group 1), 100-199.
                Settings(d, 94, 5, 95, 3, 96, 20);
                d.AddRow("luandoufen", "0;99", 2, 1, 10, 1, "");
                d.AddRow("luandoufen", "100;199", 3, 2, 20, 2, "");
                // The player's brawl: one duel fought, no opponent, two players to take revenge on, one revenge taken, 30 badges.
                SFSArray revenge = Arr(2, "u8", "Foe", -12, 0, "u9", "Rival", -7, 0);
                d.SetReply("luandou", "method=getLuandou", Obj("method", "getLuandou", "result", 1, "data", Arr(Uid, 1, 0, "", revenge, 1, 30)));
            };
            ConnectMainZone();

            Click(UpButton("02_MeiRi"));
            Click(Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_luandou);
            Z_LuanDouUIManager ui = Hall.ComMainBg_tran.Find("LuanDou").GetComponent<Z_LuanDouUIManager>();
            Assert.Equal("4/5", ui.zhenwu_l.tiaozhan_num_label.text);
            Assert.Equal("30", ui.zhenwu_l.my_jiangpai_num.num_label.text);
            Assert.Equal("luandou_zu_name01", ui.zhenwu_l.zu_icon_sp.spriteName);

            Click(ui.zhenwu_l, "StartButton");
            Assert.Equal("No opponent: refresh", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(Asked("luandou", "refreshLuandou"));

            Click(ui, "ZhanBaiButton");
            Assert.Equal(new[] { "Foe took 12 badges", "Rival took 7 badges" },
                ui.zhanbai_l.table.GetComponentsInChildren<Z_LuanDouUI_FuchouInfo>().Select(f => f.info_label.text));

            // The paid refresh: its confirmation shows the price, the server charges it and names an opponent.
            Click(ui, "ZhenWuButton");
            Click(ui.zhenwu_l, "RefreshButton");
            Z_LuanDou_RefreshTip tip = G_PanelRoot.instance.promptRoot.Find("LuanDouRefresh").GetComponent<Z_LuanDou_RefreshTip>();
            Assert.Equal("20", tip.num_label.text);
            Click(tip, "OkBtn");
            Assert.Equal(0, Sent("luandou", "refreshLuandou").Params.GetInt("refresh_type"));
            Reply("luandou", Obj("method", "refreshLuandou", "result", 1, "refresh_type", 0, "diamond", 5, "pid", "u7"));
            Assert.Equal(5, Player.getActordiamond());
            Assert.Equal("u7", Z_Luandou.getInstants().getOther_player_uid());
            Assert.Equal("u7", Sent("getTheOtherPlayerInfo", "all_luandou").Params.GetUtfString("p_id"));
        }

        [Fact]
        public void ARevengeEntryTheServerRemovesIsGoneWhenTheListIsOpenedAgain()
        {
            BootWith = d =>
            {
                PlayerData(d, OpenIcon, Opened(2, 5, 6, 13, 18, 19));
                d.AddRow("luandoufen", "0;99", 2, 1, 10, 1, "");
                SFSArray revenge = Arr(2, "u8", "Foe", -12, 0, "u9", "Rival", -7, 0);
                d.SetReply("luandou", "method=getLuandou", Obj("method", "getLuandou", "result", 1, "data", Arr(Uid, 1, 0, "", revenge, 1, 30)));
            };
            ConnectMainZone();
            Click(UpButton("02_MeiRi"));
            Click(Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_luandou);
            Z_LuanDouUIManager ui = Hall.ComMainBg_tran.Find("LuanDou").GetComponent<Z_LuanDouUIManager>();
            Click(ui, "ZhanBaiButton");

            // The server drops the first entry; the player goes to the duel page and back to the revenge list.
            Reply("luandou", Obj("method", "removeLuandouFuchou", "result", 1, "remove_index", 0));
            Click(ui, "ZhenWuButton");
            Click(ui, "ZhanBaiButton");
            Assert.Equal(new[] { "Rival took 7 badges" },
                ui.zhanbai_l.table.GetComponentsInChildren<Z_LuanDouUI_FuchouInfo>().Select(f => f.info_label.text));
        }
    }
}
