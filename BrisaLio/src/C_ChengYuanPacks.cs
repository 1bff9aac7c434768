/*
 * Keeps a growing pool of member row objects under a table and reuses them from page to page.
 */
using UnityEngine;
using System.Collections.Generic;

//公会成员列表
public class C_ChengYuanPacks : MonoBehaviour {
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;
	private GameObject m_packprefab;
	List<C_ChengYuanPack> m_showpacklist = new List<C_ChengYuanPack>();

	private Vector3 m_localposition;

	void Awake(){
		m_localposition = this.transform.localPosition;
	}

	/// <summary>
	/// Rows are created only when the list is longer than the pool, and extra pooled rows are
	/// hidden rather than destroyed. A page of 3 after a page of 10 shows rows 0 to 2 and hides
	/// rows 3 to 9.
	/// </summary>
	public void show(List<GuildMember> showlist){
		for(int i=0;i<showlist.Count;i++){
			if(i >= m_showpacklist.Count){
				if(null == m_packprefab){
					m_packprefab = Z_Tools.LoadResourcesPrefab("UI/GongHui/chengyuanpack");
				}
				GameObject m_item = Instantiate(m_packprefab,Vector3.zero,Quaternion.identity) as GameObject;
				m_item.transform.name = "chengyuanpack"+i;
				m_item.transform.parent = m_table.transform;
				// Places the new row far below view until the table repositions it.
				m_item.transform.localPosition = new Vector3(269,-10000,0);
				m_item.transform.localScale = Vector3.one;
				C_ChengYuanPack m_pack = m_item.GetComponent<C_ChengYuanPack>();
				m_showpacklist.Add(m_pack);
			}
			m_showpacklist[i].show(showlist[i]);


		}

		for(int i=showlist.Count;i<m_showpacklist.Count;i++){
			m_showpacklist[i].hide();

		}

		m_table.repositionNow = true;

		// After the table lays out again, shuaxin springs the scroll panel back to the position
		// recorded in Awake, 0.2 seconds later.
		Invoke("shuaxin",0.2f);
	}

	public void shuaxin(){
		SpringPanel.Begin(this.gameObject,m_localposition,13);
	}
	
	public void setselect(C_ChengYuanPack chengyuanpack){
		for(int i=0;i<m_showpacklist.Count;i++){
			m_showpacklist[i].setselect(chengyuanpack);
		}
	}
}
