/*
 * Editor context-menu actions copy the target's world position, rotation or scale onto this
 * transform.
 */
using UnityEngine;

public class Trailer_AdjustThisPostToOther : MonoBehaviour
{
	[SerializeField] private GameObject target;

	[ContextMenu("调整当前世界位置和旋转到目标体世界位置和旋转")]
	void AdjustPosAndRot ()
	{
		AdjustPos();
		AdjustRot();
	}

	[ContextMenu("调整当前世界位置到目标体世界位置")]
	void AdjustPos ()
	{
		transform.position = target.transform.position;
	}

	[ContextMenu("调整当前世界旋转到目标体世界旋转")]
	void AdjustRot ()
	{
		transform.rotation = target.transform.rotation;
	}

	[ContextMenu("调整当前世界缩放到目标体世界缩放")]
	void AdjustScale ()
	{
		// Setting lossyScale as localScale matches the world scale only when the parent chain is
		// unscaled.
		transform.localScale = target.transform.lossyScale;
	}
}
