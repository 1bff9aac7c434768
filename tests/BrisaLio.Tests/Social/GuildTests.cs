using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 49 GUILD: GuildMessageSender (chat ext guildMessageHandler, numeric methods) and GuildMessageHandler (cmd GUILDMESSAGE).</summary>
    [Collection("UnityEngine")]
    public class GuildTests : SocialHost
    {
        // A guild as Guild.GetData reads it: no members, no entry requests, then its fields.
        static SFSArray GuildInfo(string id, string name)
        {
            return Arr(0, 0, "z1", id, name, 0L, "u200", "Boss", 3, "desc", 1, 1000, 2, 30, "code", 10, 100);
        }

        [Fact]
        public void ThePanelInfoRequestStoresThePlayersGuild()
        {
            BootMainZone();
            Assert.True(JoinChat());
            GuildMessageSender.Instance().guildPanelInfo(0);
            ISFSObject sent = Sent("guildMessageHandler").Params;
            Assert.Equal(1001, sent.GetInt("method"));
            Assert.Equal(0, sent.GetInt("PN"));

            Reply("guildMessageHandler", "GUILDMESSAGE", Obj("method", "sendGuildInfo", "guildInfo", GuildInfo("g7", "Brisa"), "isHaveGuild", true, "PN", 0));
            C_Player_GuildInfo guild = Z_Player_Manager.getInstants().getplayerguild();
            Assert.True(guild.GetIsHaveGuild());
            Assert.Equal("g7", guild.GetGuild().getGuildId());
            Assert.Equal("Brisa", guild.GetGuild().getGuildName());
        }

        [Fact]
        public void AGuildInfoWithoutGuildClearsTheOneHeldBefore()
        {
            BootMainZone();
            Assert.True(JoinChat());
            Push(Chat, "GUILDMESSAGE", Obj("method", "sendGuildInfo", "guildInfo", GuildInfo("g7", "Brisa"), "isHaveGuild", true, "PN", 0));
            GuildMessageSender.Instance().quitGuild();
            Assert.Equal(1016, Sent("guildMessageHandler").Params.GetInt("method"));

            Reply("guildMessageHandler", "GUILDMESSAGE", Obj("method", "sendGuildInfo", "isHaveGuild", false, "PN", 0));
            C_Player_GuildInfo guild = Z_Player_Manager.getInstants().getplayerguild();
            Assert.False(guild.GetIsHaveGuild());
            Assert.Null(guild.GetGuild());
        }
    }
}
