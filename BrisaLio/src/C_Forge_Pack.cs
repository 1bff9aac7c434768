/*
 * Draws one inventory cell from a C_PackData: icon, count, rank effect, status and level sprites,
 * and for equipment a two-digit enhancement badge. show fills the cell and keeps its data. The
 * shownumber overloads later redraw the cell with a reserved amount subtracted, matching either by
 * string PID or by basic ID, and report whether the cell matched. showkong blanks the cell, and
 * SetCommon resets the status sprite before either show or showkong draws.
 */
using System;
using UnityEngine;

public class C_Forge_Pack : MonoBehaviour 
{
    public UISprite m_bg;                       //背景图
    public UILabel m_numberlabel;               //数量
    public UISprite m_icosprite;                //icon
    public UISprite m_statusprite;              //状态
    public UISprite m_icolv;                    //等级

    public GameObject m_addlvobj;               //物品强化等级
    public UISprite m_currentlv_01;             //物品当前等级_10位
    public UISprite m_currentlv_02;             //物品当前等级_1位

    public Z_ItemRankEff m_rankeff;
    public GameObject m_texiao;

    /// <summary>
    /// Set by show; shownumber sets it to null when a non-matching item's count reaches zero.
    /// </summary>
    private C_PackData m_data;
    private int m_type =0;

    /// <summary>
    /// showpack must carry an m_itemobj; for m_Type 1 its Item is cast to Z_Equip and dereferenced.
    /// </summary>
    public void show(C_PackData showpack, int type)
    {
        m_data = showpack;
        m_type = type;

        SetCommon(type);

        m_rankeff.Init(showpack.m_itemobj.basicID,0);

        m_icosprite.gameObject.SetActive(true);
        m_icolv.gameObject.SetActive(true);
        m_statusprite.gameObject.SetActive(true);
        // The atlas is looked up by name and also given to the level sprite when m_Type is 3.
        UIAtlas _atlas = Z_Tools.GetUIAtlasByName(showpack.m_atlasname);
        m_icosprite.atlas = _atlas;
        m_icosprite.spriteName = showpack.m_IcoName;
        m_numberlabel.text = showpack.m_Number.ToString(); 

        // The badge starts hidden and is reshown only for equipment with an enhancement level
        // above zero.
        if (m_addlvobj != null)
        {
            m_addlvobj.SetActive(false);
        }
        if (showpack.m_Type == 3)
        {
            m_icolv.atlas = _atlas;
        }
        else if (showpack.m_Type == 1)
        {
            // Equipment whose status name is Transparent keeps its status sprite hidden.
            if ("Transparent" == showpack.m_StatusName)
            {
                m_statusprite.gameObject.SetActive(false);
            }
            Z_Equip _equip = m_data.m_itemobj.Item as Z_Equip;
            // Equipment never shows a count; the label is cleared in both branches.
            if (_equip.EnhancedLevel == 0)
            {
                m_numberlabel.text = string.Empty;
            }
            else
            {
                m_numberlabel.text = string.Empty;
                m_addlvobj.SetActive(true);
                // A single digit uses one sprite at x 17, e.g. level 7 sets Enhanced_7 and hides
                // the tens sprite.
                if (_equip.EnhancedLevel < 10)
                {
                    m_addlvobj.transform.localPosition = new Vector3(17, 17, -8);
                    m_currentlv_01.spriteName = "Enhanced_" + _equip.EnhancedLevel;
                    m_currentlv_02.enabled = false;
                }
                else
                {
                    // Two digits move the badge to x 10 and split the decimal string: level 12
                    // gives Enhanced_1 and Enhanced_2.
                    m_addlvobj.transform.localPosition = new Vector3(10, 17, -8);
                    m_currentlv_02.enabled = true;
                    string sLev = _equip.EnhancedLevel.ToString();
                    string aLev = (_equip.EnhancedLevel + 1).ToString();
                    m_currentlv_01.spriteName = "Enhanced_" + sLev.Substring(0, 1);
                    m_currentlv_02.spriteName = "Enhanced_" + sLev.Substring(1, 1);
                }
            }
        }
        m_icolv.gameObject.SetActive(true);
        // The level sprite name is itemstate_ followed by m_itemlv for every item type.
        m_icolv.spriteName = "itemstate_" + showpack.m_itemlv;
        if (null != m_texiao)
        {
            m_texiao.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws the cell as if number units of pid were reserved, after refreshing the count from
    /// m_itemobj.num. Returns true only when this cell holds pid; deleted becomes true only when a
    /// different item's count has fallen to zero, in which case the cell is blanked and m_data
    /// dropped.
    /// </summary>
    public bool shownumber(string pid,int number,out bool deleted)
    {
        deleted = false;
        m_data.m_Number = m_data.m_itemobj.num;
        if (m_data.m_PID.Equals(pid))
        {
            // Example: with 3 held and 1 reserved, the label shows 2; with 1 held and 1 reserved,
            // the result is 0, so the cell is emptied but keeps its data.
            if ((m_data.m_Number - number) > 0)
            {
                m_numberlabel.text = (m_data.m_Number - number).ToString();
                m_icolv.gameObject.SetActive(true);
                m_icosprite.gameObject.SetActive(true);
                m_statusprite.gameObject.SetActive(!(m_data.m_Type == 1 && "Transparent" == m_data.m_StatusName));
                m_rankeff.Init(m_data.m_itemobj.basicID, 0);
                if (m_addlvobj != null && m_data.m_Type == 1)
                {
                    m_addlvobj.SetActive((m_data.m_itemobj.Item as Z_Equip).EnhancedLevel > 0);
                }
            }
            else
            {
                if (m_addlvobj != null)
                {
                    m_addlvobj.SetActive(false);
                }                
                m_numberlabel.text = string.Empty;
                m_icolv.gameObject.SetActive(false);
                m_icosprite.gameObject.SetActive(false);
                m_statusprite.gameObject.SetActive(false);

                m_rankeff.Init(0, 0);
            }
            return true;
        }
        else
        {
            // A non-matching cell shows its real count, or is cleared once its stack is gone.
            if (m_data.m_Number == 0)
            {
                m_numberlabel.text = string.Empty;
                m_icolv.gameObject.SetActive(false);
                m_icosprite.gameObject.SetActive(false);
                m_statusprite.gameObject.SetActive(false);
                m_data = null;
                deleted = true;
            }
            else
            {
                m_numberlabel.text = m_data.m_Number.ToString();

                m_icolv.gameObject.SetActive(true);
                m_icosprite.gameObject.SetActive(true);

                // Equipment redraws its status, rank effect and enhancement badge the same way
                // show does.
                if (m_data.m_Type == 1)
                {
                    if ("Transparent" != m_data.m_StatusName)
                    {
                        m_statusprite.gameObject.SetActive(true);
                    }
                    m_rankeff.Init(m_data.m_itemobj.basicID,0);
                    Z_Equip _equip = m_data.m_itemobj.Item as Z_Equip;
                    if (_equip.EnhancedLevel == 0)
                    {
                        m_numberlabel.text = string.Empty;
                        m_addlvobj.SetActive(false);
                    }
                    else
                    {
                        m_numberlabel.text = GetEnhancedLevel(_equip.EnhancedLevel);
                        m_numberlabel.text = string.Empty;
                        m_addlvobj.SetActive(true);
                        if (_equip.EnhancedLevel < 10)
                        {
                            m_addlvobj.transform.localPosition = new Vector3(17, 17, -8);
                            m_currentlv_01.spriteName = "Enhanced_" + _equip.EnhancedLevel;
                            m_currentlv_02.enabled = false;
                        }
                        else
                        {
                            m_addlvobj.transform.localPosition = new Vector3(10, 17, -8);
                            m_currentlv_02.enabled = true;
                            string sLev = _equip.EnhancedLevel.ToString();
                            string aLev = (_equip.EnhancedLevel + 1).ToString();
                            m_currentlv_01.spriteName = "Enhanced_" + sLev.Substring(0, 1);
                            m_currentlv_02.spriteName = "Enhanced_" + sLev.Substring(1, 1);
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same contract as the string overload, but the match is by basic ID.
    /// </summary>
    public bool shownumber(int pid, int number, out bool deleted)
    {
        deleted = false;
        // Basic IDs 630000 to 639999 (basicID / 10000 == 63) take the count from the item object;
        // any other ID takes it from the player's package through getItemNum.
        if (m_data.m_itemobj.basicID / 10000 == 63)
        {
            m_data.m_Number = m_data.m_itemobj.num;
        }
        else
        {
            m_data.m_Number = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(m_data.m_itemobj.basicID, Z_Player_Manager.getInstants());
        }
        if (m_data.m_itemobj.basicID == pid)
        {
            if ((m_data.m_Number - number) > 0)
            {
                m_numberlabel.text = (m_data.m_Number - number).ToString();
                m_icolv.gameObject.SetActive(true);
                m_icosprite.gameObject.SetActive(true);
                m_statusprite.gameObject.SetActive(!(m_data.m_Type == 1 && "Transparent" == m_data.m_StatusName));
            }
            else
            {
                m_numberlabel.text = string.Empty;
                m_icolv.gameObject.SetActive(false);
                m_icosprite.gameObject.SetActive(false);
                m_statusprite.gameObject.SetActive(false);
            }
            return true;
        }
        else
        {
            if (m_data.m_Number == 0)
            {
                m_numberlabel.text = string.Empty;
                m_icolv.gameObject.SetActive(false);
                m_icosprite.gameObject.SetActive(false);
                m_statusprite.gameObject.SetActive(false);
                m_data = null;
                deleted = true;
            }
            else
            {
                m_numberlabel.text = m_data.m_Number.ToString();

                m_icolv.gameObject.SetActive(true);
                m_icosprite.gameObject.SetActive(true);
            }
        }
        return false;
    }

    /// <summary>
    /// Hides the status sprite, then reshows it only for type 1; types 2 to 4 and any other value
    /// leave it hidden.
    /// </summary>
    public void SetCommon(int type)
    {
        m_statusprite.gameObject.SetActive(false);
        switch (type)
        { 
            case 1: //1装备
            {
                m_statusprite.gameObject.SetActive(true);
            }
            break;
            case 2:
            case 3:
            case 4:
            {
            }
            break;    
        }
    }

    /// <summary>
    /// Blanks the cell: rank effect, badge, count and all sprites. It requires m_addlvobj to be
    /// assigned.
    /// </summary>
    public void showkong(int type)
    {
        SetCommon(type);

        m_rankeff.Init(0,0);
        m_addlvobj.SetActive(false);
        m_numberlabel.text = string.Empty;
        m_statusprite.gameObject.SetActive(false);
        m_icosprite.gameObject.SetActive(false);
        m_icolv.gameObject.SetActive(false);
        if (null != m_texiao)
        {
            m_texiao.SetActive(false);
        }
    }

    /// <summary>
    /// Builds a colour-tagged string such as [2f56f3]+5[-]. Levels 1–3, 4–5, 6–7 and 8–20 each get
    /// their own colour; 0, negative values and values above 20 stay white.
    /// </summary>
    public static string GetEnhancedLevel(int EnhancedLevel)
    {
        string color = "[ffffff]";
        if (EnhancedLevel > 0 && EnhancedLevel < 4)
        {
            color = "[a6a6a6]";
        }
        else if (EnhancedLevel > 3 && EnhancedLevel < 6)
        {
            color = "[2f56f3]";
        }
        else if (EnhancedLevel > 5 && EnhancedLevel < 8)
        {
            color = "[c32ff2]";
        }
        else if (EnhancedLevel > 7 && EnhancedLevel < 21)
        {
            color = "[f3d02f]";
        }

        color += "+" + EnhancedLevel + "[-]";
        return color;
    }

    /// <summary>
    /// Requires m_texiao to be assigned, while show and showkong skip it when it is null.
    /// </summary>
    public void SetTeXiao(bool isshow)
    {
        if (isshow)
        {
            m_texiao.SetActive(true);
        }
        else
        {
            m_texiao.SetActive(false);
        }
    }
}
