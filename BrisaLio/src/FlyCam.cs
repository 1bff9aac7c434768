/*
 * Flies this object along the static WaypointCam.waypoints list: each frame it eases its rotation
 * toward the current waypoint and moves forward along its own facing, so it travels in a curve.
 * Once the waypoint is closer than magnitudeMax, it moves on to the next one, and after the last
 * it wraps back to the first.
 */
using UnityEngine;
 
public class FlyCam : MonoBehaviour {
	public float rotateSpeed = 1;
	public float moveSpeed = 10;
	public float magnitudeMax = 10;
	private int currentWaypoint = 0;
 
	// Update is called once per frame
	void Update () {
	 if (WaypointCam.waypoints.Length > 0) {
			 Vector3 dirWaypoint = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z));
	 
			 Vector3 pos = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z);
				
			// Rotation
			Quaternion rot = Quaternion.LookRotation(pos - transform.position);
			// Slerp by deltaTime times rotateSpeed turns only partway each frame instead of
			// snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotateSpeed);
		 
			// Déplacement
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			transform.position += forward * moveSpeed * Time.deltaTime;
		 
			// Waypoint atteint
			 if(dirWaypoint.magnitude < magnitudeMax)
				{
					currentWaypoint ++;
			 
					if(currentWaypoint >= WaypointCam.waypoints.Length)
					{
						currentWaypoint = 0;
					}
				}
		 }
	}
}
