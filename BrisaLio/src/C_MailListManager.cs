/*
 * Builds the player's mail list view. It pulls the mail list from the player mail manager, colors
 * a count label against the mailbox limit, sorts the mails, and hands them to C_MailPacks, which
 * spawns one row per mail. Each row then gets a C_MailpackMouse that records the clicked mail in
 * C_ShowMailManager.g_clickdata and calls the action passed to show. A multi-delete flag rebuilds
 * the rows with checkboxes. chongzhi leaves that mode without a rebuild by raising m_ischongzhi,
 * which the flag's setter consumes. The static g_refresh flag asks the next Update to reload and
 * redraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class C_MailListManager : MonoBehaviour
{

	private ArrayList m_allmaildata = new ArrayList();
	public C_MailPacks m_paks;
	public UILabel m_showcountlabel;
	public GameObject m_shouall;
	public GameObject m_yijing;
	public GameObject m_jijiang;
	public GameObject m_chaoguo;
    public GameObject m_noyoujian;

    public GameObject m_btn_mutliDelete;
    public GameObject m_btn_cancelMutliDelete;
	bool isMutliDelete;
	/// <summary>
	/// Setting this rebuilds the rows and swaps the two mode buttons. When m_ischongzhi is raised,
	/// the setter only clears it and redraws nothing, so the single assignment made inside chongzhi
	/// skips the rebuild.
	/// </summary>
	public bool IsMutliDelete
	{
		get{ return isMutliDelete; }
		set
		{ 
			isMutliDelete = value;
			if(m_ischongzhi)
			{
				m_ischongzhi = false;
			}
			else
			{
				ResetMutliUI();
			}
		}
	}

	void ResetMutliUI()
	{		
		// Reloads before redrawing so the rows match the current mail list; RefreshPack reads
		// IsMutliDelete to pick the checkbox mode.
		m_allmaildata = Z_Player_Manager.getInstants ().getPlayer_mail_manager ().getPlayerMailList ();
	
		RefreshPack();
		if(m_btn_cancelMutliDelete)
		{
			m_btn_cancelMutliDelete.SetActive(IsMutliDelete);
		}
		
		if(m_btn_mutliDelete)
		{
			m_btn_mutliDelete.SetActive(!IsMutliDelete);
		}
	}

	public void Btn_OpenMutliDelete()
	{
		// The setter rebuilds the rows in multi-select mode, and RefreshPack points g_clickdata at
		// the first listed mail. mailclick then toggles that row to selected; Clicked(false)
		// leaves the other rows unchanged in this mode.
		IsMutliDelete = true;
		m_paks.piliang (true);
		m_paks.mailclick ();
	}

	public void Btn_CloseMutliDelete()
	{
		// Rebuilds the rows in single-select mode; piliang then hides and unchecks every checkbox.
		IsMutliDelete = false;
		m_paks.piliang (false);
	}



	System.Action m_mouseaction;
    int m_selecttype = 1;
	/// <summary>
	/// Static so any code can request a reload; Update clears it and redraws once per request.
	/// </summary>
	public static bool g_refresh = false;
	bool m_ischongzhi = false;
	public void show(System.Action mouseaction,int type){
		gameObject.SetActive (true);
		m_mouseaction = mouseaction;
		m_selecttype = type;
		ResetMutliUI();
		// Raised after the immediate rebuild, so the next frame rebuilds once more from the mail
		// manager.
		g_refresh = true;
	}

	public void chongzhi(){
		// Raised before the assignment so the setter skips its rebuild; the mode buttons are
		// switched directly below instead.
		m_ischongzhi = true;
		IsMutliDelete = false;
		if(m_btn_cancelMutliDelete)
		{
			m_btn_cancelMutliDelete.SetActive(IsMutliDelete);
		}
		
		if(m_btn_mutliDelete)
		{
			m_btn_mutliDelete.SetActive(!IsMutliDelete);
		}
	}

	public void hide(){
		gameObject.SetActive (false);
	}

	void Update(){
		if (g_refresh) {
			g_refresh = false;
			m_allmaildata = Z_Player_Manager.getInstants().getPlayer_mail_manager().getPlayerMailList();
            RefreshPack();
		}
	}

    public void RefreshPack(){
        List<PlayerMail> mailList = new List<PlayerMail>();
        for (int i = 0; i < m_allmaildata.Count; i++)
        {
            PlayerMail mail = m_allmaildata[i] as PlayerMail;
            mailList.Add(mail);
        }
        int countcu = mailList.Count;
        m_showcountlabel.text = countcu + "/" + Z_Player_Manager.getInstants().getPlayer_mail_manager().m_maxcount;
        // All three limit markers are hidden first so that at most one matching marker is shown.
        m_yijing.SetActive(false);
        m_jijiang.SetActive(false);
        m_chaoguo.SetActive(false);
        // Example with m_maxcount 100: the warning threshold is 100*80/100 = 80. With 85 mails the
        // label turns orange with m_jijiang, with 100 it turns red with m_yijing, and with 101 red
        // with m_chaoguo; below 80 no marker shows. Integer division rounds down, so a limit of 7
        // gives a threshold of 5.
        int jijiangmei = Z_Player_Manager.getInstants().getPlayer_mail_manager().m_maxcount * 80 / 100;

        if (Z_Player_Manager.getInstants().getPlayer_mail_manager().m_maxcount == countcu)
        {
            m_yijing.SetActive(true);
            // NGUI color tags: [rrggbb] starts a color and [-] ends it.
            m_showcountlabel.text = "[ff0000]" + m_showcountlabel.text + "[-]";
        }
        else if (Z_Player_Manager.getInstants().getPlayer_mail_manager().m_maxcount < countcu)
        {
            m_chaoguo.SetActive(true);
            m_showcountlabel.text = "[ff0000]" + m_showcountlabel.text + "[-]";
        }
        else
        {
            if (jijiangmei <= countcu)
            {
                m_jijiang.SetActive(true);
                m_showcountlabel.text = "[ff5a00]" + m_showcountlabel.text + "[-]";
            }
        }

        #region 对邮件数据进行排序
        PlayerMail temp = new PlayerMail();
        // Bubble sort over adjacent pairs. A mail with money or items moves ahead of one with
        // neither; otherwise, when both have items or both have none, the newer create time moves
        // ahead. A pair where one has items and the other has only money is left in place.
        for (int m = 0; m < mailList.Count - 1; m++)
        {
            for (int n = 0; n < mailList.Count - 1 - m; n++)
            {
                if (mailList[n + 1].getMoney() > 0 || mailList[n + 1].getItemList().Count > 0)
                {
                    if (mailList[n].getMoney() == 0 && mailList[n].getItemList().Count == 0)
                    {
                        temp = mailList[n + 1];
                        mailList[n + 1] = mailList[n];
                        mailList[n] = temp;
                        continue;
                    }
                }
                if (mailList[n + 1].getItemList().Count > 0 && mailList[n].getItemList().Count > 0)
                {
                    if (mailList[n + 1].getCreateTime() > mailList[n].getCreateTime())
                    {
                        temp = mailList[n + 1];
                        mailList[n + 1] = mailList[n];
                        mailList[n] = temp;
                    }
                }
                else if (mailList[n + 1].getItemList().Count == 0 && mailList[n].getItemList().Count == 0)
                {
                    if (mailList[n + 1].getCreateTime() > mailList[n].getCreateTime())
                    {
                        temp = mailList[n + 1];
                        mailList[n + 1] = mailList[n];
                        mailList[n] = temp;
                    }
                }
            }
        }


        List<PlayerMail> weiduList = new List<PlayerMail>();
        List<PlayerMail> yiduList = new List<PlayerMail>();
        // Stable split: unread mails (read flag not 1) go first and read ones after, each group
        // keeping the order from the sort.
        for (int i = 0; i < mailList.Count; i++)
        {
            if (mailList[i].getReadFlag() == 1)
            {
                yiduList.Add(mailList[i]);
            }
            else
            {
                weiduList.Add(mailList[i]);
            }
        }
        mailList.Clear();
        for (int i = 0; i < weiduList.Count; i++)
        {
            mailList.Add(weiduList[i]);
        }
        for (int i = 0; i < yiduList.Count; i++)
        {
            mailList.Add(yiduList[i]);
        }
        #endregion

        // show creates one row per mail in the same order, so childs[i] matches mailList[i].
        List<GameObject> childs = m_paks.show(mailList, m_selecttype, IsMutliDelete);
        for (int i = 0; i < childs.Count; i++)
        {
            // Adds the click handler, by type name, to each freshly created row.
            C_MailpackMouse mp = childs[i].AddComponent("C_MailpackMouse") as C_MailpackMouse;
            mp.init(mailList[i], m_mouseaction);
        }
        // The first mail becomes the shown mail and the action runs so the detail view follows. On
        // an empty list the shown mail is cleared, and the action still runs.
        if (childs.Count > 0)
        {
            C_ShowMailManager.g_clickdata = mailList[0];
            if (m_mouseaction != null)
            {
                m_mouseaction();
            }
            m_noyoujian.SetActive(false);
        }
        else
        {
            C_ShowMailManager.g_clickdata = null;
            if (m_mouseaction != null)
            {
                m_mouseaction();
            }
            m_noyoujian.SetActive(true);
        }
    }

	public void SelectAllBtn()
	{
		m_paks.SelectAll ();
	}

	public void DeleteBtn()
	{

	}
    public void SetSelect(PlayerMail showmail)
    {
        m_paks.mailclick();
    }

	/// <summary>
	/// Returns the mails whose rows are selected, in row order; rows are marked through
	/// C_MailPack.Select.
	/// </summary>
	internal List<PlayerMail> GetSelecteMails()
	{
		return m_paks.GetSelectedMails();
	}
}
