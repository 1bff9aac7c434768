/*
 * Draws visible collision boxes in the scene for debugging, using a pool of BoxColliders.
 * ShowBoxColliders collects the visible boxes, disables every pooled collider, and then enables
 * and places one collider for each box. Disabled colliders count as free, so the pool grows only
 * when more boxes are visible than ever before.
 */
using UnityEngine;
using System.Collections;

public class RENLETEC_CameraDebug : MonoBehaviour 
{


	 public static RENLETEC_CameraDebug instance = null;
    public static RENLETEC_CameraDebug getInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
		instance = this;
	
	}

	public  ArrayList BoxColliders = new ArrayList();
	/// <summary>
	/// Returns the first disabled pooled collider. If none is free, it instantiates a new one under
	/// the world's actor parent and adds it to the pool.
	/// </summary>
	public BoxCollider GetAttackCollider()
	{
		for (int i=0;i<BoxColliders.Count;i++) {
			BoxCollider box=BoxColliders[i] as BoxCollider;
			if(box!=null&&box.enabled==false)return box;

		}


		GameObject go=GameObject.Instantiate(  Z_Tools.LoadResourcesPrefab("Actor/BoxCollider/BoxCollider") )as GameObject;
		BoxCollider a = go.GetComponent<BoxCollider>();
		a.transform.parent = RENLETEC_WorldManager.getInstance().getActorTranParent();
		BoxColliders.Add(a);
		return a;


	}

	/// <summary>
	/// 显示结构的实际位置
	/// </summary>
	/// <param name="attackBoxList"></param>
	public void ShowBoxColliders(ArrayList attackBoxList)
	{
        if (!Const.isFightNew_Debug) { return; }
        ArrayList a_Realpos = new ArrayList();
        ArrayList a_size= new ArrayList();
        ArrayList a_actorname = new ArrayList();
        for (int i = 0; i < attackBoxList.Count; i++)
		{
		RENLETEC_ColliderBox a = attackBoxList[i] as RENLETEC_ColliderBox;
		if (a.visable) { 
		a_Realpos.Add(a.Realposition);
        a_size.Add(a.size);
        a_actorname.Add(a.actor_basic.actorName);

		}
		
		}
		// All colliders are disabled before placement so that boxes no longer visible disappear,
		// and so GetAttackCollider can reuse them.
		for (int i=0;i<BoxColliders.Count;i++) {
			BoxCollider a=BoxColliders[i] as BoxCollider;
			if(a!=null)a.enabled=false;
			
		}
        //	如果现在碰撞框数量不够，则实例化对应数量碰撞框
        //	并根据碰撞框信息设置位置和大小
        for (int i=0;i<a_Realpos.Count;i++)
		{
		BoxCollider b=GetAttackCollider();
		b.enabled=true;
		b.transform.localPosition=(Vector3)a_Realpos[i];
			b.transform.localScale=(Vector3)a_size[i];
            // Each placed collider is renamed after its actor to identify it in the hierarchy.
            b.transform.name = (string)a_actorname[i];
		}

	}
    
	

}
