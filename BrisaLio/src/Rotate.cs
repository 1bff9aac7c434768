using UnityEngine;

public class Rotate : MonoBehaviour {
	private Vector3 angle;
	// Use this for initialization
	void Start () {
	
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 100 degrees per second about Y; a 0.02 s frame adds 2 degrees.
		angle.y += Time.deltaTime * 100;
	
		transform.eulerAngles = angle;
	
	}
}
