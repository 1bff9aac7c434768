using System.Linq;
using System.Text;
using BrisaLio.Tests.Modes;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 76 SETTINGS: the settings from the hall's function button (Z_Hall_MonoManager.Hall_Func_Btn14 ->
    /// G_SettingManager): PK mode, a complaint to the GM (G_RelationGMSettingPanel -> sendMsgToGM, its empty-text refusal
    /// and cooldown), the graphics (G_GraphicSettingPanel -> PlayerPrefs, the city reloaded) and the chat channels shown
    /// (the hall chat's C_ComShowSet).</summary>
    [Collection("UnityEngine")]
    public class SettingsTests : EventsHost
    {
        G_SettingManager Open()
        {
            BootWith = d => PlayerData(d, At.OpenIcon, HallOpened(14));
            ConnectMainZone();
            HallButton(14);
            return G_SettingManager.getInstance();
        }

        int Complaints()
        {
            RunUntil(() => false, 5);
            return Server.Requests.Count(q => q.Command == "sendMsgToGM");
        }

        [Fact]
        public void PkModeAComplaintTheChatChannelsAndTheGraphicsAreSetFromTheirPanels()
        {
            G_SettingManager ui = Open();
            Assert.True(ui.gameObject.activeSelf);

            Click(ui, "mainPanel/pkPanel/closePKBtn");
            Click(ui, "mainPanel/pkPanel/saveBtn");
            Assert.Equal(2, G_PlayerPrefsHandler.getInstance().getPKSetting());

            Click(ui, "mainPanel/relationGMBtn");
            G_RelationGMSettingPanel gm = ui.relationGMPanel.GetComponent<G_RelationGMSettingPanel>();
            Assert.Equal("Describe the problem", gm.questionInput.text);
            Click(gm, "sendBtn");
            Assert.Equal("Please enter a message", Tip());
            Assert.Equal(0, Complaints());
            gm.questionTypeList.selection = "Payment";
            gm.questionInput.text = "Mein Rucksack ist leer – ärgerlich";
            Click(gm, "sendBtn");
            Click(gm, "sendBtn");
            Assert.Equal(1, Complaints());
            var sent = Server.Requests.Last(q => q.Command == "sendMsgToGM").Params;
            Assert.Equal("Payment", sent.GetUtfString("type"));
            Assert.Equal("Mein Rucksack ist leer – ärgerlich", Encoding.UTF8.GetString(sent.GetByteArray("message").Bytes));
            Reply("sendMsgToGM", Obj("reslut", 1));
            Assert.Equal("Sent", Tip());
            Assert.Equal("Bug", gm.questionTypeList.selection);

            // The hall chat's channel filter: the system channel off.
            C_SendMessageManager chat = Hall.chat_manager.m_sendmessmanager;
            Click(chat, "comsetBtn");
            Click(chat.m_comshowset, "xitongBtn");
            Assert.Equal("2;3;5;4;8", G_PlayerPrefsHandler.getInstance().getliaotian());

            Click(ui, "mainPanel/graphicBtn");
            Click(ui, "graphicPanel/fightHighBtn");
            Click(ui, "graphicPanel/sceneLowBtn");
            Assert.Equal("icon_high_select", ui.m_graphicmanager.effectHigh.spriteName);
            Click(ui, "graphicPanel/saveBtn");
            Assert.Equal(3, G_PlayerPrefsHandler.getInstance().getFightEffectSetting());
            Assert.Equal(1, G_PlayerPrefsHandler.getInstance().getSceneEffectSetting());
            // The new quality takes effect with the city loaded again: its room is left first.
            Assert.NotNull(Sent("userLeaveRoom"));
        }
    }
}
