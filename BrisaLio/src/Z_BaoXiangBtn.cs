/*
 * Represents one chest button on the reward panel. It holds an award's threshold, goods ID and
 * count, and works out from the record control and the owning panel whether the award is
 * claimable, claimed or still out of reach. A claim flows back to the panel through the tip
 * dialog.
 */
using UnityEngine;

public class Z_BaoXiangBtn : MonoBehaviour
{
	public G_BaoXiangPanelManager baoxiang_p_manager;

	public UISprite baoxiang_sp;

	public UILabel point_num_label;

	public GameObject canGetAnim;

	public int point;

	public int awardBasicID;

	public int awardNum;

	public int count_index;

	private float max_length = 450f;

	public bool isCanGet;

	public bool isGetted;

	private void Start()
	{
	}

	public void Init(G_BaoXiangPanelManager m_baoxiang_p_manager, int m_point, int m_awardBasicID, int m_awardNum, int count_index)
	{
		this.count_index = count_index;
		baoxiang_p_manager = m_baoxiang_p_manager;
		point = m_point;
		awardBasicID = m_awardBasicID;
		awardNum = m_awardNum;
		UpdateBtn();
		point_num_label.text = point + string.Empty;
	}

	public void OnClick()
	{
		// The tip receives GetBtn as the callback to run when the player confirms.
		Z_BaoXiangTip.ShowBaoXiangTip(this, GetBtn, awardNum, isCanGet);
	}

	public void GetBtn()
	{
		if (isCanGet)
		{
			baoxiang_p_manager.getAward(point);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tiaojianbuzuwufalingqu"), 0f, false);
		}
	}

	public void SetPos(int max_jiashang_num)
	{
		// The position along the bar scales to 450 units. For example, threshold 20 of a maximum
		// of 30 gives x = 300.
		float x = (float)point / (float)max_jiashang_num * max_length;
		base.transform.localPosition = new Vector3(x, base.transform.localPosition.y, base.transform.localPosition.z);
	}

	public void UpdateBtn()
	{
		// Both flags are reset so a previous state cannot carry over.
		isCanGet = false;
		isGetted = false;
		// When the record allows claiming this threshold, the closed sprite shows. The glow and
		// isCanGet are added only once the panel's points reach it. Otherwise the button is marked
		// as already claimed.
		if (JiaShangRecordControl.getInstance().IsCanLingQuAwardPoint(baoxiang_p_manager.portalID, baoxiang_p_manager.zhang, point))
		{
			baoxiang_sp.spriteName = "chengjiu_baoxiang03_01";
			if (baoxiang_p_manager.havejiaShangNum >= point)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canlingbaoxiang");
				canGetAnim.SetActive(true);
				isCanGet = true;
			}
			else
			{
				canGetAnim.SetActive(false);
			}
		}
		else
		{
			isGetted = true;
			baoxiang_sp.spriteName = "chengjiu_baoxiang03_02";
			canGetAnim.SetActive(false);
		}
	}
}
