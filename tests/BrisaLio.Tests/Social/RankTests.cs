using System.Collections;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// Job 68 RANK: NetworkManager.getPaiHangData (ext paiHang; type 6 = guild rank on the chat zone) and the rank
    /// rows as PaiHangManager reads them. The panel that shows them (G_RankListPanelManager) is a prefab with its
    /// rows and models, so its reply is checked at the reader it hands the page to.
    /// </summary>
    [Collection("UnityEngine")]
    public class RankTests : SocialHost
    {
        [Fact]
        public void APlayerRankPageIsAskedOnTheMainZoneAndItsRowsRead()
        {
            BootMainZone();
            NetworkManager.getInstants().getPaiHangData(131073, 2, 1);
            ISFSObject sent = Sent("paiHang").Params;
            Assert.Same(Main, Sent("paiHang").Session);
            Assert.Equal(2, sent.GetInt("type"));
            Assert.Equal(1, sent.GetInt("requestPage"));

            SFSArray page = Arr(2, "u1", 1, 0, 1, 90, "First", 0, "z1", "u2", 2, 1, 2, 80, "Second", 1, "z1");
            ArrayList rows = PaiHangManager.getInstance().getPaihangList(page, 0);
            Assert.Equal(2, rows.Count);
            Assert.Equal("Second", ((PaiHang)rows[1]).getName());
            Assert.Equal(2, ((PaiHang)rows[1]).getPosition());
        }

        [Fact]
        public void TheGuildRankGoesToTheChatZoneWithThePlayersGuild()
        {
            BootMainZone();
            Assert.True(JoinChat());
            Push(Chat, "GUILDMESSAGE", Obj("method", "sendGuildInfo", "isHaveGuild", true, "PN", 0,
                "guildInfo", Arr(0, 0, "z1", "g7", "Brisa", 0L, "u200", "Boss", 3, "", 1, 0, 1, 30, "", 0, 0)));

            NetworkManager.getInstants().getPaiHangData(131073, 6, 2);
            ISFSObject sent = Sent("ClientChatRequest").Params;
            Assert.Equal("getGuildRanklist", sent.GetUtfString("RequestType"));
            Assert.Equal("g7", sent.GetUtfString("guildId"));
            Assert.Equal(2, sent.GetInt("requestPage"));
            Assert.False(Received("paiHang"));
        }
    }
}
