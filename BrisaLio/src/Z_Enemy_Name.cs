/*
 * Shows a name label above an enemy or actor and each frame mirrors it to face the same way as
 * whichever Z_Collider_Manager or RENLETEC_ActorControl Init supplied. Init must run before Update
 * does anything useful, since it sets myTransform.
 */
using UnityEngine;

public class Z_Enemy_Name : MonoBehaviour {
	public UILabel name_label;
	Z_Collider_Manager target_collider;
	RENLETEC_ActorControl actor_control;
	Transform myTransform;

	void Start () {
	
	}
	public void Init(string name,Z_Collider_Manager tc){
		myTransform = this.transform;
		name_label.text = name;
		target_collider = tc;
	}
	public void Init(string name, RENLETEC_ActorControl m_actor_control){
		myTransform = this.transform;
		name_label.text = name;
		actor_control = m_actor_control;
	}
	// Update is called once per frame
	void Update () {
		// Direction 0 forces a positive x scale and any other value a negative one. Mathf.Abs
		// keeps the size while only the sign changes.
		if(target_collider!=null){
			if (target_collider.my_direction == 0) {
				myTransform.localScale = new Vector3 (Mathf.Abs (myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			} else {
				myTransform.localScale = new Vector3 (-Mathf.Abs (myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
		}
		// If both targets were set, this block runs last and its direction wins.
		if (actor_control != null) {
			if (actor_control.direction == 0) {
				myTransform.localScale = new Vector3 (Mathf.Abs (myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			} else {
				myTransform.localScale = new Vector3 (-Mathf.Abs (myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
		}
	}
}
