using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 49 GUILD: the hall's alliance button (guildPanelInfo), the guild panel (C_GongHuiPanelManager) with its
    /// browse/found page (C_ChuangJianGongHuiManager, C_ChuangJianPanelManager) and the player's guild page
    /// (C_WoDeGongHuiManager) left by its quit button; gonghui_quanxian table, chat ext guildMessageHandler, cmd
    /// GUILDMESSAGE.</summary>
    [Collection("UnityEngine")]
    public class GuildTests : SocialHost
    {
        // A member as GuildMember.GetData reads it (its position 3 may leave, 1 may not: gonghui_quanxian below).
        static SFSArray GuildMember(string uid, string name, int position)
        {
            SFSArray a = Arr(uid, name, 1, 0L, 0, 0, position, 10, 0, 1, 0, 0, 1, 0);
            a.AddShort(0);
            a.AddInt(0);
            a.AddBoolArray(new bool[0]);
            a.AddIntArray(new int[0]);
            return a;
        }

        // A guild as Guild.GetData reads it: members, no entry requests, then its fields.
        static SFSArray GuildInfo(string name)
        {
            return Arr(2, GuildMember("u200", "Boss", 1), GuildMember(Me, "Lio", 3), 0, "1", "g7", name, 0L, "u200", "Boss", 3,
                "Welcome", 1, 1000, 2, 30, "777", 10, 100);
        }

        // A listed guild as GuildEasyView.GetData reads it.
        static SFSArray Listed(string id, string name, int people)
        {
            return Arr("1", id, name, 0L, "u200", "Boss", 1, "", 1, 500, 2, 30, false, people);
        }

        void Answer(ISFSObject reply)
        {
            Reply("guildMessageHandler", "GUILDMESSAGE", reply);
        }

        [Fact]
        public void TheGuildPanelListsGuildsFoundsOneShowsItAndLeavesIt()
        {
            City(d =>
            {
                // Position 1 (leader) may not leave, position 3 (member) may: permission type, 8 rights, quit.
                d.AddRow("gonghui_quanxian", 1, 1, 1, 1, 1, 1, 1, 1, 1, 0);
                d.AddRow("gonghui_quanxian", 3, 0, 0, 0, 0, 0, 0, 0, 0, 1);
                d.AddRow("item", 210034, "Token", "", "Atlas_items_1;icon_210034", 1, 0, 0, 0, 0, 0, 0, 0, "", 99, 1, 0, "", 1, "", 1, "", "");
                // Founding a guild needs 6 in total charge.
                PlayerData(d, TotalChargeRMB, 6);
                // The founding token (210034) in the bag.
                Bag(d, 10, 210034, 1);
            });
            Click(Hall.transform, "XueMengBtn");
            Assert.Equal(1, Sent("guildMessageHandler").Params.GetInt("PN"));
            Answer(Obj("method", "sendGuildInfo", "isHaveGuild", false, "PN", 1));
            Transform panel = Hall.ComMainBg_tran.Find("GongHuiPanel");
            Transform browse = panel.Find("m_chuangjianmanager");
            Assert.True(browse.gameObject.activeSelf);

            Assert.Equal(1007, Sent("guildMessageHandler").Params.GetInt("method"));
            SFSObject list = Obj("method", "sendGuildList", "pageSize", 1, "guildList", Arr(2, Listed("g1", "Brisa", 12), Listed("g2", "Lio", 3)));
            list.PutShort("isHaveRequest", 0);
            Answer(list);
            Assert.Equal("Brisa", browse.Find("m_gonghuipacks/m_table/gonghuipack0").GetComponent<C_GongHuiPack>().m_gonghui_name.text);
            Assert.Equal("3/30", browse.Find("m_gonghuipacks/m_table/gonghuipack1").GetComponent<C_GongHuiPack>().m_renshu.text);

            // A guild needs a name; with one, and the confirm, it is founded.
            Click(browse, "createBtn");
            int requests = Server.Requests.Count;
            Click(browse, "m_chuangjianmanager/okBtn");
            Assert.Equal("Name your guild", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(requests, Server.Requests.Count);
            browse.Find("m_chuangjianmanager/m_gonghui_name").GetComponent<UIInput>().text = "Lions";
            Click(browse, "m_chuangjianmanager/okBtn");
            Click(G_PanelRoot.instance.promptRoot, "AffirmPanel/okBtn");
            Assert.Equal("Lions", Sent("guildMessageHandler").Params.GetUtfString("G_N"));
            Push(Chat, "GUILDMESSAGE", Obj("method", "sendGuildInfo", "isHaveGuild", true, "PN", 0, "guildInfo", GuildInfo("Lions")));
            Push(Chat, "GUILDMESSAGE", Obj("method", "createGuildSucc"));
            Transform mine = panel.Find("m_wodegonghuimanager");
            Assert.True(mine.gameObject.activeSelf);
            Assert.Equal("Lions", mine.Find("m_gonghuiname").GetComponent<UILabel>().text);
            Assert.Equal("2/30", mine.Find("m_renshu").GetComponent<UILabel>().text);

            // Its quit button leaves it.
            Click(mine, "tuichuBtn");
            Click(mine, "m_tuichuobj/okBtn");
            Assert.Equal(1016, Sent("guildMessageHandler").Params.GetInt("method"));
            Answer(Obj("method", "sendGuildInfo", "isHaveGuild", false, "PN", 0));
            Push(Chat, "GUILDMESSAGE", Obj("method", "quitGuildSucc"));
            Assert.False(Z_Player_Manager.getInstants().getplayerguild().GetIsHaveGuild());
            Assert.True(browse.gameObject.activeSelf);
            Assert.False(mine.gameObject.activeSelf);
        }
    }
}
