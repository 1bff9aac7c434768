/*
 * Renders a number string with one sprite per character. It hides every sprite first, so digits
 * from an earlier, longer number do not remain.
 */
using UnityEngine;

public class Z_ShanghaiNum : MonoBehaviour {

	//自己的transform
	private Transform myTransform;

	public UISprite[] num_sps;//数字图片

	// Use this for initialization
	void Start () {
	
	}

	//显示数字
	public void Show(string num_str){
		myTransform = transform;
		//数字位数
		int str_length = num_str.Length;
		
		for(int i=0;i<num_sps.Length;i++){
			num_sps[i].enabled = false;
		}

		// For example, "305" enables sprites zhandouli_3, zhandouli_0 and zhandouli_5; num_str
		// must not be longer than num_sps.
		for(int i=0;i<str_length;i++){
			num_sps[i].spriteName = "zhandouli_"+num_str.Substring(i,1);
			num_sps[i].enabled = true;
		}

	}
}
