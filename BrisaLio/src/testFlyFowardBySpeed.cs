/*
 * While mStart is set, moves forward at mSpeed units per second for mTime seconds, then destroys
 * its game object.
 */
using UnityEngine;

public class testFlyFowardBySpeed : MonoBehaviour {

	public float mSpeed = 20;

	public float mTime = 3;

	public bool mStart = true;

	// Update is called once per frame
	void Update () {

		if (!mStart) {
			return;
		}

		if (mTime > 0) {
			transform.Translate (transform.forward * Time.deltaTime * mSpeed, Space.World);
			mTime -= Time.deltaTime;
		} else {
			Object.Destroy(gameObject);
		}
	}
}
