using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 30 INHERIT: the workshop's inheritance tab (C_QiangHuaJiChengManager) moves a weapon's enhancement to
    /// another as the chuancheng tables say, for the diamonds chuancheng_xiaohao asks (setPlayerPackage chuancheng ->
    /// PlayerEquip).</summary>
    [Collection("UnityEngine")]
    public class InheritTests : ItemsHost
    {
        const int Sword = 110101, Blade = 110102;

        [Fact]
        public void TheWorkshopMovesAWeaponsEnhancementToAnotherForDiamonds()
        {
            Inheritance();
            City();
            C_QiangHuaJiChengManager inherit = Tab();
            Transform list = inherit.m_jichengequips.m_table.transform;

            // Only the +8 Sword can pass its enhancement on; the Blade is its one target.
            Click(inherit, "m_fatherbtn");
            Assert.Single(list.GetComponentsInChildren<C_Forge_Pack>());
            Click(RowOf(list, Sword));
            Click(inherit, "m_sonbtn");
            Click(RowOf(list, Blade));
            Assert.Equal(4, inherit.m_jichenginfo.m_sonlv);
            Assert.Equal("10", inherit.m_jichenginfo.m_xiaohao_value.text);

            // Keeping the whole +8 needs a moonlight box, and the bag has none.
            Click(inherit, "wusunBtn");
            Assert.Equal("No moonlight box in the bag", Z_Tip_Manager.getInstants().ShowTipLabelText);

            Click(inherit, "m_zhuanyi_bg");
            Click(Object.FindObjectOfType<C_AffirmManager>(), "okBtn");
            ISFSObject p = Sent("setPlayerPackage", "chuancheng").Params;
            Assert.Equal("e1", p.GetUtfString("source_id"));
            Assert.Equal("e2", p.GetUtfString("destination_id"));
            Assert.False(p.GetBool("useBaohe"));

            SFSObject r = Obj("chuancheng");
            r.PutInt("result", 1); r.PutInt("actordiamond", 90);
            r.PutSFSArray("destSfs", Wrap(Equip(Blade, "e2", 4)));
            r.PutSFSArray("sourceSfs", Wrap(Equip(Sword, "e1", 0)));
            r.PutSFSArray("usedCailiao", List());
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.Equal(4, EquipOf("e2").EnhancedLevel);
            Assert.Equal(0, EquipOf("e1").EnhancedLevel);
            Assert.Equal(90, Info.getActordiamond());
            Assert.True(RunUntil(() => inherit.m_result.activeSelf, 300));
        }

        [Fact]
        public void ARefusedInheritanceKeepsBothLevels()
        {
            Inheritance();
            City();
            C_QiangHuaJiChengManager inherit = Tab();
            Transform list = inherit.m_jichengequips.m_table.transform;
            Click(inherit, "m_fatherbtn");
            Click(RowOf(list, Sword));
            Click(inherit, "m_sonbtn");
            Click(RowOf(list, Blade));
            Click(inherit, "m_zhuanyi_bg");
            Click(Object.FindObjectOfType<C_AffirmManager>(), "okBtn");
            Assert.NotNull(Sent("setPlayerPackage", "chuancheng"));
            SFSObject r = Obj("chuancheng");
            r.PutInt("result", 3);
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.Equal("Cannot inherit", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(8, EquipOf("e1").EnhancedLevel);
            Assert.Equal(0, EquipOf("e2").EnhancedLevel);
            Assert.Equal(100, Info.getActordiamond());
        }

        /// <summary>100 diamonds, the bag (7) and enhance (other 3) functions open, a +8 Sword and a Blade in the bag. Rank 1 to
        /// rank 1, up to 5 levels apart: a +8 source gives +4 (zhuan_7..15 = 3..11); +4 on a level-5 rank-1 target costs 10
        /// diamonds.</summary>
        void Inheritance()
        {
            BootWith = boot => { Basic(boot, 3, 100, 64, Opened(7, 18 + 3)); Bag(boot, 6, 0, Equip(Sword, "e1", 8), Equip(Blade, "e2")); };
            Table("equipment", Rows(EquipRow(Sword, "Sword"), EquipRow(Blade, "Blade")));
            Table("strengthen", Strengthen(8));
            Table("chuancheng", Rows(new object[] { "1;1", 5, 3, 4, 5, 6, 7, 8, 9, 10, 11, 0, 0 }));
            Table("chuancheng_xiaohao", Rows(ItemKit.Row("18i", 0, 5, 1, 1, 5, 10, 6, 10)));
        }

        /// <summary>The enhance workshop's inheritance tab, opened from the character panel.</summary>
        C_QiangHuaJiChengManager Tab()
        {
            HallButton(7);
            Click(Object.FindObjectOfType<SL_MyRoleManager>(), "qianghua_btn");
            Click(C_StrengthenPanlManager.getInstance(), "jichengBtn");
            return C_StrengthenPanlManager.getInstance().m_jichengmanager;
        }
    }
}
