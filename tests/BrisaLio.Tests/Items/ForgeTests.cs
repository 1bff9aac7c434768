using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 31 FORGE: the workshop (Hall_Func_Btn04, UI/ForgePanel) forges a tempering plate from the Job_production
    /// recipe it picks (Z_DuanZao_MT_AY.DaZaoBtn -> duanzao duanzao), then its temper tab puts the plate on a sword
    /// (Z_CuiHuo_Manager.DaZaoBtn -> duanzao MoTie). Its legendary-set button (Z_DuanZaoNew_Manager.FuncBtn03, Z_DuanZao_ShenQi)
    /// forges a set's piece from the old piece in the bag (Z_DuanZaoChuanChengTip -> duanzao chuancheng). The GongFang workshop
    /// (UI/GongFang, Hall_Func_Btn02, reached from a synthesis quest's tracker) lists a part's recipes and synthesizes one
    /// (OnClickHeCheng -> PlayerStateDiagram hechengcailiao).</summary>
    [Collection("UnityEngine")]
    public class ForgeTests : ItemsHost
    {
        const int Stone = 610001, Sword = 110101;

        [Fact]
        public void APlateForgedFromItsRecipeTempersASword()
        {
            // Gold 500; the workshop (4) open.
            BootWith = boot => { Basic(boot, 1, 500, 64, Opened(4)); Bag(boot, 6, 0, Prop(Stone, "m1", 3), Equip(Sword, "e1")); };
            Plates(Stone);
            Table("equipment", Rows(EquipRow(Sword, "Sword", part: 0)));
            City();

            HallButton(4);
            C_LianQiMonoManager workshop = Object.FindObjectOfType<C_LianQiMonoManager>();
            Z_DuanZao_MT_AY forge = workshop.duanzao_manager.motie_aoyi;
            Assert.Equal(3, forge.table.transform.childCount);

            // The Star plate, shown first, needs 5 stones: three are not enough.
            Click(forge, "MinddleInfo/DownInfo/FuncBtn");
            Assert.Equal("[3caefe]Stone[-] is short", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("duanzao", "duanzao", 10));

            Click(forge.table.transform, "MoTieItem00");
            Assert.Equal("[ffffff]100[-]", forge.cost_label.text);
            Click(forge, "MinddleInfo/DownInfo/FuncBtn");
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
            Click(workshop, "basePanel/CuiHuoBtn");
            Z_CuiHuo_Manager temper = workshop.m_cuohuomanager;
            Click(temper.left_info, "DownInfo/DaZao");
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

        const int OldHelm = 130101, Helm = 130201, OldSword = 110201, Legend = 110301;

        /// <summary>The workshop's legendary-set button, then the set, clicked: the set's info panel. Gold 500; the workshop
        /// (4) open; the bag holds these.</summary>
        Z_DuanZao_ShenQi_Info LegendarySet(params SFSArray[] bag)
        {
            BootWith = boot =>
            {
                Basic(boot, 1, 500, 64, Opened(4));
                Bag(boot, 6, 0, bag);
            };
            // The tempering plates' recipes and one legendary set (71, level 10, rank 3) of two pieces, each forged from its
            // old piece (its enhancement carried over) and two stones for 100 gold.
            Table("item", Rows(ItemRow(Stone, "Stone"), PlateRow(Plate1, "Iron plate", 10), PlateRow(Plate2, "Steel plate", 20), PlateRow(Plate3, "Star plate", 30)));
            Table("equipment", Rows(EquipRow(OldHelm, "Old helm", part: 0), EquipRow(Helm, "Star helm", part: 0, rank: 3, level: 10),
                EquipRow(OldSword, "Old sword"), EquipRow(Legend, "Star sword", rank: 3, level: 10)));
            string set = "71;Star set;10;3;0;icon_set71";
            Table("Job_production", Rows(new object[] { 1, Helm, OldHelm + ";1;" + Stone + ";2", "", 100, set, "", 0, "" },
                new object[] { 2, Legend, OldSword + ";1;" + Stone + ";2", "", 100, set, "", 0, "" }, Recipe(3, Plate1, Stone, 2), Recipe(4, Plate2, Stone, 2), Recipe(5, Plate3, Stone, 5)));
            City();

            HallButton(4);
            Z_DuanZaoNew_Manager forge = Object.FindObjectOfType<C_LianQiMonoManager>().duanzao_manager;
            Click(forge, "funcBtn03");
            Z_DuanZao_ShenQi shenqi = forge.shenqi;
            Click(shenqi.shenqi_tao.tao_table.transform, "TaoItem00/item0");
            return shenqi.shenqi_info;
        }

        [Fact]
        public void ALegendaryPieceIsForgedFromTheOldOneInTheBag()
        {
            // The old helm is worn, the old sword +2.
            Table("strengthen", Strengthen(2));
            Z_DuanZao_ShenQi_Info info = LegendarySet(Equip(OldHelm, "e1", e => e.Is_Equiped = 1), Equip(OldSword, "e2", 2), Prop(Stone, "m1", 3));
            Assert.Equal(2, info.equip_table.transform.childCount);

            // The helm, shown first, would take the worn old helm: refused.
            Click(info, "dazao_bg_sp");
            Assert.Equal("Take it off first", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("duanzao", "chuancheng", 10));

            // The sword takes the old sword from the bag, once confirmed.
            Click(info.equip_table.transform, "TaoInfo01");
            Assert.Equal("[ffffff]100[-]", info.cost02_label.text);
            Assert.Equal("[ff3c3c][ff3c3c]Star sword[-][-]", info.equip_mono_manager.equip_name.text);
            Click(info, "dazao_bg_sp");
            Click(Object.FindObjectOfType<Z_DuanZaoChuanChengTip>(), "ok_btn_go");
            ISFSObject p = Sent("duanzao", "chuancheng").Params;
            Assert.Equal(Legend, p.GetInt("job_pro_id"));
            Assert.Equal("e2", p.GetUtfString("chuancheng_equip_pid"));

            // The server gives the old sword's place to the legendary one, its enhancement carried over.
            SFSObject r = Obj("chuancheng");
            r.PutInt("result", 1); r.PutInt("have_gold", 400);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 1)));
            r.PutSFSArray("itemlist", List(Equip(Legend, "e2", 2)));
            Reply("duanzao", r);
            Assert.Equal(Legend, Owned("e2").basicID);
            Assert.Equal(2, EquipOf("e2").EnhancedLevel);
            Assert.Equal(400, Info.getActorgold());
            Assert.Equal(1, Owned("m1").num);
            Z_DuanZao_Doing doing = Object.FindObjectOfType<Z_DuanZao_Doing>();
            RunUntil(() => doing.title_label.text == "Forged", 300);
            Assert.Equal("Forged", doing.title_label.text);
        }

        [Fact]
        public void APieceWhoseOldPieceIsNotInTheBagAsksForItAfterAPieceWhoseOldOneIsWorn()
        {
            Z_DuanZao_ShenQi_Info info = LegendarySet(Equip(OldHelm, "e1", e => e.Is_Equiped = 1), Prop(Stone, "m1", 3));
            // The helm, shown first, would take the worn old helm; the sword's old sword is not in the bag.
            Click(info.equip_table.transform, "TaoInfo01");
            Click(info, "dazao_bg_sp");
            Assert.EndsWith("Old sword[-] is short", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("duanzao", "chuancheng", 10));
        }

        [Fact]
        public void TheGongFangWorkshopSynthesizesARecipe()
        {
            const int Blade = 110201, Spear = 110202, Axe = 110203;
            // Gold 500, level 10; the main quest asks for a synthesis (condition sort 10, the workshop 7), at 0 of 1.
            BootWith = boot =>
            {
                boot.AddRow("Questlist", Player.QuestTests.Quest(100010, "q1", "q1_o", 10, "7", "1", 9, 101, "0", "1;30"));
                Player.QuestTests.Character(boot, new object[] { 1, 500, 5, 10 }, new[] { Player.QuestTests.Mine(100010, 1, 0) }, new SFSArray[0]);
                Bag(boot, 6, 0, Prop(Stone, "m1", 3));
            };
            // The map levels (no star odds added), then three weapon recipes (level 1, 5, 20; the player is 10) and a helm's;
            // the Blade takes 2 stones, the Spear 5.
            Table("Map_level", Rows(ItemKit.Row("iifsififf", 0, 1, 3, "0;0;0;0;0")));
            Table("item", Rows(ItemRow(Stone, "Stone")));
            Table("equipment", Rows(EquipRow(Blade, "Blade", part: 0), EquipRow(Spear, "Spear", part: 0), EquipRow(Axe, "Axe", part: 0), EquipRow(130101, "Helm", part: 1)));
            Table("Job_production", Rows(Synthesis(1, Axe, 2, 20), Synthesis(2, Spear, 5, 5), Synthesis(3, Blade, 2, 1), Synthesis(4, 130101, 2, 1)));
            City();

            // The hall's workshop button stays closed (Z_Player_Function): the quest tracker walks the player to it.
            Click(Hall.m_zhutask, "xunluBtn");
            Assert.True(RunUntil(() => Object.FindObjectOfType<SL_StateDiagram_GongFangManager>() != null, 100));
            SL_StateDiagram_GongFangManager gongfang = Object.FindObjectOfType<SL_StateDiagram_GongFangManager>();
            SL_StateDiagram_GongFangHeChengManager hecheng = gongfang.m_cHeChengManager;
            Assert.Equal(new[] { Blade, Spear, Axe }, gongfang.m_listProduction.Select(o => o.GetComponent<SL_StateDiagram_GongFangHeChengItem>().m_cProduction.getM_nID()));
            Assert.True(gongfang.m_listProduction[2].GetComponent<SL_StateDiagram_GongFangHeChengItem>().m_labelNeedLv.gameObject.activeSelf);
            Assert.Equal("50%", hecheng.m_tranStar.Find("Star1/Label_GaiLv").GetComponent<UILabel>().text);

            // The Spear's 5 stones are more than the bag holds: no synthesis button.
            Click(gongfang.m_tranDragPanel, "HeChengItem01");
            Assert.Equal("Too few materials", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(hecheng.m_objHeChengButton.activeSelf);

            Click(gongfang.m_tranDragPanel, "HeChengItem00");
            Assert.Equal("[00ff00]3/2[-]", hecheng.m_objCaiLiao1.transform.Find("Btn_Item/Label_Count").GetComponent<UILabel>().text);
            Click(hecheng.m_objHeChengButton.transform);
            ISFSObject p = Sent("PlayerStateDiagram").Params;
            Assert.Equal("hechengcailiao", p.GetUtfString("Method"));
            Assert.Equal(Blade, p.GetSFSObject("Data").GetInt("id"));

            // The server makes the Blade (one star) and gives back the stones left.
            SFSArray made = Wrap(Equip(Blade, "e9"));
            made.AddInt(1); made.AddSFSArray(Prop(Stone, "m1", 1));
            Reply("PlayerStateDiagram", Obj("Method", "hechengcailiao", "bSuccess", true, "id", Blade, "star", 0, "idrongji", 0, "ItemObject", made));
            Assert.True(RunUntil(() => !SL_StateDiagram_GongFangHeChengManager.s_bPlayHechengProcess, 300));
            Assert.Equal(Blade, Owned("e9").basicID);
            Assert.Equal(1, Owned("m1").num);
            Assert.Equal(400, Info.getActorgold());
            Assert.True(hecheng.m_tranStar.Find("Star1/Sprite_Star").gameObject.activeSelf);
            Assert.Equal("[ff0000]1/2[-]", hecheng.m_objCaiLiao1.transform.Find("Btn_Item/Label_Count").GetComponent<UILabel>().text);
            Assert.False(hecheng.m_objHeChengButton.activeSelf);

            // While the star plays the workshop stays open; at its end the Blade's tip opens, and once that is closed so is
            // the workshop.
            Click(gongfang, "closeBtn");
            Assert.NotEqual(100000f, gongfang.transform.localPosition.x);
            Assert.True(RunUntil(() => Object.FindObjectOfType<Z_Tip_PopEquipMainManager>() != null && !Z_Tip_Manager.getInstants().IsStartTipPopEquipInfo, 300));
            Z_Tip_PopEquipMainManager tip = Object.FindObjectOfType<Z_Tip_PopEquipMainManager>();
            Assert.Equal("[3caefe][3caefe]Blade[-][-]", tip.this_equip_popmanager.equip_name.text);
            Click(tip, "thisback_btn_go");
            Click(gongfang, "closeBtn");
            Assert.Equal(100000f, gongfang.transform.localPosition.x);
        }

        [Fact]
        public void AFullBagRefusesTheForging()
        {
            BootWith = boot => { Basic(boot, 1, 500, 64, Opened(4)); Bag(boot, 6, 0, Prop(Stone, "m1", 3)); };
            Plates(Stone);
            City();
            HallButton(4);
            Z_DuanZao_MT_AY forge = Object.FindObjectOfType<C_LianQiMonoManager>().duanzao_manager.motie_aoyi;
            Click(forge.table.transform, "MoTieItem00");
            Click(forge, "MinddleInfo/DownInfo/FuncBtn");
            Assert.Equal(Plate1, Sent("duanzao", "duanzao").Params.GetInt("job_pro_id"));
            SFSObject r = Obj("duanzao");
            r.PutInt("result", 3);
            Reply("duanzao", r);
            Assert.Equal("The bag is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(3, Owned("m1").num);
            Assert.Equal(500, Info.getActorgold());
        }

        /// <summary>A synthesis recipe: stones and 100 gold, star odds 50/20/10/10/10%, needing that level.</summary>
        static object[] Synthesis(int id, int product, int stones, int level)
        {
            return new object[] { id, product, Stone + ";" + stones, "1;0.5;2;0.2;3;0.1;4;0.1;5;0.1", 100, "0", "5", level, "" };
        }
    }
}
