using System.Collections;
using BrisaLio.Tests.Modes;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 81 PROMPT: the confirm dialog (C_AffirmManager, its shipped AffirmPanel) as the settings ask it when left
    /// with a change, answered through its buttons, and the reward pop-up's one-line form (Z_BaoHeTip) on the floating
    /// notice (Z_Tip_Manager.StartTipLabel -> Z_Tip_MonoManager's TipLabel). The pop-up with items: GiftTests.</summary>
    [Collection("UnityEngine")]
    public class PromptTests : EventsHost
    {
        [Fact]
        public void LeavingTheSoundPageChangedAsksToSaveAndTheDialogsButtonsSaveOrDrop()
        {
            BootWith = d => PlayerData(d, At.OpenIcon, HallOpened(14));
            ConnectMainZone();
            HallButton(14);
            G_SettingManager ui = G_SettingManager.getInstance();
            Click(ui, "mainPanel/audioBtn");
            Click(ui, "audioPanel/musicOffBtn");
            Click(ui, "closeBtn");
            C_AffirmManager affirm = G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>();
            Assert.Equal("Save the changes?", affirm.m_showlabel.text);
            Assert.Equal("Yes", affirm.m_oklabel.text);
            Assert.Equal("No", affirm.m_cancellabel.text);
            Assert.True(affirm.m_cacelbtn.activeSelf);
            Click(affirm, "okBtn");
            Assert.False(ui.gameObject.activeSelf);
            Assert.Equal(0, G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_music));

            // Again with the music back on, answered No: the change is dropped.
            HallButton(14);
            Click(ui, "mainPanel/audioBtn");
            Click(ui, "audioPanel/musicOnBtn");
            Click(ui, "closeBtn");
            Click(affirm, "m_cacelbtn");
            Assert.False(ui.gameObject.activeSelf);
            Assert.Equal(0, G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_music));
        }

        [Fact]
        public void ARewardWithoutItemsIsOneTipLineOfGoldDiamondsAndExpOnly()
        {
            ConnectMainZone();
            Z_BaoHeTip.ShowBaoHeTip("chest", new ArrayList(), new SFSObject(), 100, 7, 0, 20, 3, 1);
            RunUntil(() => false, 2);
            Assert.Equal("got 100 gold,got 20 exp", Tip());
            Assert.Null(G_PanelRoot.instance.promptRoot.Find("BaoHeTip"));
        }
    }
}
