using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 26 ROLE: the character panel (Hall_Func_Btn07/08, UI/MyRole): its empty weapon slot (SL_Wuqi.OnClick)
    /// opens the bag's equipment page, which puts on a weapon double-clicked in it (SL_BaoguoGoodsItem.WareEquip ->
    /// SL_RightPanelManager.PutDragGoodsItem -> setPlayerPackage equipItem -> PlayerEquip): the slot shows it and the
    /// attributes count its strength.</summary>
    [Collection("UnityEngine")]
    public class RoleTests : ItemsHost
    {
        const int Sword = 110101, Greatsword = 110103;

        [Fact]
        public void AWeaponDoubleClickedInTheBagIsWornAndCountsInTheAttributes()
        {
            BootWith = boot => Basic(boot, 64, Opened(7));
            City();
            // Two weapons (part 0), the Greatsword for level 10; each piece adds 10 strength.
            Table("equipment", Rows(EquipRow(Sword, "Sword", part: 0, level: 1), EquipRow(Greatsword, "Greatsword", part: 0, level: 10)));
            Package(6, 0, Equip(Greatsword, "e3", e => e.str = 10), Equip(Sword, "e1", e => e.str = 10));
            Text("equiplevelnotmatched", "Level too low");

            HallButton(7);
            SL_MyRoleManager role = Object.FindObjectOfType<SL_MyRoleManager>();
            UILabel strength = role.m_objAttributePanel.GetComponent<SL_AttributeInfoManager>().m_labelLiDao1;
            string before = strength.text;

            // From the attribute page, the empty weapon slot opens the bag at its equipment page, whose pieces a double
            // click puts on.
            Transform slot = role.m_objBaseEquip.transform.Find("wuqi");
            Click(role.funcBtns_manager, "shuxing");
            Assert.True(role.m_objAttributePanel.activeSelf);
            Click(slot);
            Assert.True(role.packageManager.gameObject.activeSelf);
            Assert.False(role.m_objAttributePanel.activeSelf);
            DoubleClick(role, "e3");
            Assert.Equal("Level too low", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("setPlayerPackage", "equipItem", 10));

            DoubleClick(role, "e1");
            Assert.Equal("e1", Sent("setPlayerPackage", "equipItem").Params.GetUtfString("pid"));
            SFSObject r = Obj("equipItem");
            r.PutBool("m_result", true); r.PutInt("m_index", 0); r.PutSFSArray("data", Wrap(Equip(Sword, "e1", e => e.str = 10)));
            Reply("PlayerEquip", r, "setPlayerPackage");

            Assert.Equal("e1", Info.getEquip()[0]);
            Assert.Equal("icon_" + Sword, slot.Find("Pos/Sprite").GetComponent<UISprite>().spriteName);
            Assert.Equal(int.Parse(before) + 10, int.Parse(strength.text));
            Assert.DoesNotContain(role.packageManager.m_baoguoGoodsItemList, c => c.getPackMessage() != null && c.getPackMessage().m_PID == "e1");
        }

        void DoubleClick(SL_MyRoleManager role, string pid)
        {
            SL_BaoguoGoodsItem cell = role.packageManager.m_baoguoGoodsItemList.First(c => c.getPackMessage() != null && c.getPackMessage().m_PID == pid);
            UICamera.Click(cell.gameObject);
            Click(cell);
        }
    }
}
