// Working replacement for NGUI: UIDrawCall, here only the clipping kinds a panel can use.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping
	{
		None,
		HardClip,
		AlphaClip,
		SoftClip,
	}
}
