using BrisaLio.Tests.Modes;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 81 PROMPT: the confirm dialog (C_AffirmManager, its shipped AffirmPanel) as the settings ask it when left
    /// with a change, answered through its buttons. The reward pop-up's one-line form (Z_BaoHeTip) on the floating notice:
    /// QuestTests (a quest's gold and diamonds); the pop-up with items: GiftTests.</summary>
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
    }
}
