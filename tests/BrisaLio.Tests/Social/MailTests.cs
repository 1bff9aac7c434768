using System.Text;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 45 MAIL: NetworkManager.PlayerMail (ext playermail) and HandlePlayerMail.</summary>
    [Collection("UnityEngine")]
    public class MailTests : SocialHost
    {
        // One mail as PlayerMail.getData reads it: ids, names, title, content bytes, money, items, cost, type,
        // read flag, time, shown time, total charge, pay money.
        static SFSArray Mail(string id, int readFlag)
        {
            return Arr(Arr(id, Me, "me", "u200", "sender", "title", new ByteArray(Encoding.UTF8.GetBytes("hello")),
                50, Arr(0), 100, 1, readFlag, 10, "1h", 0, "0"));
        }

        [Fact]
        public void TheLoginMailRequestFillsTheMailboxAndCountsTheUnread()
        {
            BootMainZone();
            NetworkManager.getInstants().PlayerMail("getPlayerMail", Me);
            Assert.Equal(Me, Sent("playermail").Params.GetUtfString("u_id"));

            SFSArray mails = Arr(2);
            mails.AddSFSArray(Mail("m1", 0).GetSFSArray(0));
            mails.AddSFSArray(Mail("m2", 1).GetSFSArray(0));
            Reply("playermail", "playerMail", Obj("method", "getPlayerMail", "maxMailSize", 30, "mailData", mails));

            PlayerMailManager box = Z_Player_Manager.getInstants().getPlayer_mail_manager();
            Assert.Equal(30, box.m_maxcount);
            Assert.Equal(2, box.getPlayerMailList().Count);
            Assert.Equal("hello", ((PlayerMail)box.getPlayerMailList()[0]).getContent());
            Assert.Equal(1, box.HasNotReadCount);
        }

        [Fact]
        public void MailToAFriendGoesOutOnlyWhenThePlayerHasTheGoldItCarries()
        {
            BootMainZone();
            // The recipient is a friend (Friend.getData layout), so the send needs no name lookup on the server.
            Z_Player_Manager.getInstants().getFriendManager().getData(Arr(1, Arr("u200", "friend", 0, 1, 0, 30, "", "", "", "", 0, 0, 1, "s1", 0, 1), 0, 0, 0, 0), 0);
            C_SendMailManager send = NewSendPanel("friend", "title", "100");

            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(99);
            send.SendButton();
            RunUntil(() => false, 5);
            Assert.False(Received("playermail"));

            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(100);
            send.SendButton();
            ISFSObject sent = Sent("playermail").Params;
            Assert.Equal("SendMail", sent.GetUtfString("method"));
            Assert.Equal("u200", sent.GetUtfString("toUID"));
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void AFullMailboxAtTheOtherEndReleasesTheSendPanelWithAFailure()
        {
            BootMainZone();
            C_SendMailManager.g_recivesend = false;
            C_SendMailManager.g_result = true;
            NetworkManager.getInstants().PlayerMail("SendMail", Me, "u200", "", new SFSArray());
            Assert.Equal("u200", Sent("playermail").Params.GetUtfString("toUID"));
            Reply("playermail", "playerMail", Obj("method", "SendMail", "m_result", 3));
            Assert.True(C_SendMailManager.g_recivesend);
            Assert.False(C_SendMailManager.g_result);
        }

        static C_SendMailManager NewSendPanel(string to, string title, string gold)
        {
            GameObject go = new GameObject("SendMail");
            C_SendMailManager send = go.AddComponent<C_SendMailManager>();
            send.m_reciveinput = go.AddComponent<UIInput>();
            send.m_titleinput = new GameObject("t").AddComponent<UIInput>();
            send.m_textinput = new GameObject("x").AddComponent<UIInput>();
            send.m_goldinput = new GameObject("g").AddComponent<UIInput>();
            send.m_reciveinput.text = to;
            send.m_titleinput.text = title;
            send.m_textinput.text = "text";
            send.m_goldinput.text = gold;
            return send;
        }
    }
}
