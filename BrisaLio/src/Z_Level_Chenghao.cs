/*
 * Title badge on the chapter map. show looks up the title's state, labels it as owned when the
 * state is non-zero, sets the sprite from the two-digit ID (e.g. 7 gives chenghao_id_07) and
 * activates the object; hide deactivates it.
 */
using UnityEngine;

public class Z_Level_Chenghao : MonoBehaviour
{
	public UILabel label;

	public UISprite ch_sp;

	private void Start()
	{
	}

	public void show(int chenghao_id)
	{
		bool isOwned = false;
		Z_ChengHaoInfo zChengHaoInfoByID = Z_Player_Manager.getInstants().GetChengHaoManager().GetChengHaoInfoByID(chenghao_id);
		if (zChengHaoInfoByID.getState() != 0)
		{
			isOwned = true;
		}
		if (isOwned)
		{
			label.text = Z_Tools.ui_chars_get("yihuode");
		}
		else
		{
			label.text = Z_Tools.ui_chars_get("levelchenghaotip01");
		}
		ch_sp.spriteName = "chenghao_id_" + chenghao_id.ToString("d2");
		base.gameObject.SetActive(true);
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}
}
