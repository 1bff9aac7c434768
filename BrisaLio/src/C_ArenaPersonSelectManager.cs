/*
 * A component whose only member, Start, has an empty body.
 */
using UnityEngine;

public class C_ArenaPersonSelectManager : MonoBehaviour {

	void Start () {
	
	}

}
