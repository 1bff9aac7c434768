/*
 * Slides the object to enablePos over dur seconds whenever it is enabled, and snaps it back to
 * disablePos on disable so the next enable animates from there.
 */
using UnityEngine;
/// <summary>
/// 设置固定的 激活位置
/// </summary>
public class UI_ControlTool_SetPos : MonoBehaviour 
{
	public Vector3 disablePos;
	public Vector3 enablePos;
	public float dur=0.5f;
	public void OnEnable()
	{
		TweenPosition.Begin(gameObject,dur,enablePos);
	}

	public void OnDisable()
	{
		transform.localPosition=disablePos;
	}
	[ContextMenu("记录隐藏位置")]
	void RecordDisablePos()
	{
		disablePos=transform.localPosition;
	}
	[ContextMenu("记录激活位置")]
	void RecordEnablePos()
	{
		enablePos=transform.localPosition;
	}
}
