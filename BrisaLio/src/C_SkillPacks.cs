/*
 * Lays out skill cards in a scrolling table and tracks the selected one. show maps each list entry
 * to a card by position: types 1, 2, 98 and 99 reuse the four fixed cards in m_others, and other
 * types get pooled cards made from the Skill_Pack prefab. As a result, m_packs and m_childs share
 * the list's indices. show also stores the selection in C_SkilMonolManager's statics, finds its
 * position with setindex and starts shuaxin to relayout and scroll. Refreshdata, SetSelect and the
 * refresh methods address cards by that shared index.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class C_SkillPacks : MonoBehaviour {
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;

	List<GameObject> m_childs=new List<GameObject>();
	List<C_OneSkillPack> m_packs=new List<C_OneSkillPack>();
	
	GameObject m_packprefab;
	GameObject m_basepackprefab;

	public C_OneSkillPack[] m_others;

	Vector3 m_oldposition;
	Vector4 m_oldcliprange;

	/// <summary>
	/// The starting position and clip range are saved here so shuaxin can restore them after each
	/// relayout.
	/// </summary>
	void  Awake() {

		m_packprefab=Z_Tools.LoadResourcesPrefab("UI/Skill/Skill_Pack");
		m_oldposition=transform.localPosition;

		UIPanel panel=GetComponent("UIPanel") as UIPanel;

		m_oldcliprange=panel.clipRange;
		


	}

	public List<GameObject> show(List<Z_Skill_Main> showlist,Action mousedown,Action mouseup,Action selectclick){

			//显示自己的技能数据

		for(int i=0;i<showlist.Count;i++)
		{



			int type =Z_Skill_Manager.GetTypeByID(showlist[i].GetID());



			if(type==1)
			{
				m_others[0].show(showlist[i],mousedown,mouseup,selectclick);

				// A fixed card is registered only when its position has no card yet,
				// so showing a list again does not add it twice.
				if(i>=m_childs.Count)
				{
					m_packs.Add(m_others[0]);
					m_childs.Add(m_others[0].gameObject);
				}
			}
			else if(type==2)
			{
				m_others[1].show(showlist[i],mousedown,mouseup,selectclick);
				
				if(i>=m_childs.Count)
				{
					m_packs.Add(m_others[1]);
					m_childs.Add(m_others[1].gameObject);
				}
			}
			else if(type==98)
			{
				m_others[2].show(showlist[i],mousedown,mouseup,selectclick);
				
				if(i>=m_childs.Count)
				{
					m_packs.Add(m_others[2]);
					m_childs.Add(m_others[2].gameObject);
				}
			}
			else if(type==99)
			{
				m_others[3].show(showlist[i],mousedown,mouseup,selectclick);
				
				if(i>=m_childs.Count)
				{
					m_packs.Add(m_others[3]);
					m_childs.Add(m_others[3].gameObject);
				}
			}
			else
			{
				//多出来的 要生成一些
				if(i>=m_childs.Count)
				{
					// A pooled card is created only for a position beyond the current pool and is
					// parked far away until the table places it. Its name carries a three-digit
					// index, e.g. 005otherpack.
					GameObject obj=null;
					obj=Instantiate(m_packprefab,Vector3.zero,Quaternion.identity)as GameObject;
					obj.transform.name=i.ToString("d3")+"otherpack";
					obj.transform.parent=transform;
					obj.transform.localPosition=new Vector3(-10000,-10000,0);
					
					obj.transform.localScale=new Vector3(1,1,1);

					C_OneSkillPack op=obj.GetComponent("C_OneSkillPack")as C_OneSkillPack;

					m_packs.Add(op);

					m_childs.Add(obj);
				}
				
				m_childs[i].SetActive(true);
				m_packs[i].show(showlist[i],mousedown,mouseup,selectclick);

			}
			
			// With no default skill ID, the first entry is selected; otherwise the entry whose ID
			// matches g_defaultskillid is selected.
			if(i==0&& C_SkilMonolManager.g_defaultskillid==0){
				C_SkilMonolManager.g_selectpack=m_packs[i];
				C_SkilMonolManager.g_selectdata=showlist[i];
			}
			else  if(C_SkilMonolManager.g_defaultskillid!=0&&showlist[i].GetID()==C_SkilMonolManager.g_defaultskillid)
			 {
				C_SkilMonolManager.g_selectpack=m_packs[i];
				C_SkilMonolManager.g_selectdata=showlist[i];
			 }

		}

		

			// This line relies on g_selectdata being set, either by the loop above or beforehand.
			setindex(showlist,C_SkilMonolManager.g_selectdata.GetID());

			StartCoroutine("shuaxin");


		
		return m_childs;
	}

	public void Refreshdata(int index, Z_Skill_Main newdata,Action mousedown,Action mouseup,Action selectclick){

		m_packs[index].show(newdata,mousedown,mouseup,selectclick);
	}
	public void RefreshCanShengji(){
		for(int i = 0; i < m_packs.Count; i++){
			m_packs[i].RefreshCanShengji();
		}

	}

	public void SetSelect(int index){
		for(int i = 0; i < m_packs.Count; i++){
			m_packs[i].SetBg(0);
		}
		// Every card's highlight is cleared first, so only the card at index ends up highlighted.
		m_packs[index].SetBg(1);

		
	}
	
	public void RefreshIsEquip(){

		for(int i = 0; i < m_packs.Count; i++){
			m_packs[i].RefreshIsEquip();
		}

		
	}


	public void shownull(){
		for(int i=0;i<m_childs.Count;i++)
		{
			m_childs[i].SetActive(false);
		}
	}

	/// <summary>
	/// Waits 0.1 s before repositioning the table and another 0.2 s before the clip refresh, then
	/// restores the saved position and clip range. If a default skill was requested, it clears
	/// g_defaultskillid and springs the panel using setindex's m_index: positions 4 to 6 go to x
	/// -265, 7 and above go to x -410, and lower positions stay at the start.
	/// </summary>
	public IEnumerator shuaxin(){
		
		yield return new WaitForSeconds(0.1f);	
		m_table.repositionNow=true;

		yield return new WaitForSeconds(0.2f);	
			m_dragpanel.repositionClipping=true;

		transform.localPosition=m_oldposition;
		UIPanel panel=GetComponent("UIPanel") as UIPanel;
		panel.clipRange=m_oldcliprange;




		if(C_SkilMonolManager.g_defaultskillid!=0)
		{
			yield return new WaitForSeconds(0.1f);	
			
			C_SkilMonolManager.g_defaultskillid=0;
			
			if(m_index>3&&m_index<7)
			{

				SpringPanel.Begin(gameObject,new Vector3(-265,transform.localPosition.y,transform.localPosition.z),13);

			}
			else if(m_index>6)
			{
			
				SpringPanel.Begin(gameObject,new Vector3(-410,transform.localPosition.y,transform.localPosition.z),13);
			}
		}


	}

	int m_index=0;
	/// <summary>
	/// Returns the 1-based position of id among cards that are not of a fixed type. A match on a
	/// fixed type returns 0, and an id that is not found returns 1. E.g. types [1, 2, 5, 5] with id
	/// matching the fourth entry give 2, because the count reaches 1 at the third entry and 2 at
	/// the fourth.
	/// </summary>
	public int setindex(List<Z_Skill_Main> showlist,int id){
		m_index=0;
		for(int i=0;i<showlist.Count;i++)
		{
			Z_Skill_Main skill = showlist[i];

			int type =Z_Skill_Manager.GetTypeByID(skill.GetID());

			if(type==1)
			{
				if(id==skill.GetID())
				{
					m_index=0;
					return 0;
				}
			}
			else if(type==2)
			{
				if(id==skill.GetID())
				{
					m_index=0;
					return 0;
				}
				
			}
			else if(type==98)
			{
				if(id==skill.GetID())
				{
					m_index=0;
					return 0;
				}
				
			}
			else if(type==99)
			{
				if(id==skill.GetID())
				{
					m_index=0;
					return 0;
				}
				
			}
			else
			{

				m_index++;

				
				if(id==skill.GetID())
				{
					
					return m_index;
				}
			}
		}
		
		m_index=1;
		return 1;
	}

	//*重置弹簧的作用
	public void EnableSpringPanel(){
	
		// Pulls the scrolled content back inside the panel bounds.
		m_dragpanel.RestrictWithinBounds(true);

	}
}
