using System.Linq;
using System.Text;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 47 CHAT: C_SendMessageManager.SendBtn -> ChatManager (chat ext ClientChatRequest) and the chat lines it receives.</summary>
    [Collection("UnityEngine")]
    public class ChatTests : SocialHost
    {
        C_SendMessageManager NewChatPanel(string text, int chargeRmb)
        {
            GmManager.Instants = null;
            Assert.True(JoinChat());
            Z_Player_Manager.getInstants().getPlayeInfo().setTotalChargeRMB(chargeRmb);
            GameObject go = new GameObject("Chat");
            C_SendMessageManager chat = go.AddComponent<C_SendMessageManager>();
            chat.m_input = new GameObject("in").AddComponent<UIInput>();
            chat.m_privateinput = new GameObject("pin").AddComponent<UIInput>();
            chat.m_selectpanelmanager = new GameObject("sel").AddComponent<C_SelectPanelManager>();
            chat.m_expresspaks = new GameObject("exp").AddComponent<C_ExpressPacks>();
            chat.m_sendlabel = new GameObject("sl").AddComponent<UISprite>();
            chat.m_refreshtimelabel = new GameObject("rt").AddComponent<UILabel>();
            chat.m_refreshbg = new GameObject("bg").AddComponent<UISprite>();
            chat.m_input.text = text;
            RunUntil(() => false, 5);
            return chat;
        }

        ReceivedRequest[] WorldMessages()
        {
            return Server.Requests.Where(r => r.Command == "ClientChatRequest" && r.Params.GetUtfString("RequestType") == "SendWorldMsg").ToArray();
        }

        static string Text(ISFSArray message, int i)
        {
            return Encoding.UTF8.GetString(message.GetByteArray(i).Bytes);
        }

        [Fact]
        public void AWorldLineGoesOutFilteredOnTheChatZoneAndComesBackAsAChatLine()
        {
            BootMainZone();
            NewChatPanel("hi " + SensitiveWord, 6).SendBtn();

            ReceivedRequest sent = WorldMessages().Single();
            Assert.Same(Chat, sent.Session);
            ISFSArray message = sent.Params.GetSFSArray("Message");
            Assert.Equal(Me, Text(message, 4));
            Assert.StartsWith("1hi ", Text(message, message.Size() - 1));
            Assert.DoesNotContain(SensitiveWord, Text(message, message.Size() - 1));

            int before = MessageManager.getInstants().GetMessages().Count;
            Push(Chat, "sendWorldMessage", Obj("u_id", "u200", "Name", "Lio", "Message", message));
            Assert.Equal(before + 1, MessageManager.getInstants().GetMessages().Count);
        }

        [Fact]
        public void WorldChatNeedsSixInTotalCharge()
        {
            BootMainZone();
            NewChatPanel("hi", 5).SendBtn();
            RunUntil(() => false, 5);
            Assert.Empty(WorldMessages());
        }

        [Fact]
        public void AMutedPlayerSendsNothing()
        {
            BootMainZone();
            C_SendMessageManager chat = NewChatPanel("hi", 6);
            Push(Chat, "updateUserLimit", Obj("userLimit", Arr(1, Me, 2, 0)));
            chat.SendBtn();
            RunUntil(() => false, 5);
            Assert.Empty(WorldMessages());
        }

        [Fact]
        public void ASecondWorldLineWithinTheCooldownIsRefused()
        {
            BootMainZone();
            C_SendMessageManager chat = NewChatPanel("one", 6);
            chat.SendBtn();
            chat.m_input.text = "two";
            RunUntil(() => false, 2);
            chat.SendBtn();
            Assert.Single(WorldMessages());
        }
    }
}
