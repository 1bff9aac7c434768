/*
 * Drives one skill slot: SetData fills its icon from a skill or, when the slot is empty, from a
 * preview entry, and the input handlers pass drag state to the owner through static fields on
 * C_SkilMonolManager. When a press is held past 0.2 seconds and has moved, the slot writes its
 * skill, atlas, sprite and index into those statics and fires mousedown. Release fires mouseup
 * while a payload exists. A drop onto an open slot records g_dropindex and fires dropother. Init
 * must run first to supply the index and callbacks.
 */
using UnityEngine;
using System;

public class C_SkillDrop : MonoBehaviour {


	public UISprite m_bg;
	public UISprite m_ico;
	public UISprite m_suo;
	bool m_isopen=false;

    public  Z_Skill_Main m_skilldata;
	bool m_isactive=false;
	int m_index;

	Action m_mousedown;
	Action m_mouseup;
	Action m_mouseclick;
	Action m_dropother;

	BoxCollider m_colider;
	/// <summary>
	/// The payload is published only while g_clickdata is null, so once it is set, later frames
	/// just keep advancing the hold timer until a press or release resets it.
	/// </summary>
	void Update(){
		
		if (m_isdown&&m_skilldata!=null) {
			if(m_processtime>0.2)
			{
				if(C_SkilMonolManager.g_clickdata==null&&m_isyidong){
				if(m_mousedown!=null){

					C_SkilMonolManager.g_clickdata=m_skilldata;
					C_SkilMonolManager.g_clickatlas=m_ico.atlas;
					C_SkilMonolManager.g_spritname=m_ico.spriteName;
					C_SkilMonolManager.g_droptempindex=m_index;
					
					m_mousedown();
				}
				}
			m_processtime+=Time.deltaTime;
			}
			else
			{
				m_processtime+=Time.deltaTime;
			}
		}

	}

	public void Init(int index,Action mouseclick,Action dropother,Action mousedown,Action mouseup){

		m_index = index;
		m_mouseclick=mouseclick;
		m_dropother=dropother;
		m_mousedown=mousedown;
		m_mouseup=mouseup;
	}

	public void SetOpen(bool open)
	{
		m_isopen = open;

		if (m_isopen)
		{
			m_ico.enabled = false;
			m_suo.enabled = false;
		}
		else
		{
			m_ico.enabled = true;
			m_suo.enabled = true;
		}
		
		
	}

	public void SetData(Z_Skill_Main skilldata){
        m_skilldata=skilldata;
		m_ico.color=new Color(1,1,1,1);
		// A missing or level-0 skill leaves the slot inactive. A slot with m_isopen false then
		// shows a half-transparent preview of the list entry at its own index, except that indices
		// 10 and 11 read each other's entry.
		if(m_skilldata==null||m_skilldata.GetCurrentLV()==0){


			if (m_isopen)
			{
				m_isactive=false;
				m_ico.enabled = false;
			}
			else
			{
				m_isactive=false;

				Z_Skill_Main data = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[m_index] as Z_Skill_Main;

				if(m_index==10)
				{
					data = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[11] as Z_Skill_Main;
				}
				else if(m_index==11)
				{
					data = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[10] as Z_Skill_Main;
				}


				// The preview stays hidden when data.data.getSkill() exceeds the actor level, e.g.
				// 15 against level 12.
				if(data.data.getSkill()> Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
				{
					m_ico.enabled = false;
				}
				else
				{
					m_ico.enabled = true;
					m_ico.spriteName = data.data.getSkillicon();
					m_ico.color=new Color(1,1,1,0.5f);
				}
			}

		}
		else
		{
				m_isactive=true;
				m_ico.enabled = true;
				m_ico.spriteName = m_skilldata.data.getSkillicon();
			// Icon scale depends on the skill type: 70 for type 98, 60 for type 99 and 80 for any
			// other type.
			int type = Z_Skill_Manager.GetTypeByID(m_skilldata.data.getID());
			if(type==98)
			{
				m_ico.transform.localScale=new Vector3(70,70,1);
			}
			else if(type==99)
			{
				m_ico.transform.localScale=new Vector3(60,60,1);
			}
			else
			{
				m_ico.transform.localScale=new Vector3(80,80,1);
			}
		}

	}

	/// <summary>
	/// The collider is looked up on the first call. Passing true sets alpha to 0.3 and disables the
	/// collider so the slot ignores input. Passing false resets the icon to full alpha only when
	/// m_isopen is set; otherwise the icon keeps its current colour, such as SetData's 0.5 preview.
	/// </summary>
	public void SetApl(bool istouming){
		
		if (null== m_colider)
			{
				m_colider=GetComponent<BoxCollider>();
			}
	
		if(istouming)
		{
				m_bg.color =new Color(1,1,1,0.3f);
				m_ico.color=new Color(1,1,1,0.3f);
				m_suo.color =new Color(1,1,1,0.3f);
				
				if(null!=m_colider)
				{
					m_colider.enabled=false;
				}
		}
		else
		{
				m_bg.color =new Color(1,1,1,1);
				m_suo.color =new Color(1,1,1,1);
				
				if(m_isopen)
				{
					m_ico.color=new Color(1,1,1,1);
				}
				
				if(null!=m_colider)
				{
					m_colider.enabled=true;
				}
		}

	}

	bool m_isdown;
	bool m_isyidong;
	float m_processtime;
	/// <summary>
	/// A press counts as a move once either drag delta component passes 10 units in either
	/// direction, e.g. (12, 0) or (0, -11). Update needs this flag before it starts a drag.
	/// </summary>
	void OnDrag(Vector2 delta){
		
		if(m_skilldata==null)return;

				if(m_isdown&&delta.y>10)
				{
					m_isyidong=true;
				}
				else if(m_isdown&&delta.y<-10)
				{	
					m_isyidong=true;
				}
				else if(m_isdown&&delta.x<-10)
				{
					m_isyidong=true;
				}
				else if(m_isdown&&delta.x>10)
				{
					m_isyidong=true;
				}
		

	}

	/// <summary>
	/// Every press and every release restarts the hold timer. A release also clears the move flag
	/// and calls mouseup only while a drag payload exists.
	/// </summary>
	void OnPress( bool pressed){

		if(m_skilldata==null)return;
		
		m_isdown=pressed;
		m_processtime=0;
		

		if(pressed){
			

		}
		else{
			m_isyidong=false;
			
			if(C_SkilMonolManager.g_clickdata!=null)
			{
				if(m_mouseup!=null)
				{
					m_mouseup();
				}
			}

		}
	}
	
	void OnClick(){
		// A plain click resets the pending drag source index to -1.
		C_SkilMonolManager.g_droptempindex=-1;
	}

	void OnDrop(GameObject drag){
		
		if(m_dropother!=null)
		{
			// Only an open slot accepts a drop, and only while a dragged skill is held.
			if(m_isopen&&C_SkilMonolManager.g_clickdata!=null)
			{
				//有东西
				C_SkilMonolManager.g_dropindex=m_index;

				m_dropother();
				
			}
		}
	}

}
