using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 81 PROMPT: the confirm dialog (C_AffirmManager) and the reward pop-up's one-line form (Z_BaoHeTip).</summary>
    [Collection("UnityEngine")]
    public class PromptTests : PlayerHost
    {
        /// <summary>The project's AffirmPanel prefab: the dialog with its text, button labels and cancel button.</summary>
        [Fact]
        public void TheConfirmDialogShowsItsTextAndRunsTheOkCallbackOnceThenParksItself()
        {
            BootMainZone();
            int ok = 0, cancel = 0;
            C_AffirmManager.ShowAffirm("Leave the team?", () => ok++, () => cancel++, "Yes", "No");

            Transform panel = G_PanelRoot.instance.promptRoot.FindChild("AffirmPanel");
            C_AffirmManager affirm = panel.GetComponent<C_AffirmManager>();
            Assert.Equal("Leave the team?", affirm.m_showlabel.text);
            Assert.Equal("Yes", affirm.m_oklabel.text);
            Assert.True(affirm.m_cacelbtn.activeSelf);
            Assert.Equal(-1000f, panel.localPosition.z);

            affirm.OkBtn();
            affirm.OkBtn();
            Assert.Equal(1, ok);
            Assert.Equal(0, cancel);
            Assert.Equal(10000f, panel.localPosition.x);

            C_AffirmManager.ShowAffirm("Saved.");
            Assert.Same(panel, G_PanelRoot.instance.promptRoot.FindChild("AffirmPanel"));
            Assert.False(affirm.m_cacelbtn.activeSelf);
            Assert.Equal("Saved.", affirm.m_showlabel.text);
        }

        [Fact]
        public void ARewardWithoutItemsIsOneTipLineOfGoldDiamondsAndExpOnly()
        {
            BootMainZone();
            Z_Tip_Manager.getInstants().ShowTipLabelText = "";
            Z_BaoHeTip.ShowBaoHeTip("chest", new ArrayList(), new SFSObject(), 100, 7, 0, 20, 3, 1);
            Assert.Equal("got 100 gold,got 20 exp", Z_Tip_Manager.getInstants().ShowTipLabelText);

            Z_Tip_Manager.getInstants().ShowTipLabelText = "";
            Z_BaoHeTip.ShowBaoHeTip("chest", new ArrayList(), new SFSObject(), 0, 50, 0, 0, 2);
            Assert.Equal("", Z_Tip_Manager.getInstants().ShowTipLabelText);
        }
    }
}
