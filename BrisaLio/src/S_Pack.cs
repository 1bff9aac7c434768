/*
 * One cell in the bag grid. refresh, or TaskInit for a placeholder, fills its icon, status
 * overlay, level badge and count label from an S_PackMessage. A press held longer than 0.4 seconds
 * together with a leftward drag makes Update publish the cell as the carried item in
 * S_RoleMannager's statics and call the mousedown callback. Releasing calls mouseup while some
 * cell is carried. OnDrag switches off the scroll panel's drag handler during that gesture so the
 * list does not move under the finger.
 */
using UnityEngine;
using System;

public class S_Pack : MonoBehaviour
{
	public UILabel m_numberlabel;
    public UILabel m_idlabel;
    public UISprite m_bg;
    public UISprite m_icosprite;
    public UISprite m_statusprite;
    public UISprite m_itemlv;
    
    public UIDragPanelContents m_dragpanelcontent;

    /// <summary>
    /// When false, Update never starts a carry; TaskInit and SetEnable set it.
    /// </summary>
    private bool m_enabled = true;

    private S_PackMessage m_packdata;

    private bool m_isdown = false;

    /// <summary>
    /// Set by a leftward drag while pressed; a carry starts only when this is true.
    /// </summary>
    private bool m_isyidong = false;

    /// <summary>
    /// Seconds the current press has been held; every press and every release resets it to 0.
    /// </summary>
    private float m_processtime;

    private System.Action m_mousedown;

    private System.Action m_mouseup;

    /// <summary>
    /// Builds a placeholder cell with both callbacks cleared, so neither Update nor OnPress can
    /// start or finish a carry from it.
    /// </summary>
    public void TaskInit(int type, object pItem, int addnum)
	{
        m_mouseup = null;
        m_mousedown = null;
        m_enabled = false;
		m_packdata = new S_PackMessage();
		m_packdata.m_Type = type;
		PackageBox testpackb = new PackageBox();

        if (type == (int)PackType.PackType_EQUIPMENT)
        {
			m_packdata.m_IcoName = "zhuangbei";
        }
        else if (type == (int)PackType.PackType_ITEM)
        {
			m_packdata.m_IcoName = "wupin";
        }
        m_packdata.m_Number = addnum;
        m_packdata.m_packbox = testpackb;
		m_packdata.m_PID = testpackb.propID;

        m_icosprite.spriteName = m_packdata.m_IcoName;
        m_statusprite.spriteName = m_packdata.m_StatusName;

        m_idlabel.text = String.Empty;
        if (m_packdata.m_Number == 0)
        {
            m_numberlabel.text = String.Empty;
            m_itemlv.color = Color.clear;
        }
        else
        {
            m_numberlabel.text = m_packdata.m_Number.ToString();
        }       

        // Unlike refresh, the level check here comes after the count check, so a level other than
        // -1 makes the badge visible again even for a zero count.
        if (m_packdata.m_itemlv == -1)
        {
            m_itemlv.color = Color.clear;
        }
        else
        {
            m_itemlv.color = Color.white;
            m_itemlv.spriteName = "itemstate_" + m_packdata.m_itemlv;
        }

        // m_StatusName is not assigned in this method, so a null name falls through to the default
        // case.
        switch(m_packdata.m_StatusName)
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


    /// <summary>
    /// Callbacks are stored per cell; S_PackManager.RefreshPack passes its current pair on every
    /// rebuild.
    /// </summary>
    public void refresh(S_PackMessage packdata, System.Action mousedown, System.Action mouseup)
    {
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_packdata = packdata;
        
        UIAtlas atlas = Z_Tools.GetUIAtlasByName(m_packdata.m_atlasname);
         
        m_icosprite.atlas = atlas;
        m_statusprite.atlas = atlas;

        m_icosprite.spriteName = m_packdata.m_IcoName;
        m_statusprite.spriteName = m_packdata.m_StatusName;
        // Level -1, used for locked and empty slots, hides the badge; otherwise the sprite name is
        // built from the number, so level 3 gives "itemstate_3".
        if (m_packdata.m_itemlv == -1)
        {
            m_itemlv.color = Color.clear;
        }
        else
        {
            m_itemlv.color = Color.white;
            m_itemlv.spriteName = "itemstate_" + m_packdata.m_itemlv;
        }

        m_idlabel.text = String.Empty;
        // A zero count clears the label and also the badge, overriding the level branch above.
        if (m_packdata.m_Number == 0)
        {
            m_numberlabel.text = String.Empty;
            m_itemlv.color = Color.clear;
        }
        else
        {
            m_numberlabel.text = m_packdata.m_Number.ToString();
        }


        // "Transparent" marks a slot with nothing to draw; alpha 0 hides the sprite but keeps its
        // color. The icon alpha is never raised here; inside RefreshPack, ResetNumber sets it
        // again through SetEnable.
        if ("Transparent" == m_packdata.m_IcoName)
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, 0);
        }
        // Unlike the icon, the status overlay is brought back to full alpha whenever it has a real
        // name such as "wz_equiped".
        if ("Transparent" == m_packdata.m_StatusName)
        {
            m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 0);
        }
        else
        {
            m_statusprite.color = new Color(m_statusprite.color.r, m_statusprite.color.g, m_statusprite.color.b, 1);
        }



    }

    /// <summary>
    /// 设置是不是可以点击
    /// </summary>
    /// <param name="enable"></param>
    public void SetEnable(bool enable,float aplaf)
    {
        // Both branches apply aplaf as the icon alpha; enable only decides whether Update may
        // start a carry. ResetNumber passes either (false, 0) or (true, 1).
        m_enabled = enable;

        if (m_enabled)
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, aplaf);
        }
        else
        {
            m_icosprite.color = new Color(m_icosprite.color.r, m_icosprite.color.g, m_icosprite.color.b, aplaf);
        }
    }

    /// <summary>
    /// 只有在按下的时候，并且位移变化
    /// </summary>
    /// <param name="delta"></param>
    void OnDrag(Vector2 delta)
    {
        // A leftward move of more than 16 units in one drag event counts; scrolling is turned off
        // so the gesture carries the cell instead of moving the list.
        if (m_isdown && delta.x < -16)
        {
            m_dragpanelcontent.enabled = false;
            m_isyidong = true;
        }
    }

    private void checkCollider()
    {
        
    }

    /// <summary>
    /// Every press and release restarts the hold timer; release also turns list scrolling back on
    /// and clears the drag flag.
    /// </summary>
    void OnPress(bool pressed)
    {
        m_isdown = pressed;
        m_processtime = 0;
        if (!pressed)
        {
            m_dragpanelcontent.enabled = true;
            m_isyidong = false;
            // mouseup fires only while some cell is carried, which Update records in g_clickpack.
            if (null != S_RoleMannager.g_clickpack && null != m_mouseup)
            {

				m_mouseup();
            }
        }
    }

    void OnClick()
    {
        // PIDs "0" and "-1" mean no real item, so no tip opens; empty and locked slots from
        // GetPackData carry "-1".
        if (!m_packdata.m_PID.Equals("0") && !m_packdata.m_PID.Equals("-1"))
        {
            if (m_packdata.m_Type == (int)PackType.PackType_EQUIPMENT)
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo((int)PackType.PackType_EQUIPMENT, m_packdata.m_PID, null, false, true);
            }
            else
            {
                // Tips for anything that is not equipment are looked up by the item's basicID
                // instead of its PID.
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_packdata.m_itemobj.basicID.ToString(), (itemObject)null, null);
            }
        }
    }

	// Update is called once per frame
	void Update ()
    {
		// The timer only runs while the cell is held, enabled and holds a real item.
		if (m_isdown && m_enabled && "-1" != m_packdata.m_PID)
        {
            // At 60 frames per second the timer passes 0.4 after about 25 frames; from then on the
            // carry check runs every frame until release.
            if (m_processtime > 0.4f )
			{
				// The null check on g_clickpack allows one carried cell at a time and keeps this
				// cell from adding itself to g_disequiplist again while it stays set.
				if (null == S_RoleMannager.g_clickpack && m_isyidong && null != m_mousedown)
				{
					S_RoleMannager.g_clickpack = this.gameObject;
					S_RoleMannager.g_clickdata = m_packdata;
                    // Being in g_disequiplist makes S_PackManager.ResetNumber dim the cell with
                    // this PID on its next pass.
                    S_RoleMannager.g_disequiplist.Add(m_packdata);
                    S_RoleMannager.g_clickatlas = m_icosprite.atlas;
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
