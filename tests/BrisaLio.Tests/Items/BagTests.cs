/*
 * Both tests boot a character with a bag, enter the city, open the character panel through hall
 * button 7 and work the bag through its cells and buttons. Each action is followed by a check of
 * the request the client sent. The test then hand-builds the server's reply, feeds it back and
 * asserts on the player info, the owned items and the cell labels. The stages share one open
 * panel, so they must run in this order: each stage starts from the bag the previous reply left
 * behind.
 */
using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 25 BAG: the character panel's bag (SL_PackageManager.ShowWindow) uses an item from its tip
    /// (playerUseItem), sorts (updataPlayerInfo
    /// OrderplayerPackage), sells picked cells, part of a stack through its number picker (Z_PackSelectNumber; ShopEvent
    /// sellGoods) and opens locked boxes for diamonds (updataPlayerInfo unlockPacageWithDiamond) from its item cells.</summary>
    [Collection("UnityEngine")]
    public class BagTests : ItemsHost
    {
        /// <summary>
        /// These ids are the basic ids that both the tables and the bag entries refer to, so a
        /// cell's item is found in its table only while the two agree.
        /// </summary>
        const int Sword = 110101, Stone = 610001, Potion = 200101, ExpStone = 200201;

        [Fact]
        public void TheBagUsesSortsSellsAndOpensLockedBoxesFromItsCells()
        {
            BootWith = boot =>
            {
                // Hall button 7 must be opened here, or the HallButton(7) call below has no panel
                // to open.
                Basic(boot, 3, 30, 64, Opened(7));
                // Four items sit in the bag: a sword, one potion, three stones and two exp stones,
                // under the pids e1, p1, m1 and x1.
                Bag(boot, 4, 2, Equip(Sword, "e1"), Prop(Potion, "p1", 1), Prop(Stone, "m1", 3), Prop(ExpStone, "x1", 2));
            };
            // The potion gives stamina (effect 18), the exp stone experience (effect 1).
            Table("item", Rows(ItemRow(Stone, "Stone", 10), UseRow(Potion, "Potion", "18;5"), UseRow(ExpStone, "Exp stone", "1;30")));
            // The actorlv table gets a single level-1 row; its values are taken as they are.
            Table("actorlv", Rows(new object[] { 1, 100, "", "", 0, "", "" }));
            // The row is given as index/value pairs, and the 50 at index 11 is the sword's price
            // that comes back later in the sell request.
            Table("equipment", Rows(ItemKit.Row(EquipLayout, 0, Sword, 1, "Sword", 2, "Atlas_items_1;icon_" + Sword, 4, 1, 6, 1, 10, "0", 11, 50, 37, "0;3")));
            City();

            HallButton(7);
            SL_PackageManager bag = Object.FindObjectOfType<SL_MyRoleManager>().packageManager;

            // An item clicked opens its tip, whose use button uses one: not the potion while stamina is full.
            Click(Cell(bag, "p1"), null, 20);
            Click(Object.FindObjectOfType<Z_Tip_PopMonoManager>(), "m_usebtn");
            Assert.Equal("Stamina is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            // No playerUseItem request may appear: the full-stamina check refuses the potion on
            // the client side.
            Assert.Null(Sent("playerUseItem", null, 10));
            int exp = Info.getActorexp();
            Click(Cell(bag, "x1"), null, 20);
            Click(Object.FindObjectOfType<Z_Tip_PopMonoManager>(), "m_usebtn");
            ISFSObject use = Sent("playerUseItem").Params;
            Assert.Equal("x1", use.GetUtfString("propID"));
            // One exp stone is used per press of the use button.
            Assert.Equal(1, use.GetInt("num"));
            SFSObject used = new SFSObject();
            used.PutBool("result", true); used.PutUtfString("propID", "x1"); used.PutInt("effect", 1); used.PutInt("reward", 30); used.PutInt("basicID", ExpStone);
            // The reply's reward of 30 under effect 1 is what raises the experience below.
            Reply("playerUseItem", used);
            Assert.Equal(exp + 30, Info.getActorexp());
            // The stack of two drops to one once the server confirms the use.
            Assert.Equal(1, Owned("x1").num);
            Assert.Equal("1", Cell(bag, "x1").num_label.text);

            // Sorting: the server sends the package back in its new order.
            Click(bag, "sortBtn");
            Assert.Equal("quanbu", Sent("updataPlayerInfo", "OrderplayerPackage").Params.GetUtfString("selectName"));
            SFSObject sorted = Obj("OrderplayerPackage");
            sorted.PutSFSArray("data", ItemKit.Package(4, 2, Prop(Stone, "m1", 3), Prop(ExpStone, "x1", 1), Equip(Sword, "e1"), Prop(Potion, "p1", 1)));
            Reply("updataPlayerInfo", sorted);
            // The cells take the reply's order, not the bag's old one.
            Assert.Equal(new[] { "m1", "x1", "e1", "p1" }, bag.m_baoguoGoodsItemList.Take(4).Select(c => c.getPackMessage().m_PID).ToArray());

            // Quick sell: two of the three stones (picked in the stack's number picker) and the sword are sold for their
            // prices.
            Click(bag, "fastSellBtn");
            Click(Cell(bag, "m1"));
            Z_PackSelectNumber picker = Object.FindObjectOfType<Z_PackSelectNumber>();
            // The picker starts at the whole stack of 3; one press of subBtn brings it to 2.
            Assert.Equal("3", picker.number_input.text);
            Click(picker, "subBtn");
            Click(picker, "okBtn");
            // The cell now shows the one stone left after selling 2 of 3, in red markup.
            Assert.Equal("[ff0000]1[-]", Cell(bag, "m1").num_label.text);
            Click(Cell(bag, "e1"));
            Click(bag, "fastSellBtn");
            Z_Tip_SellSecond confirm = Object.FindObjectOfType<Z_Tip_SellSecond>();
            // The price is 2 × 10 for the stones plus 50 for the sword, which gives 70.
            Assert.Equal("70", confirm.price_label.text);
            Click(confirm, "okBtn");
            ISFSArray sold = Sent("ShopEvent", "sellGoods").Params.GetSFSArray("itemArray");
            // Each entry reads pid;count;price, in the order the cells were picked.
            Assert.Equal(new[] { "m1;2;20", "e1;1;50" }, new[] { sold.GetUtfString(0), sold.GetUtfString(1) });
            SFSObject r = Obj("sellGoods");
            r.PutInt("result", 1); r.PutSFSArray("itemArray", sold); r.PutSFSArray("soulIdArray", new SFSArray());
            Reply("ShopEvent", r);
            // Gold takes the sale's total of 70.
            Assert.Equal(70, Info.getActorgold());
            Assert.Null(Owned("e1"));
            Assert.Equal(1, Owned("m1").num);
            // With e1 gone the cells close up, and the fourth now holds the empty-cell pid "-1".
            Assert.Equal(new[] { "m1", "x1", "p1", "-1" }, bag.m_baoguoGoodsItemList.Take(4).Select(c => c.getPackMessage().m_PID).ToArray());

            // The second locked box opens the boxes up to it for diamonds, once confirmed.
            SL_BaoguoGoodsItem[] locked = bag.m_baoguoGoodsItemList.Where(c => c.getPackMessage().m_packbox.boxState == -1).ToArray();
            Assert.Equal(2, locked.Length);
            Click(locked[1]);
            Click(Object.FindObjectOfType<Z_Tip_SellSecond>(), "okBtn");
            // A single box is asked for, because the first locked box opens on its timer.
            Assert.Equal(1, Sent("updataPlayerInfo", "unlockPacageWithDiamond").Params.GetInt("num"));
            SFSObject opened = Obj("unlockPacageWithDiamond");
            opened.PutInt("reslut", 1); opened.PutInt("num", 1); opened.PutInt("diamond", 20);
            Reply("updataPlayerInfo", opened);
            // Diamonds take the reply's value of 20 as it stands.
            Assert.Equal(20, Info.getActordiamond());
            // The unlocked count goes up by one to 5, and exactly one visible locked cell remains.
            Assert.Equal(5, Z_Player_Manager.getInstants().getPlayer_PackageInfo().getUnlockPackageCount());
            Assert.Single(bag.m_baoguoGoodsItemList.Where(c => c.gameObject.activeSelf && c.getPackMessage().m_packbox.boxState == -1));
        }

        [Fact]
        public void TheServersRefusalsUseAndOpenNothing()
        {
            // The boot gives the character one exp stone and 30 diamonds, which the refusal must
            // leave as they are.
            BootWith = boot => { Basic(boot, 3, 30, 64, Opened(7)); Bag(boot, 2, 2, Prop(ExpStone, "x1", 1)); };
            Table("item", Rows(UseRow(ExpStone, "Exp stone", "1;30")));
            City();
            HallButton(7);
            SL_PackageManager bag = Object.FindObjectOfType<SL_MyRoleManager>().packageManager;

            Click(Cell(bag, "x1"), null, 20);
            Click(Object.FindObjectOfType<Z_Tip_PopMonoManager>(), "m_usebtn");
            Assert.Equal("x1", Sent("playerUseItem").Params.GetUtfString("propID"));
            SFSObject used = new SFSObject();
            // Even with a reward in it, a reply whose result is false must change nothing.
            used.PutBool("result", false); used.PutUtfString("propID", "x1"); used.PutInt("effect", 1); used.PutInt("reward", 30);
            Reply("playerUseItem", used);
            // The stone is not taken away on refusal.
            Assert.Equal(1, Owned("x1").num);
            Assert.Equal("1", Cell(bag, "x1").num_label.text);

            // The second locked box (the first opens on its timer).
            Click(bag.m_baoguoGoodsItemList.Last(c => c.gameObject.activeSelf && c.getPackMessage().m_packbox.boxState == -1));
            Click(Object.FindObjectOfType<Z_Tip_SellSecond>(), "okBtn");
            Assert.NotNull(Sent("updataPlayerInfo", "unlockPacageWithDiamond"));
            SFSObject opened = Obj("unlockPacageWithDiamond");
            // A reslut of 0 is a refusal: both locked boxes stay and the diamonds stay at 30.
            opened.PutInt("reslut", 0); opened.PutInt("num", 1); opened.PutInt("diamond", 0);
            Reply("updataPlayerInfo", opened);
            Assert.Equal(30, Info.getActordiamond());
            Assert.Equal(2, bag.m_baoguoGoodsItemList.Count(c => c.gameObject.activeSelf && c.getPackMessage().m_packbox.boxState == -1));
        }

        /// <summary>
        /// Builds an item row from index/value pairs; index 12 holds the use effect as
        /// effect;amount, so "1;30" is effect 1 with an amount of 30.
        /// </summary>
        static object[] UseRow(int id, string name, string effect)
        {
            return ItemKit.Row(ItemLayout, 0, id, 1, name, 3, "Atlas_items_1;icon_" + id, 12, effect, 13, 99);
        }

        /// <summary>
        /// Finds the first cell that holds an item with this pid; cells with no pack message are
        /// skipped. First throws if no cell matches.
        /// </summary>
        static SL_BaoguoGoodsItem Cell(SL_PackageManager bag, string pid)
        {
            return bag.m_baoguoGoodsItemList.First(c => c.getPackMessage() != null && c.getPackMessage().m_PID == pid);
        }
    }
}
