/*
 * Places the create-player screen's back button, detail panel, name input and two buttons once at
 * Start, according to screen proportions. Nothing moves unless all five transforms are assigned.
 */
using UnityEngine;

public class Z_MainMenuCreatePlayerPos : MonoBehaviour {

	public Transform back_btn_tran;
	public Transform detail_tran;
	public Transform input_createobj_tran;
	public Transform create_btn_tran;
	public Transform start_btn_tran;

	// Use this for initialization
	void Start () {
		// Integer math truncates height×100/width. For example, 1024×768 gives 75 (first branch),
		// 1280×800 gives 62 (second), 960×640 gives 66 (third), and 1920×1080 gives 56, which
		// takes the final else.
		int a = Screen.height * 100 / Screen.width;

		if (back_btn_tran != null && detail_tran != null && input_createobj_tran != null && start_btn_tran != null && create_btn_tran !=null)
		{
			if (a > 70 && a <= 75)
			{
				back_btn_tran.localPosition = new Vector3(0, 0, 0);
				detail_tran.localPosition = new Vector3(330, 88, 0);
				input_createobj_tran.localPosition = new Vector3(74, 41, 0);
				start_btn_tran.localPosition = new Vector3(-187, 0, 0);
				create_btn_tran.localPosition = new Vector3(-187, 0, 0);
			}
			else if (a > 58 && a <= 62)
			{
				back_btn_tran.localPosition = new Vector3(-41, 0, 0);
				detail_tran.localPosition = new Vector3(330, 88, 0);
				input_createobj_tran.localPosition = new Vector3(106, 41, 0);
				if (start_btn_tran != null)
				{
					start_btn_tran.localPosition = new Vector3(-220, 0, 0);
				}
				create_btn_tran.localPosition = new Vector3(-220, 0, 0);
			}
			else if (a > 62 && a <= 66)
			{
				back_btn_tran.localPosition = new Vector3(0, 0, 0);
				detail_tran.localPosition = new Vector3(330, 88, 0);
				input_createobj_tran.localPosition = new Vector3(83, 41, 0);
				start_btn_tran.localPosition = new Vector3(-220, 0, 0);
				create_btn_tran.localPosition = new Vector3(-220, 0, 0);
			}
			else
			{
				back_btn_tran.localPosition = new Vector3(-41, 0, 0);
				detail_tran.localPosition = new Vector3(330, 88, 0);
				input_createobj_tran.localPosition = new Vector3(127, 41, 0);
				start_btn_tran.localPosition = new Vector3(-250, 0, 0);
				create_btn_tran.localPosition = new Vector3(-250, 0, 0);
			}


		}
	}

}
