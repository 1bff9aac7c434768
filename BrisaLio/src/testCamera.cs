/*
 * Sweeps the object along x at 400 units per second at fixed y 320 and z 0. cameraCentre.y is the
 * direction sign, flipping to -1 at x 1440 and back to 1 at x 480.
 */
using UnityEngine;

public class testCamera : MonoBehaviour {
	private Vector3 cameraCentre=Vector3.zero;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(cameraCentre.y>=0)
		{
			cameraCentre.x=cameraCentre.x+8;
			cameraCentre.y=1;
		}
		else{
			cameraCentre.x=cameraCentre.x-8;
		}
		if(transform.position.x>=1440)
		{
			cameraCentre.y=-1;
		}
		else if(transform.position.x<=480)
		{
			cameraCentre.y=1;
		}
		transform.position=new Vector3(transform.position.x+cameraCentre.y*400*Time.deltaTime,320,0);
	}
}
