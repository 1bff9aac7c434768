/*
 * Fills one comparison row from a Z_DuiBiBase, showing both values as text.
 */
using UnityEngine;

public class Z_DuiBiInfo : MonoBehaviour {

	public UILabel info_name_label;//属性名字
	public UILabel my_info_label;//我的属性
	public UILabel other_info_label;//对方属性


	// Use this for initialization
	void Start () {
	
	}

	//初始化
	public void Init(Z_DuiBiBase dbbase){
		info_name_label.text = dbbase.info_name;
		// The player's value turns green when it is at least equal to the other value, so ties
		// count as green, and red otherwise.
		if(dbbase.my_info >= dbbase.other_info){
			my_info_label.color = Color.green;
		}else{
			my_info_label.color = Color.red;
		}
		my_info_label.text = dbbase.my_info.ToString();
		other_info_label.text = dbbase.other_info.ToString();
	}
}
