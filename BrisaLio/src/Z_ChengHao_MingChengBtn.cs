/*
 * One row in the title list. Init looks up whether the player owns the title and whether it is
 * equipped. It then sets the owned or unowned background sprites, the name label, the icon through
 * Z_Player_UpName_Chenghao and the equipped marker. A click makes this row the manager's current
 * title, and SetSelectChengHaoBtn lights both selection sprites only on the matching row.
 */
using UnityEngine;

public class Z_ChengHao_MingChengBtn : MonoBehaviour
{
	public UILabel mingcheng_name_label;
	public UISprite state_sp;
	public UISprite bg_sp;
	public UISprite bg01_sp;
	public Transform pos_tran;
	public Color no_have_label_color;
	public Color have_label_color;

	Z_ChengHao_UIManager ui_manager;
	public int chenghao_id;

	public UISprite select_sp01;
	public UISprite select_sp02;

	public Z_Player_UpName_Chenghao up_name_chhenghao;

	void Start ()
	{
	
	}
	public void Init(Z_ChengHao_UIManager u_manager,int ch_id)
	{
		ui_manager = u_manager;
		chenghao_id = ch_id;
		bool isGet = Z_Player_Manager.getInstants().GetChengHaoManager().IsChengHaoGet(chenghao_id);
		ChenghaoData chenghao_data = ChenghaoDataControl.getInstance().getChengHaoByID(chenghao_id);
		int level = chenghao_data.getLevel();
		
		int player_actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
		if(isGet)
		{
			bg_sp.spriteName = "ch_mingcheng_bg01";
			bg01_sp.spriteName = "ch_mingcheng_bg01";
			// Owned rows get a "00_" name prefix; the StartsWith check stops repeated Init calls
			// from stacking it.
			if(!transform.name.StartsWith("00_"))
				transform.name = "00_" + transform.name;
		}
		else
		{
			bg_sp.spriteName = "ch_mingcheng_bg02";
			bg01_sp.spriteName = "ch_mingcheng_bg02";
		}
		mingcheng_name_label.text = ChenghaoDataControl.getInstance().getChengHaoNameByID(chenghao_id);
		// isGet must be set before Init is called on the icon.
		up_name_chhenghao.isGet = isGet;
		up_name_chhenghao.Init(ch_id,-1);

		bool isEquip = Z_Player_Manager.getInstants().GetChengHaoManager().IsChengHaoEquip(chenghao_id);
		state_sp.enabled = isEquip;

	}
	void OnClick()
	{
		ui_manager.SetCurrentChengHaoID(chenghao_id);
	}
	public void SetSelectChengHaoBtn(bool isNeedAni)
	{
		if(ui_manager.getCurrentChengHaoID() == chenghao_id)
		{
			select_sp01.enabled = true;
			select_sp02.enabled = true;
		}
		else
		{
			select_sp01.enabled = false;
			select_sp02.enabled = false;
		}
	}
}
