using System.Linq;
using System.Text;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 45 MAIL: the hall's social button, the mail tab (C_MailManager), a mail's attachment taken
    /// (C_ShowDetail.ReciveButton), a send refused and one sent with gold (C_SendMailManager.SendButton); ext playermail,
    /// cmd playerMail, chat-zone playerFriendInfo (the receiver's name).</summary>
    [Collection("UnityEngine")]
    public class MailTests : SocialHost
    {
        // One mail as PlayerMail.getData reads it: ids, names, title, content bytes, money, items, cost, type,
        // read flag, time, shown time, total charge, pay money.
        static SFSArray Mail(string id, string title, int gold, int readFlag)
        {
            return Arr(id, Me, "Lio", "u200", "Brisa", title, new ByteArray(Encoding.UTF8.GetBytes("hello " + title)),
                gold, Arr(0), 100, 1, readFlag, 10, "3600", 0, "0");
        }

        [Fact]
        public void TheInboxListsTheMailsAndTakingAnAttachmentCreditsItsGold()
        {
            // The mailbox the login asks for.
            SFSArray box = Arr(2, Mail("m1", "Old news", 0, 1), Mail("m2", "Gift", 50, 0));
            City(d =>
            {
                Server.SetExtensionHandler("playermail", r => { if (r.Params.GetUtfString("method") == "getPlayerMail") r.Session.SendExtensionResponse("playerMail",
                    Obj("method", "getPlayerMail", "maxMailSize", 30, "mailData", box, "sendMessageID", r.Params.GetInt("sendMessageID"))); });
                PlayerData(d, Gold, 40);
            });

            Click(Hall.UpTableGo.transform, "Hall_Func_Btn17");
            GameObject social = Hall.ComMainBg_tran.Find("SocialPanel").gameObject;
            Click(social.transform, "mailTab");
            Transform mail = social.transform.Find("MailPanel/m_showmailmanager");
            RunUntil(() => false, 20);
            Assert.Equal("2/30", mail.Find("m_maillistmanager/m_showcountlabel").GetComponent<UILabel>().text);
            // The unread mail with gold comes first; opening it tells the server it was read.
            Transform first = mail.Find("m_maillistmanager/m_paks/pack0");
            Assert.Equal("Gift", first.GetComponent<C_MailPack>().m_title.text);
            Click(first, "");
            Assert.Equal("Gift", mail.Find("m_showdetail/m_title").GetComponent<UILabel>().text);
            Assert.Equal("m2", Sent("playermail", "HasRead").Params.GetUtfString("mail_id"));

            Click(mail, "m_showdetail/m_recivebtn");
            Reply("playermail", "playerMail", Obj("method", "recieveItem", "mail_id", "m2", "m_result", 0, "mailItemList", Arr(0)), "recieveItem");
            Assert.Equal(90, Info.getActorgold());
            Assert.False(mail.Find("m_showdetail/m_recivebtn").gameObject.activeSelf);

            // Mail carrying more gold than the player holds is refused before it goes out.
            Click(social.transform, "MailPanel/sendTab");
            Transform send = social.transform.Find("MailPanel/m_sendmailmanager");
            send.Find("m_reciveinput").GetComponent<UIInput>().text = "Brisa";
            send.Find("m_titleinput").GetComponent<UIInput>().text = "Hi";
            send.Find("m_goldinput").GetComponent<UIInput>().text = "100";
            int requests = Server.Requests.Count;
            Click(send, "sendBtn");
            Assert.Equal("Not enough gold", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.DoesNotContain(Server.Requests.Skip(requests), r => r.Command == "playermail" || r.Command == "playerFriendInfo");

            // With gold it holds, the mail goes to the player the server finds by name; the gold goes with the server's yes.
            send.Find("m_goldinput").GetComponent<UIInput>().text = "20";
            Click(send, "sendBtn");
            Assert.Equal("Brisa", Sent("playerFriendInfo").Params.GetUtfString("f_id"));
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "verifyIfExist", "verifyResult", true, "f_id", "u500"));
            Assert.Equal("u500", Sent("playermail", "SendMail").Params.GetUtfString("toUID"));
            Assert.Equal(90, Info.getActorgold());
            Reply("playermail", "playerMail", Obj("method", "SendMail", "m_result", 0), "SendMail");
            Assert.Equal(70, Info.getActorgold());
        }

        [Fact]
        public void AFullMailboxAtTheOtherEndKeepsTheMailAndItsGold()
        {
            City(d => PlayerData(d, Gold, 40));
            Click(Hall.UpTableGo.transform, "Hall_Func_Btn17");
            Transform social = Hall.ComMainBg_tran.Find("SocialPanel");
            Click(social, "mailTab");
            Click(social, "MailPanel/sendTab");
            Transform send = social.Find("MailPanel/m_sendmailmanager");
            send.Find("m_reciveinput").GetComponent<UIInput>().text = "Brisa";
            send.Find("m_titleinput").GetComponent<UIInput>().text = "Hi";
            send.Find("m_goldinput").GetComponent<UIInput>().text = "20";
            Click(send, "sendBtn");
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "verifyIfExist", "verifyResult", true, "f_id", "u200"));
            Assert.Equal("u200", Sent("playermail", "SendMail").Params.GetUtfString("toUID"));
            // The mail carries the time it was written, in seconds since 1970 (its twelfth field after the id).
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.InRange(Sent("playermail", "SendMail").Params.GetSFSArray("MailData").GetSFSArray(0).GetInt(12), now - 60, now);

            Reply("playermail", "playerMail", Obj("method", "SendMail", "m_result", 3), "SendMail");
            Assert.Equal("Their mailbox is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(40, Info.getActorgold());
            Assert.Equal("20", send.Find("m_goldinput").GetComponent<UIInput>().text);
        }
    }
}
