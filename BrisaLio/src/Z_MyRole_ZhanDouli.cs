/*
 * Displays a digit string with one sprite per character, named num_sp_name_str plus that
 * character, and hides the unused sprites. The string must not be longer than num_sps.
 */
using UnityEngine;

public class Z_MyRole_ZhanDouli : MonoBehaviour {
	
	public Transform number_tran;
	public UISprite[] num_sps;

	public bool isNeedMoveTran=true;
	public string num_sp_name_str="zhandouli_";

	public float num_base_x=80;
	public float num_w=8;
	
	// Use this for initialization
	void Start () {
		
	}

	public void Init(string str)
	{
		//先将所有数字隐藏
		for(int i=0;i<num_sps.Length;i++)
		{
			num_sps[i].enabled=false;
		}
		
		string mStr=str;
		
		for(int i=0;i<mStr.Length;i++)
		{
			num_sps[i].spriteName=num_sp_name_str+mStr.Substring(i,1);
			num_sps[i].enabled=true;
		}

		if(isNeedMoveTran)
		{
			// Moves the row left by num_w for each digit; with the defaults, 4 digits give 80 - 8
			// × 4 = 48.
			number_tran.localPosition = new Vector3 ( num_base_x-num_w*mStr.Length,number_tran.localPosition.y,number_tran.localPosition.z);
		}
	}
}
