/*
 * Builds one row per friend-apply message from a prefab loaded once. Each row gets the agree and
 * disagree callbacks. The panel position and clip range are saved in Awake and restored after each
 * layout by shuaxin.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class C_ShowMessPaks : MonoBehaviour {
	private List<GameObject> m_childs = new List<GameObject>();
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
	
	public List<GameObject> show(List<FriendApplyMessage> showlist,Action agreeclic,Action disagreeclic)
	{
		// The returned list is this same instance, so a caller's reference is emptied and refilled
		// by the next call.
		for(int i = 0; i < m_childs.Count; i++)
		{
			Destroy(m_childs[i]);	
		}
		m_childs.Clear();

		// The prefab is loaded only when there is something to show.
		if(showlist.Count > 0 && null == m_packprefab)
		{			
			m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Social/messpack_prefab");
		}
		// For an empty list no rows are made and no layout coroutine runs.
		if(showlist.Count > 0)
		{
			for(int i = 0; i < showlist.Count; i++)
			{
				GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				pack.transform.name = "pack" + i;
				pack.transform.parent = transform;
				// z is -2 for these rows.
				pack.transform.localPosition = new Vector3(-10000, -10000, -2);
				pack.transform.localScale = Vector3.one;
					
				C_MessPack showpack = pack.GetComponent("C_MessPack") as C_MessPack;
				showpack.show(showlist[i],agreeclic,disagreeclic);
				m_childs.Add(pack);
			}

			StartCoroutine("shuaxin");
		}
		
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
}
