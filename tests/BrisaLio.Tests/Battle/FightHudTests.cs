using System.Collections;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>FIGHTHUD: a quick-use item slot of the fight HUD (Z_FightUI_EquipItemButton): a click uses one item
    /// (ext playerUseItem on the main zone outside a battle-zone fight) and starts the slot's cooldown, during which
    /// clicks do nothing.</summary>
    [Collection("UnityEngine")]
    public class FightHudTests : BattleHost
    {
        static Z_FightUI_EquipItemButton Slot()
        {
            // The slot prefab's widgets, found by Init under these paths.
            GameObject go = new GameObject("item_btn");
            GameObject anim = Child(go, "cd_ani_go");
            anim.AddComponent<Animation>();
            GameObject scale = Child(anim, "scale_go");
            Child(scale, "item_icon").AddComponent<UISprite>();
            Child(scale, "Label").AddComponent<UILabel>();
            Child(scale, "cd_num").AddComponent<UILabel>();
            Child(scale, "cool").AddComponent<UISprite>();
            return go.AddComponent<Z_FightUI_EquipItemButton>();
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        [Fact]
        public void UsingAQuickItemSendsTheUseAndBlocksTheSlotUntilItsCooldownEnds()
        {
            BootPlayer();
            ConnectMainZone();
            Z_Item_data scroll = new Z_Item_data();
            scroll.setID(930001);
            scroll.setEffect("9;100");
            scroll.setResource("Atlas_items_1;scroll");
            Z_Item_data_Control.getInstants().item_data_list = new ArrayList { scroll };

            Z_FightUI_EquipItemButton slot = Slot();
            slot.Init("930001;p77");
            slot.item_num = 3;
            int mark = Log.Count;

            slot.OnClick();
            var sent = Sent(Main, "playerUseItem");
            Assert.NotNull(sent);
            Assert.Equal(930001, sent.Params.GetInt("basicID"));
            Assert.Equal("p77", sent.Params.GetUtfString("propID"));
            Assert.Equal(1, sent.Params.GetInt("num"));
            Assert.Equal(2, slot.item_num);
            Assert.True(slot.isCD);

            slot.OnClick();
            RunUntil(() => false, 5);
            Assert.Equal(2, slot.item_num);
            Assert.Single(Server.Requests.FindAll(r => r.Command == "playerUseItem"));
            Assert.Equal("", ExceptionsSince(mark));
        }
    }
}
