/*
 * Fills the static waypoints array read by FlyCam with this object's transforms, and in the editor
 * draws a solid sphere and a wire sphere at each one.
 */
using UnityEngine;
 
public class WaypointCam : MonoBehaviour {
 
 public static Transform[] waypoints;
 public Color WaypointsColor = new Color(1, 0, 0, 1);
 public bool draw = true;
 
	void Awake() {
			// The result also includes this object's own transform.
			waypoints = gameObject.GetComponentsInChildren<Transform>();
	 }

 
 void OnDrawGizmos()
 {
	 if(draw == true)
	 {
		 waypoints = gameObject.GetComponentsInChildren<Transform>();
		 foreach (Transform t in waypoints)
		 {
			 Gizmos.color = WaypointsColor;
			 Gizmos.DrawSphere(t.position, 1);
			 Gizmos.color = WaypointsColor;
			 Gizmos.DrawWireSphere(t.position, 6);
		 }
	 }
 }
}
