/*
 * Pools invite rows. show grows the pool from a prefab on demand, fills and activates the first
 * players.Count rows and hides the rest. It then asks the table to reposition and, 0.2 seconds
 * later, springs the panel back to the position recorded in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ZentarenQingPacks : MonoBehaviour {
	private List<C_ZentarenQingPack> m_showpacklist=new List<C_ZentarenQingPack>();
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;

	private GameObject m_packprefab;
	private Vector3 m_localposition;

	void Awake () {
		// Records the scroll start so shuaxin can return the list to its top after each refill.
		m_localposition = transform.localPosition;
	}

	public void show (List<PlayerApcPageInfo> players) {
		for(int i=0;i<players.Count;i++){
			if(i>=m_showpacklist.Count){
				if( null == m_packprefab){
					m_packprefab = Z_Tools.LoadResourcesPrefab("UI/LianQiGe/yaoqinpack");
				}
				GameObject go = Instantiate(m_packprefab,Vector3.zero,Quaternion.identity) as GameObject;
				go.transform.name="pack"+i;
				go.transform.parent=transform;
				// New rows start far off-screen until the table places them.
				go.transform.localPosition=new Vector3(-10000,-10000,0);
				go.transform.localScale=Vector3.one;
				C_ZentarenQingPack pack=go.GetComponent<C_ZentarenQingPack>();
				m_showpacklist.Add(pack);
			}
			m_showpacklist[i].gameObject.SetActive(true);
			m_showpacklist[i].show(players[i]);
		}
		// Surplus pooled rows are hidden rather than destroyed, so a later longer list reuses
		// them.
		for(int i=players.Count;i<m_showpacklist.Count;i++){
			m_showpacklist[i].gameObject.SetActive(false);
			
		}
		m_table.repositionNow = true;
		// The spring-back runs after a delay following the reposition request.
		Invoke("shuaxin",0.2f);
	}

	public void setselect(List<PlayerApcPageInfo> pid){
		for(int i=0;i<m_showpacklist.Count ;i++){
			m_showpacklist[i].selectselect(pid);
		}

	}

	public void shuaxin(){
		// Springs the panel to the position saved in Awake with strength 13.
		SpringPanel.Begin(gameObject,m_localposition, 13f);

	}
}
