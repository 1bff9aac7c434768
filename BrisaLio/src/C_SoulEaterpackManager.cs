/*
 * Drives one cell of a scrollable pack grid that shows either a soul item (m_Type 3) or a piece of
 * equipment (m_Type 1) from a C_PackData, and forwards presses, clicks and drops to callbacks the
 * owning panel supplies. refresh binds the data and callbacks and builds every sprite and label,
 * shownull blanks a cell that has no item, and ResetNumber later recomputes the count and greys or
 * restores the cell. RefreshSelect, SetEnable and checkselect then read that bound data to draw
 * the highlight, set alpha or approve a click. Cells coordinate through static fields on
 * C_SoulEaterManager: click data and atlas for a held press, the selected data and object, the
 * drag source for drops, and the g_isSoulEater and g_ismain mode flags. refresh (or an earlier
 * binding) has to come first, because SetEnable and the FixedUpdate press path read m_packdata
 * without a null check.
 */
using UnityEngine;

public class C_SoulEaterpackManager : MonoBehaviour {

    public UILabel m_numberlabel;//数量
    public UISprite m_bg;//背景

    //id
    public UILabel m_idlabel;

    public UISprite m_icosprite;
    public UISprite m_statusprite;
    public UISprite m_icobg;
    public UISprite m_icolv;
    public UIDragPanelContents m_dragpanelcontent;

    //魂侍时显示的Icon
    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;

    public UILabel m_lv;

    //选中
    public UISprite m_selectguang;
    //装备的时候放到左右手拿类型
    public GameObject[] m_xuanSprite;


    //强化等级
    public GameObject m_addlvobj;
    public UISprite m_currentlv_01;
    public UISprite m_currentlv_02;

    //进阶标记
    public Z_ItemRankEff rankEff;

    /// <summary>
    /// Bound only by refresh. shownull does not clear it, so an emptied cell keeps whatever data it
    /// had before, and OnDrop treats the cell as empty only while this is still null.
    /// </summary>
    C_PackData m_packdata;

    //是否按下
    bool m_isdown = false;
    //是否移动
    bool m_isyidong = false;

    //按下的时间
    float m_processtime = 0;
    /// <summary>
    /// Gate for the press timer in FixedUpdate. refresh sets it true at the end and clears it again
    /// when the count is zero; ResetNumber and SetEnable also change it.
    /// </summary>
    bool m_enabled = false;

    //按下回调
    System.Action m_mousedown;
    System.Action m_mouseup;
    System.Action m_moueclick;
    System.Action m_EnableSpringPanel;
    System.Action m_dropother;

    /// <summary>
    /// 空节点  issoul——true 魂侍 —— false 装备
    /// </summary>
    bool m_issoul;

    int m_type;



    /// <summary>
    /// Counts how long the cell has been held, in fixed steps. A PID of "-1" is never timed.
    /// </summary>
    void FixedUpdate()
    {
        //鼠标按下
        if (m_isdown && m_enabled && ("-1" != m_packdata.m_PID) )
        {
            // Past 0.2 seconds, a press that OnDrag has marked as moved turns into a pick-up. Only
            // the first cell to find g_clickdata null claims it, publishing its data and icon
            // atlas before calling mousedown and OnClick. The timer keeps growing on both
            // branches.
            if (m_processtime > 0.2)
            {
                if (C_SoulEaterManager.g_clickdata == null && m_isyidong && m_mousedown != null)
                {
                    C_SoulEaterManager.g_clickdata = m_packdata;
                    C_SoulEaterManager.g_clickatlas = m_icosprite.atlas;
                    m_mousedown();
                    OnClick();
                }
                m_processtime += Time.deltaTime;
            }
            else
            {
                m_processtime += Time.deltaTime;
            }

        }

    }


    /// <summary>
    /// Rebuilds the whole cell from packdata. The order matters: the early hide check runs before
    /// any callback or data is stored, and the zero-count and "Transparent" checks run last, so
    /// they override the visibility set above them.
    /// </summary>
    public void refresh(C_PackData packdata, System.Action mousedown, System.Action mouseup,
        System.Action mouseclick, System.Action EnableSpringPanel, System.Action dropother)
    {
        // Outside soul-setting mode, a soul entry that is already equipped, or whose basicID is
        // 300010, hides the whole cell. It returns before the new data is bound, so m_packdata
        // keeps its previous value.
        if (!C_SoulEaterManager.g_isSoulEater)
        {
            //已经装备的
            if (C_PacksManager.IsInEquiped(packdata.m_PID) || packdata.m_itemobj.basicID == 300010)
            {
                if (packdata.m_Type == 3)
                {
                    gameObject.SetActive(false);
                    return;
                }
            }
        }

        // Item 300010 never shows a level. A soul shows "Lv." plus its level, so level 5 reads
        // "Lv.5". Other items leave m_lv as it was.
        if (packdata.m_itemobj.basicID == 300010)//摘取资格证
        {
            m_lv.enabled = false; //显示等级
        }
        else
        {
            if (packdata.m_Type == 3)
            {
                m_lv.enabled = true; //显示等级
                Z_Soul soul = (Z_Soul)packdata.m_itemobj.Item;
                m_lv.text = "Lv." + soul.lv;
            }
        }
        

        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_moueclick = mouseclick;
        m_EnableSpringPanel = EnableSpringPanel;
        m_dropother = dropother;
        m_packdata = packdata;


        // The rank effect is set up only when the item object's own type is not 3; souls skip it.
        if (m_packdata.m_itemobj.type != 3)
        {
            rankEff.Init(m_packdata.m_itemobj.basicID, 0);
        }
        

        // The icon and the status badge share one atlas looked up by name. If the atlas lacks the
        // icon sprite, the icon object is deactivated instead of showing a wrong sprite.
        UIAtlas atlas = Z_Tools.GetUIAtlasByName(m_packdata.m_atlasname);
        m_icosprite.atlas = atlas;
        m_statusprite.atlas = atlas;
        //state
        if (m_icosprite.atlas.GetSprite(m_packdata.m_IcoName) != null)
        {
            m_icosprite.spriteName = m_packdata.m_IcoName;
            m_icosprite.gameObject.SetActive(true);
        }
        else
        {
            m_icosprite.gameObject.SetActive(false);
        }
        m_type = m_packdata.m_Type;
        m_icolv.color = Color.white;
        // The quality frame sprite is built from the item level, so level 2 gives "itemstate_2".
        m_icolv.spriteName = "itemstate_" + m_packdata.m_itemlv;
        icon_soul_go.SetActive(false);
        m_icosprite.enabled = true;
        m_addlvobj.SetActive(false);//隐藏强化
        // Souls replace the static icon with an animated one. The sprite names come from the kind
        // as two digits: kind 3 gives "soul_kind_03", first frame "soul_kind_03_000" and animation
        // prefix "soul_kind_03". Kind 3 animates at 20 frames per second and every other kind at
        // 10. The background is cleared.
        if (m_packdata.m_Type == 3)
        {
            icon_soul_go.SetActive(true);
            m_icosprite.enabled = false;
            hunshuxing_Data data = m_packdata.m_itemobj.Data as hunshuxing_Data;
            m_idlabel.text = string.Empty;
            Z_Soul soul = (Z_Soul)m_packdata.m_itemobj.Item;
            UISpriteAnimation lvAni = m_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation iconAni = m_ico_soul.GetComponent<UISpriteAnimation>();

            string spritename = "soul_kind_" + data.getKind().ToString ("d2");
            
            m_ico_soul.spriteName = spritename + "_000";
            iconAni.namePrefix = spritename;
            m_soul_kind.spriteName = "soul_kind1_" + data.getKind1().ToString("d2");

            m_soul_kind.depth = 5;
            m_ico_soul.depth = 10;
            if (data.getKind() == 3)
            {
                iconAni.framesPerSecond = 20;
            }
            else
            {
                iconAni.framesPerSecond = 10;
            }
            m_ico_soul.transform.localScale = new Vector3(40, 40, 1);

            m_soul_kind.enabled = true;

            m_soul_kind.atlas = atlas;
            m_soul_lv.atlas = atlas;
            m_ico_soul.atlas = atlas;

            m_ico_soul.enabled = true;
            lvAni.enabled = true;
            iconAni.enabled = true;
            m_icobg.color = Color.clear;
        }
        else
        {
            m_idlabel.text = string.Empty ;
            // An item level of -1 means no quality frame, so both the background and the frame
            // become fully transparent.
            if (m_packdata.m_itemlv == -1)
            {
                m_icobg.color = Color.clear;
                m_icolv.color = Color.clear;
            }
            m_enabled = false;
        }

        // Equipment shows its enhancement level with digit sprites. Below 10 one digit is shown at
        // x 17; otherwise the first two characters of the decimal string are used and the group
        // moves to x 10, so 12 gives "Enhanced_1" and "Enhanced_2".
        if (m_packdata.m_Type == 1)//装备
        {
            if (m_packdata.m_EnhancedLevel == 0)
            {

            }
            else
            {
                m_addlvobj.SetActive(true);

                if (m_packdata.m_EnhancedLevel < 10)
                {
                    m_addlvobj.transform.localPosition  = new Vector3(17,17,-8);
                    m_currentlv_01.spriteName = "Enhanced_" + m_packdata.m_EnhancedLevel.ToString();
                    m_currentlv_02.enabled = false ;
                }
                else
                {
                    m_addlvobj.transform.localPosition = new Vector3(10, 17, -8);
                    m_currentlv_02.enabled = true;
                    string s = m_packdata.m_EnhancedLevel.ToString();
                    m_currentlv_01.spriteName = "Enhanced_" + s.Substring(0, 1);
                    m_currentlv_02.spriteName = "Enhanced_" + s.Substring(1, 1);
                }

            }
        }

        // The status badge is shown only when its sprite exists in the shared atlas.
        if (m_statusprite.atlas.GetSprite(m_packdata.m_StatusName) != null)
        {
            m_statusprite.spriteName = m_packdata.m_StatusName;
            m_statusprite.gameObject.SetActive(true);
        }
        else
        {
            m_statusprite.gameObject.SetActive(false);
        }

        m_enabled = true;
        m_numberlabel.text = string.Empty;
        // Only item 300010 shows a numeric count here.
        if (m_packdata.m_itemobj.basicID == 300010)//摘取资格证
        {
            m_numberlabel.text = m_packdata.m_Number.ToString();
        }


        // A count of zero leaves the slot as a faded placeholder: the icon and frame alpha go to 0
        // and the press timer is disabled.
        if (m_packdata.m_Number == 0)
        {
            m_icolv.color = Color.clear;
            m_enabled = false;
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 0);
            m_icolv.color = new Color(m_icolv.color.r, m_icolv.color.g, m_icolv.color.g, 0);
        }
        else
        {
            // For non-soul items with an enhancement, the number label shows the text from
            // C_Forge_Pack.GetEnhancedLevel instead of a count.
            if (m_packdata.m_Type != 3)
            {
                if (m_packdata.m_EnhancedLevel != 0)
                {
                    m_numberlabel.text = C_Forge_Pack.GetEnhancedLevel (m_packdata.m_EnhancedLevel);
                }

            }
        }


        // A status name of "Transparent" keeps the badge object active but hides it with zero
        // alpha.
        if ("Transparent" == m_packdata.m_StatusName)
        {
            m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 0);
        }
    }


    /// <summary>
    /// 刷新显示空的状态——魂侍和装备不一样
    /// 还原 显示方式 放置 按键
    /// </summary>
    public void shownull(bool issoul, System.Action dropother)
    {
        // m_issoul decides which item type an empty cell accepts in OnDrop. The drop callback is
        // kept so the empty cell can still receive items, while the icon, frame, badge, soul icon,
        // markers and highlight are all hidden.
        m_issoul = issoul;
        m_dropother = dropother;
        //隐藏强化
        m_addlvobj.SetActive(false);

        m_idlabel.text = string.Empty;
        m_numberlabel.text = string.Empty;
        m_enabled = false;
        m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 0);
        m_icolv.color = new Color(m_icolv.color.r, m_icolv.color.g, m_icolv.color.b, 0);
        m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 0);
        icon_soul_go.SetActive(false);//公魂侍icon
        m_xuanSprite[0].SetActive(false);
        m_xuanSprite[1].SetActive(false);
        m_soul_kind.enabled = false;    
        m_icobg.color = Color.clear;
        m_icolv.color = Color.clear;
        m_selectguang.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新数量
    /// </summary>
    public void ResetNumber(int exitnumber)
    {

        // Does nothing until refresh has bound data.
        if (m_packdata == null)
        {
            return;
        }
        //获取道具完整信息
        itemObject obj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(m_packdata.m_PID);

        // The shown count is the player's full quantity minus the amount held back by the caller.
        // With 5 owned and exitnumber 2, the cell shows 3.
        m_packdata.m_Number = obj.num - exitnumber;

        m_xuanSprite[0].SetActive(false);
        m_xuanSprite[0].SetActive(false);
        m_numberlabel.text = string.Empty;

        // At zero, a soul stays visible at 0.2 alpha with marker 0 shown. Equipment is hidden
        // entirely, including its id label and highlight. In both cases the press timer is
        // disabled.
        if (m_packdata.m_Number == 0)
        {
            if (m_packdata.m_Type == 3)
            {
                m_xuanSprite[0].SetActive(true);
                m_xuanSprite[1].SetActive(false);
                m_idlabel.color = new Color(1, 1, 1, 0.2f);
                m_soul_kind.color = new Color(1, 1, 1, 0.2f);
                m_ico_soul.color = new Color(1, 1, 1, 0.2f);
                m_soul_lv.color = new Color(1, 1, 1, 0.2f);

                // The equipped badge fades together with the soul only when the status is
                // "wz_equiped".
                if (m_packdata.m_StatusName.Equals("wz_equiped"))
                {
                    m_statusprite.color = new Color(1, 1, 1, 0.2f);
                }
            }
            else
            {
                m_addlvobj.SetActive(false);
                icon_soul_go.SetActive(false);
                m_icobg.color = Color.clear;
                m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 0);
                m_icolv.color = new Color(m_icolv.color.r, m_icolv.color.g, m_icolv.color.b, 0);
                m_idlabel.gameObject.SetActive(false);
                m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 0);
                m_selectguang.gameObject.SetActive(false);
            }
            
            m_enabled = false;
        }
        else
        {
            // A nonzero count restores full alpha, which undoes the 0.2 dimming from a previous
            // zero count.
            if (m_packdata.m_Type == 3)
            {
                m_idlabel.color = new Color(1, 1, 1, 1f);
                m_soul_kind.color = new Color(1, 1, 1, 1f);
                m_ico_soul.color = new Color(1, 1, 1, 1f);
                m_soul_lv.color = new Color(1, 1, 1,1);

                if (m_packdata.m_StatusName.Equals("wz_equiped"))
                {
                    m_statusprite.color = new Color(1, 1, 1, 1);
                }

                if (m_packdata.m_itemobj.basicID == 300010)//摘取资格证
                {
                    m_numberlabel.text = m_packdata.m_Number.ToString();
                }
            }
            else
            {
                // This mirrors refresh: level -1 hides the frame and background; any other level
                // shows them white.
                if (m_packdata.m_itemlv == -1)
                {
                    m_icobg.color = Color.clear;
                    m_icolv.color = Color.clear;
                }
                else
                {

                    m_icobg.color = Color.white;
                    m_icolv.color = Color.white;
                }
             
                // Same digit layout as in refresh: one sprite at x 17 below 10, otherwise two
                // sprites at x 10.
                if (m_packdata.m_EnhancedLevel != 0)//强化
                {
                    m_addlvobj.SetActive(true);

                    if (m_packdata.m_EnhancedLevel < 10)
                    {
                        m_addlvobj.transform.localPosition = new Vector3(17, 17, -8);
                        m_currentlv_01.spriteName = "Enhanced_" + m_packdata.m_EnhancedLevel.ToString();
                        m_currentlv_02.enabled = false;
                    }
                    else
                    {
                        m_addlvobj.transform.localPosition = new Vector3(10, 17, -8);
                        m_currentlv_02.enabled = true;
                        string s = m_packdata.m_EnhancedLevel.ToString();
                        m_currentlv_01.spriteName = "Enhanced_" + s.Substring(0, 1);
                        m_currentlv_02.spriteName = "Enhanced_" + s.Substring(1, 1); ;
                    }

                }
            }

            if ("Transparent" == m_packdata.m_StatusName)
            {
                m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 0);
            }
            else
            {
                m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 1);
            }

            m_enabled = true;
            // The icon is reloaded and forced back to full alpha, because the zero-count path hid
            // it.
            UIAtlas atlas = Z_Tools.GetUIAtlasByName(m_packdata.m_atlasname);
            m_icosprite.atlas = atlas;
            if (m_icosprite.atlas.GetSprite(m_packdata.m_IcoName) != null)
            {
                m_icosprite.spriteName = m_packdata.m_IcoName;
                m_icosprite.gameObject.SetActive(true);
            }
            else
            {
                m_icosprite.gameObject.SetActive(false);
            }
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 1);
            m_icolv.color = new Color(m_icolv.color.r, m_icolv.color.g, m_icolv.color.b, 1);
            m_icolv.spriteName = "itemstate_" + m_packdata.m_itemlv;
        }

    }

    /// <summary>
    /// 选中状态刷新 
    /// </summary>
    public void RefreshSelect()
    {
        // The cell counts as selected when its PID matches g_selectdata, it still has stock, and
        // either it is a soul or its icon object is active. A missing icon therefore cannot be
        // highlighted for equipment.
        if (C_SoulEaterManager.g_selectdata != null &&
            m_packdata != null &&
             C_SoulEaterManager.g_selectdata.m_PID.Equals(m_packdata.m_PID) &&
             m_packdata.m_Number != 0 &&
            (
                m_icosprite.gameObject.activeSelf
                 || m_packdata.m_Type == 3)
             )
        {
            //是武魂类型
            if (m_packdata.m_Type == 3)
            {
                m_selectguang.gameObject.SetActive(true);
            }
            //显示武器卡片
            else
            {
                m_selectguang.gameObject.SetActive(true);
            }

            // In equipment mode neither marker shows. In soul-setting mode, g_ismain picks marker
            // 1 for the main soul and marker 0 for the secondary.
            if (!C_SoulEaterManager.g_isSoulEater)//是否进入魂侍状态
            {
                m_xuanSprite[0].SetActive(false);
                m_xuanSprite[1].SetActive(false);
            }
            else
            {
                if (!C_SoulEaterManager.g_ismain) //副魂侍
                {
                    m_xuanSprite[0].SetActive(true);
                    m_xuanSprite[1].SetActive(false);
                }
                else//主魂侍
                {
                    m_xuanSprite[1].SetActive(true);
                    m_xuanSprite[0].SetActive(false);
                }
               
            }
        }
        else
        {
            m_selectguang.gameObject.SetActive(false);

            // When the cell is not selected, marker 1 is always cleared, but marker 0 is cleared
            // only in secondary mode. In main mode it keeps the state set by ResetNumber for an
            // empty soul.
            if (!C_SoulEaterManager.g_isSoulEater)//是否进入魂侍状态
            {
                m_xuanSprite[0].SetActive(false);
                m_xuanSprite[1].SetActive(false);
            }
            else
            {
                if (!C_SoulEaterManager.g_ismain) //副魂侍
                {
                    m_xuanSprite[0].SetActive(false);
                }
                m_xuanSprite[1].SetActive(false);
                
            }
        }
    }

    /// <summary>
    /// 设置是否可用状态
    /// </summary>
    /// <param name="enable"></param>
    /// <param name="aplaf"></param>
    public void SetEnable(bool enable, float aplaf)
    {
        // Zero-count cells ignore this call, so their faded look from refresh or ResetNumber is
        // kept.
        if (m_packdata.m_Number == 0)
        {
            return;
        }

        // Both branches apply the same alpha to the icon and frame. Only the stored flag differs,
        // and that flag decides whether the press timer runs.
        m_enabled = enable;
        if (m_enabled)
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, aplaf);
            m_icolv.color = new Color(m_icolv.color.r, m_icolv.color.g, m_icolv.color.b, aplaf);
        }
        else
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, aplaf);
            m_icolv.color = new Color(m_icolv.color.r, m_icolv.color.g, m_icolv.color.b, aplaf);
        }

    }

    /// <summary>
    /// 当鼠标拖动出去 判定为按下(注：在无招激活状态 不进行点击响应)
    /// </summary>
    void OnDrag(Vector2 delta)
    {

        // Nothing happens while C_SoulEaterManager.g_allenable is false or before data is bound.
        if (!C_SoulEaterManager.g_allenable || m_packdata == null)
        {
            return;
        }


        // A vertical move of more than 10 units either way during a press stops the scroll panel
        // from taking the drag and marks the press as moved, which FixedUpdate needs before it
        // starts a pick-up. Horizontal movement is ignored.
        if (m_isdown )
        {
            if (delta.y > 10f)
            {
                m_dragpanelcontent.enabled = false;
                m_isyidong = true;
            }
            else if (delta.y < -10f)
            {
                m_dragpanelcontent.enabled = false;
                m_isyidong = true;
            }
        }

    }
    /// <summary>
    /// 松开事件
    /// </summary>
    void OnDrop(GameObject drag)
    {
        //拖动事件
        if (m_dropother != null && C_SoulEaterManager.g_mclickdata != null)
        {
            // A drop is accepted when the dragged type matches this cell's type. An empty cell
            // instead accepts type 3 if it is a soul slot, or type 1 if it is an equipment slot.
            // The dragged data becomes the selection before the drop callback runs.
            if ( (m_packdata != null &&C_SoulEaterManager.g_mclickdata.m_Type == m_packdata.m_Type) 
                || (m_packdata == null && ( m_issoul && (C_SoulEaterManager.g_mclickdata.m_Type == 3) || !m_issoul && C_SoulEaterManager.g_mclickdata.m_Type == 1) )
                )
            { 
                C_SoulEaterManager.g_selectdata = C_SoulEaterManager.g_mclickdata;
                m_dropother();
            }
        }
    }

    /// <summary>
    /// 鼠标点击事件
    /// </summary>
    public void OnClick()
    {
        // Clicks need a bound click callback and a nonzero count. A soul whose animated icon is
        // inactive is ignored. The cell publishes itself and its data as the selection before
        // invoking the callback; FixedUpdate also reaches this method.
        if (m_moueclick != null && m_packdata != null && m_packdata.m_Number != 0 )
        {
            if (m_packdata.m_Type == 3 && !icon_soul_go.activeSelf)
            {
                return;
            }

            C_SoulEaterManager.g_selectobj = gameObject;
            C_SoulEaterManager.g_selectdata = m_packdata;
            m_moueclick();
            
        }
    }

    /// <summary>
    /// 点击时验证是否可以点击
    /// </summary>
    /// <returns></returns>
    public bool checkselect()
    {
        //已经选择的 || 和当前主魂一致的 不响应
        if (m_packdata == null || C_SoulEaterManager.g_maindata.m_PID.Equals(m_packdata.m_PID))
        {
            // The soul currently set as main, or a cell with no data, can never be chosen.
            return false;
        }

        //设置魂侍
        if (C_SoulEaterManager.g_isSoulEater)
        {
            //已经装备的 不响应
            if (C_PacksManager.IsInEquiped(m_packdata.m_PID))
            {
                // In soul-setting mode, only souls that are not already equipped can be chosen.
                return false;
            }
            else
            {
                return true;
            }
        }
        else//装备
        {
            //已经装备的 不响应
            if (C_PacksManager.IsInEquiped(m_packdata.m_PID) || m_packdata.m_itemobj.basicID == 300010)
            {
                // In equipment mode, equipped items and item 300010 cannot be chosen.
                return false;
            }
            else
            {
                return true;
            }
        }

    }
}
