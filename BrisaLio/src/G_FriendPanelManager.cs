using UnityEngine;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class G_FriendPanelManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
