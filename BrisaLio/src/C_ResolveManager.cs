/*
 * Sets the breakdown bench's look from the static C_ForgeMonoManager.g_fenequipdata. The stand,
 * side plates, item icon and main button swap sprites depending on whether an item is set. Init
 * stores two callbacks and refreshes all three parts. StartFenJie hides the button and icon frame,
 * then runs the effect, which calls FenKai so the stored m_fenkai action runs. hide restores the
 * with-item background regardless of the current data.
 */
using System;
using Sfs2X.Entities.Data;
using UnityEngine;

public class C_ResolveManager : MonoBehaviour
{

    public C_Resolve_TeXiao m_resolvetexiao;
    public UISprite m_taizi;
    public UISprite m_leftbg_01;
    public UISprite m_leftbg_02;

    public UISprite m_rightbg_01;
    public UISprite m_rightbg_02;

    public UISprite m_fenjieico;
    public UISprite m_fenjielv;
    public UISprite m_fenjieiconame;

    public UISprite m_resvlbtn_xin;
    public UISprite m_resvlbtn_wai;
    public UISprite m_resvlbtn_zi;
    public GameObject m_otherobj;

    /// <summary>
    /// Action run through FenKai once the breakdown effect calls back; null until Init stores it.
    /// </summary>
    Action m_fenkai;
    /// <summary>
    /// Stored by Init alongside m_fenkai.
    /// </summary>
    Action m_fenkaifinish;

    // Use this for initialization
    void Start()
    {

    }
    public void Init(Action fenkai,Action fenkaifinish)
    {
        m_fenkai=fenkai;
        m_fenkaifinish = fenkaifinish;
        m_otherobj.SetActive(true);
        m_resolvetexiao.Init();
        m_fenjielv.transform.parent.gameObject.SetActive(true);
        // The frame is shown while level and icon start hidden; RefreshFenEquip, called right
        // after, decides what appears.
        m_fenjielv.gameObject.SetActive(false);
        m_fenjieico.gameObject.SetActive(false);
        RefreshFenEquip();
        RefreshBg();
        RefreshBtn();
    }
    public void RefreshBg()
    {
        // Both branches keep the _01 side plates hidden and only swap the names on the stand and
        // the _02 plates.
        if (C_ForgeMonoManager.g_fenequipdata == null)
        {
            m_taizi.spriteName = "forge_pan_01";

            m_leftbg_01.gameObject.SetActive(false);
            m_leftbg_02.spriteName = "forge_left_pan_03";

            m_rightbg_01.gameObject.SetActive(false);
            m_rightbg_02.spriteName = "forge_right_pan_03";
        }
        else
        {
            m_taizi.spriteName = "forge_pan_02";

            m_leftbg_01.gameObject.SetActive(false);
            m_leftbg_02.spriteName = "forge_left_pan_01";

            m_rightbg_01.gameObject.SetActive(false);
            m_rightbg_02.spriteName = "forge_right_pan_01";
        }
    }

    public void RefreshFenEquip()
    {
        if (C_ForgeMonoManager.g_fenequipdata == null)
        {
            m_fenjielv.gameObject.SetActive(false);
            m_fenjieico.gameObject.SetActive(false);
            // Without an item only the name placeholder is visible; with one, icon and level
            // replace it.
            m_fenjieiconame.gameObject.SetActive(true);
        }
        else
        {
            m_fenjielv.gameObject.SetActive(true);
            m_fenjieico.gameObject.SetActive(true);
            m_fenjieiconame.gameObject.SetActive(false);

            m_fenjieico.spriteName = C_ForgeMonoManager.g_fenequipdata.m_IcoName;
            // The level frame name is built from the item level, e.g. level 3 gives itemstate_3.
            m_fenjielv.spriteName = "itemstate_" + C_ForgeMonoManager.g_fenequipdata.m_itemlv;
        }
    }
    public void RefreshBtn()
    {
        if (C_ForgeMonoManager.g_fenequipdata != null)
        {
            m_resvlbtn_wai.spriteName = "forge_streagth_btn_wai_02";
            m_resvlbtn_xin.spriteName = "forge_streagth_btn_nei_02";
            m_resvlbtn_zi.spriteName = "wz_fenjie_02";
        }
        else
        {
            m_resvlbtn_wai.spriteName = "forge_streagth_btn_wai_01";
            m_resvlbtn_xin.spriteName = "forge_streagth_btn_nei_01";
            m_resvlbtn_zi.spriteName = "wz_fenjie_01";
        }
    }
    public void WeiLingQu()
    {

        // Re-shows the button parent that StartFenJie hid and gives it the claim sprites.
        m_resvlbtn_wai.transform.parent.gameObject.SetActive(true);
        m_resvlbtn_wai.spriteName = "forge_resvl_btn_wai_02";
        m_resvlbtn_xin.spriteName = "forge_resvl_btn_nei_02";
        m_resvlbtn_zi.spriteName = "wz_lingqu";
    }

    public void StartFenJie()
    {
        m_resvlbtn_wai.transform.parent.gameObject.SetActive(false);
        m_fenjielv.transform.parent.gameObject.SetActive(false);
        // Passing FenKai as the completion callback makes m_fenkai run only after the effect ends.
        m_resolvetexiao.fenjie(FenKai);
    }

    public void FenKai()
    {
        // Guarded, so the effect finishing before Init has stored a callback does nothing.
        if (m_fenkai != null)
        {
            m_fenkai();
        }
    }
    public void hide()
    {
        m_otherobj.SetActive(false);
        m_fenjielv.transform.parent.gameObject.SetActive(false);

        m_taizi.spriteName = "forge_pan_02";

        m_leftbg_01.gameObject.SetActive(false);
        m_leftbg_02.spriteName = "forge_left_pan_01";

        m_rightbg_01.gameObject.SetActive(false);
        m_rightbg_02.spriteName = "forge_right_pan_01";
    }
}
