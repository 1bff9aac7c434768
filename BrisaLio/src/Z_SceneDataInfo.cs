/*
 * MonoBehaviour component with an empty Start and no behaviour.
 */
using UnityEngine;

public class Z_SceneDataInfo : MonoBehaviour {

	void Start () {
	
	}
}
