/*
 * Finds the RightAttribute child's S_Roleattribute at start and redraws role info every frame;
 * CloseMainPanel deactivates the panel, which also stops those per-frame updates.
 */
using UnityEngine;

public class S_RoleMainPanel : MonoBehaviour {
		private S_Roleattribute s_Roleattribute;
	// Use this for initialization
	void Start () {
		s_Roleattribute = this.transform.FindChild("RightAttribute").GetComponent<S_Roleattribute>();
	}
	
	// Update is called once per frame
	void Update () {
        s_Roleattribute.displayRoleInfo();
	}

	void CloseMainPanel() {
		hide();
	}

	private void hide() {
		gameObject.SetActive(false);
	}


	void displayRoleNameAndLv() {

	}

	void displayEquipInfo() {

	}

	void displayBaoguo() {

	}

	void displayShiWei() {

	}

	void displayShenShou() {

	}
}
