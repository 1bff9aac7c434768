/*
 * Lists simple friend rows. show destroys the previous rows, loads the prefab once and makes one
 * row per friend, each wired to simpclick, which forwards to the caller's action. shuaxin then
 * lays out the table and restores the position and clip range saved in Awake.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class C_ShowSimpUserPaks : MonoBehaviour
{
	/// <summary>
	/// Static, written by each clicked row.
	/// </summary>
	public static Friend g_clickdata;
	
	private List<GameObject> m_childs = new List<GameObject>();
	private Action m_mouseclick;
	private GameObject m_packprefab;
	
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;
	
	private Vector3 m_oldposition;
	private Vector4 m_oldcliprange;
	
	void Awake()
	{
		m_oldposition = transform.localPosition;
		
		UIPanel paneltemp = GetComponent("UIPanel") as UIPanel;
		m_oldcliprange = paneltemp.clipRange;
	}
	
	public List<GameObject> show(List<Friend> showlist, Action mouseclick)
	{
		// Replaced on each show, so rows from any call forward to the latest action.
		m_mouseclick = mouseclick;
		for(int i = 0; i < m_childs.Count; i++)
		{
			Destroy(m_childs[i]);	
		}
		m_childs.Clear();
		
		if(null == m_packprefab)
		{			
			m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Friend/simpleuserpack_prefab");
		}
		
		for(int i = 0; i < showlist.Count; i++)
		{
			GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
			pack.transform.name = "pack" + i;
			pack.transform.parent = transform;
			pack.transform.localPosition = new Vector3(-10000, -10000, 0);
			pack.transform.localScale = Vector3.one;
				
			C_ShowSimpUserPack showpack = pack.GetComponent("C_ShowSimpUserPack") as C_ShowSimpUserPack;
			showpack.show(showlist[i], simpclick);
			m_childs.Add(pack);
		}
		
		// An empty list still gets one blank row named packnull; e.g. 0 friends gives a child list
		// of length 1.
		if(showlist.Count == 0)
		{
			GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
			pack.transform.name = "packnull";
			pack.transform.parent = transform;
			pack.transform.localPosition = new Vector3(-10000, -10000, 0);
			pack.transform.localScale = Vector3.one;
				
			C_ShowSimpUserPack showpack = pack.GetComponent("C_ShowSimpUserPack") as C_ShowSimpUserPack;
			showpack.shownull();
			m_childs.Add(pack);
		}
		
		StartCoroutine("shuaxin");
		
		// Returns the internal list, which the next call clears.
		return m_childs;
	}
	
	public IEnumerator shuaxin()
	{
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping = true;		
		transform.localPosition = m_oldposition;
		UIPanel paneltemp = GetComponent("UIPanel") as UIPanel;
		paneltemp.clipRange = m_oldcliprange;
					
	}
	
	public void simpclick()
	{
		if(null != m_mouseclick)
		{
			m_mouseclick();		
		}
	}
}
