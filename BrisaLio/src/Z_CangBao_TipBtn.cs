/*
 * Shows one selectable entry in the panel. Init stores the owning panel and index, picks the icon
 * and text sprites from the index, and shows either the unlocked text or the required level.
 * OnClick asks the panel to select this index, and the panel then calls SetSelect on every button
 * so only the matching one shows its highlight.
 */
using UnityEngine;

public class Z_CangBao_TipBtn : MonoBehaviour
{
	public UISprite icon_sp;

	public UISprite wz01_sp;

	public UISprite select_sp;

	public UILabel lv_label;

	private Z_CangBao_Tip cangbao_tip;

	private int btn_index;

	private void Start()
	{
	}

	public void Init(Z_CangBao_Tip cangbao_tip, int m_btn_index, int open_lv)
	{
		this.cangbao_tip = cangbao_tip;
		this.btn_index = m_btn_index;
		int actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
		// Index 0 uses "icon_dragon_01", so the sprite number is the index plus one.
		this.icon_sp.spriteName = "icon_dragon_" + (this.btn_index + 1).ToString("d2");
		// Indexes above 5 keep whatever text sprite was set before.
		if (this.btn_index == 0)
		{
			this.wz01_sp.spriteName = "wz_di";
		}
		else if (this.btn_index == 1)
		{
			this.wz01_sp.spriteName = "wz_fei";
		}
		else if (this.btn_index == 2)
		{
			this.wz01_sp.spriteName = "wz_ya";
		}
		else if (this.btn_index == 3)
		{
			this.wz01_sp.spriteName = "wz_ju";
		}
		else if (this.btn_index == 4)
		{
			this.wz01_sp.spriteName = "wz_sheng";
		}
		else if (this.btn_index == 5)
		{
			this.wz01_sp.spriteName = "wz_shen";
		}
		if (actorlv >= open_lv)
		{
			this.lv_label.color = Color.white;
			this.lv_label.text = Z_Tools.ui_chars_get("yikaiqi");
		}
		else
		{
			this.lv_label.color = Color.red;
			// A required level of 40 shows "40" followed by the localized text, in red.
			this.lv_label.text = open_lv + Z_Tools.ui_chars_get("jikaiqi");
		}
		// Starts without a highlight until the panel's SelectBtn calls SetSelect.
		this.select_sp.enabled = false;
	}

	public void SetSelect(int btn_index)
	{
		if (this.btn_index == btn_index)
		{
			this.select_sp.enabled = true;
		}
		else
		{
			this.select_sp.enabled = false;
		}
	}

	private void OnClick()
	{
		this.cangbao_tip.SelectBtn(this.btn_index);
	}
}
