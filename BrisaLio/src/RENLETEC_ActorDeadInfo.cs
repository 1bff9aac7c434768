/*
 * Captures a dead actor's type, p_id and enemy data, plus its local x and z position with y
 * flattened to 0 when a transform exists.
 */
using UnityEngine;

public class RENLETEC_ActorDeadInfo
{
	public string p_id;
	public Vector3 localPosition;
	public Monster_Info_Data data;
	public int actorType;
	public RENLETEC_ActorDeadInfo()
	{
	}
	
	public void Init(RENLETEC_ActorControl ac)
	{
		this.actorType = ac.ActorType;
		this.p_id = ac.p_id;
		this.data = ac.enemy_InfoData;
		if (ac.myTransform != null)
		{
			this.localPosition = new Vector3(ac.myTransform.localPosition.x, 0f, ac.myTransform.localPosition.z);
		}
	}
}
