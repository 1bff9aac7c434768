/*
 * Draws one soul slot in the pop-up equipment tip, including the states used for punching new
 * slots. Init shows a locked slot, an open empty slot with the kong02 effect, or a soul icon built
 * the same way as the other soul slot views. InitDakong picks the empty-slot look from a type
 * code. SetKongBuy marks the slot as the one that can be opened next. OnClick acts only while
 * SL_MyRoleManager.isShowMyRole is true: a slot marked for buying on the player's own equipment
 * opens the punch manager, and a filled slot opens the item-info tip.
 */
using UnityEngine;


public class Z_Tip_EquipSoul : MonoBehaviour {

    


    public GameObject icon_go;

    public UISprite bg;

    public UISprite icon;
    public UISprite icon_lv;
    public UISprite icon_soul_kind;
    public UISprite icon_soul_lv;

    itemObject io;

    public bool m_issuo;

    public GameObject kong01_eff_go;
    public GameObject kong02_eff_go;
    public bool isKongBuy=false;

    public Z_Tip_PopEquipMonoManager equip_mono_Manager;
    public itemObject equip_io;
    private string m_pid = string.Empty;
    
    void Start()
    {

    }




    /// <summary>
    /// Passing false only turns kong01 off and leaves the background and kong02 as they were;
    /// passing true switches to the "hun_dangqian" background with kong01 on and kong02 off.
    /// </summary>
    public void SetKongBuy(bool isKongBuy)
    {
        this.isKongBuy = isKongBuy;

        kong01_eff_go.SetActive(false);

        if (isKongBuy)
        {
            bg.spriteName = "hun_dangqian";
            kong01_eff_go.SetActive(true);
            kong02_eff_go.SetActive(false);
        }

    }

    /// <summary>
    /// kong02 is switched off first, so it shows only on an open, empty slot (isSuo false).
    /// </summary>
    public void Init(string pid, itemObject m_io, bool isSuo = true)
    {
        m_pid = pid;
        io = m_io;


        m_issuo = isSuo;

        kong02_eff_go.SetActive(false);

        if (io == null)
        {
            if (isSuo)
            {
                bg.spriteName = "hun_suo";
            }
            else
            {
                kong02_eff_go.SetActive(true);
                bg.spriteName = "hun_bg";
            }

            icon_go.SetActive(false);


            return;
        }
        else
        {
            bg.spriteName = "hun_bg";


            icon_go.SetActive(true);

            icon.enabled = true;

            UISpriteAnimation icon_soul_lv_anim = icon_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation icon_anim = icon.GetComponent<UISpriteAnimation>();
            hunshuxing_Data hundata = (hunshuxing_Data)io.Data;
            Z_Soul hun = (Z_Soul)io.Item;
            io.Rank = hundata.getRank();
            int rank = hundata.getRank();

            UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
            icon.atlas = atlas;
            string iconname = "soul_kind_" + hundata.getKind().ToString("d2");
            icon.spriteName = iconname + "_000";
            icon_anim.namePrefix = iconname;
            icon_soul_kind.atlas = atlas;
            icon_soul_kind.spriteName = "soul_kind1_" + hundata.getKind1().ToString("d2");
            icon_soul_kind.enabled = true;

            icon_soul_kind.depth = 5;
            icon.depth = 10;

            if (hundata.getKind() == 3)
            {
                icon_anim.framesPerSecond = 20;
            }
            else
            {
                icon_anim.framesPerSecond = 10;
            }

            icon.transform.localScale = new Vector3(50, 50, 1);

            icon_lv.spriteName = "itemstate_" + rank;

        }
    }




    /// <summary>
    /// Type codes for an empty slot: 0 open with kong02, 1 current with kong01, 2 locked, 3 locked
    /// and tinted gray; any other value keeps the old sprite, with both effects off and a white
    /// tint. The filled branch leaves bg.color and both effect objects as they were.
    /// </summary>
    public void InitDakong(string pid, itemObject m_io, int type)
    {
        m_pid = pid;
        io = m_io;


        if (io == null)
        {
            kong01_eff_go.SetActive(false);
            kong02_eff_go.SetActive(false);
            bg.color = Color.white;
            if (type == 0)
            {
                bg.spriteName = "hun_bg";
                kong02_eff_go.SetActive(true);
            }
            else if (type == 1)
            {
                bg.spriteName = "hun_dangqian";
                kong01_eff_go.SetActive(true);
            }
            else if (type == 2)
            {
                bg.spriteName = "hun_suo";
            }
            else if (type == 3)
            {
                bg.spriteName = "hun_suo";
                bg.color = Color.gray;
            }

            icon_go.SetActive(false);


            return;
        }
        else
        {
            bg.spriteName = "hun_bg";


            icon_go.SetActive(true);

            icon.enabled = true;

            UISpriteAnimation icon_soul_lv_anim = icon_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation icon_anim = icon.GetComponent<UISpriteAnimation>();
            hunshuxing_Data hundata = (hunshuxing_Data)io.Data;
            Z_Soul hun = (Z_Soul)io.Item;
            io.Rank = hundata.getRank();
            int rank = hundata.getRank();

            UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
            icon.atlas = atlas;
            string iconname = "soul_kind_" + hundata.getKind().ToString("d2");
            icon.spriteName = iconname + "_000";
            icon_anim.namePrefix = iconname;
            icon_soul_kind.atlas = atlas;
            icon_soul_kind.spriteName = "soul_kind1_" + hundata.getKind1().ToString("d2");
            icon_soul_kind.enabled = true;

            icon_soul_kind.depth = 5;
            icon.depth = 10;

            if (hundata.getKind() == 3)
            {
                icon_anim.framesPerSecond = 20;
            }
            else
            {
                icon_anim.framesPerSecond = 10;
            }

            icon.transform.localScale = new Vector3(50, 50, 1);

            icon_lv.spriteName = "itemstate_" + rank;

        }
    }

    void OnClick()
    {
        if (SL_MyRoleManager.isShowMyRole)
        {
            // The punch path needs equip_mono_Manager set and the slot marked by SetKongBuy(true);
            // equip_io must then be non-null, because its propID is read.
            if (equip_mono_Manager != null && isKongBuy)//打孔
            {
                if (equip_mono_Manager.isMy)
                {
                    // The punch manager opens only if this equipment's propID is found among the
                    // player's own items; the main tip is hidden first.
                    if (Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equip_io.propID) != null)//自己的武器
                    {
                        equip_mono_Manager.main_manager.hide();
                        GL_SoulEaterDakongManager.GetInstance().show(equip_io, null);
                    }
                }
                else
                {
                    Debug.Log("not my equip");
                }


            }
            else
            {
                // Outside the punch path, a filled slot opens an item_info tip keyed by the soul's
                // basicID and propID; an empty slot does nothing.
                if (io != null)
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(IconTipKind.item_info, io.basicID.ToString(), io, io.propID);
                }
            }


        }
    }
}
