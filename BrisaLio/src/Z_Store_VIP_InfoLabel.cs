/*
 * Formats one VIP benefit line with NGUI colour markup: isNew 0 shows muted text with the badge
 * hidden, 1 shows white text with the badge and adds the "new" label only when isShowNew is set,
 * and any other value leaves the widgets unchanged.
 */
using UnityEngine;

public class Z_Store_VIP_InfoLabel : MonoBehaviour {
	
	public UILabel label;
	public UISprite new_sp;
	public UISprite bg_sp;
	public UILabel new_label;
	

	void Start () {
	
	}
	
	public void Init( string str, int isNew, bool isShowNew=true ) {
		if( isNew == 0 ) {
			
			label.text = "[b8bf9d]"+str+"[-]";
			new_sp.enabled = false;
			bg_sp.enabled = false;
			new_label.enabled = false;

		}else if( isNew == 1 ) {
			
			label.text = "[ffffff]"+str+"[-]";
			new_sp.enabled = true;
			bg_sp.enabled = true;
			if( isShowNew ) new_label.enabled = true;
			else new_label.enabled = false;
			
		}
	}
}
