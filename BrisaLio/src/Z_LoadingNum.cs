/*
 * Shows an integer as a row of digit sprites and shifts a container by digit count.
 */
using UnityEngine;

public class Z_LoadingNum : MonoBehaviour {

	public UISprite[] nums_sp;
	public Transform pos_tran;
	
	/*
	 * unity生命周期-start()初始化
	 */
	void Start () {
	
	}

	/// <summary>
	/// Each digit picks sprite "zhandouli_&lt;digit&gt;" and unused slots are disabled. For
	/// example, 305 shows zhandouli_3, zhandouli_0, zhandouli_5. Digits beyond nums_sp.Length are
	/// dropped.
	/// </summary>
	public void UpdateNum(int num) {
		string num_str = num.ToString();
		for(int i = 0; i< nums_sp.Length; i++) {
			if (i < num_str.Length) {
				nums_sp[i].spriteName = "zhandouli_"+num_str.Substring(i, 1);
				nums_sp[i].enabled = true;
			}else {
				nums_sp[i].enabled = false;
			}
		}
		// The x position depends only on digit count: one digit gives 30, two give 53, and three
		// or more give 74.
		if (num_str.Length == 1) {
			pos_tran.localPosition = new Vector3(30f, pos_tran.localPosition.y, pos_tran.localPosition.z);
		}else if (num_str.Length == 2) {
			pos_tran.localPosition = new Vector3(53f, pos_tran.localPosition.y, pos_tran.localPosition.z);
		}else {
			pos_tran.localPosition = new Vector3(74f, pos_tran.localPosition.y, pos_tran.localPosition.z);
		}

	}

}
