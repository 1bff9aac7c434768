/*
 * Awake stores this instance statically, so callers without a reference can use show to activate
 * pos_go.
 */
using UnityEngine;

public class Z_CantGamePanel : MonoBehaviour {

	public static Z_CantGamePanel instance;
	
	public GameObject pos_go;

	void Awake () {
	
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void show () {
		
		pos_go.SetActive(true);
	}
}
