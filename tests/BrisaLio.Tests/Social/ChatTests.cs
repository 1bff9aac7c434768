using System.Linq;
using System.Text;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 47 CHAT: the hall's chat button, C_SendMessageManager's send (chat ext ClientChatRequest) and the
    /// chat lines C_MessagelistManager shows from chat-zone sendWorldMessage.</summary>
    [Collection("UnityEngine")]
    public class ChatTests : SocialHost
    {
        Transform send;

        ReceivedRequest[] WorldMessages()
        {
            return Server.Requests.Where(r => r.Command == "ClientChatRequest" && r.Params.GetUtfString("RequestType") == "SendWorldMsg").ToArray();
        }

        static string Text(ISFSArray message, int i)
        {
            return Encoding.UTF8.GetString(message.GetByteArray(i).Bytes);
        }

        void Say(string text)
        {
            send.Find("m_input").GetComponent<UIInput>().text = text;
            Click(send, "sendBtn");
        }

        void OpenChat(int chargeRmb)
        {
            City(d => PlayerData(d, TotalChargeRMB, chargeRmb));
            Click(Hall.transform, "ChatBtn");
            send = Hall.chat_manager.m_sendmessmanager.transform;
        }

        [Fact]
        public void AWorldLineGoesOutFilteredAndComesBackAsAChatLine()
        {
            OpenChat(6);
            Say("hi " + SensitiveWord);
            ReceivedRequest sent = WorldMessages().Single();
            Assert.Same(Chat, sent.Session);
            ISFSArray message = sent.Params.GetSFSArray("Message");
            Assert.Equal(Me, Text(message, 4));
            Assert.StartsWith("1hi ", Text(message, message.Size() - 1));
            Assert.DoesNotContain(SensitiveWord, Text(message, message.Size() - 1));

            Transform lines = Hall.chat_manager.m_messagelistmanager.m_parent.transform;
            int before = lines.childCount;
            Push(Chat, "sendWorldMessage", Obj("u_id", "u200", "Name", "Lio2", "Message", message));
            Push(Chat, "sendWorldMessage", Obj("u_id", "u300", "Name", "Mia", "Message", message));
            Assert.True(RunUntil(() => lines.childCount == before + 2, 500));
            Assert.Contains(lines.GetComponentsInChildren<UILabel>(true), l => l.text != null && l.text.Contains("hi "));

            // The guild channel chosen by its tab.
            Transform list = Hall.chat_manager.m_messagelistmanager.transform;
            Click(list, "tab4");
            Assert.Equal(new[] { "tab_2", "tab_2", "tab_2", "tab_2", "tab_1", "tab_2" }, Hall.chat_manager.m_messagelistmanager.m_menuebgs.Select(b => b.spriteName));
        }

        [Fact]
        public void ALostChatConnectionShowsTheBreakNotice()
        {
            OpenChat(6);
            Chat.Disconnect("idle");
            C_AffirmManager notice = null;
            Assert.True(RunUntil(() => (notice = Object.FindObjectsOfType<C_AffirmManager>().FirstOrDefault(a => a.gameObject.activeInHierarchy)) != null, 50));
            Assert.Equal("42", notice.error_code_label.text);
        }

        [Fact]
        public void WorldChatWaitsForATotalChargeOfSix()
        {
            OpenChat(5);
            Say("hi");
            Assert.Equal("Recharge to chat", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Empty(WorldMessages());
        }

        [Fact]
        public void AMutedPlayerOrASecondLineWithinTheCooldownSendsNothing()
        {
            OpenChat(6);
            Push(Chat, "updateUserLimit", Obj("userLimit", Arr(1, Me, 2, 0)));
            Say("one");
            Assert.Empty(WorldMessages());

            Push(Chat, "updateUserLimit", Obj("userLimit", Arr(0)));
            Say("one");
            Say("two");
            Assert.Single(WorldMessages());
        }
    }
}
