using UnityEngine;

public class C_hunbeijingxuanzhuan : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Spins at 20 degrees per second, independent of frame rate.
        transform.Rotate(0, 0, Time.deltaTime * 20);
	}
}
