/*
 * One outfit-set button in the store: Init labels it with the set name and loads that set's
 * clothing IDs. Clicking it shows those IDs on the page manager and moves the highlight to this
 * button.
 */
using UnityEngine;
using System.Collections;

public class Z_Store_ClothesButton : MonoBehaviour {

	public UISprite background;
	public UILabel name_label;
	private Z_Store_ButtonManager store_button_manager;
	private Z_Store_Manager store_manager;
	private ArrayList clothes_id_list = new ArrayList();

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Must run before any click, because OnClick relies on both managers assigned here.
	/// </summary>
	public void Init(string tao_name,Z_Store_ButtonManager m_store_button_manager){
		store_manager = Z_Store_Manager.getInstants();
		store_button_manager = m_store_button_manager;
		name_label.text = tao_name;
		clothes_id_list = Store_Data_Control.getInstance().GetClothesIDListByName(tao_name);
	}

	public void selected(){
		background.spriteName = "store_btn02";
	}

	public void no_selected(){
		background.spriteName = "store_btn01";
	}

	private void OnClick(){
		store_manager.store_pageManager.ChangePage(clothes_id_list);
		foreach (Z_Store_ClothesButton clothes_button in store_button_manager.clothes_button_list) {
			if (clothes_button.Equals(this)) {
				clothes_button.selected();
			}
			else{
				clothes_button.no_selected();
			}
		}
	}
}
