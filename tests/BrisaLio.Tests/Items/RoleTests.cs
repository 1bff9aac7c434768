using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 26 ROLE: the character panel (Hall_Func_Btn07/08, UI/MyRole): its empty weapon slot (SL_Wuqi.OnClick)
    /// opens the bag's equipment page, which refuses a double-clicked weapon above the hero's level (SL_BaoguoGoodsItem.WareEquip)
    /// and puts on one from its tip (Z_Tip_PopEquipMonoManager.OnClickEquip -> SL_RightPanelManager.PutDragGoodsItem ->
    /// setPlayerPackage equipItem -> PlayerEquip): the slot shows it and the attributes count its strength; dragged from
    /// its slot onto the bag, it comes off (setPlayerPackage Unequip) and back into the bag.</summary>
    [Collection("UnityEngine")]
    public class RoleTests : ItemsHost
    {
        const int Sword = 110101, Greatsword = 110103;

        [Fact]
        public void AWeaponEquippedFromItsTipIsWornAndCountsInTheAttributes()
        {
            BootWith = boot =>
            {
                Basic(boot, 64, Opened(7));
                Bag(boot, 6, 0, Equip(Greatsword, "e3", e => e.str = 10), Equip(Sword, "e1", e => e.str = 10));
            };
            // Two weapons (part 0), the Greatsword for level 10; each piece adds 10 strength.
            Table("equipment", Rows(EquipRow(Sword, "Sword", part: 0, level: 1), EquipRow(Greatsword, "Greatsword", part: 0, level: 10)));
            City();

            HallButton(7);
            SL_MyRoleManager role = Object.FindObjectOfType<SL_MyRoleManager>();
            UILabel strength = role.m_objAttributePanel.GetComponent<SL_AttributeInfoManager>().m_labelLiDao1;
            string before = strength.text;

            // From the attribute page, the empty weapon slot opens the bag at its equipment page; a double click there
            // would put the Greatsword on, but the hero's level is too low.
            Transform slot = role.m_objBaseEquip.transform.Find("wuqi");
            Click(role.funcBtns_manager, "shuxing");
            Assert.True(role.m_objAttributePanel.activeSelf);
            Click(slot);
            Assert.True(role.packageManager.gameObject.activeSelf);
            Assert.False(role.m_objAttributePanel.activeSelf);
            UICamera.Click(Cell(role, "e3").gameObject);
            Click(Cell(role, "e3"));
            Assert.Equal("Level too low", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("setPlayerPackage", "equipItem", 10));

            // A single click opens the Sword's tip (once the double-click wait is over), whose Equip button puts it on.
            Click(Cell(role, "e1"), null, 15);
            Z_Tip_PopEquipMonoManager tip = Object.FindObjectOfType<Z_Tip_PopEquipMainManager>().this_equip_popmanager;
            Assert.Contains("Sword", tip.equip_name.text);
            Click(tip, "buttons_tran/m_equipbtn");
            Assert.Equal("e1", Sent("setPlayerPackage", "equipItem").Params.GetUtfString("pid"));
            SFSObject r = Obj("equipItem");
            r.PutBool("m_result", true); r.PutInt("m_index", 0); r.PutSFSArray("data", Wrap(Equip(Sword, "e1", e => e.str = 10)));
            Reply("PlayerEquip", r, "setPlayerPackage");

            Assert.Equal("e1", Info.getEquip()[0]);
            Assert.Equal("icon_" + Sword, slot.Find("Pos/Sprite").GetComponent<UISprite>().spriteName);
            Assert.Equal(int.Parse(before) + 10, int.Parse(strength.text));
            Assert.DoesNotContain(role.packageManager.m_baoguoGoodsItemList, c => c.getPackMessage() != null && c.getPackMessage().m_PID == "e1");

            // Held for a few frames, the worn Sword's icon follows the pointer; dropped over the bag (right of the
            // panel), it comes off (SL_Wuqi.OnPress -> handleBaoguoItems -> setPlayerPackage Unequip).
            UICamera.Press(slot.gameObject);
            RunUntil(() => false, 8);
            Input.mousePosition = new Vector3(900, 320, 0);
            RunUntil(() => false, 3);
            UICamera.Release(role.packageManager.gameObject);
            Assert.Equal("e1", Sent("setPlayerPackage", "Unequip").Params.GetUtfString("TopackPID"));
            SFSObject off = Obj("Unequip");
            off.PutBool("m_result", true);
            Reply("PlayerEquip", off, "setPlayerPackage");

            Assert.Equal("", Info.getEquip()[0]);
            Assert.Null(slot.Find("Pos/Sprite").GetComponent<UISprite>().spriteName);
            Assert.Contains(role.packageManager.m_baoguoGoodsItemList, c => c.getPackMessage() != null && c.getPackMessage().m_PID == "e1");
            Assert.Equal(before, strength.text);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception") || l.Contains("ui_chars didn't have"));
        }

        static SL_BaoguoGoodsItem Cell(SL_MyRoleManager role, string pid)
        {
            return role.packageManager.m_baoguoGoodsItemList.First(c => c.getPackMessage() != null && c.getPackMessage().m_PID == pid);
        }
    }
}
