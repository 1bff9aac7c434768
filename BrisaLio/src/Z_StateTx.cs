using UnityEngine;

/// <summary>
/// Status overlay that copies its owner's rotation and scale each frame, so a facing flip by
/// negative scale carries over.
/// </summary>
public class Z_StateTx : MonoBehaviour
{
	private Z_Collider_Manager collider_manager;
	private Transform myTransform;
	private Transform actor_tran;
	private int actor_dir;
	private RENLETEC_ActorBasic actor_basic;
	private float base_lp_x;
	private int state_kind2 = 0;//操作对象 0--all,1--boss,2--other;

	// Use this for initialization
	void Start ()
	{
	}

	public void Init(Z_Collider_Manager m_collider_manager,int m_state_kind2 = 0)
	{
		this.collider_manager = m_collider_manager;
		actor_tran = m_collider_manager.myTransform;
		actor_dir = m_collider_manager.my_direction;
		myTransform = transform;
		this.state_kind2 = m_state_kind2;

		
		base_lp_x = myTransform.localPosition.x;
	}

	public void Init(RENLETEC_ActorBasic actor_basic,Transform m_actor_tran,int m_actor_dir,int m_state_kind2 = 0)
	{
		this.actor_basic = actor_basic;
		actor_tran = m_actor_tran;
		actor_dir = m_actor_dir;
		myTransform = transform;
		this.state_kind2 = m_state_kind2;
		
		base_lp_x = myTransform.localPosition.x;
	}

	// Update is called once per frame
	void Update ()
	{
		if(actor_tran!=null)
		{
			// Only the RENLETEC_ActorBasic overload sets actor_basic, so only overlays set up that way
			// hide themselves when the owner dies.
			if(actor_basic!=null && actor_basic.isDead())
			{
				this.gameObject.SetActive(false);
				return;
			}
			
			myTransform.localEulerAngles = actor_tran.localEulerAngles;
			myTransform.localScale = actor_tran.localScale;
		}
	}
}
