using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 27 ENHANCE: the forge panel (Hall_Func_Btn04, UI/ForgePanel) lists the equipment on its strengthen tab
    /// (C_ForgeMonoManager); a weapon's tip sends it to the enhance workshop (QiangHuaButton -> C_StrengthenPanlManager),
    /// which enhances it with the stones the strengthen table asks for (C_StrengthenManager.qianghua -> setPlayerPackage
    /// RequestEnhanceEquip -> PlayerEquip -> FinishStreagth). A row dragged onto the tab's equipment slot is enhanced by the
    /// tab's own button (StreagthButon; the reply polled by RefreshRecive). C_EnhancedManager is opened by nothing and sends nothing.</summary>
    [Collection("UnityEngine")]
    public class EnhanceTests : ItemsHost
    {
        const int Stone = 610001, Sword = 110101, Blade = 110102;

        [Fact]
        public void AWeaponPickedInTheWorkshopIsEnhancedWithItsStonesAndGold()
        {
            // Gold 500; the forge (4), enhance (other 3) functions open.
            BootWith = boot =>
            {
                Basic(boot, 1, 500, 64, Opened(4, 18 + 3));
                Bag(boot, 6, 0, Equip(Sword, "e1"), Equip(Blade, "e2", 3), Prop(Stone, "m1", 3));
            };
            Plates(Stone);
            Table("equipment", Rows(EquipRow(Sword, "Sword", step: Stone, qianghua: 100), EquipRow(Blade, "Blade", step: Stone, qianghua: 100)));
            Table("strengthen", Strengthen(4));
            City();

            // The forge panel's strengthen tab lists both weapons; the Blade's tip sends it to the workshop.
            HallButton(4);
            C_LianQiMonoManager forge = Object.FindObjectOfType<C_LianQiMonoManager>();
            Click(forge, "strengthTab");
            Transform packs = forge.m_forgemanager.m_rightmanger.m_equippacks.transform;
            Assert.NotNull(RowOf(packs, Sword));
            Click(RowOf(packs, Blade));
            Z_Tip_PopEquipMonoManager tip = Object.FindObjectOfType<Z_Tip_PopEquipMainManager>().this_equip_popmanager;
            Assert.Equal("[3caefe][3caefe]Blade[-][-]", tip.equip_name.text);
            Assert.False(Z_Tip_Manager.getInstants().IsStartTipPopEquipInfo);
            Click(tip, "buttons_tran/m_qianghuabtn");
            C_StrengthenManager workshop = C_StrengthenPanlManager.getInstance().m_strengthenmanager;
            Assert.True(workshop.gameObject.activeInHierarchy);
            Transform list = workshop.m_equips.m_table.transform;

            // The Blade at +3 needs ceil(1.6 * (1 + 0.5 * 3)) = 4 stones: three are refused.
            Assert.Equal("[ff0000]X4", workshop.m_qianghuashi_num.text);
            Click(C_StrengthenPanlManager.getInstance(), "qianghua");
            Assert.Equal("Not enough materials to enhance", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("setPlayerPackage", "RequestEnhanceEquip", 10));

            // The Sword at +0 needs 2 stones and 100 gold (qianghua 100 x the level-1 factor 1).
            Click(workshop, "zhuangbei0");
            Assert.Equal(2, list.childCount);
            Click(RowOf(list, Sword));
            Assert.Equal("[ffffff]-100[-]", workshop.m_strengthinfo.m_costlabel.text);
            Click(C_StrengthenPanlManager.getInstance(), "qianghua");
            ISFSObject p = Sent("setPlayerPackage", "RequestEnhanceEquip").Params;
            Assert.Equal("e1", p.GetUtfString("c_mainid"));
            Assert.Equal(Stone.ToString(), p.GetUtfString("c_cailiaopid"));

            SFSObject r = Obj("RequestEnhanceEquip");
            r.PutBool("m_Ehanceresult", true); r.PutInt("type", 0); r.PutInt("level", 1); r.PutInt("needGold", 100);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 1)));
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.Equal(1, EquipOf("e1").EnhancedLevel);
            Assert.Equal(400, Info.getActorgold());
            Assert.Equal(1, Owned("m1").num);
            Assert.Equal("[3caefe]Sword[-] is now +1", workshop.m_result.m_resultlabel.text);

            // The result closes on its button; the workshop shows the next level's cost (100 x 2).
            RunUntil(() => workshop.m_result.gameObject.activeSelf, 300);
            Click(workshop.m_result, "closeBtn");
            Assert.Equal("[ffffff]-200[-]", workshop.m_strengthinfo.m_costlabel.text);
            Assert.DoesNotContain(Log, l => l.Contains("ui_chars didn't have"));
        }

        [Fact]
        public void AWeaponDraggedIntoTheForgeSlotIsEnhancedByItsButtonAndThePanelClosesAfter()
        {
            // Gold 500, the Sword +1 and seven stones; the forge (4) open. The step to +2 takes
            // ceil(1.6 * 1.5) = 3 stones and 200 gold (100 x 2).
            BootWith = boot =>
            {
                Basic(boot, 1, 500, 64, Opened(4, 18 + 3));
                Bag(boot, 6, 0, Equip(Sword, "e1", 1), Prop(Stone, "m1", 7));
            };
            Plates(Stone);
            Table("equipment", Rows(EquipRow(Sword, "Sword", step: Stone, qianghua: 100)));
            Table("strengthen", Strengthen(4));
            City();

            // On the strengthen tab the Sword's row, once clicked (its tip closed), is dragged onto the equipment slot,
            // which takes the stones too; the forge's own button sends it.
            HallButton(4);
            C_LianQiMonoManager workshop = Object.FindObjectOfType<C_LianQiMonoManager>();
            Click(workshop, "strengthTab");
            C_ForgeMonoManager forge = workshop.m_forgemanager;
            Transform row = RowOf(forge.m_rightmanger.m_equippacks.transform, Sword);
            Click(row);
            Click(Object.FindObjectOfType<Z_Tip_PopEquipMainManager>(), "thisback_btn_go");
            UICamera.Press(row.gameObject);
            UICamera.Drag(new Vector2(-200, 0));
            UICamera.Release(forge.transform.Find("equipDrop").gameObject);
            Click(forge, "streagthBtn");
            Assert.Equal("e1", Sent("setPlayerPackage", "RequestEnhanceEquip").Params.GetUtfString("c_mainid"));

            // The reply reaches the forge panel: the Sword is +2 after its animation, and the panel closes again.
            SFSObject r = Obj("RequestEnhanceEquip");
            r.PutBool("m_Ehanceresult", true); r.PutInt("type", 0); r.PutInt("level", 2); r.PutInt("needGold", 200);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 4)));
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.True(RunUntil(() => EquipOf("e1").EnhancedLevel == 2, 300));
            Assert.Equal(300, Info.getActorgold());
            Click(workshop, "basePanel/ForgeHide");
            Assert.Equal(10000f, workshop.transform.localPosition.x);
        }
    }
}
