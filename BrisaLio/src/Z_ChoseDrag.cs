/*
 * Rotates the assigned model about its local Y axis as it is dragged. The x part of each drag
 * delta is subtracted from the current yaw, and nothing happens while Target_Transform is null.
 */
using UnityEngine;

public class Z_ChoseDrag : MonoBehaviour
{
	// 需要转动的目标
	[HideInInspector]
	public Transform Target_Transform;
	
	void Start () 
	{
	}
	
	public void InitChoseTransform(Transform target_tran)
	{
		Target_Transform = target_tran;
	}
	
	void OnDrag (Vector2 args)
	{
		if (Target_Transform != null)
		{

			float yAngle = Target_Transform.localEulerAngles.y - args.x;

			Target_Transform.localEulerAngles = new Vector3(Target_Transform.localEulerAngles.x, yAngle, Target_Transform.localEulerAngles.z);
		}
	}

	public void setRotation(Vector3 rotation)
	{
		if (null != Target_Transform)
		{
			Target_Transform.localEulerAngles = rotation;
		}
	}
	
}
