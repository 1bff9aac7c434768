/*
 * Static helpers for combat logic. They include a box proximity test and a Manhattan distance on
 * the x–z plane, and lookups of actors by p_id and of skill data and state records. They also map
 * hit-type ids to "hit" state names and clear bit flags. Each lookup walks its list in order and
 * returns the first match, or null if none matches.
 */
using UnityEngine;
using System;
using System.Collections;

public class RENLETEC_Common
{
    public RENLETEC_Common()
    {
        
    }

    public static bool rongCuo(Vector3 a, Vector3 b, int cuoValx, int cuoValz)
    {
        // The inequalities are strict, so a point exactly cuoValx away is out of range. For
        // example, a.x 10, b.x 12 and cuoValx 2 fails.
        if (a.x + cuoValx > b.x && a.x - cuoValx < b.x && a.z + cuoValz > b.z && a.z - cuoValz < b.z)
        {
            return true;
        }
        return false;
    }
	
	//角色之间没有Y轴偏移问题
	public static int getSimplePointToPointDis(Transform tarTrans, Transform selfTrans)
	{
		// The result is truncated: x distance 3 and z distance 4.9 give (int)7.9 = 7.
		return (int)(Mathf.Abs(tarTrans.position.x - selfTrans.position.x) + Mathf.Abs(tarTrans.position.z - selfTrans.position.z));
	}
	
	public static RENLETEC_ActorBasic getActorByPid(string pid)
	{
		for(int i = 0; i < RENLETEC_WorldManager.getInstance().ActorList.Count; i++)
		{
			// An actor list entry that is not an RENLETEC_ActorBasic makes _actor null and throws on
			// p_id.
			RENLETEC_ActorBasic _actor = RENLETEC_WorldManager.getInstance().ActorList[i] as RENLETEC_ActorBasic;
			if(_actor.p_id.Equals(pid))
			{
				return _actor;
			}
		}
		return null;
	}

    public static int getHitMoveID(Z_Skill_Act act)
	{
		if(act != null)
		{
			// The first entry of frame_params_list is taken as the index; a null act yields 0.
			int animationindex = (int)(act.frame_params_list[0]);
			return animationindex;
		}
		return 0;
	}


	
	public static int getHitAnimID( int monster_hit_type)
	{
		
		// Values 1 to 4 pass through unchanged and anything below 1 becomes 1. A value of 98 picks
		// a random id through Z_Tools.getRandomA_B(2, 4), 99 becomes 0, and any other value of 5
		// or more becomes 1.
		if(monster_hit_type <= 1)
		{
			monster_hit_type = 1;
		}else if(monster_hit_type >= 5 )
		{
			if(monster_hit_type == 98)
			{
				monster_hit_type = Z_Tools.getRandomA_B(2, 4);
			}else if(monster_hit_type == 99)
			{
				monster_hit_type = 0;
			}else
			{
				monster_hit_type = 1;
			}
		}
	
		return monster_hit_type;
		
	}
	
	public static string getStateID(int hitid, string actorName)
	{
		// actorName is not used; for example, hitid 3 gives "hit3".
		string name = "hit" + hitid;
		return name;
	}
	

	
	public static Z_Skill_Main getSkillMain(int skill_lv, int skill_acteditor)
	{
		
		// The Z_Skill_Main is created before the scan and dropped if no entry matches both level
		// and acteditor.
		Z_Skill_Main m_skill = new Z_Skill_Main();
		foreach (Z_Skill_main_data_Info data in Z_Skill_main_data_control.getInstants().Data_List)
		{
			int type = data.getActeditor();
			int lv = data.getSkilllv();
			if (lv == skill_lv && skill_acteditor == type)
			{
				m_skill.Init(data);
				return m_skill;
			}
		}
		

		return null;
	}
	
	public static Z_Skill_Main getSkillMainByID(int id)
	{
		Z_Skill_Main m_skill = new Z_Skill_Main();
		foreach (Z_Skill_main_data_Info data in Z_Skill_main_data_control.getInstants().Data_List)
		{
			int _id = data.getID();
			if (id == _id)
			{
				m_skill.Init(data);		
				return m_skill;
			}
		}
		return null;
	}
	
	public static void initEnemySkillRes(ArrayList actorStateList)
	{
		
		for (int i = 0; i < actorStateList.Count; ++i)
		{
			ActorStateInfo_data data = actorStateList[i] as ActorStateInfo_data;
		}
	}
	
	public static ActorStateInfo_data getActorStateInfo(ArrayList stateinfoList, string name)
	{
		if (stateinfoList == null)
			return null; 
		for (int i = 0; i < stateinfoList.Count; ++i)
		{
			ActorStateInfo_data data = stateinfoList[i] as ActorStateInfo_data;
			if (data.Name.Equals(name))
			{
				return data;
			}
		}
		return null;
	}
	
	public static int clearFlag(int flag,int clearFlag)
	{
		// Only the bits in clearFlag are removed: flag 0x19 with clearFlag 0x08 gives 0x11.
		flag &= ~clearFlag;          

		return flag;
	}  
}
