/*
 * Sets up one level-gated dungeon button. Init compares the player's level with the required level
 * to decide whether the button is clickable, fills in the matching open or closed label and tint,
 * and keeps the card to forward clicks to. OnClick either forwards the button index to that card
 * or shows a level-too-low tip.
 */
using UnityEngine;

public class Z_CangBao_GameBtn : MonoBehaviour 
{
	public GameObject open_label_go;
	public GameObject close_label_go;
	public UISprite   bs_sp;
	public UILabel    open_lv_label;
	public UILabel    close_lv_label;

	bool isCanClick;

	Z_CangBao_Game cangbao_game;

	int btn_index;

	void Start () 
	{

	}

	public void Init( int m_btn_index ,int open_lv ,Z_CangBao_Game m_cangbao_game)
	{
		btn_index = m_btn_index;
		cangbao_game = m_cangbao_game;

		int now_lv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() ;

		// Reaching exactly the required level is enough.
		if( now_lv >= open_lv )
		{
			isCanClick = true;
		}
		else
		{
			isCanClick = false;
		}

		if( isCanClick )
		{
			// XX in the localized text is replaced by the required level.
			open_lv_label.text = Z_Tools.ui_chars_get("cangbaodengjixianzhi01").Replace("XX",open_lv.ToString());
			bs_sp.color    = Color.white;
			open_label_go.SetActive(true);
			close_label_go.SetActive(false);
		}
		else
		{
			close_lv_label.text = Z_Tools.ui_chars_get("cangbaodengjixianzhi02").Replace("XX",open_lv.ToString());
			bs_sp.color    = Color.gray;
			open_label_go.SetActive(false);
			close_label_go.SetActive(true);
		}
		// Scales the closed label in both cases.
		close_label_go.transform.localScale = new Vector3(0.8f,0.8f,1);
	}

	public void OnClick()
	{
		if( isCanClick)
		{
			// The card applies its own open, team and cost checks.
			cangbao_game.ButtonClick(btn_index);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel( Z_Tools.ui_chars_get("dengjibuzu") );
		}
	}

}
