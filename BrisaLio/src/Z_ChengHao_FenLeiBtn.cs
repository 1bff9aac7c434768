/*
 * A category tab on the title screen. Init stores the index and sets the label sprite for indices
 * 0, 4, 5 and 6. A click reports the index to the manager, and SetSelectFenLeiBtn shows the
 * background only on the tab that matches the manager's current index.
 */
using UnityEngine;

public class Z_ChengHao_FenLeiBtn : MonoBehaviour
{
	Z_ChengHao_UIManager ui_manager;
	int fenlei_index;
	public UILabel fenlei_name_label;
	public UISprite bg_sp;
	public UISprite wz_sp;

	void Start ()
	{
	
	}
	
	public void Init(Z_ChengHao_UIManager u_manager,int fl_index)
	{
		ui_manager = u_manager;
		fenlei_index = fl_index;
		// Indices 1 to 3 and values outside 0 to 6 keep whatever sprite the scene gave them.
		if(fenlei_index == 0)
		{
			wz_sp.spriteName = "ch_fl_quanbu";
		}
		else if(fenlei_index == 1)
		{

		}
		else if(fenlei_index == 2)
		{

		}
		else if(fenlei_index == 3)
		{

		}
		else if(fenlei_index == 4)
		{
			wz_sp.spriteName = "ch_fl_zhanli";
		}
		else if(fenlei_index == 5)
		{
			wz_sp.spriteName = "ch_fl_vip";
		}
		else if(fenlei_index == 6)
		{
			wz_sp.spriteName = "ch_fl_quwei";
		}
	}
	void OnClick()
	{
		ui_manager.SetCurrentFenLeiIndex(fenlei_index);
	}
	public void SetSelectFenLeiBtn()
	{
		if(ui_manager.getCurrentFenLeiIndex() == fenlei_index)
		{
			bg_sp.enabled = true;
		}
		else
		{
			bg_sp.enabled = false;
		}
	}
}
