/*
 * Handles input for one pack cell. Init stores the pack and its callbacks. OnClick publishes the
 * pack through C_ForgeMonoManager.g_clickdata and chooses either the drop callback or the click
 * callback. Update fires the press callback after a hold of more than 0.2 s, and SetMove and
 * SetClick gate these two paths.
 */
using System;
using UnityEngine;

public class C_Forge_Pack_MouseDown : MonoBehaviour 
{
    private C_PackData m_packdata;

    private bool m_isdown = false;
    private bool m_isyidong = false;
    private float m_processtime = 0;
    public UIDragPanelContents m_dragpanelcontent;

    private bool m_canmove = true;
    private bool m_canclick = true;


    private System.Action m_mousedown;
    private System.Action m_mouseup;
    private System.Action m_mouseclick;
    private System.Action m_dropother;

    public void Start()
    {
        // Looked up by type name at Start, which replaces any value assigned in the inspector.
        m_dragpanelcontent = this.GetComponent("UIDragPanelContents") as UIDragPanelContents;
    }

    public void Init(C_PackData packdata,Action mousedown,Action mouseup,Action mouseclick,Action dropother = null)
    {
        m_packdata = packdata;
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_mouseclick = mouseclick;
        m_dropother = dropother;
    }

    public void SetMove(bool ismove)
    {
        m_canmove = ismove;
    }

    public void SetClick(bool isclick)
    {
        m_canclick = isclick;
    }

    /// <summary>
    /// The hold path needs m_isdown and m_canmove, more than 0.2 s of accumulated time, no
    /// C_EnhancedManager.g_clickpack, and m_isyidong set. The timer keeps growing, so the callback
    /// repeats every frame while these conditions hold.
    /// </summary>
    private void Update()
    {
        if (m_isdown && m_canmove)
        {
            if (m_processtime > 0.2)
            {
                if (m_mousedown != null)
                {
                    if (null == C_EnhancedManager.g_clickpack && m_isyidong)
                    {
                        if (m_mousedown != null)
                        {
                            C_ForgeMonoManager.g_clickdata = m_packdata;
                            m_mousedown();
                        }
                    }
                }
                m_processtime += Time.deltaTime;
            }
            else
            {
                m_processtime += Time.deltaTime;
            }
        }
    }

    public void OnClick()
    {
        if (!m_canclick)
        {
            return;
        }
        // While g_showtexiao is on and this pack's basic ID is 620001–620005, a click acts as a
        // drop into slot type 2 instead of a normal click.
        if (C_ForgeMonoManager.g_showtexiao && CheckProp(m_packdata.m_itemobj.basicID) && m_dropother != null)
        {
            C_ForgeMonoManager.g_clickdata = m_packdata;
            C_ForgeMonoManager.g_clicktype = 2;
            m_dropother();
        }
        else
        {
            if (m_mouseclick != null)
            {
                C_ForgeMonoManager.g_clickdata = m_packdata;
                m_mouseclick();
            }
        }        
    }

    /// <summary>
    /// Returns true only for basic IDs 620001 through 620005, because the loop runs i from 1 to 5.
    /// </summary>
    public bool CheckProp(int basid)
    {
        for (int i = 1; i < 6; i++)
        {
            int _temp = 620000 + i;
            if (_temp == basid)
            {
                return true;
            }
        }
        return false;
    }
}
