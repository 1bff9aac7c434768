/*
 * Draws one soul slot in the equipment tooltip. Init with no item shows either the locked or the
 * empty background and hides the icon. With a soul it builds an animated icon from the
 * Atlas_soul_1 atlas, named after the soul's kind, and adds a kind1 overlay and a rank sprite.
 * SetSelect turns the highlight on only for the slot whose item equals the selected one. Clicking
 * a filled slot asks the owning Z_Tip_EquipOther_Hun to show that soul's details.
 */
using UnityEngine;

using System;

public class Z_Tip_EquipOther_HunIcon : MonoBehaviour {

    

    public Z_Tip_EquipOther_Hun equipOther_hun;

    public GameObject icon_go;

    public UISprite select;

    public UISprite bg;
    public UISprite icon;
    public UISprite icon_lv;
    public UISprite icon_soul_kind;
    public UISprite icon_soul_lv;


    itemObject io;
    bool m_issuo;
    void Start()
    {

    }

    public void Init(itemObject m_io, bool isSuo = true)
    {
        io = m_io;
        


        m_issuo = isSuo;

        if (io == null)
        {
            if (isSuo)
            {
                bg.spriteName = "hun_suo";
            }
            else
            {
                bg.spriteName = "hun_bg";
            }



            icon_go.SetActive(false);
        }
        else
        {
            bg.spriteName = "hun_bg";

            icon_go.SetActive(true);

            UISpriteAnimation icon_soul_lv_anim = icon_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation icon_anim = icon.GetComponent<UISpriteAnimation>();
            hunshuxing_Data hundata = (hunshuxing_Data)io.Data;
            Z_Soul hun = (Z_Soul)io.Item;
            // The rank from the soul's data is also written back onto the item object.
            io.Rank = hundata.getRank();
            int rank = hundata.getRank();

            UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
            icon.atlas = atlas;
            // "d2" pads to two digits: kind 3 gives the first frame "soul_kind_03_000" and the
            // animation prefix "soul_kind_03".
            string iconname = "soul_kind_" + hundata.getKind().ToString("d2");
            icon.spriteName = iconname + "_000";
            icon_anim.namePrefix = iconname;
            icon_soul_kind.atlas = atlas;
            icon_soul_kind.spriteName = "soul_kind1_" + hundata.getKind1().ToString("d2");
            icon_soul_kind.enabled = true;

            // The icon gets a higher depth than the kind overlay, so it draws above it.
            icon_soul_kind.depth = 5;
            icon.depth = 10;

            // Kind 3 animates at 20 frames per second; every other kind animates at 10.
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



    public void SetSelect(itemObject s_io)
    {
        // s_io must be non-null; an empty slot compares its null io through s_io.Equals and so
        // stays unhighlighted.
        if (s_io.Equals(io))
        {
            select.enabled = true;
        }
        else
        {
            select.enabled = false;
        }
    }

    void OnClick()
    {
        if (io != null)
        {
            equipOther_hun.SoulInfo(io);
        }
    }



}
