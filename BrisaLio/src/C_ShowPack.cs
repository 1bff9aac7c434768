/*
 * Draws one inventory slot from a C_PackData. show renders the full item, shownumber replaces the
 * count shown, showkong empties the slot and showhui draws a dimmed version. show takes the icon
 * from the named atlas, switches to an animated soul icon for type 3, adds enhancement digit
 * sprites for equipment, and sets the rank and count displays.
 */
using UnityEngine;

public class C_ShowPack : MonoBehaviour
{
    public UILabel m_numberlabel;
    public UILabel m_idlabel;
    public UISprite m_bg;
    public UISprite m_icosprite;
    public UISprite m_icobg;
    public UISprite m_icolv;

    //魂器显示
    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;
    
    public GameObject m_addlvobj;
    public UISprite m_currentlv_01;
    public UISprite m_currentlv_02;
    public Z_ItemRankEff m_rankeff;

    public void show(C_PackData showpack)
    {
        this.gameObject.SetActive(true);
        if (showpack.m_itemobj == null)
        {
            m_rankeff.Init(0, 0);
        }
        else
        {
            m_rankeff.Init(showpack.m_itemobj.basicID,0);
        }

        UIAtlas atlas = Z_Tools.GetUIAtlasByName(showpack.m_atlasname);
        // Alpha is reset to 1 first, so a slot last drawn by showhui or as transparent becomes
        // visible again.
        m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 1);
        m_icosprite.atlas = atlas;
        // If the atlas lacks the icon name, the icon object is hidden.
        if (m_icosprite.atlas.GetSprite(showpack.m_IcoName) != null)
        {
            m_icosprite.spriteName = showpack.m_IcoName;
            m_icosprite.gameObject.SetActive(true);
        }
        else
        {
            m_icosprite.gameObject.SetActive(false);
        }

        m_idlabel.text = string.Empty;

        m_icosprite.enabled = true;
        icon_soul_go.SetActive(false);
        m_addlvobj.SetActive(false);

        // Soul items hide the normal icon and show the animated soul group instead. This branch
        // reads m_itemobj, so it needs a real item.
        if (showpack.m_Type == 3)
        {
            m_icosprite.gameObject.SetActive(false);
            m_icosprite.enabled = false;

            icon_soul_go.SetActive(true);

            int soulid = showpack.m_itemobj.basicID;
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(soulid);
            
            UISpriteAnimation soulAni_1 = m_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation soulAni_2 = m_ico_soul.GetComponent<UISpriteAnimation>();

            // The kind is formatted with two digits: kind 3 gives soul_kind_03, whose first frame
            // is soul_kind_03_000 and which animates at 20 fps; other kinds run at 10.
            string soulIcoName = "soul_kind_" + data.getKind().ToString("d2");

            m_ico_soul.spriteName = soulIcoName + "_000";
            soulAni_2.namePrefix = soulIcoName;

            m_soul_kind.spriteName = "soul_kind1_" + data.getKind1().ToString("d2");

            m_soul_kind.depth = 5;
            m_ico_soul.depth = 10;
            if (data.getKind() == 3)
            {
                soulAni_2.framesPerSecond = 20;
            }
            else
            {
                soulAni_2.framesPerSecond = 10;
            }
            m_ico_soul.transform.localScale = new Vector3(50, 50, 1);

            Z_Soul temp = (Z_Soul)showpack.m_itemobj.Item;

            

            m_soul_kind.enabled = true;
            m_soul_kind.atlas = atlas;

            m_soul_lv.enabled = true;
            m_soul_lv.atlas = atlas;

            m_ico_soul.atlas = atlas;
            m_ico_soul.enabled = true;

            soulAni_1.enabled = true;
            soulAni_2.enabled = true;
        }
        else if(showpack.m_Type == 1)
        {
            // Levels below 10 use one digit sprite. From 10 a second digit is shown and the badge
            // moves left to x 10; for example, 12 gives Enhanced_1 and Enhanced_2.
            if (showpack.m_EnhancedLevel != 0)//装备强化等级
            {
                m_addlvobj.SetActive(true);
                if (showpack.m_EnhancedLevel < 10)
                {
                    m_addlvobj.transform.localPosition = new Vector3(17, 17, -8);
                    m_currentlv_01.spriteName = "Enhanced_" + showpack.m_EnhancedLevel;
                    m_currentlv_02.enabled = false;
                }
                else
                {
                    m_addlvobj.transform.localPosition = new Vector3(10, 17, -8);
                    m_currentlv_02.enabled = true;
                    string currentstr = showpack.m_EnhancedLevel.ToString();
                    string newstr = (showpack.m_EnhancedLevel + 1).ToString();

                    m_currentlv_01.spriteName = "Enhanced_" + currentstr.Substring(0, 1);
                    m_currentlv_02.spriteName = "Enhanced_" + currentstr.Substring(1, 1);
                }
            }
        }

        // An m_itemlv of -1 marks an empty or locked box, so the rank background and rank sprite
        // are hidden.
        if (showpack.m_itemlv == -1)
        {
            m_icobg.enabled=false;
            m_icolv.enabled = false;
        }
        else
        {
            m_icobg.enabled = true;
            m_icolv.enabled = true;

            m_icolv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(showpack.m_itemobj.basicID);
        }


        // A zero count short-circuits before m_itemobj is read. Items with maxNum 1 show no count,
        // and equipment shows its enhancement text instead of a number.
        if (showpack.m_Number == 0 || showpack.m_itemobj.maxNum == 1)
		{
			m_numberlabel.text = string.Empty;
		}
		else
		{
            if (showpack.m_Type == 1)
            {
                if (showpack.m_EnhancedLevel != 0)//装备强化等级
                {
                    m_numberlabel.text = C_Forge_Pack.GetEnhancedLevel(showpack.m_EnhancedLevel);
                }
                else
                {
                    m_numberlabel.text = string.Empty;
                }
            }
            else
            {
                m_numberlabel.text = showpack.m_Number.ToString();
            }
		}

		// Transparent placeholders are made fully see-through.
		if ("Transparent" == showpack.m_IcoName)
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b,0);
		}
		if ("Transparent" == showpack.m_StatusName)
        {
		}
    }

    /// <summary>
    /// Draws the slot, then replaces the count with number. A zero number or an item with maxNum 1
    /// also hides the enhancement badge.
    /// </summary>
    public void shownumber(C_PackData showpack, int number)
    {
        show(showpack);
        if (number == 0 || showpack.m_itemobj.maxNum == 1)
        {
            m_addlvobj.SetActive(false);
            m_numberlabel.text = string.Empty;
        }
        else
        {
            m_numberlabel.text = number.ToString();
        }
    }

	/// <summary>
	/// Clears the labels, icon atlas, rank sprites, soul group and badge, and resets the rank
	/// effect.
	/// </summary>
	public void showkong(){
		m_idlabel.text = string.Empty;
        m_numberlabel.text = string.Empty;
        m_icosprite.atlas = null;

        m_icobg.enabled = false;
        m_icolv.enabled = false;

        icon_soul_go.SetActive(false);
        m_addlvobj.SetActive(false);
        m_rankeff.Init(0, 0);
    }

    /// <summary>
    /// Draws the slot at 0.3 alpha without the sprite and type checks made in show; transparent
    /// entries still drop to 0 alpha.
    /// </summary>
    public void showhui(C_PackData showpack)
    {
        UIAtlas atlas = Z_Tools.GetUIAtlasByName(showpack.m_atlasname);
        m_icosprite.atlas = atlas;
        m_icosprite.spriteName = showpack.m_IcoName;
        m_idlabel.text = string.Empty;

        if (showpack.m_Number == 0)
        {
            m_numberlabel.text = string.Empty;
        }
        else
        {
            m_numberlabel.text = showpack.m_Number.ToString();
        }

        m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b,0.3f);
        if ("Transparent" == showpack.m_IcoName)
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 0);
        }
        if ("Transparent" == showpack.m_StatusName)
        {
        }
    }
}
