/*
 * Spawns an actor's effects: bullets set up from bullet data, and a pool of Z_SelfEff sprite
 * effects kept in self_fx_list. If no bullet data is passed, TrailBulletEff looks it up from a
 * skill action. It then creates the bullet prefab, picks its parent and gives the bullet's manager
 * its scale, angles and zeroed damage and heal values. StartEffs reuses the first DEAD pooled
 * effect and adds one more when none is idle. UpdateEffs forces every pooled effect ALIVE and
 * drives it, and EndEffs ends them all.
 */
using System;
using System.Collections;
using UnityEngine;

public class Z_SelfEff_Controller : MonoBehaviour
{
	/// <summary>
	/// Holds the most recently created bullet so TrailBulletEff02 can return it.
	/// </summary>
	private GameObject bullet = null;
	private GameObject bullet_manager = null;
	
	private ArrayList self_fx_list = new ArrayList();
	// Use this for initialization
	void Start ()
	{
	}

	// bullet
	public GameObject TrailBulletEff02 (int m_direction, Vector3 tran_pos,Z_Skill_bullet_data_Info bullet_data)
	{
		TrailBulletEff(m_direction,tran_pos,null,bullet_data);
		return bullet;
	}

	public void TrailBulletEff(int m_direction, Vector3 tran_pos, Z_Skill_Act act,Z_Skill_bullet_data_Info m_bullet_data = null)
	{
		int m_dir = m_direction;

		Z_Skill_bullet_data_Info bullet_data = m_bullet_data;

		if(bullet_data == null)
		{
			// The first frame parameter is the bullet id. When a second one exists, it is used
			// instead for any nonzero direction.
			int bulletID = (int)act.frame_params_list [0];
			if (act.frame_params_list.Count > 1)
			{
				if (m_dir != 0)
				{
					bulletID = (int)act.frame_params_list [1];
				}
			}

			bullet_data = Z_Skill_bullet_data_control.getInstants().GetDataByID(
				bulletID); 
		}

		string prefab_name = "bullet" + bullet_data.getBulleteffect();
		string parent_name = bullet_data.getParent_res();

		bullet = (GameObject)Instantiate (Z_Tools.LoadResourcesPrefab("Effect/Bullet/"+prefab_name));
		
		if (bullet_manager == null)
		{
			bullet_manager = GameObject.Find ("BulletManager");
		}
		
		if (bullet_manager != null)
		{
			// A bulletmove1 of 99999 attaches the bullet to this actor. Otherwise a parent_res of
			// "none" uses the shared BulletManager, and any other value names a bone under
			// MainBone. If no BulletManager is found, the bullet is left without a parent.
			if (bullet_data.getBulletmove1() == 99999)
			{
				bullet.transform.parent = transform;
			}
			else
			{
				if (parent_name.Equals ("none"))
				{
					bullet.transform.parent = bullet_manager.transform;
				}
				else
				{
					bullet.transform.parent = transform.FindChild ("MainBone").FindChild (parent_name);
				}
			}
		}
		
		Z_Bullet_MonoManager bullet_mono_manager = bullet.GetComponent<Z_Bullet_MonoManager> ();
		
		ArrayList size_arrLine = Z_Tools.createIntListFromString (bullet_data.getBulletsize());
		
		// The size string must give at least six integers. The first three become the scale, and
		// the next three, divided by 100, become Euler angles, so 150 becomes 1.5.
		Vector3 size_value = new Vector3 ((int)size_arrLine [0], (int)size_arrLine [1], (int)size_arrLine [2]);
		Vector3 size_jg = new Vector3 ((int)size_arrLine [3] / 100f, (int)size_arrLine [4] / 100f, (int)size_arrLine [5] / 100f);
		Vector3 localScale_value = Vector3.zero;
		if (m_dir == Z_Direction.RIGHT)
		{
			localScale_value = new Vector3 (size_value.x, size_value.y, size_value.z);
		} 
		else
		{
			localScale_value = new Vector3 (size_value.x, size_value.y, size_value.z);
		}
		tran_pos = new Vector3(tran_pos.x,tran_pos.y,tran_pos.z);
		Vector3 localEuler_value = new Vector3 (size_jg.x, size_jg.y, size_jg.z);
		float m_self_hurt_value = 0; 
		float m_target_hurt_value = 0; 
		float m_self_heal_value = 0; 
		float m_target_heal_value = 0; 
		float exHP_self_hurt_value = 0; 
		float exHP_target_hurt_value = 0;
		float exSP_self_hurt_value = 0; 
		float exSP_target_hurt_value = 0;
		float m_self_hurtSP_value = 0;
		// Every damage and heal amount passed here is zero, along with a new collider manager and
		// skill manager.
		bullet_mono_manager.Init (new Z_Collider_Manager(),m_dir, bullet_data, tran_pos,
		                          localScale_value, localEuler_value, 1001,
		                          m_self_hurt_value, m_target_hurt_value,
		                          m_self_heal_value, m_target_heal_value,
		                          exHP_self_hurt_value, exHP_target_hurt_value,
		                          exSP_self_hurt_value, exSP_target_hurt_value,
		                          m_self_hurtSP_value, new Z_Skill_Manager (), 1,false);
		if(act!=null)
		{
			// Marks the action as done once its bullet exists.
			act.isAct = true;
		}
	}


	public void SetSelfFx(string res_name,Vector3 fx_pos)
	{
		GameObject go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab(res_name));
		go.transform.parent = transform;
		go.transform.localPosition = fx_pos;
		go.transform.localScale = Vector3.one;
		Z_SelfEff eff = go.GetComponent<Z_SelfEff>();
		// End runs at once, so a new pooled effect starts DEAD, blank and moved away until
		// StartEffs takes it.
		eff.End();
		
		self_fx_list.Add(eff);
	}
	public void UpdateEffs(int current_frame,string ani_name,Vector3 pos,Vector3 size,Color color)
	{
		foreach (Z_SelfEff eff in self_fx_list)
		{
			// ALIVE is set first because UpdateEff ends any DEAD effect, so this drives every
			// pooled effect, including finished ones.
			eff.State  = Z_SelfEff.STATE.ALIVE;
			eff.UpdateEff(ani_name,current_frame,pos,size,color);
		}   
	}
	public void StartEffs(string ani_name,int currentFrame,float per_frame_time,Vector3 pos,Vector3 size)
	{
		foreach(Z_SelfEff eff in self_fx_list)
		{
			if(eff.State == Z_SelfEff.STATE.DEAD)
			{
				eff.State = Z_SelfEff.STATE.ALIVE;
				eff.StartPlayAni(ani_name,currentFrame,per_frame_time,pos,size);
				return;
			}
		}
		//add eff
		SetSelfFx("Effect/Actor/CK_TX_001",pos);
		StartEffs (ani_name, currentFrame, per_frame_time, pos, size);
	}
	
	public void EndEffs()
	{
		foreach (Z_SelfEff eff in self_fx_list)
		{
			eff.End();
		}   
	}
}
