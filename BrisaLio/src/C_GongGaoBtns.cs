/*
 * Keeps a growing pool of notice buttons under this panel. show loads the prefab once, adds
 * buttons as needed, binds each notice in order, hides the extra buttons and asks the UITable to
 * lay them out again. After 0.2 seconds it springs the panel back to its Awake position. setselect
 * refreshes the highlight on every pooled button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class C_GongGaoBtns : MonoBehaviour
{
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;
	private UnityEngine.GameObject m_packprefab;
	private Vector3 m_localposition;
	private List<C_GongGaoBtn> m_showpacklist = new List<C_GongGaoBtn>();
	void Awake(){
		
		m_localposition = transform.localPosition;
	}
	public void show(List<ServerNotice> noticelist,Action setselect){
		for(int i = 0;i<noticelist.Count;i++){
			if(i>=m_showpacklist.Count)
			{
				if(null==m_packprefab)
				{
					m_packprefab =  Z_Tools.LoadResourcesPrefab("UI/gonggaobtn");
				}
				GameObject newprefab = GameObject.Instantiate(m_packprefab,Vector3.zero,Quaternion.identity) as GameObject;
				newprefab.transform.name = "gonggaobtn"+i;
				newprefab.transform.parent = transform;
				// New buttons are parked far off screen until the table repositions them.
				newprefab.transform.localPosition = new Vector3(76.5f,-10000,0.0f);
				newprefab.transform.localScale =new Vector3(1,1,1);
				C_GongGaoBtn btnscr = newprefab.GetComponent<C_GongGaoBtn>();
				m_showpacklist.Add(btnscr);
			}
			// With nothing selected yet, the first notice becomes the selection.
			if(Z_GongGao_UIManager.g_selectnotice==null && i==0){
				Z_GongGao_UIManager.g_selectnotice = noticelist[i];
			}
			m_showpacklist[i].show(noticelist[i],setselect);
		}
		for(int i = noticelist.Count;i<m_showpacklist.Count;i++)
		{
			m_showpacklist[i].hide();
		}
		
		m_table.repositionNow = true;
		Invoke("shuaxin",0.2f);
	}
	
	public void shuaxin(){
		SpringPanel.Begin(this.gameObject,m_localposition,13.0f);
	}
	public void setselect(){
		for(int i = 0;i<m_showpacklist.Count;i++){
			m_showpacklist[i].setselect();
		}
	}
	
}
