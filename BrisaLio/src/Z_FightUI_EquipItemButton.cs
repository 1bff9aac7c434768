/*
 * A single fight item slot. Init caches its child widgets, then parses an id string of a basic id
 * and an optional prop id, loading the count, effect type, effect value and icon. SetItemNumLabel
 * shows a count or, for types 11 and 12, the remaining hp or sp percentage of the item object.
 * OnClick checks cooldown, count and the player's HP or SP, then sends a use request through
 * NetworkManager. Update runs the cooldown overlay, rebinds the slot when Const holds a different
 * item for its type group, and auto-uses types 11 and 12 at half HP or SP.
 */
using UnityEngine;
using System.Collections;

public class Z_FightUI_EquipItemButton : MonoBehaviour {

    private UnityEngine.Animation cd_anim;
    private UISprite item_icon;
    private UILabel item_num_label;
    private UILabel cd_label;
    private UISprite cd_sp;
    private Z_Item_data item_data;
    private int item_basic_id;
    private string item_pid;
    private float item_cd;
    /// <summary>
    /// Parsed from the item effect: [0] is the type and [1] is the value.
    /// </summary>
    private ArrayList item_effects;
    public int item_num = 0;
    private int my_item_type;
    private int my_item_value;
	private itemObject io;

    /// <summary>
    /// Cooldown in seconds after using a counted item.
    /// </summary>
    private float item_cd_max = 10;
	void Start () 
	{
	}

    public void Init(string m_item_basic_id, bool isResetCD = true)
    {
        // Child widgets are looked up by path once and then cached.
        if(item_icon == null)
        {
            item_icon = transform.FindChild("cd_ani_go/scale_go/item_icon").GetComponent<UISprite>();
        }
        if(item_num_label == null)
        {
            item_num_label = transform.FindChild("cd_ani_go/scale_go/Label").GetComponent<UILabel>();
        }
        if(cd_label == null)
        {
            cd_label = transform.FindChild("cd_ani_go/scale_go/cd_num").GetComponent<UILabel>();
        }
        if (cd_sp == null)
        {
             cd_sp = transform.FindChild("cd_ani_go/scale_go/cool").GetComponent<UISprite>();
        }
        if (cd_anim == null)
        {
            cd_anim = transform.FindChild("cd_ani_go").GetComponent<UnityEngine.Animation>();
        }
        // The count is reset before parsing, so a null, empty or "0" id leaves the slot with 0
        // items.
        item_num = 0;
        if (isResetCD)
        {
            item_cd = 0;
            isCD = false;
        }
        if (m_item_basic_id == null || m_item_basic_id.Equals(string.Empty) || m_item_basic_id.Equals("0"))
        {
        }else
        {
            // For a string built like "1001;abc", items[0] "1001" is the basic id and items[1]
            // "abc" is the prop id. With one part, item_pid is null, and OnClick later shows an
            // error tip instead of sending.
            string[] items = Z_Tools.SplitStringToArray(m_item_basic_id);
            if (!string.IsNullOrEmpty(items[0]))
            {
                item_basic_id = int.Parse(items[0]);
				if (items.Length == 2)
				{
					item_pid = items[1];
					io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(item_pid);
				}
				else
				{
					item_pid = null;
					io = null;
				}
                item_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(item_basic_id, Z_Player_Manager.getInstants());
                item_data = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
                item_effects = Z_Tools.createIntListFromString (item_data.getEffect());
                my_item_type = (int)item_effects[0];
                my_item_value = (int)item_effects[1];

                //暂存当前使用的道具的基础ID
                if (my_item_type == 7 || my_item_type == 11)
                {
                    // These Const ids are what UpdateThisItem compares against to rebind slots.
                    Const.equipItem_Effect07_basicID = item_basic_id;
                }else if (my_item_type == 8 || my_item_type == 12)
                {
                    Const.equipItem_Effect08_basicID = item_basic_id;
                }

                int rank = item_data.getRank();
                // The resource string splits into an atlas name, then a sprite name.
                string[] res = Z_Tools.SplitStringToArray(item_data.getResource());
                item_icon.atlas = Z_Tools.GetUIAtlasByName(res[0]);
                item_icon.spriteName = res[1];
                item_icon.enabled = true;

                // The cooldown overlay copies the icon in grey and draws at depth 100 above it.
                // Update drives its fillAmount.
                cd_sp.atlas = item_icon.atlas;
                cd_sp.spriteName = item_icon.spriteName;
                cd_sp.color = Color.gray;
                cd_sp.depth = 100;

            }
        }
        SetItemNumLabel();
    }

    public void SetItemNumLabel()
    {
        // For type 11 the label shows item.hp as a percentage of the effect value. For example, hp
        // 45 of 300 gives 15, drawn red because it is 30 or less. Integer division rounds down,
        // but any nonzero amount below 1% shows as 1.
        if (my_item_type == 11)
        {
            if (io != null)
            {
                int[] effects = Z_Tools.SplitStringToIntArray(this.item_data.getEffect());
                if (effects [0] == 11)
                {
                    Z_Item item = (Z_Item)io.Item;
                    int totalValue = effects [1];
                    int value = item.hp * 100 / totalValue;
                    if (value == 0 && item.hp > 0)
                    {
                        value = 1;
                    }
                    string color = "[00ff00]";
                    if (value <= 30)
                    {
                        color = "[ff0000]";
                    }
                    this.item_num_label.text = color + value + "%[-]";
                }
            }else
            {
                // With no item object the count is forced to 0, which dims the icon and blocks
                // use.
                item_num = 0;
                this.item_num_label.text = "[ff0000]0[-]";
            }
        }else if(my_item_type == 12)
        {
            if (io != null)
            {
                int[] effects = Z_Tools.SplitStringToIntArray(this.item_data.getEffect());
                if (effects [0] == 12)
                {
                    Z_Item item = (Z_Item)io.Item;
                    int totalValue = effects [1];
                    int value = item.sp * 100 / totalValue;
                    if (value == 0 && item.sp > 0)
                    {
                        value = 1;
                    }
                    string color = "[00ff00]";
                    if (value <= 30)
                    {
                        color = "[ff0000]";
                    }
                    this.item_num_label.text = color + value + "%[-]";
                }
            }else
            {
                item_num = 0;
                this.item_num_label.text = "[ff0000]0[-]";
            }
        }else
        {
            if (this.item_num == 0)
            {
                this.item_num_label.text = "[ff0000]0[-]";
            }else
            {
                this.item_num_label.text = this.item_num.ToString();
            }
        }

        // The icon is drawn half-transparent when nothing is left.
        if (item_num > 0)
        {
            item_icon.color = Color.white;
        }else
        {
            item_icon.color = new Color(1, 1, 1, 0.5f);
        }
    }

    public bool isCanUse()
    {
        if (!isCD && item_num > 0)
        {
            return true;
        }
        return false;
    }

    public void OnClick()
    {
        // Requires no cooldown, at least one item, and a living player.
        if (!isCD && item_num > 0 && Z_Player_Manager.getInstants().GetCurrentHp() > 0)
        {
            if (my_item_type == 7 || my_item_type == 11)
            {
                if (Z_Player_Manager.getInstants().GetCurrentHp() >= Z_Player_Manager.getInstants().GetMaxHp())
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xueliangyiman"), new Color(1, 1, 1, 1), 0f);
                    return;
                }
            }else if(my_item_type == 8 || my_item_type == 12)
            {
                if (Z_Player_Manager.getInstants().GetCurrentSp () >= Z_Player_Manager.getInstants().GetMaxSp ())
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiliangyiman"), new Color(1, 1, 1, 1), 0f);
                    return;
                }
            }else if (my_item_type == 9)
            {
            }
        
            int ope_type = 0;
            int ope_value = 0;
            // Types 11 and 12 get no cooldown and no count decrement. They send the missing
            // amount, for example max HP 1000 and current 600 sends 400. Other types start a 10 s
            // cooldown and decrement locally before sending with value 0.
            if (my_item_type == 11 || my_item_type == 12)
            {
                this.item_cd = 0f;
                ope_type = 1;
                if (my_item_type == 11)
                {
                    guide_is_hulu_use = true;
                    ope_value = (int)(Z_Player_Manager.getInstants().GetMaxHp() - Z_Player_Manager.getInstants().GetCurrentHp());
                }else if(my_item_type == 12)
                {
                    ope_value = (int)(Z_Player_Manager.getInstants().GetMaxSp () - Z_Player_Manager.getInstants().GetCurrentSp());
                }
            }else
            {
                ope_type = 1;
                item_cd = item_cd_max;
                item_num --;
                SetItemNumLabel();
                isCD = true;
            }
            // Without a prop id, an error tip is shown and no request is sent.
            if (item_pid == null)
            {
                Z_Tip_Manager.getInstants().StartTipLabel("Fight Use Item Error:" + item_basic_id, 0f, false);
                return;
            }
            if(ope_type > 0)
            {
                NetworkManager.getInstants().updataUseItemInfoByBasicID(this.item_basic_id, ope_type, item_pid, ope_value);
            }
        }
    }

    private float auto_use_cd = 0;

	// Update is called once per frame
	void Update () 
    {
        // Cooldown ticks only while item_num is above zero. Otherwise the overlay and number are
        // hidden.
        if (isCD && item_num > 0)
        {
            item_cd -= Time.deltaTime;
            cd_sp.fillAmount = item_cd / item_cd_max;
            if (item_cd <= 0)
            {
                item_cd = 0;
                if (cd_anim != null)
                {
                    cd_anim.Play();
                }
                isCD = false;
            }
            // The number rounds up: 3.2 s left shows 4.
            cd_label.text = (int)(item_cd + 1) + "";
            if (!cd_label.enabled)
            {
                cd_label.enabled = true;
                cd_sp.enabled = true;
            }

        }else if(cd_label != null)
        {
            cd_label.enabled = false;
            cd_sp.enabled = false;
        }
        UpdateThisItem();
        AutoUseHp();
    }

    /// <summary>
    /// Checks once per second, and only while the battle value chain exists. OnClick still applies
    /// its own cooldown, count and full-HP or full-SP checks.
    /// </summary>
    public void AutoUseHp()
    {
        if (Z_Player_Manager.getInstants().actor_control != null &&  Z_Player_Manager.getInstants().actor_control.battleInfo != null &&  Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue != null)
        {
            auto_use_cd += Time.deltaTime;
            if (auto_use_cd > 1)
            {
                if (my_item_type == 11)//血瓶
                {
                    float hp_per = Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue.GetCurrentHpPer();
                    if (hp_per <= 0.5f)
                    {
                        OnClick();
                    }
                }else if (my_item_type == 12)//气瓶
                {
                    float sp_per = Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue.GetCurrentSpPer();
                    if (sp_per <= 0.5f)
                    {
                        OnClick();
                    }
                }
                auto_use_cd = 0;
            }
        }
    }

    /// <summary>
    /// When Const names a different nonzero basic id for this slot's type group, the slot rebinds
    /// to it. Init runs with its default, resetting the cooldown.
    /// </summary>
    private void UpdateThisItem()
    {
        if (my_item_type == 7 || my_item_type == 11)
        {
            if (item_basic_id != Const.equipItem_Effect07_basicID && Const.equipItem_Effect07_basicID != 0)
            {
                Init(Const.equipItem_Effect07_basicID + ";" + Const.equipItem_Effect07_pid);
            }
        }else if (my_item_type == 8 || my_item_type == 12)
        {
            if (item_basic_id != Const.equipItem_Effect08_basicID && Const.equipItem_Effect08_basicID != 0)
            {
                Init(Const.equipItem_Effect08_basicID + ";" + Const.equipItem_Effect08_pid);
            }
        }else if (my_item_type == 9)
        {
            if (item_basic_id != Const.equipItem_Effect09_basicID && Const.equipItem_Effect09_basicID != 0)
            {
                Init(Const.equipItem_Effect09_basicID + ";" + Const.equipItem_Effect09_pid);
            }
        }
    }

    /// <summary>
    /// Public so that EquipItem can read it when deciding whether to close its guide.
    /// </summary>
    public bool isCD = false;
    /// <summary>
    /// Set on the first type 11 use. EquipItem closes the guide once this is true.
    /// </summary>
    public bool guide_is_hulu_use = false;
}
