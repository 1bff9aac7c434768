using System.Text;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 76 SETTINGS: a complaint to the GM from the settings panel (G_RelationGMSettingPanel.sendBtnHandler
    /// -> sendMsgToGM) with its empty-text refusal and 60-second cooldown.</summary>
    [Collection("UnityEngine")]
    public class SettingsTests : PlayerHost
    {
        G_RelationGMSettingPanel OpenPanel()
        {
            BootMainZone();
            PlayerTests.LoadProfession(2);
            Reply("PlayerInfo", Obj("u_id", Me, "BasicData", PlayerTests.Basic(0, "Lio", 37, 2)));
            GameObject go = new GameObject("RelationGM");
            go.SetActive(false);
            G_RelationGMSettingPanel panel = go.AddComponent<G_RelationGMSettingPanel>();
            panel.questionTypeList = new GameObject("type").AddComponent<UIPopupList>();
            panel.questionTypeList.selection = "Bug";
            panel.questionInput = new GameObject("input").AddComponent<UIInput>();
            panel.typeLabel = new GameObject("typeLabel").AddComponent<UILabel>();
            panel.m_fasongdaojishi = new GameObject("count").AddComponent<UILabel>();
            panel.m_fasong_sprite = new GameObject("send").AddComponent<UISprite>();
            go.SetActive(true);
            RunUntil(() => false, 2);
            return panel;
        }

        int Complaints()
        {
            RunUntil(() => false, 5);
            return Server.Requests.FindAll(q => q.Command == "sendMsgToGM").Count;
        }

        [Fact]
        public void TheComplaintGoesToTheGmWithItsTypeAndTextAsUtf8()
        {
            G_RelationGMSettingPanel panel = OpenPanel();
            panel.questionInput.text = "Mein Rucksack ist leer – ärgerlich";
            panel.sendBtnHandler();

            var r = Sent("sendMsgToGM");
            Assert.Equal("Bug", r.Params.GetUtfString("type"));
            Assert.Equal(Me, r.Params.GetUtfString("u_id"));
            Assert.Equal("Lio", r.Params.GetUtfString("name"));
            Assert.Equal("1", r.Params.GetUtfString("zone"));
            Assert.Equal("Mein Rucksack ist leer – ärgerlich", Encoding.UTF8.GetString(r.Params.GetByteArray("message").Bytes));
        }

        [Fact]
        public void ThePlaceholderOrBlankTextIsRefusedAndASecondSendWaitsSixtySeconds()
        {
            G_RelationGMSettingPanel panel = OpenPanel();
            Assert.Equal("Describe the problem", panel.questionInput.text);
            panel.sendBtnHandler();
            panel.questionInput.text = "   ";
            panel.sendBtnHandler();
            Assert.Equal(0, Complaints());
            Assert.Equal("Please enter a message", Z_Tip_Manager.getInstants().ShowTipLabelText);

            panel.questionInput.text = "first";
            panel.sendBtnHandler();
            panel.questionInput.text = "second";
            panel.sendBtnHandler();
            Assert.Equal(1, Complaints());

            // The server's answer closes the wait spinner (through the hall's settings panel, not built here).
            Reply("sendMsgToGM", Obj("reslut", 1));
            C_WaiteControl.HideDialog();
            EngineLoop.RunFrames(55, 1f);
            panel.sendBtnHandler();
            Assert.Equal(1, Complaints());
            EngineLoop.RunFrames(6, 1f);
            panel.sendBtnHandler();
            Assert.Equal(2, Complaints());
        }
    }
}
