using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 33 REALM: altar click -> sendJingJieInfo (ext playerJingJieInfo) -> HandlePlayerJingjieInfo.
    [Collection("UnityEngine")]
    public class RealmTests : ItemsHost
    {
        Z_Jingjie_Manager Realm(params int[] keng)
        {
            SFSArray a = new SFSArray();
            a.AddInt(6);
            for (int i = 1; i <= 6; i++) { a.AddInt(i); a.AddInt(0); a.AddInt(0); }
            a.AddInt(1);
            for (int i = 0; i < 12; i++) a.AddInt(i < keng.Length ? keng[i] : -1);
            Z_Jingjie_Manager m = Z_Player_Manager.getInstants().getJingjieManager();
            m.GetData(a, 0);
            return m;
        }

        [Fact]
        public void AnAltarClickIsSentAndTheReplyPutsTheStoneInItsSlotAndSetsTheGold()
        {
            BootMainZone();
            Z_Jingjie_Manager realm = Realm();
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(5000);

            NetworkManager.getInstants().sendJingJieInfo("innerButtonClick", 0, null);
            Assert.Equal(0, Sent("playerJingJieInfo", "innerButtonClick").Params.GetInt("randCount"));

            SFSObject r = Obj("innerButtonClick");
            r.PutInt("result", 1); r.PutInt("actorGold", 4200); r.PutInt("actorDiamond", 9);
            r.PutInt("netButton", 2); r.PutInt("kengIndex", 3); r.PutInt("hunId", 1);
            Reply("playerJingJieInfo", r);

            Assert.Equal(4200, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
            Assert.Equal(1, realm.kengArr[3]);
            Assert.Equal(2, realm.CanTouchHunButton);
        }

        [Fact]
        public void AbsorbingEmptiesTheSlotNamedByTheLastTwoDigitsAndFeedsThatStone()
        {
            BootMainZone();
            Z_Jingjie_Manager realm = Realm(-1, -1, -1, -1, -1, 2);

            SFSObject r = Obj("outterButtonClick");
            r.PutInt("result", 1); r.PutInt("buttonID", 105);
            Reply("playerJingJieInfo", r);

            Assert.Equal(-1, realm.kengArr[5]);
            Assert.Equal(1, realm.jingyuans[1].getOnnum());
            Assert.Equal(0, realm.jingyuans[0].getOnnum());
        }

        [Fact]
        public void AFailedExtractionKeepsGoldAndSlots()
        {
            BootMainZone();
            Z_Jingjie_Manager realm = Realm();
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(5000);
            SFSObject r = Obj("innerButtonClick");
            r.PutInt("result", 0);
            Reply("playerJingJieInfo", r);
            Assert.Equal(5000, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
            Assert.All(realm.kengArr, k => Assert.Equal(-1, k));
        }
    }
}
