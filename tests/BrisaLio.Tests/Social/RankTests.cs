using System.Linq;
using BrisaLio.Tests.Modes;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// Job 68 RANK: the leaderboards from the hall (Z_Hall_MonoManager.PaiHangBang -> G_RankListPanelManager; ext paiHang
    /// -> cmd paihang -> acceptServerDataList; a row's click -> getTheOtherPlayerInfo paihang_single -> the player's
    /// model). The guild board asks the chat zone.
    /// </summary>
    [Collection("UnityEngine")]
    public class RankTests : EventsHost
    {
        [Fact]
        public void TheLevelBoardShowsTheServersRowsAndARowShowsThatPlayer()
        {
            ConnectMainZone();
            Click(Hall, "PaiHangBtn");
            G_RankListPanelManager ui = G_RankListPanelManager.getInstance();
            ISFSObject asked = Sent("paiHang").Params;
            Assert.Equal(131073, asked.GetInt("commond"));
            Assert.Equal(0, asked.GetInt("type"));
            ReplyTo("paiHang", "paihang", Obj("cmd", 131073, "sumPage", 2, "ownPage", 1, "leftTime", 1830000L,
                "ownData", Arr(Uid, 1, 0, 1, 40, "Lio", 1, "1"),
                // PaiHang.getData per row: uid, position (from 0), trend, profession, level, name, sex, zone.
                "firstPageData", Arr(3, "20001", 0, 1, 2, 60, "Ava", 0, "1", Uid, 1, 0, 1, 40, "Lio", 1, "1", "20003", 2, 3, 1, 30, "Cid", 1, "1")));

            G_RankItemManager[] rows = ui.rankListPanel.GetComponentsInChildren<G_RankItemManager>();
            Assert.Equal(new[] { "Ava", "Lio", "Cid" }, rows.Select(r => r.playerNameLabel.text));
            Assert.Equal(new[] { "60", "40", "30" }, rows.Select(r => r.levelLabel.text));
            Assert.Equal(G_RankListPanelManager.CHANGE_NEW_ICON, rows[2].changeIcon.spriteName);
            Assert.Equal("1/2", ui.pageLabel.text);
            Assert.Equal("Ava", ui.no1Name.text);
            Assert.Equal(G_RankListPanelManager.RANK_SECOND_ICON, ui.myRankIcon.spriteName);
            Assert.StartsWith("30", ui.refreshCountDownLabel.text);

            // Back from the first page: nothing to ask.
            int asks = Server.Requests.Count(r => r.Command == "paiHang");
            Click(ui, "prevPageBtn");
            Assert.Equal(asks, Server.Requests.Count(r => r.Command == "paiHang"));

            Click(rows[2]);
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "getTheOtherPlayerInfo" && r.Params.GetUtfString("p_id") == "20003")));
            SFSArray show = Arr("Cid", "20003", 30, 1, 1f, 1f, 1f, 1f, 900, 1, 0, 0, 0, 0);
            for (int i = 0; i < 22; i++) show.AddUtfString("");
            // No items, fighter ranks or titles; combo, actor type, advancements, duels won 7 and lost 5, no guild, no realm.
            foreach (int v in new[] { 0, 0, 0, 0, 0, 0, 7, 5 }) show.AddInt(v);
            show.AddUtfString(""); show.AddUtfString(""); show.AddInt(0);
            Session("MainZone").SendExtensionResponse("getTheOtherPlayerInfo", Obj("method", "paihang_single", "showInfo", show,
                "battleValue", Row("9i3f6i3f2i1f1i2f2i13f")));
            RunUntil(() => false, 5);
            Assert.True(ui.other_player_go.transform.Find("other_ck_model").gameObject.activeSelf);
            Assert.True(ui.add_friend_go.activeSelf);
            Assert.True(ui.info_btn_go.activeSelf);
            Assert.Equal("won 7 lost 5: 58%", ui.pk_info_label.text);
        }

        [Fact]
        public void TheGuildRankGoesToTheChatZoneWithThePlayersGuild()
        {
            // The guild tab shows the hero's achievement points: the login's answer, none done.
            BootWith = d => d.SetReply("playerChengjiu", "method=getChengjiuInfo", Obj("method", "getChengjiuInfo", "result", 1,
                "chengjiu", Arr(Arr(0), Arr(0))));
            ConnectMainZone();
            ConnectChatZone();
            SfsStandInSession chat = Server.Sessions.Last(s => s.Zone == "Chat");
            chat.SendExtensionResponse("GUILDMESSAGE", Obj("method", "sendGuildInfo", "isHaveGuild", true, "PN", 0,
                "guildInfo", Arr(0, 0, "z1", "g7", "Brisa", 0L, "u200", "Boss", 3, "", 1, 0, 1, 30, "", 0, 0)));
            RunUntil(() => false, 3);

            // The board opens on the level tab: the server's page of it (the hero alone), then the guild tab.
            Click(Hall, "PaiHangBtn");
            ReplyTo("paiHang", "paihang", Obj("cmd", 131073, "sumPage", 1, "ownPage", 1, "leftTime", 1830000L,
                "ownData", Arr(Uid, 0, 0, 1, 1, "Lio", 1, "1"), "firstPageData", Arr(1, Uid, 0, 0, 1, 1, "Lio", 1, "1")));
            Click(G_RankListPanelManager.getInstance(), "gonghuiBtn");
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "ClientChatRequest" && r.Params.ContainsKey("guildId"))));
            ISFSObject sent = Server.Requests.Last(r => r.Command == "ClientChatRequest").Params;
            Assert.Equal("getGuildRanklist", sent.GetUtfString("RequestType"));
            Assert.Equal("g7", sent.GetUtfString("guildId"));
            Assert.Equal(1, sent.GetInt("requestPage"));
        }
    }
}
