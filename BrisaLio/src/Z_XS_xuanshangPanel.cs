using UnityEngine;

/// <summary>
/// Bounty tab panel with no behaviour of its own.
/// </summary>
public class Z_XS_xuanshangPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
}
