using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 31 FORGE: the workshop (Hall_Func_Btn04, UI/ForgePanel) forges a tempering plate from the Job_production
    /// recipe it picks (Z_DuanZao_MT_AY.DaZaoBtn -> duanzao duanzao), then its temper tab puts the plate on a sword
    /// (Z_CuiHuo_Manager.DaZaoBtn -> duanzao MoTie).</summary>
    [Collection("UnityEngine")]
    public class ForgeTests : ItemsHost
    {
        const int Stone = 610001, Plate1 = 920005, Plate2 = 920006, Plate3 = 920007, Sword = 110101;

        [Fact]
        public void APlateForgedFromItsRecipeTempersASword()
        {
            // Gold 500; the workshop (4) open.
            BootWith = boot => Basic(boot, 1, 500, 64, Opened(4));
            City();
            // Three tempering plates (stuff type 20) for equipment up to level 10, 20, 30; each recipe asks for stones and
            // 100 gold, the third for 5 stones.
            Table("item", Rows(ItemRow(Stone, "Stone"), PlateRow(Plate1, "Iron plate", 10), PlateRow(Plate2, "Steel plate", 20), PlateRow(Plate3, "Star plate", 30)));
            Table("Job_production", Rows(Recipe(1, Plate1, 2), Recipe(2, Plate2, 2), Recipe(3, Plate3, 5)));
            Table("equipment", Rows(EquipRow(Sword, "Sword", part: 0)));
            Package(6, 0, Prop(Stone, "m1", 3), Equip(Sword, "e1"));
            Text("cailiaobuzu", " is short");

            HallButton(4);
            C_LianQiMonoManager workshop = Object.FindObjectOfType<C_LianQiMonoManager>();
            Z_DuanZao_MT_AY forge = workshop.duanzao_manager.motie_aoyi;
            Assert.Equal(3, forge.table.transform.childCount);

            // The Star plate, shown first, needs 5 stones: three are not enough.
            Click(forge, "dazao_bg_sp");
            Assert.Equal("[3caefe]Stone[-] is short", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("duanzao", "duanzao", 10));

            Click(forge.table.transform, "MoTieItem00");
            Assert.Equal("[ffffff]100[-]", forge.cost_label.text);
            Click(forge, "dazao_bg_sp");
            Assert.Equal(Plate1, Sent("duanzao", "duanzao").Params.GetInt("job_pro_id"));
            SFSObject r = Obj("duanzao");
            r.PutInt("result", 1); r.PutInt("have_gold", 400);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 1)));
            r.PutSFSArray("itemlist", List(Prop(Plate1, "t1", 1)));
            Reply("duanzao", r);
            Assert.Equal(400, Info.getActorgold());
            Assert.Equal(1, Owned("m1").num);
            Assert.Equal(1, Owned("t1").num);

            // The temper tab lists the sword (level 5): the Iron plate, now in the bag, goes on it.
            Click(workshop, "cuihuoTab");
            Z_CuiHuo_Manager temper = workshop.m_cuohuomanager;
            Click(temper.left_info, "dazao_go");
            ISFSObject p = Sent("duanzao", "MoTie").Params;
            Assert.Equal("e1", p.GetUtfString("equip_pid"));
            Assert.Equal(Plate1, p.GetInt("motie_item_id"));
            SFSObject t = Obj("MoTie");
            t.PutInt("result", 1);
            t.PutSFSArray("usedCailiao", List(Prop(Plate1, "t1", 0)));
            t.PutSFSArray("change_io", Wrap(Equip(Sword, "e1", e => e.motie_item_id = Plate1)));
            Reply("duanzao", t);
            Assert.Equal(Plate1, EquipOf("e1").motie_item_id);
            Assert.Null(Owned("t1"));
            // The temper tab shows the plate's bonus for a weapon (the third number of its effect).
            Assert.EndsWith(":+20", temper.left_info.up_info.tie_pian_label.text);
        }

[Fact]
        public void AFullBagRefusesTheForging()
        {
            BootWith = boot => Basic(boot, 1, 500);
            City();
            Table("item", Rows(ItemRow(Stone, "Stone")));
            Package(6, 0, Prop(Stone, "m1", 3));
            Text("baoguokongjianbuzu", "The bag is full");
            SFSObject r = Obj("duanzao");
            r.PutInt("result", 3);
            Reply("duanzao", r);
            Assert.Equal("The bag is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(3, Owned("m1").num);
            Assert.Equal(500, Info.getActorgold());
        }

                static object[] Recipe(int id, int product, int stones)
        {
            return new object[] { id, product, Stone + ";" + stones, "", 100, "", "", 0, "" };
        }
    }
}
