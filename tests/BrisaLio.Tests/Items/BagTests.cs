using Sfs2X.Entities.Data;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    // Job 25 BAG: unlocking boxes with diamonds (SL_BaoguoGoodsItem.OpenNumsLockedPack -> unlockPacageWithDiamond) -> ext
    // updataPlayerInfo -> handleupdataPlayerInfo; using a bag item (SL_BaoguoGoodsItem -> NetworkManager.updataUseItemInfo) -> ext playerUseItem -> HandleUseItemInfo.
    [Collection("UnityEngine")]
    public class BagTests : ItemsHost
    {
        SFSObject Used(bool result)
        {
            SFSObject r = new SFSObject();
            r.PutBool("result", result);
            r.PutUtfString("propID", "p1");
            r.PutInt("effect", (int)itemVo.ItemEffectType.POWER_POINT);
            r.PutInt("reward", 5);
            r.PutInt("basicID", 200101);
            return r;
        }

        [Fact]
        public void UsingAStaminaPotionSendsItAndTheReplyAddsStaminaAndSpendsOne()
        {
            BootMainZone();
            PropTable(200101);
            Player_PackageInfo bag = Bag(4, Prop(200101, "p1", 3));
            float power = Z_Player_Manager.getInstants().getPlayeInfo().getPower();

            NetworkManager.getInstants().updataUseItemInfo("p1", 1);
            ISFSObject p = Sent("playerUseItem").Params;
            Assert.Equal("p1", p.GetUtfString("propID"));
            Assert.Equal(1, p.GetInt("num"));

            Reply("playerUseItem", Used(true));
            Assert.Equal(power + 5, Z_Player_Manager.getInstants().getPlayeInfo().getPower());
            Assert.Equal(2, Owned("p1").num);
            Assert.True(bag.isItemInPackage("p1", Z_Player_Manager.getInstants()));
        }

        [Fact]
        public void TheLastOneUsedLeavesTheBagAndARefusalSpendsNothing()
        {
            BootMainZone();
            PropTable(200101);
            Player_PackageInfo bag = Bag(4, Prop(200101, "p1", 1));

            Reply("playerUseItem", Used(false));
            Assert.Equal(1, Owned("p1").num);

            Reply("playerUseItem", Used(true));
            Assert.Null(Owned("p1"));
            Assert.False(bag.isItemInPackage("p1", Z_Player_Manager.getInstants()));
        }
    
        SFSObject Unlocked(int result)
        {
            SFSObject r = Obj("unlockPacageWithDiamond");
            r.PutInt("reslut", result); r.PutInt("num", 2); r.PutInt("diamond", 80);
            return r;
        }

        [Fact]
        public void UnlockingBoxesWithDiamondsIsSentAndTheReplyOpensThemAndSetsTheDiamonds()
        {
            BootMainZone();
            Player_PackageInfo bag = Bag(2, 3);
            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(100);

            NetworkManager.getInstants().unlockPacageWithDiamond(2);
            Assert.Equal(2, Sent("updataPlayerInfo", "unlockPacageWithDiamond").Params.GetInt("num"));

            Reply("updataPlayerInfo", Unlocked(1));
            Assert.Equal(80, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal(1, bag.getlockedPackageCount());
            Assert.Equal(4, bag.getUnlockPackageCount());
        }

        [Fact]
        public void ARefusedUnlockOpensNothingAndCostsNothing()
        {
            BootMainZone();
            Player_PackageInfo bag = Bag(2, 3);
            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(100);
            Reply("updataPlayerInfo", Unlocked(0));
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal(3, bag.getlockedPackageCount());
        }
    }
}
