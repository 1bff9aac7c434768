/*
 * Makes a pet follow its master. Init labels the pet with the master's name, scales the label,
 * starts the pet base_dis to the master's left and loads a model chosen from petInfo[1]. Each
 * frame Update compares the pet with the master: it starts moving once farther than 200, stops
 * once closer than base_dis, and snaps back beside the master past 500. It also sets the label
 * depth and faces the pet toward the master.
 */
using UnityEngine;

public class Z_Enemy_PetControl : MonoBehaviour {

	Transform myTransform;
	Animator animator_controller;

	Transform my_master;
	float move_speed;

	Transform name_tran;
	UILabel name_label;

	bool isStartMove = false;
	float scale_base = 0.6f;
	/// <summary>
	/// Used both as the pet's starting offset to the left of the master and as the distance below
	/// which it stops.
	/// </summary>
	float base_dis = 100;

	void Start () {
		
	}
	public void Init(int [] petInfo,Transform m_my_master,float m_move_speed,string m_my_name,string m_my_father_name,Color father_name_color)
	{
		myTransform = this.transform;
		// Requires a child named "Name" holding a UILabel, and a "MainBone" child with an
		// Animator; without them this throws.
		name_tran = myTransform.FindChild ("Name");
		name_tran.gameObject.SetActive (true);

		string pet_name = m_my_father_name + Z_Tools.ui_chars_get ("dehunpu");
		name_label = name_tran.GetComponentInChildren<UILabel> ();
		name_label.pivot = UIWidget.Pivot.Bottom;
		name_label.text = pet_name;
		name_label.color = father_name_color;
		name_label.effectStyle = UILabel.Effect.Outline;
		name_label.effectColor = Color.black;
		name_label.effectDistance = new Vector2 (1, 1);

		// Counter-scales the label so its combined scale stays 16 on each axis. For example, a pet
		// scale of 0.5 gives a label scale of 32.
		float child_scale_x = 16 / myTransform.localScale.x;
		float child_scale_y = 16 / myTransform.localScale.y;
		float child_scale_z = 16 / myTransform.localScale.z;
		name_label.transform.localScale = new Vector3 (child_scale_x, child_scale_y, child_scale_z);

		animator_controller = (base.transform.FindChild ("MainBone").GetComponent<Animator>());
		my_master = m_my_master;
		// The pet starts exactly base_dis away, which is not below base_dis, so it is not set idle
		// yet but does not move until it falls farther than 200 behind.
		myTransform.localPosition = new Vector3 (my_master.localPosition.x - base_dis, my_master.localPosition.y, my_master.localPosition.z);
		move_speed = m_move_speed;

		string model_name = "chongwu_00";
		// petInfo needs at least three elements. Values below 10 pick chongwu_00, 10 to 19
		// chongwu_01, 20 to 29 chongwu_02, 30 to 39 chongwu_03, and 40 or more fall back to
		// chongwu_00; for example, 25 picks chongwu_02.
		if (petInfo [1] < 10) {
			model_name = "chongwu_00";
		} else if (petInfo [1] < 20) {
			model_name = "chongwu_01";
		} else if (petInfo [1] < 30) {
			model_name = "chongwu_02";
		} else if (petInfo [1] < 40) {
			model_name = "chongwu_03";
		} else {
			model_name = "chongwu_00";
		}

		Color model_color = Color.white;
		if (petInfo [2] == 1) {
		} else if (petInfo [2] == 2) {
		}

		// If the prefab does not load, the pet has no model. If it does, the model is parented to
		// the pet with its local transform reset, and it must contain a UISprite.
		GameObject model_prefabs = Z_Tools.LoadResourcesPrefab ("Effect/Enemy/" + model_name);
		if (model_prefabs != null) {

			GameObject model = Instantiate (model_prefabs) as GameObject;
			model.transform.parent = myTransform;
			model.transform.localPosition = Vector3.zero;
			model.transform.localScale = Vector3.one;
			UISprite sprite = (model.GetComponentInChildren<UISprite> ());
			sprite.color = model_color;
		}
	}
	public void SetMyColor(Color name_color){

		name_label.color = name_color;
	}
	public void BackToPet(){
		myTransform.localPosition = new Vector3 (my_master.localPosition.x - base_dis, my_master.localPosition.y, my_master.localPosition.z);
	}
	// Update is called once per frame
	void Update () {
		
		if (my_master != null) {
			
			// Measured between local positions, so this compares the two only in their local
			// coordinates.
			float distance = Vector3.Distance (myTransform.localPosition, my_master.localPosition);
			// Between base_dis and 200 the pet keeps its previous state. A moving pet at 150 keeps
			// moving until it is under 100, while an idle pet at 150 stays put.
			if (distance > 200) {
				isStartMove = true;
			}
			// After snapping back, the distance measured above still exceeds base_dis and
			// isStartMove is true, so the pet also takes one step toward the master this frame.
			if (distance > 500) {
				BackToPet ();
			}
			if (distance < base_dis) {

				isStartMove = false;
				animator_controller.speed = 1;
				// The Animator "state" parameter is 0 at speed 1 when near, and 7 at speed 5 while
				// following.
				animator_controller.SetInteger ("state", 0);

			} else {
				if (isStartMove) {
					animator_controller.speed = 5;
					animator_controller.SetInteger ("state", 7);
					// MoveTowards moves at most move_speed * deltaTime per frame and never passes
					// the master.
					myTransform.localPosition = Vector3.MoveTowards (myTransform.localPosition, my_master.localPosition, move_speed * Time.deltaTime);
				}
			}
			// Label depth follows negative z, so z = -30 gives depth 30; fractions are truncated.
			name_label.depth = (int)(-myTransform.localPosition.z);
			// A pet left of the master gets positive x scales on both itself and its label;
			// otherwise both are mirrored.
			if (myTransform.localPosition.x < my_master.localPosition.x) {
				name_tran.localScale = new Vector3 (Mathf.Abs (name_tran.localScale.x), name_tran.localScale.y, name_tran.localScale.z);
				myTransform.localScale = new Vector3 (Mathf.Abs (myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			} else {
				name_tran.localScale = new Vector3 (-1 * Mathf.Abs (name_tran.localScale.x), name_tran.localScale.y, name_tran.localScale.z);
				myTransform.localScale = new Vector3 (-1 * Mathf.Abs (myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
		}
	}
}
