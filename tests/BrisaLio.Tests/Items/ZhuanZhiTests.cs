using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 36 ZHUANZHI: the character panel's breakthrough button -> UI/ZhuanZhiPanel (Z_ZhuanZhiUI_Manager); spare
    // equipment (UI/ZhuanZhi/TupoItem) refined, then the breakthrough -> ext tupo Tilian / Tupo -> HandleTupo.
    [Collection("UnityEngine")]
    public class ZhuanZhiTests : GrowthHost
    {
        const int Sword = 110101, Blade = 110102;

        /// <summary>Tier 1: 100 progress, equipment of level 1 up, each rank-1 piece gives 20; 500 gold. 600 gold held.</summary>
        static void Tiers(Sfs2X.StandIn.SfsBootData b)
        {
            b.SetTable("tupo", Table(new object[] { 1, 1, 0, 100, 1, "0;20;30", "5;10", "900;5", "1;500" },
                new object[] { 2, 1, 0, 200, 1, "0;20;30", "5;10", "900;8", "1;800" }));
            Basic(b, 1, 600);
            Opened(b, 7);
        }

        /// <summary>The breakthrough screen, opened from the character panel.</summary>
        Z_ZhuanZhiUI_Manager Furnace() => CharacterScreen<Z_ZhuanZhiUI_Manager>("UI/DownFuncBtns/ZhuanZhi_btn", "ZhuanZhiPanel");

        [Fact]
        public void PickedEquipmentIsRefinedIntoProgressAndAFullBarBreaksThroughToTheNextTier()
        {
            BootWith = b =>
            {
                Tiers(b);
                b.SetPart(G_BaseTabelHandler.equipment_table, "Equip_List_Data_First", ItemKit.Rows(ItemKit.EquipRow(Sword, "Sword"), ItemKit.EquipRow(Blade, "Blade")));
                ItemKit.Bag(b, 6, 0, ItemKit.Equip(Sword, "e1"), ItemKit.Equip(Blade, "e2"));
            };
            City();
            Z_ZhuanZhiUI_Manager furnace = Furnace();
            Click(furnace, "toJinduBtn");
            Assert.Equal("0/100", furnace.jindu_label.text);
            Z_ZhuanZhiUI_Item[] items = furnace.item_table_tran.GetComponentsInChildren<Z_ZhuanZhiUI_Item>();
            Assert.Equal(2, items.Length);

            // Nothing picked: refused before anything is sent.
            Click(furnace, "func_btn_go");
            Assert.Equal("Pick at least one piece", Z_Tip_Manager.getInstants().ShowTipLabelText);

            foreach (Z_ZhuanZhiUI_Item item in items) Click(item);
            Assert.Equal("0[00ff00](+40)[-]/100", furnace.jindu_label.text);
            Click(furnace, "func_btn_go");
            ISFSArray refined = Sent("tupo", "Tilian").Params.GetSFSArray("io_pid_list");
            Assert.Equal(new[] { "e1", "e2" }, Enumerable.Range(0, refined.Size()).Select(refined.GetUtfString).OrderBy(p => p));
            Reply("tupo", Obj("method", "Tilian", "result", 1, "tupo_exp", 100, "io_pid_list", refined));
            Assert.Null(ItemKit.Owned("e1"));
            Assert.Equal("100/100", furnace.jindu_label.text);
            Assert.Equal("500", furnace.tupo_cost_label.text);
            Assert.Equal("wz_tupo", furnace.func_btn_wz_sp.spriteName);

            Click(furnace, "func_btn_go");
            Assert.NotNull(Sent("tupo", "Tupo"));
            Reply("tupo", Obj("method", "Tupo", "result", 1, "gold", 100, "zhuanzhi_num", 1, "zhuanzhi_exp", 0));
            Assert.Equal(1, Info.getZhuanzhi_num());
            Assert.Equal(100, Info.getActorgold());
            Assert.Equal("0/200", furnace.jindu_label.text);   // tier 2 is next
        }

        [Fact]
        public void ABreakthroughTheServerRefusesKeepsTheTier()
        {
            // The bar is full (zhuanzhi_con_index, BasicData 107).
            BootWith = b => { Tiers(b); Basic(b, 107, 100); };
            City();
            Z_ZhuanZhiUI_Manager furnace = Furnace();
            Click(furnace, "toJinduBtn");
            Click(furnace, "func_btn_go");
            Assert.NotNull(Sent("tupo", "Tupo"));
            Reply("tupo", Obj("method", "Tupo", "result", 2));
            Assert.Equal(0, Info.getZhuanzhi_num());
            Assert.Equal("Not enough progress", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal("100/100", furnace.jindu_label.text);
            Assert.Equal(600, Info.getActorgold());
        }
    }
}
