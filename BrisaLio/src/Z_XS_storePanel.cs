using UnityEngine;

/// <summary>
/// Store tab panel with no behaviour of its own.
/// </summary>
public class Z_XS_storePanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
