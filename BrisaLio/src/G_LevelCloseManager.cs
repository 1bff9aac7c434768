using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class G_LevelCloseManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
}
