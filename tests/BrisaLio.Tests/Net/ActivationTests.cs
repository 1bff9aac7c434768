using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 4 ACTIVATION: the 12-character code goes to the login zone's ExchangeSystem; a VIP code starts the game.</summary>
    [Collection("UnityEngine")]
    public class ActivationTests : NetHost
    {
        G_ActivationCodeManager AskForCode()
        {
            BootToLoginZone();
            PlayerDevID.getInstants().zone = StandInZone("5");
            Prefab("UI/ActivationCode/activationCodePanel", typeof(G_ActivationCodeManager));
            MainMenuManager.getInstance().acceptServerActivationCheck(false);
            return G_ActivationCodeManager.getInstance();
        }

        [Fact]
        public void AValidCodeIsSentUpperCasedAndAnActivationReplyCreatesTheCharacter()
        {
            G_ActivationCodeManager panel = AskForCode();
            panel.inputLabel.text = "abcd1234efgh";
            panel.buyButtonHandler();

            ReceivedRequest sent = Sent("ExchangeSystem");
            Assert.Equal("exchangegoods", sent.Params.GetUtfString("Method"));
            Assert.Equal("ABCD1234EFGH", sent.Params.GetSFSObject("Data").GetUtfString("exchangecode"));
            Assert.Equal("5", sent.Params.GetSFSObject("Data").GetUtfString("zoneid"));

            MainMenuManager.getInstance().selectPlayerPanel.inputLabel.text = "Hero";
            SFSObject reply = new SFSObject();
            reply.PutUtfString("Method", "exchangegoods");
            reply.PutInt("bSuccess", 1);
            SFSArray info = new SFSArray();
            foreach (object v in new object[] { "ABCD1234EFGH", "", 0, "vip", 0, 1, 0, "", "", "5", "", "" })
                if (v is int) info.AddInt((int)v); else info.AddUtfString((string)v);
            reply.PutSFSArray("exchangeinfo", info);
            sent.Session.SendExtensionResponse("ExchangeSystem", reply);

            ReceivedRequest create = Sent("CreateNewPlayer");
            Assert.NotNull(create);
            Assert.Equal("5", create.Params.GetUtfString("zoneId"));
        }

        [Fact]
        public void ACodeNotTwelveCharactersLongIsNotSent()
        {
            G_ActivationCodeManager panel = AskForCode();
            panel.inputLabel.text = "abcd1234efg";
            panel.buyButtonHandler();
            RunUntil(() => false, 20);
            Assert.Null(Last("ExchangeSystem"));
        }
    }
}
