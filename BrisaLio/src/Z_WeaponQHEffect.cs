/*
 * Shows a weapon enhancement effect on an actor, picking a prefab tier from the enhancement count
 * and the profession. Init turns on the matching child or creates it from Resources, finds its
 * left and right direction objects and starts with both hidden. Update shows only the side that
 * matches the owner's facing, using the sign of localScale.x on the transform of the collider
 * manager or the actor control. hide and show switch both sides and stop or restart that
 * switching.
 */
using System;
using UnityEngine;

public class Z_WeaponQHEffect : MonoBehaviour
{
	private Transform base_tran = null;
	private GameObject direction_left_go = null;
	private Transform direction_left_tran = null;
	private ParticleSystem[] particle_left = null;
	private GameObject direction_right_go = null;
	private Transform direction_right_tran = null;
	private ParticleSystem[] particle_right = null;

	private Z_Collider_Manager colliderManager;
	private RENLETEC_ActorControl actor_control;
	
	private int qh_num;
	private int effect_num;
	private bool isHide = false;

	// Use this for initialization
	void Start ()
	{
	}

	public void hide()
	{
		if(direction_left_go!=null)
		{
			direction_left_go.SetActive(false);
			direction_right_go.SetActive(false);
		}
		isHide = true;
	}
	public void show()
	{
		if(direction_left_go!=null)
		{
			direction_left_go.SetActive(true);
			direction_right_go.SetActive(true);
		}
		isHide = false;
	}

	public void Init(Z_Collider_Manager m_colliderManager,int profession,int m_qh_num,RENLETEC_ActorControl m_actor_control=null)
	{
		this.gameObject.SetActive(true);

		isHide = false;
		colliderManager = m_colliderManager;
		actor_control = m_actor_control;
		qh_num = m_qh_num;

		// Fewer than two enhancements show nothing. hide runs before this call finds any direction
		// objects, so it only hides ones kept from an earlier Init.
		if(qh_num < 2)
		{
			hide();
			return;
		}

		int effect_num = qh_num;

		// Counts map to tiers: 2–3 gives 6, 4–6 gives 7, 7–9 gives 8, 10–12 gives 9, and 13 or
		// more gives 10. For example, 5 gives prefab suffix 07.
		if(qh_num >= 2 && qh_num <= 3)
		{
			effect_num = 6;
		}
		else if(qh_num >= 4 && qh_num <= 6)
		{
			effect_num = 7;
		}
		else if(qh_num >= 7 && qh_num <= 9)
		{
			effect_num = 8;
		}
		else if(qh_num >= 10 && qh_num <= 12)
		{
			effect_num = 9;
		}
		else if(qh_num >= 13)
		{
			effect_num = 10;
		}
		
		string prefab_name = string.Empty;
		// Any profession other than these three leaves the prefab name empty.
		if(profession == Const.PLAYER_KIND_CK)
		{
			prefab_name = "CK_weapon_" + effect_num.ToString("d2");
		}
		if(profession == Const.PLAYER_KIND_XSS)
		{
			prefab_name = "XSS_weapon_" + effect_num.ToString("d2");
		}
		if(profession == Const.PLAYER_KIND_MX)
		{
			prefab_name = "MX_weapon_" + effect_num.ToString("d2");
		}
		
		
		base_tran = null;
		// Only the child named for this tier stays active and all others are turned off, so
		// calling Init again switches tiers.
		for(int i=0;i<base.transform.childCount;i++)
		{
			Transform child = base.transform.GetChild (i);
			if(child.name.Equals(prefab_name))
			{
				base_tran = child;
				child.gameObject.SetActive(true);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}

		// A tier not yet present is created once and kept as a named child, so later calls find
		// it.
		if(base_tran == null)
		{
			GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Actor/"+prefab_name)) as GameObject;
			base_tran = go.transform;
			base_tran.parent = transform;
			base_tran.name = prefab_name;
			base_tran.localPosition = Vector3.zero;
			base_tran.localEulerAngles = Vector3.zero;
			base_tran.localScale = Vector3.one;
		}

		direction_left_tran = base_tran.FindChild ("weapon_d_l");
		direction_right_tran = base_tran.FindChild ("weapon_d_r");
		
		direction_left_go = direction_left_tran.gameObject;
		direction_right_go = direction_right_tran.gameObject;

		//运行时缓存
		if(particle_left == null)
		{
			particle_left = direction_left_tran.GetComponentsInChildren<ParticleSystem>();
		}
		
		//运行时缓存
		if(particle_right == null)
		{
			particle_right = direction_right_tran.GetComponentsInChildren<ParticleSystem>();
		}

		// Both sides start hidden, and Update turns on the right one on a following frame.
		direction_left_go.SetActive(false);
		direction_right_go.SetActive(false);
	}

	void Update ()
	{
		
		if(colliderManager != null && !isHide)
		{

			// A negative x scale means the owner faces left. The activeInHierarchy check means the
			// sides are switched only when the facing changes, not every frame.
			if(colliderManager.myTransform.localScale.x < 0)
			{
				if(direction_left_go != null && !direction_left_go.activeInHierarchy)
				{
					direction_left_go.SetActive(true);
					direction_right_go.SetActive(false);
				}
			}
			else
			{
				if(direction_right_go != null && !direction_right_go.activeInHierarchy)
				{
					direction_left_go.SetActive(false);
					direction_right_go.SetActive(true);
				}
			}
		}

		// When both owners are set, this check runs after the first one and uses the actor
		// control's scale.
		if(actor_control != null && !isHide)
		{
			
			if(actor_control.myTransform.localScale.x < 0)
			{
				if(direction_left_go != null && !direction_left_go.activeInHierarchy)
				{
					direction_left_go.SetActive(true);
					direction_right_go.SetActive(false);
				}
			}
			else
			{
				if(direction_right_go != null && !direction_right_go.activeInHierarchy)
				{
					direction_left_go.SetActive(false);
					direction_right_go.SetActive(true);
				}
			}
		}
	}
}
