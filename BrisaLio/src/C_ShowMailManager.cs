/*
 * Runs the mailbox window and switches between the inbox (1) and outbox (2) lists held by
 * C_MailListManager. ShowDetail is handed to the list as its selection callback; it reads the
 * static g_clickdata and shows that mail or a blank detail view. Deletion is confirmed first, then
 * the selected mail ids go out in one "removeMail" request. Update polls g_recivedelete and
 * g_result for the reply and returns to the inbox on success.
 */
using UnityEngine;
using System;
/// <summary>
/// 查看邮箱管理器
/// </summary>
public class C_ShowMailManager : MonoBehaviour {
    public static bool g_recivedelete;
    public static Boolean g_result;
    public static PlayerMail g_clickdata = null;
    public static bool g_isclick = false;
    public C_MailListManager m_maillistmanager;
    public C_ShowDetail m_showdetail;
    public UISprite m_menuebg1;
    public UISprite m_menuebg2;
    bool m_iswaite;
    float m_waitetime;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
    void Update()
    {
        if (g_recivedelete)
        {
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0;
            g_recivedelete = false;
            if(g_result){
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianshanchuchenggong"), 0, false);
                // Leaves multi-delete mode before the list is rebuilt.
                if(m_maillistmanager.IsMutliDelete)
                {
                    m_maillistmanager.Btn_CloseMutliDelete();
                }
                FinishDelete();
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0, false); 
            }
        }
    }
	/// <summary>
    /// 显示界面
	/// </summary>
    public void show()
    {
        gameObject.SetActive(true);
        Commonbox();
    }
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void hide()
    {
        if (m_maillistmanager.IsMutliDelete)
        {
            m_maillistmanager.Btn_CloseMutliDelete();
        }
        gameObject.SetActive(false);
    }
    public void ShowDetail() {
        if (g_clickdata == null)
        {
            m_showdetail.shownull();
        }
        else {
            m_showdetail.show(g_clickdata);
        }
        m_maillistmanager.SetSelect(g_clickdata);
    }
    /*
    收件箱普通的
    点击显示详细，点击删除、领取附件
     */
    /// <summary>
    /// 收件箱
    /// </summary>
    public void Commonbox() {
        m_maillistmanager.show(ShowDetail, 1);//收件箱普通的邮件
        setbg(1);
    }
    /// <summary>
    /// 发件箱
    /// </summary>
    public void Goodsbox() {
        m_maillistmanager.show(ShowDetail, 2);//发件箱普通的邮件
        setbg(2);
    }
    /// <summary>
    /// 删除邮件
    /// </summary>
    public void DeleteButton() {
        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("quedingyaoshanchuyoujian"), QueRenDeletBtn, null, String.Empty, String.Empty, true);
    }

    public void QueRenDeletBtn()
    { 
        //需要所有选择的，都删除掉,批量删除
        System.Collections.Generic.List<string> mailidlist = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<PlayerMail> listtemp = m_maillistmanager.GetSelecteMails();
        for (int i = 0; i < listtemp.Count; i++)
        {            
            if (listtemp[i] != null)
            {
                mailidlist.Add(listtemp[i].getMailID());
            }
        }
        NetworkManager.getInstants().PlayerMail("removeMail", Z_Player_Manager.getInstants().getU_id(), String.Empty, String.Join(";",mailidlist.ToArray()), null, null, true);
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
    }
    /// <summary>
    /// Goes back to the inbox whichever list was open before.
    /// </summary>
    public void FinishDelete() {
        g_clickdata = null;      
        Commonbox(); 
    }
    /// <summary>
    /// First sets both tab sprites to their "1" form, then changes the chosen tab's name from "1"
    /// to "2", so a sprite named "tab1" becomes "tab2" when selected. Replace changes every such
    /// digit in the name.
    /// </summary>
    public void setbg(int type) {
 
        m_menuebg1.spriteName = m_menuebg1.spriteName.Replace("2", "1");
        m_menuebg2.spriteName = m_menuebg2.spriteName.Replace("2", "1");
        switch (type)
        { 
            case 1:
                m_menuebg1.spriteName =m_menuebg1.spriteName.Replace("1","2");
                break;
            case 2:
                m_menuebg2.spriteName = m_menuebg2.spriteName.Replace("1", "2");
                break;
            default:
                break;
        }
    }
}
