/*
 * Draws an amount as digit sprites named num_sp_name_str plus the digit, then moves the second
 * label to sit after the last digit.
 */
using UnityEngine;

public class Z_ShouChongVipNeedRMB : MonoBehaviour {

	public Transform label_sp_01;
	public Transform label_sp_02;
	public Transform num_tran;
	
	public UISprite[] num_sps;
	
	public string num_sp_name_str = "zhandouli_";
	
	public float num_base_x;
	public float num_w = 20;
	
	void Start () {
	
	}
	
	/// <summary>
	/// 设定VIP升级所需RMB
	/// </summary>
	/// <param name="num">Number.</param>
	public void SetNeedRMBNum(int num){
			
		string num_str = num.ToString();
			
		for(int i=0;i<num_sps.Length;i++){
			num_sps[i].enabled = false;
		}
		
		for(int i=0;i<num_str.Length;i++){
			string show_num = num_str.Substring(i,1);
			
			num_sps[i].enabled = true;
			num_sps[i].spriteName = num_sp_name_str+show_num;
		}
		
		SetLabelPos(num_str.Length);
	}
	
	/// <summary>
	/// 设定文字“元开通”的位置
	/// </summary>
	/// <param name="num_length">标识数字的长度.</param>
	public void SetLabelPos(int num_length){
		// The label's x is num_base_x plus one num_w per extra digit. For example, three digits
		// with num_w 20 put it 40 units past num_base_x.
		label_sp_02.localPosition = new Vector3(num_base_x+num_w*(num_length-1),label_sp_02.localPosition.y,label_sp_02.localPosition.z);
	}
}
