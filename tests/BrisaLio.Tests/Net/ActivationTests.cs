using System.Linq;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 4 ACTIVATION: the login zone's activation check opens the code panel on the main menu; a
    /// 12-character code goes to ExchangeSystem, and an accepted activation code creates the character.</summary>
    [Collection("UnityEngine")]
    public class ActivationTests : NetHost
    {
        [Fact]
        public void TheActivationCheckOpensTheCodePanelAndAnAcceptedCodeCreatesTheCharacter()
        {
            Boot();
            Server.SetExtensionHandler("ExchangeSystem", q => q.Session.SendExtensionResponse("ExchangeSystem", Obj("Method", "exchangegoods", "bSuccess", 1,
                "exchangeinfo", Arr(q.Params.GetSFSObject("Data").GetUtfString("exchangecode"), "", 0, "vip", 0, 1, 0, "", "", "1", "", ""))));
            Assert.True(AtMainMenu());
            MainMenuManager menu = MainMenuManager.getInstance();
            PickServer();
            // The name field shows its prompt; a tap empties it for the name.
            UICamera.Click(menu.selectPlayerPanel.input.gameObject);
            UICamera.Notify(menu.selectPlayerPanel.input.gameObject, "OnInput", "Dova");

            // The login zone answers the activation check: not activated.
            Server.Requests.First(r => r.Command == "loadDevID").Session.SendExtensionResponse("checkActivation", Obj("result", false));
            Assert.True(RunUntil(() => G_ActivationCodeManager.isExist()));
            G_ActivationCodeManager panel = G_ActivationCodeManager.getInstance();
            Assert.Same(G_PanelRoot.instance.promptRoot, panel.transform.parent);

            // The field shows its prompt text: a tap empties it for the code.
            UICamera.Click(panel.input.gameObject);
            UICamera.Notify(panel.input.gameObject, "OnInput", "abcd1234efg");
            UICamera.Click(panel.transform.Find("buyBtn").gameObject);
            Assert.Equal(Z_Tools.ui_chars_get("jihuomageshibudui"), G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>().m_showlabel.text);
            RunUntil(() => false, 5);
            Assert.Null(Last("ExchangeSystem"));

            UICamera.Click(panel.input.gameObject);
            UICamera.Notify(panel.input.gameObject, "OnInput", "abcd1234efgh");
            UICamera.Click(panel.transform.Find("buyBtn").gameObject);
            ReceivedRequest sent = Sent("ExchangeSystem");
            Assert.Equal("exchangegoods", sent.Params.GetUtfString("Method"));
            Assert.Equal("ABCD1234EFGH", sent.Params.GetSFSObject("Data").GetUtfString("exchangecode"));
            Assert.Equal("1", sent.Params.GetSFSObject("Data").GetUtfString("zoneid"));

            ReceivedRequest create = Sent("CreateNewPlayer");
            Assert.False(G_ActivationCodeManager.isExist());
            Assert.Equal("1", create.Params.GetUtfString("zoneId"));
            Assert.Equal("Dova", System.Text.Encoding.UTF8.GetString(create.Params.GetByteArray("nameByteArray").Bytes));
        }
    }
}
