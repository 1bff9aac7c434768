/*
 * Shows a popup saying a skill can be learned or upgraded. ShowSkillOpneGuide instantiates the
 * SkillOpen prefab under the UI root and calls show, which keeps the popup hidden unless
 * Z_Skill_Manager.CheckShowAdd reports a skill as new. g_openshow marks the popup as up; hide
 * clears that flag, sets the hall guide flags and destroys the object.
 */
using UnityEngine;
using System;

public class C_SkillOpneGuide : MonoBehaviour {
	public UISprite m_title;
	public UISprite m_ico;
	public UILabel m_showlabel;

	public static bool g_openshow=false;

	public void show(int type)
	{	//1=主技能，2=被动技能
		C_HallTask.g_hideguide=true;

		// The popup starts hidden so it appears only if a loop below finds a match; with no match
		// it stays inactive and g_openshow is left unchanged.
		gameObject.SetActive(false);
		
		if(type==1)
		{
			for(int i=0;i<2;i++)
			{
				Z_Skill_Main m = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] as Z_Skill_Main;
				//判断需要是否新添加数据
				if(m.GetCurrentLV()==0&&Z_Skill_Manager.CheckShowAdd(m.GetID(),m.GetCurrentLV()))
				{
					m_title.spriteName="wz_jiengjiesuo";
					string chars=Z_Tools.ui_chars_get("xxxjinengkexuexi");
					// [XXX] becomes the skill name wrapped in a colour tag.
					chars=chars.Replace("[XXX]","[5ca1ff]"+m.data.getSkillname()+"[-]");
					m_showlabel.text=chars;
					m_ico.spriteName=m.data.getSkillicon();
					gameObject.SetActive(true);
					g_openshow=true;
					break;
				}
			}
		}
		else
		{
			// The scan runs from index 2 to Count-2, leaving out the last entry, and the first
			// match wins. A level-0 skill checks its own ID, while a learned skill checks
			// GetID()+1.
			for(int i=2;i<Z_Player_Manager.getInstants().getSkillManager().skill_main_list.Count-1;i++)
			{
				Z_Skill_Main m = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] as Z_Skill_Main;

				int sid=1;
				if(m.GetCurrentLV()==0)
					{
						sid=m.GetID();
					}
					else
					{
						sid=m.GetID()+1;
					}

				//判断需要是否新添加数据
				if(Z_Skill_Manager.CheckShowAdd(sid,m.GetCurrentLV()))
				{
					if(m.GetCurrentLV()==0)
					{
						m_title.spriteName="wz_jiengjiesuo";
						string chars=Z_Tools.ui_chars_get("xxxjinengkexuexi");
						chars=chars.Replace("[XXX]","[5ca1ff]"+m.data.getSkillname()+"[-]");
						m_showlabel.text=chars;

					}
					else
					{
						m_title.spriteName="wz_jinengshengji";
						string chars=Z_Tools.ui_chars_get("xxxjinengkeshengzhixxji");
						chars=chars.Replace("[XXX]","[5ca1ff]"+m.data.getSkillname()+"[-]");
						// [XX] becomes the next level, e.g. 4 for a skill at level 3.
						chars=chars.Replace("[XX]",(m.GetCurrentLV()+1).ToString());
                        m_showlabel.text = chars;
					}
					m_ico.spriteName=m.data.getSkillicon();
					gameObject.SetActive(true);

					g_openshow=true;
					break;
				}
			}
		}
	}
	
	public void hide()
	{

		Z_Hall_MonoManager.g_showid=5;
		Z_Hall_MonoManager.g_showguide = true;
		g_openshow=false;
		Destroy(gameObject);
	}

	public static void ShowSkillOpneGuide(int type)
	{
		//type 1= 主技能 2=被动技能

		GameObject obj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Skill/SkillOpen")) as GameObject;
		obj.name="SkillOpen";
		obj.transform.parent=G_PanelRoot.instance.uiRoot;
		// The popup is scaled to 0.8 and placed at z -500 under the UI root.
		obj.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
		obj.transform.localPosition=new Vector3(0,0,-500);
		C_SkillOpneGuide fb=obj.GetComponent<C_SkillOpneGuide>();

		fb.show(type);
	}



}
