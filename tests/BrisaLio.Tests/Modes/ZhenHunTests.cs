/*
 * Drives the ZhenHun dungeons through the test host. AllAttemptsUsed fills the boot data with a
 * player who has used both daily attempts. BuyAnAttempt, which each test calls first, walks from
 * the hall to the dungeons, accepts the offer and confirms the buy. It returns the dungeon panel
 * and the buy panel while the ShopEvent request is still unanswered. Each test then answers that
 * request itself, accepted or refused, and checks the counts and the diamonds.
 */
using System.Linq;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>56 ZHENHUN: the ZhenHun dungeons from the treasure hub (Z_CangBao_UIManager.GoInZhenHun -> G_ZhenHunManager):
    /// challenging with no attempt left offers an attempt (G_BuyZHChallengeManager -> ext ShopEvent buyZhenhunTimes ->
    /// HandleShopEvent), then the challenge asks for the stage.</summary>
    [Collection("UnityEngine")]
    public class ZhenHunTests : ModesHost
    {
        // Two attempts a day, both used; three may be bought at 10 diamonds; the ZhenHun portal 9001 holds two levels.
        static void AllAttemptsUsed(SfsBootData d)
        {
            PlayerData(d, Diamonds, 50, ZhenHunTimes, 2, BuyZhenHunTimes, 0, OpenIcon, Opened(2, 5, 6, 13, 18, 19));
            Settings(d, 75, 2, 76, 3, 78, 10, 79, 9001);
            d.AddRow("level_UIInformation", 9001, "2100001;2100002", "", "", "", "");
            // The reward list holds three nonzero ids, two of 250001 and one of 250002, and the
            // first test expects three award entries for this stage.
            Stage(d, 2100001, "zhenhunguanqia", "250001;0;0;0;0;250001;250002;0;0;0");
            Stage(d, 2100002, "zhenhunguanqia");
            Items(d, 250001, 250002);
        }

        // From the hall to the ZhenHun dungeons, their challenge with no attempt left, its offer and the buy panel's Buy, confirmed.
        (G_ZhenHunManager, G_BuyZHChallengeManager) BuyAnAttempt()
        {
            BootWith = AllAttemptsUsed;
            ConnectMainZone();
            Click(UpButton("02_MeiRi"));
            Click(Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_zhenhun);
            G_ZhenHunManager ui = G_ZhenHunManager.getInstance();
            Click(ui, "body/rightPanel/challengeBtn");
            C_AffirmManager affirm = G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>();
            Assert.Equal("No attempt left", affirm.m_showlabel.text);
            // With no attempt left, the challenge only offers a purchase and does not yet ask the
            // server for the stage.
            Assert.False(Received("PlayerSceneInfo"));
            Click(affirm, "okBtn");
            G_BuyZHChallengeManager buy = G_BuyZHChallengeManager.getInstance();
            Click(buy, "buyBtn");
            Assert.Equal("Buy one for 10 diamonds?", affirm.m_showlabel.text);
            Click(affirm, "okBtn");
            // The request is left unanswered here so that each test can choose the server's
            // outcome.
            Assert.Equal(Uid, Sent("ShopEvent", "buyZhenhunTimes").Params.GetUtfString("u_id"));
            return (ui, buy);
        }

        [Fact]
        public void AChallengeWithNoAttemptLeftOffersOneAndTheBoughtAttemptEntersTheStage()
        {
            (G_ZhenHunManager ui, G_BuyZHChallengeManager buy) = BuyAnAttempt();
            Assert.Equal(new[] { "Stage 2100001", "Stage 2100002" }, ui.levelListPanel.GetComponentsInChildren<G_ZhenHunItemManager>().Select(i => i.labelLevelName.text));
            Assert.Equal("Stage 2100001", ui.labelSelectLevelName.text);
            Assert.Equal(3, ui.levelAwardPanel.GetComponentsInChildren<G_ItemAwardManager>().Length);
            // Accepted: one attempt is left of two, two purchases remain of three, and the
            // diamonds fall from 50 by the price of 10 to 40.
            Reply("ShopEvent", Obj("method", "buyZhenhunTimes", "result", 1));
            Assert.Equal("Left: 1/2", ui.labelChallengeInfo.text);
            Assert.Equal("1/2", buy.currentActivityValue.text);
            Assert.Equal("2/3", buy.currentBuyCountValue.text);
            Assert.Equal(40, Player.getActordiamond());

            // With an attempt in hand, the same button now asks to enter the selected first stage.
            Click(ui, "body/rightPanel/challengeBtn");
            Assert.Equal(2100001, Sent("PlayerSceneInfo", "verifyEnterBattle").Params.GetInt("levelID"));
        }

        [Fact]
        public void ARefusedPurchaseChangesNothing()
        {
            (G_ZhenHunManager ui, G_BuyZHChallengeManager buy) = BuyAnAttempt();
            // Refused: the counts keep their full values, zero attempts are shown in red markup,
            // and the 50 diamonds stay untouched.
            Reply("ShopEvent", Obj("method", "buyZhenhunTimes", "result", 0));
            Assert.Equal("Left: [ff0000]0/2", ui.labelChallengeInfo.text);
            Assert.Equal("[ff0000]0[-]/2", buy.currentActivityValue.text);
            Assert.Equal("3/3", buy.currentBuyCountValue.text);
            Assert.Equal(50, Player.getActordiamond());
        }
    }
}
