using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 46 FRIEND: NetworkManager.sendPlayerFriendInfo (chat ext playerFriendInfo) and handlePlayerFriendInfo.</summary>
    [Collection("UnityEngine")]
    public class FriendTests : SocialHost
    {
        // A friend as Friend.getData reads it.
        static SFSArray Friend(string uid, string name)
        {
            return Arr(uid, name, 0, 1, 0, 30, "", "", "", "", 0, 0, 1, "s1", 0, 1);
        }

        [Fact]
        public void TheFriendListComesOverTheChatZoneAndNamesAFriend()
        {
            BootMainZone();
            Assert.True(JoinChat());
            NetworkManager.getInstants().sendPlayerFriendInfo("getFriendList");
            Assert.Same(Chat, Sent("playerFriendInfo").Session);
            Assert.Equal("getFriendList", Sent("playerFriendInfo").Params.GetUtfString("method"));

            SFSArray list = Arr(1, Friend("u200", "Lio"), 0, 7, 3, 2);
            Reply("playerFriendInfo", "playerFriendInfo", Obj("method", "getFriendList", "friendList", list, "maxFrendSize", 50));

            FriendManager friends = Z_Player_Manager.getInstants().getFriendManager();
            Assert.Equal(50, friends.m_maxcount);
            Assert.Equal("u200", ((Friend)friends.getFriends()[0]).getU_id());
            Assert.Equal(2, friends.verifyUID("Lio"));
        }

        [Fact]
        public void FriendRequestsBeforeTheChatZoneLoggedInAreDropped()
        {
            BootMainZone();
            NetworkManager.getInstants().sendPlayerFriendInfo("getFriendList");
            RunUntil(() => false, 10);
            Assert.False(Received("playerFriendInfo"));
        }

        [Fact]
        public void OnlyAnAcceptedAddWithoutRefusalCodeRecordsTheFriend()
        {
            BootMainZone();
            Assert.True(JoinChat());
            FriendManager friends = Z_Player_Manager.getInstants().getFriendManager();

            Push(Chat, "playerFriendInfo", Obj("method", "addFriend", "f_id", "u301", "agree", true, "f_name", "A", "result", 1));
            Assert.False(friends.CheckUserId("u301"));

            Push(Chat, "playerFriendInfo", Obj("method", "addFriend", "f_id", "u302", "agree", true, "f_name", "B", "result", 0));
            Assert.True(friends.CheckUserId("u302"));
        }
    }
}
