/*
 * Wraps text in an NGUI colour tag, one colour for index 0, another otherwise.
 */
using UnityEngine;

public class Z_StoreNew_VipAddInfo : MonoBehaviour {
	public UILabel label;
	// Use this for initialization
	void Start () {
	
	}

	public void Init(string str,int index){
		string color_str = "[ffee0f]";
		if (index == 0) {
			color_str = "[ffee0f]";
		} else {
			color_str = "[c48bff]";
		}
		label.text = color_str + str+"[-]";
	}
}
