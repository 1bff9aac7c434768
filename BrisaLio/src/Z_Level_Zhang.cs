/*
 * One chapter tab. Init stores its chapter index and portal, shows the two-digit number sprite
 * from wz_zhang_num (e.g. 5 gives wz_dx_05) and highlights itself when it is the current chapter.
 * Clicking asks the owning Z_Level_ZhangJie to switch to this chapter.
 */
using UnityEngine;

public class Z_Level_Zhang : MonoBehaviour
{
	public UISprite select_sp;

	public UISprite num_sp;

	private Z_Level_ZhangJie zhangjie;

	private int portalID;

	private int zhang_num;

	private void Start()
	{
	}

	public void Init(int current_zhang_num, int zhang_num, int portalID, Z_Level_ZhangJie zhangjie, int wz_zhang_num)
	{
		this.zhang_num = zhang_num;
		this.portalID = portalID;
		this.zhangjie = zhangjie;
		num_sp.spriteName = "wz_dx_" + wz_zhang_num.ToString("d2");
		Select(current_zhang_num == zhang_num);
	}

	public void Select(bool isSelect)
	{
		if (isSelect)
		{
			select_sp.spriteName = "btn_bg_zj01";
		}
		else
		{
			select_sp.spriteName = "btn_bg_zj02";
		}
	}

	private void OnClick()
	{
		zhangjie.GoToZhangJie(zhang_num, portalID);
	}
}
