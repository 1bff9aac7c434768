/*
 * Drives one inventory slot: it paints a C_PackData onto its sprites and labels and turns presses
 * into either a tip popup or a long-press drag. refresh is the usual entry point and stores the
 * mouse-down and mouse-up callbacks; TaskInit builds a new item with no callbacks. While the slot
 * is pressed, Update times the press. Once OnDrag has also seen a leftward move, Update places
 * this slot in the shared C_EnhancedManager fields and calls the down callback. OnPress resets
 * this state and, on release, calls the up callback if a slot is held.
 */
using System;
using UnityEngine;

public class C_CommPackManage : MonoBehaviour
{
    //--包属性

    public UILabel m_numberlabel;						// 物件数量指示文本
    public UILabel m_idlabel;							// ID索引值文本 隐藏的
    public UISprite m_bg;								// 包裹背景图 不需要了
    public UISprite m_icosprite;						// 物件图标图源
    public UISprite m_statusprite;						// 物件状态图源
    public UISprite m_icobg;							// 点击影子精灵
    public UISprite m_icolv;							// 精灵等级标志

    public UIDragPanelContents m_dragpanelcontent;		// packs拖动驱动器

    private C_PackData m_packdata;						// 物件的数据。所有物件最终都由这个来显示。

	// 为了实现长按拖动功能
    private bool m_isdown;
    /// <summary>
    /// Gates the long-press drag in Update; SetEnable also uses it to hide or show the slot's icon
    /// and count.
    /// </summary>
    private bool m_enabled = true;						// 后来添加的组合合成和武器合成属性。有时候为了挡板，要关闭
    private bool m_isyidong;
    private float m_processtime;						// 记录按下时间
     
	// 收取事件


    private Action m_mousedown;							// 鼠标按下回调
    private Action m_mouseup;							// 鼠标放开回调
    public C_CommPackManage()
    {
    }
	
	//====================
    void Update()
    {
        // The press has to last more than 0.2 seconds, which is about 13 frames of accumulated
        // deltaTime at 60 frames per second. Slots whose PID is "-1" never start a drag.
        if (m_isdown == true && m_enabled == true)
        {
            if (m_packdata.m_PID != "-1")
            {
                if (m_processtime > 0.2)
                {
                    // Only one slot can be held at a time: once g_clickpack is set, no slot enters
                    // this branch again while it stays set, so the down callback runs at most once
                    // per hold.
                    if (null == C_EnhancedManager.g_clickpack && m_isyidong == true && null != m_mousedown)
                    {
                        C_EnhancedManager.g_clickpack = this.gameObject;
                        C_EnhancedManager.g_clickdata = m_packdata;
                        C_EnhancedManager.g_disequiplist.Add(m_packdata);
                        C_EnhancedManager.g_clickatlas = m_icosprite.atlas;


                        m_mousedown();
                    }
                    m_processtime += Time.deltaTime;
                }
                else
                {
                    m_processtime += Time.deltaTime;
                }
            }
        }

    }
	//=====================
    public void TaskInit(int type, System.Object pItem, int addnum)
    {
        m_mouseup = null;
        m_mousedown = null;

        m_enabled = false;

        // The item is built from a new C_PackData and PackageBox; PID comes from the new box and
        // no status name is assigned.
        m_packdata = new C_PackData();
        m_packdata.m_Type = type;
        PackageBox packbox = new PackageBox();


        if (type == 1)          // 装备
        {
            m_packdata.m_IcoName = "zhuangbei";

        }
        else if (type == 2)     // 道具
        {
            m_packdata.m_IcoName = "wupin";
        }

        m_packdata.m_Number = addnum;
       

        m_packdata.m_packbox = packbox;
        m_packdata.m_PID = packbox.propID;

        m_icosprite.spriteName = m_packdata.m_IcoName;

        m_statusprite.spriteName = m_packdata.m_StatusName;

        m_idlabel.text = string.Empty;
        if (m_packdata.m_Number == 0)
        {
            m_numberlabel.text = string.Empty;
        }
        else
        {
            m_numberlabel.text = m_packdata.m_Number.ToString();
        }

        // Only the status names wupin and xuetiao leave the slot disabled; any other value,
        // including an unset one, enables it.
        switch (m_packdata.m_StatusName)
        {
            case "wupin":
                m_enabled = false;
                break;
            case "xuetiao":
                m_enabled = false;
                break;
            default:
                m_enabled = true;
                break;
        }


    }

    public void refresh(C_PackData packdata, Action mousedown, Action mouseup)  // packdata是此物件的数据。
    {
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        
        m_packdata = packdata;

        // 将它套对应上。
        UIAtlas temp = Z_Tools.GetUIAtlasByName(m_packdata.m_atlasname);
        // Icon and status share one atlas looked up by name; the level sprite takes that atlas
        // only for type 3 items and otherwise keeps its own.
        m_icosprite.atlas = temp;
        m_statusprite.atlas = temp;

        m_icosprite.spriteName = m_packdata.m_IcoName;

        m_statusprite.spriteName = m_packdata.m_StatusName;
        //------------------------
        #region 等级 -1时不显示-------
        if (m_packdata.m_Type == 3)     // 魂兽
        {
            m_icolv.atlas = temp;

        }

        // An item level of -1 hides the level badge and its background; level 4, for example,
        // shows the sprite itemstate_4.
        if (m_packdata.m_itemlv == -1)
        {
            m_icobg.enabled = false;
            m_icolv.enabled = false;
        }
        else
        {
            m_icobg.enabled = true;
            m_icolv.enabled = true;
            m_icolv.spriteName = ("itemstate_"+m_packdata.m_itemlv);
        }
        #endregion

        //-------------------------
        m_idlabel.text = string.Empty;
        if (m_packdata.m_Number == 0)
        {
            m_numberlabel.text = string.Empty;
        }
        else
        {
            m_numberlabel.text = m_packdata.m_Number.ToString();
        }
        // 把一些状态处理一下
        if ("Transparent" == m_packdata.m_IcoName)					// 如果是装备的 透明状态
        {
            m_icobg.enabled = false;
            m_icolv.enabled = false;
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 0);
        }
        else
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 1);
        }
        
        if ("Transparent" == m_packdata.m_StatusName)
        {
            m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 0);
        }
        else
        {
            m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 1);
        }

        
    }

    public void SetEnable(bool enable)
    {
        m_enabled = enable;
        if (m_enabled == true)
        {
            // Enabling a slot whose count is 0 restores nothing, so an empty slot stays hidden
            // after SetEnable(false) followed by SetEnable(true).
            if (m_packdata.m_Number != 0)
            {
                m_icobg.enabled = true;
                m_icolv.enabled = true;
                m_icosprite.enabled = true;
                m_numberlabel.text = m_packdata.m_Number.ToString();
            }
        }
        else
        {
            m_icobg.enabled = false;
            m_icolv.enabled = false;
            m_icosprite.enabled = false;
            m_numberlabel.text = string.Empty;
        }
    }

	// 面板的拖动回调
    private void OnDrag(Vector2 delta)
    {

        // Only a move of more than 30 units to the left during a press counts; it also turns off
        // the panel's drag contents, so the list stops scrolling while the item is dragged.
        if (m_isdown == true && delta.x < -30)
        {
            m_dragpanelcontent.enabled = false;
            m_isyidong = true;

        }
    }

	// 处理装备栏的按下和放开事件
    private void OnPress(bool pressed)
    {

        m_isdown = pressed;
        m_processtime = 0;

        if (pressed == false)
        {
            m_isyidong = false;
            m_dragpanelcontent.enabled = true;

            // 处理放开的下落过程
            if (null != C_EnhancedManager.g_clickpack)
            {
                if(null != m_mouseup)
                    m_mouseup();
            }
        }
    }

    // 简单的按键回调,点击物料的时候走这。
    void OnClick()
    {

        if (!m_packdata.m_PID.Equals("0") && !m_packdata.m_PID.Equals("-1"))
        {	
			// 241开头的物料点击时消耗一个，并触发世界事件
			int itemid = m_packdata.m_itemobj.basicID;
			// Item ids from 241000 to 241999 are used up one at a time on click; if the removal
			// fails, the click falls through to the normal tip below.
			if(itemid / 1000 == 241){
				bool success =  Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(m_packdata.m_PID, 1, Z_Player_Manager.getInstants());
				if(success){
					Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(2, itemid, 1, 0);
					C_PacksManager.g_isRefreshData = true;
                    C_PacksManager.g_isRefreshForm = true;
					
					return;
				}
				
			}
			
			
            // Type 1 opens the equipment tip keyed by PID; every other type opens the item tip
            // keyed by the item's basic ID.
            if (m_packdata.m_Type == 1)
            {
                if (C_NewbieGuideManager.g_showguide != null && C_NewbieGuideManager.g_showguide.m_ID == 11)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("11", "zhuangbeiinfo");
                }
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, m_packdata.m_PID, null, false, true);

            }
            else
            {
                if (C_NewbieGuideManager.g_showguide != null && C_NewbieGuideManager.g_showguide.m_ID == 14)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("11", "cailiaoinfo");
                }
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,m_packdata.m_itemobj.basicID.ToString(), (itemObject)null, null);
            }
        }

    }
}
