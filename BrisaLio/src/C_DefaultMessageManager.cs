/*
 * Preset chat phrases shown in the C_Defaultpack rows and stored as an SFSArray under
 * "defaultchat" through SL_FileManager. Refresh loads the stored list, falls back to six localized
 * phrases when fewer than five are stored, and gives each row its phrase together with the send
 * callback. SetDefaultBtn toggles edit mode; leaving it collects the row texts and, if any
 * changed, asks for confirmation before SetDefault saves them or Refresh reloads the stored ones.
 * HuiFuBtn saves an empty list, so the localized phrases return.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class C_DefaultMessageManager : MonoBehaviour {
	
	public C_Defaultpack[] m_defaults;
	
	public GameObject m_setbtn;
	public GameObject m_savebtn;
    
    //选择语句;
	public static string g_selectmess = string.Empty;
    
    private bool m_isset = false;

    private System.Action m_senddefault;
    private List<string> m_defaultstrs = new List<string>();
    private List<string> m_currentstr = new List<string>();
	
	void Start () 
	{
		// Placeholder entries; Refresh replaces the whole list before any row shows them.
		for(int i=0; i<6; i++)
		{
			m_defaultstrs.Add("qing shu ren zhe ge dong xi" + i);
		}
	}
	
	public void show(System.Action senddefault)
	{
        m_senddefault = senddefault;

		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			m_setbtn.SetActive(true);
			m_savebtn.SetActive(false);
			Refresh(); 
		}
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}

    public void Refresh()
    {
        m_defaultstrs = GetDefaultList();
		// Rows are given m_defaultstrs[i] by index, so the list must have at least as many entries
		// as m_defaults.
		if(m_defaultstrs.Count < 5)
		{
			m_defaultstrs.Clear();
			for(int i=1; i<=6; i++)
			{
				// Zero-padded keys: i = 1 gives "default_chat_01".
				m_defaultstrs.Add(Z_Tools.ui_chars_get("default_chat_"+string.Format("{0:00}",i)));
			}
		}
        for (int i = 0; i < m_defaults.Length; i++)
        {
            m_defaults[i].show(m_defaultstrs[i], m_senddefault);
        }
    }

    public void SetDefaultBtn()
    {
        if (m_isset)
        {
            m_isset = false;
            bool change = false;
            m_currentstr.Clear();
            for (int i = 0; i < m_defaults.Length; i++)
            {
                m_defaults[i].SetCanInput(false);
                string temp = m_defaults[i].m_selectlabel.text;
                // m_currentstr is cleared before each pass and again in SetDefault.
                m_currentstr.Add(temp);
                // Compared with the list loaded by the last Refresh, not with the saved file.
                if (!temp.Equals(m_defaultstrs[i]))
                {
                    change = true;
                }
            }
            m_setbtn.SetActive(true);
            m_savebtn.SetActive(false);
            if (change)
            {
                string strshow = Z_Tools.ui_chars_get("morenzhiyixiugaishifoubaocun");
                // SetDefault and Refresh are passed as the two actions; Refresh reloads from the
                // file, discarding the edits.
                C_AffirmManager.ShowAffirm(strshow, SetDefault, Refresh, string.Empty, string.Empty, true);
            }
        }
        else
        {
            m_isset = true;
            for (int i = 0; i < m_defaults.Length; i++)
            {
                m_defaults[i].SetCanInput(true);
            }
            m_setbtn.SetActive(false);
            m_savebtn.SetActive(true);
        }
    }
	
	public void HuiFuBtn()
	{
		// An empty list has fewer than five entries, so the following Refresh falls back to the
		// localized phrases.
		SaveDefaultList(new List<string>());
		Refresh();
		m_setbtn.SetActive(true);
		m_savebtn.SetActive(false);
        m_isset = false;
	}
    
    public void SetDefault()
    {
        m_defaultstrs.Clear();
        
        for (int i = 0; i < m_currentstr.Count; i++)
        {
            m_defaultstrs.Add(m_currentstr[i]);
        }
        // Saved before m_currentstr is cleared; Refresh then reloads the same list from the file.
        SaveDefaultList(m_currentstr);
        m_currentstr.Clear();
        Refresh();
    }
    
    public List<string> GetDefaultList()
    {
        List<string> list = new List<string>();
        Sfs2X.Entities.Data.ISFSArray sarray = SL_FileManager.GetInstance().ReadFileSFSArray("defaultchat");
        // A missing array gives an empty list, which Refresh treats as too short.
        if (null!=sarray)
        {
            for (int i = 0; i < sarray.Size(); i++)
            {
                list.Add(sarray.GetUtfString(i));
            }
        }
        return list;
    }
    
    public void SaveDefaultList(List<string> savelist)
    {
        Sfs2X.Entities.Data.ISFSArray sarray = new Sfs2X.Entities.Data.SFSArray();
        for (int i = 0; i < savelist.Count; i++)
        {
            sarray.AddUtfString(savelist[i]);
        }
        SL_FileManager.GetInstance().WriteFileSFSArray("defaultchat", sarray);
    }
}
