using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 46 FRIEND: the hall's social button, the friend tab (C_FriendMonoManager) listing, the add dialog
    /// (C_AddFriendMonoManager), a friend's private line and message, the hall's friend-request notice and its accept
    /// (refused while the list is full); chat-zone ext playerFriendInfo, ClientChatRequest SendPrivateMsg.</summary>
    [Collection("UnityEngine")]
    public class FriendTests : SocialHost
    {
        // A friend as Friend.getData reads it: uid, name, type, status (1 online), exp, level, ..., profession, server,
        // offline time, sex.
        static SFSArray Friend(string uid, string name, int online)
        {
            return Arr(uid, name, 0, online, 0, 30, "", "", "", "", 0, 0, 1, "s1", 0, 1);
        }

        [Fact]
        public void TheFriendTabListsFriendsAddsOneByNameAndOpensAPrivateLine()
        {
            City();
            Click(Hall.UpTableGo.transform, "Hall_Func_Btn17");
            Transform friends = Hall.ComMainBg_tran.Find("SocialPanel/m_friendmanager");
            Assert.Same(Chat, Sent("playerFriendInfo").Session);
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "getFriendList", "maxFrendSize", 50, "onlineNumbers", 1,
                "friendList", Arr(2, Friend("u200", "Lio2", 0), Friend("u300", "Mia", 1), 0, 0, 0, 0)));
            RunUntil(() => false, 20);
            // The online friend is listed first and shown in the info panel.
            Assert.Equal("Mia", friends.Find("m_packparent/friend0").GetComponent<C_SimpFriend>().m_usernamelabel.text);
            Assert.Equal("Lio2", friends.Find("m_packparent/friend1").GetComponent<C_SimpFriend>().m_usernamelabel.text);
            Assert.Equal("1/2", friends.Find("m_num").GetComponent<UILabel>().text);
            Assert.Equal("Mia", friends.Find("m_friendinfo/m_namelabel").GetComponent<UILabel>().text);

            // An empty name is refused on the spot; a name the server knows gets a friend request.
            Click(friends, "m_addbtn");
            int requests = Server.Requests.Count;
            Click(friends, "m_addfriendmanager/applyBtn");
            Assert.Equal("Enter a name", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(requests, Server.Requests.Count);
            friends.Find("m_addfriendmanager/m_nameinput").GetComponent<UIInput>().text = "Kai";
            Click(friends, "m_addfriendmanager/applyBtn");
            Assert.Equal("Kai", Sent("playerFriendInfo").Params.GetUtfString("f_id"));
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "verifyIfExist", "verifyResult", true, "f_id", "u400"));
            Assert.True(RunUntil(() => Sent("playerFriendInfo").Params.GetUtfString("method") == "applyMessage", 20));
            Assert.Equal("u400", Sent("playerFriendInfo").Params.GetUtfString("f_id"));
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "applyMessage", "f_id", "u400", "callBack", true, "result", 0));
            Assert.True(RunUntil(() => !friends.Find("m_addfriendmanager").gameObject.activeSelf, 20));
            Assert.True(Z_Player_Manager.getInstants().getFriendManager().CheckUserId("u400"));

            // The selected friend's private line opens the chat on that friend, and a line goes to her.
            Click(friends, "m_friendinfo/m_siliaobtn");
            C_SendMessageManager line = Hall.chat_manager.m_sendmessmanager;
            Assert.Equal("Mia", line.m_usernamelabel.text);
            Assert.True(line.m_privateinput.gameObject.activeSelf);
            line.m_privateinput.text = "see you";
            Click(line, "sendBtn");
            ISFSObject said = Sent("ClientChatRequest").Params;
            Assert.Equal("SendPrivateMsg", said.GetUtfString("RequestType"));
            Assert.Equal("u300", said.GetUtfString("reciver"));
        }

        [Fact]
        public void TheHallsFriendRequestNoticeListsTheRequestsAndAnAcceptedOneBecomesAFriendUnlessTheListIsFull()
        {
            City();
            // Two players ask to be the player's friends (FriendManager.getData: no friends, two unanswered requests).
            SFSArray requests = Arr(0, 2, "u500", "Kai", 0, "hi", 0L, "u600", "Ana", 0, "hello", 0L, 0, 0, 0);
            Push(Chat, "playerFriendInfo", Obj("method", "applyMessage", "f_id", "u500", "callBack", false, "friendInfo", requests));
            Transform notice = Hall.up_info_label.sb_other.transform;
            Assert.True(RunUntil(() => notice.gameObject.activeInHierarchy, 100));
            Click(notice, "func_btn_go");
            Transform rows = Hall.m_messagelistmanager.m_showpaks.transform;
            Assert.True(RunUntil(() => rows.GetComponentsInChildren<C_MessPack>().Length == 2, 20));
            C_MessPack kai = rows.GetComponentsInChildren<C_MessPack>().Single(r => r.m_name.text == "Kai");
            C_MessPack ana = rows.GetComponentsInChildren<C_MessPack>().Single(r => r.m_name.text == "Ana");

            // Kai's accept is refused: the player's list is full.
            Click(kai, "m_agree");
            ISFSObject add = Sent("playerFriendInfo", "addFriend").Params;
            Assert.Equal("u500", add.GetUtfString("f_id"));
            Assert.True(add.GetBool("agree"));
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "addFriend", "f_id", "u500", "agree", true, "f_name", "Kai", "result", 1), "addFriend");
            Assert.Equal("Your friend list is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(Z_Player_Manager.getInstants().getFriendManager().CheckUserId("u500"));

            Click(ana, "m_agree");
            Assert.Equal("u600", Sent("playerFriendInfo", "addFriend").Params.GetUtfString("f_id"));
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "addFriend", "f_id", "u600", "agree", true, "f_name", "Ana", "result", 0), "addFriend");
            Assert.Equal("You and Ana are now friends", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.True(Z_Player_Manager.getInstants().getFriendManager().CheckUserId("u600"));
        }

        [Fact]
        public void AfterANoticeThatARequestWasAcceptedTheHallsNoticeOfNewRequestsShowsItsButton()
        {
            City();
            // Kai accepted the player's request (handled 3): the hall's notice tells it, with no button.
            Push(Chat, "playerFriendInfo", Obj("method", "applyMessage", "f_id", "u500", "callBack", false,
                "friendInfo", Arr(0, 1, "u500", "Kai", 3, "hi", 0L, 0, 0, 0)));
            Transform notice = Hall.up_info_label.sb_other.transform;
            Assert.True(RunUntil(() => notice.gameObject.activeInHierarchy, 100));
            Assert.False(notice.Find("func_btn_go").gameObject.activeSelf);

            // Then Ana asks to be the player's friend: the notice offers its button to view the two messages.
            Push(Chat, "playerFriendInfo", Obj("method", "applyMessage", "f_id", "u600", "callBack", false,
                "friendInfo", Arr(0, 2, "u500", "Kai", 3, "hi", 0L, "u600", "Ana", 0, "hello", 0L, 0, 0, 0)));
            Assert.True(RunUntil(() => notice.Find("func_btn_go").gameObject.activeSelf, 100));
        }
    }
}
