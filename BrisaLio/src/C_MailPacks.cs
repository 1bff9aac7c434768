/*
 * Row container for the mail list. show destroys the previous rows, copies the given mails and
 * instantiates one mailpack_prefab row per mail in the same order, keeping parallel lists of mails
 * and C_MailPack components. A coroutine then repositions the UITable and restores the panel's
 * position and clip range to the values captured in Awake. mailclick, SelectAll, piliang and
 * GetSelectedMails all work through those parallel lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class C_MailPacks : MonoBehaviour {
	
	List<GameObject> m_childs = new List<GameObject>();
	List<GameObject> m_nullchilds = new List<GameObject>();
    List<PlayerMail> m_showlist = new List<PlayerMail>();
    List<C_MailPack> m_showpacklist = new List<C_MailPack>();
    public UIDraggablePanel m_dragpanel;
    public UITable m_table;
	GameObject m_packprefab;
    //Table向下移动一定距离，最后会在这个地方自动整理
    Vector3 m_localposition;
    //mailpack父物体UIpanel裁剪大小
    Vector4 m_cliprange;

    void Awake()
    {
        m_localposition = transform.localPosition;
        // Needs a UIPanel on this object; its clip range and this object's local position are
        // restored after each rebuild.
        UIPanel paneltemp = GetComponent("UIPanel") as UIPanel;
        m_cliprange = paneltemp.clipRange;
    }

    public List<GameObject> show(List<PlayerMail> showlist,int type,bool isMutliSelect){
		//删除所有的物品
		for (int i = 0; i < m_childs.Count; i++) {
			// Destroy removes the old rows only at the end of the frame, but they are dropped from
			// the lists right away.
			Destroy(m_childs[i]);
		}
		m_childs.Clear ();
        for (int i = 0; i < m_nullchilds.Count; i++)
        {
            Destroy(m_nullchilds[i]);
        }
        m_nullchilds.Clear();
        m_showpacklist.Clear();

        m_showlist.Clear();
        for (int i = 0; i < showlist.Count; i++)
        {
            m_showlist.Add(showlist[i]);
        }

		// The prefab is loaded on first use and cached afterwards.
		if (null == m_packprefab) {
			//预先加载相关的资源  
			m_packprefab = Z_Tools.LoadResourcesPrefab ("UI/Pack/mailpack_prefab");
		}

        for (int i = 0; i < m_showlist.Count; i++)
        {
			GameObject tempobj = Instantiate(m_packprefab,Vector3.zero,Quaternion.identity) as GameObject;
            tempobj.name = "pack" + i;
            tempobj.transform.parent = transform;
			// Placed far off-screen until the table repositions it.
			tempobj.transform.localPosition = new Vector3 (-10000, -10000, 0);
            tempobj.transform.localScale = Vector3.one;
            C_MailPack packtemp = tempobj.GetComponent("C_MailPack") as C_MailPack;
            // Set before show so SetBg knows whether to draw the highlight.
            packtemp.isCanBeMultiSelected = isMutliSelect;
            packtemp.show(m_showlist[i]);
			m_childs.Add (tempobj);
            m_showpacklist.Add(packtemp);
        }
			
		StartCoroutine("shuaxin");
		
		// Returns the internal list itself, which the next show clears.
		return m_childs;
	}

    public void mailclick()
    {
        if (C_ShowMailManager.g_clickdata == null)
        {
            return;
        }
        // Index i refers to the same mail in m_showlist and m_showpacklist. Rows are matched by
        // mail ID: in multi-select mode the matching row toggles and the others stay as they are;
        // in single mode only the matching row is highlighted.
        for (int i = 0; i < m_showlist.Count; i++)
        {
            if (C_ShowMailManager.g_clickdata.getMailID().Equals(m_showlist[i].getMailID()))
            {
                m_showpacklist[i].Clicked(true);
            }
            else
            {
				m_showpacklist[i].Clicked(false);
            }
        }
    }

	/// <summary>
	/// 邮件界面，多选时，点击批量删除时调用全选
	/// </summary>
	public void SelectAll()
	{
		for (int i = 0; i < m_showpacklist.Count; i++)
		{
			m_showpacklist[i].Select(true);
		}
	}

	public IEnumerator shuaxin(){
        // The waits give NGUI time to lay out the new rows before the table repositions. The
        // scroll position and clip range are then reset to their Awake values.
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping = true;
        transform.localPosition = m_localposition;
        UIPanel paneltemp = GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_cliprange;
	}

	public void piliang(bool ispiliang){
		for (int i = 0; i < m_showpacklist.Count; i++) {
            m_showpacklist[i].piliang(ispiliang);
		}
	}

	internal List<PlayerMail> GetSelectedMails()
	{
		List<PlayerMail> selectMails = new List<PlayerMail>();
		for (int i = 0; i < m_showpacklist.Count; i++)
		{
			// The null check also covers rows that have already been destroyed.
			if (m_showpacklist[i] != null && m_showpacklist[i].isSelected)
			{
				selectMails.Add(m_showpacklist[i].getPlayerMail());
			}
		}
		return selectMails;
	}
}
