/*
 * Keeps a growing pool of request rows under a UITable and reuses them on each show. Missing rows
 * are created from a prefab that is loaded once, and rows beyond the current count are hidden. The
 * table is then repositioned, and 0.2 s later the scroll panel springs back to the position it had
 * at Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ShenQingPacks : MonoBehaviour {

	public UIDraggablePanel m_dragpanel;
	public UITable m_table;

	GameObject m_packprefab;
	Vector3 m_localposition;
	List<C_ShenQingPack> m_showpacklist = new List<C_ShenQingPack>();

	void Awake(){
		m_localposition = this.transform.localPosition;
	}

	public void show(List<GuildEnterRequest> showrequsts){

		for(int i = 0; i < showrequsts.Count; i++){
			// The pool only grows. With 5 requests and 3 pooled rows, 2 rows are created; a later
			// call with 2 requests hides rows 2–4.
			if(i >= m_showpacklist.Count){
				if(null == m_packprefab){
					m_packprefab = Z_Tools.LoadResourcesPrefab("UI/GongHui/shenqingpack");
				}
				GameObject gopack = (GameObject)Instantiate(m_packprefab, Vector3.zero, Quaternion.identity);
				gopack.transform.name = "shenqingpack" + i;
				gopack.transform.parent = m_table.transform;
				// New rows are parked far below the view until the table repositions them.
				gopack.transform.localPosition = new Vector3(269, -10000, 0);
				gopack.transform.localScale = Vector3.one;
				C_ShenQingPack shenqingpack = gopack.GetComponent<C_ShenQingPack>();
				m_showpacklist.Add(shenqingpack);
			}
			m_showpacklist[i].gameObject.SetActive(true);
			m_showpacklist[i].show(showrequsts[i] );
		}

		for(int i = showrequsts.Count; i < m_showpacklist.Count; i++){
			m_showpacklist[i].hide();
		}
		m_table.repositionNow = true;
		Invoke ("shuaxin", 0.2f);
	}

	public void shuaxin(){
		SpringPanel.Begin (this.gameObject, m_localposition, 13f);
	}

}
