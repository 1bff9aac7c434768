/*
 * Fills one row of the employ list from a PlayerApcPageInfo and passes the row's two buttons on to
 * the owning G_EmployFriendManager. The manager calls refreshData with the row's index, itself and
 * the drag panel. The row keeps these so that select can later ask changeFriendSelect whether a
 * toggle is accepted. The returned flag, not the requested one, becomes isSelect and decides which
 * of m_guyongobj and m_quxiaoobj is shown. Prices follow the manager's half-price rule for friends
 * with money type 1.
 */
using UnityEngine;

public class G_EmployFriendItem : MonoBehaviour
{
	public UIDragPanelContents dragContents;
	public UISprite playerIcon;
	public UILabel playerName;
	public UILabel fightNum;
	public UILabel spendGoldNum;
	public UISprite m_spendico;
	public UISprite m_qiandi;
	public UILabel m_lvlabel;
	public GameObject employObj;
	public G_VipInfoPanel vipInfo;
	public GameObject m_dazheobj;
	public UILabel m_dazhelabel;
	public UISprite m_bg;
	public UISprite m_dazhexian;
	public GameObject m_guyongobj;
	public GameObject m_quxiaoobj;
	public UISprite gaoji_bg;
	private int index;
	private G_EmployFriendManager employFriendManager;
	private PlayerApcPageInfo data;
	private bool isSelect;

	private string nameSuffix = "icon_0";//"icon_0"拼接职业id的字符串，用于显示职业icon

	public void refreshData (int index, G_EmployFriendManager employFriendManager, UIDraggablePanel dragPanel, PlayerApcPageInfo data, bool isSelect)
	{
		this.index = index;
		this.employFriendManager = employFriendManager;
		dragContents.draggablePanel = dragPanel;
		this.data = data;
		this.isSelect = isSelect;
		m_dazheobj.SetActive(false);
		// Starts as the listed price; the friend discount below may halve it before it is compared
		// with the player's gold.
		float actualcost = data.getNeedMoney();

		playerIcon.spriteName = nameSuffix + data.getProfession ();
		playerName.text = data.getName () + "  " + data.getActorlv() + Z_Tools.ui_chars_get("ji");
		fightNum.text = data.getTotalScore ().ToString ();
		spendGoldNum.text = data.getNeedMoney ().ToString ();
		// Widens the m_dazhexian sprite by the character count of the full price: 20 plus 15 for
		// each extra character, so a price of 1200 gives 20 + 3 * 15 = 65.
		m_dazhexian.transform.localScale = new Vector3(20 + (spendGoldNum.text.Length - 1) * 15, 24, 1);
		// Only the currency icon and gaoji_bg depend on the manager's list type; a guyong_type
		// other than 0 or 1 leaves both as they were.
		if (employFriendManager.guyong_type == 0)
		{
			gaoji_bg.enabled = false;
			m_spendico.spriteName = "icon_gold";
		}
		else if(employFriendManager.guyong_type == 1)
		{
			gaoji_bg.enabled = true;
            m_spendico.spriteName = "icon_diamond";
		}

		// Half-price layout: m_dazhelabel shows the full price and spendGoldNum shows the
		// truncated half, so a price of 25 shows 25 and 12. The label, icon and m_qiandi are also
		// moved and rescaled for this layout.
		if(true == data.getIsFriend() && data.getMoneyType() == 1)
		{
			m_dazheobj.SetActive(true);
			m_dazhelabel.text = ((int)data.getNeedMoney()).ToString();
			actualcost = data.getNeedMoney() * 0.5f;
			spendGoldNum.text = ((int)(data.getNeedMoney() * 0.5f)).ToString();
			spendGoldNum.transform.localPosition = new Vector3(spendGoldNum.transform.localPosition.x,
			                                                   -16f,
			                                                   spendGoldNum.transform.localPosition.z);
			spendGoldNum.transform.localScale = new Vector3(18, 18, 18);
			m_spendico.transform.localPosition = new Vector3(m_spendico.transform.localPosition.x,
			                                                 -15f,
			                                                 m_spendico.transform.localPosition.z);
			m_qiandi.transform.localPosition = new Vector3(m_qiandi.transform.localPosition.x,
			                                               -19f,
			                                               m_qiandi.transform.localPosition.z);
		}

		// Compares the possibly halved float cost with the player's gold; the [ff0000] prefix is
		// NGUI colour markup that turns the price red.
		if (actualcost > Z_Player_Manager.getInstants().getPlayeInfo().getActorgold())
		{
			spendGoldNum.text = "[ff0000]" + spendGoldNum.text;
		}
		m_lvlabel.text = "LV." + data.getActorlv();
		vipInfo.refreshVipInfo (data.getVipLevel ());
		// isSelect comes from the manager comparing this entry with its current employPlayer, so a
		// refreshed list marks again the row that is already chosen.
		employObj.SetActive (isSelect);
		
		if (isSelect)
		{
			m_guyongobj.SetActive(false);
			m_quxiaoobj.SetActive(true);
		}
		else
		{
			m_guyongobj.SetActive(true);
			m_quxiaoobj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Called by the manager when another row takes the selection or the list type changes; it only
	/// resets this row's state and visuals and does not notify the manager.
	/// </summary>
	public void cancelSelect ()
	{
		isSelect = false;
		employObj.SetActive (isSelect);
		m_guyongobj.SetActive(true);
		m_quxiaoobj.SetActive(false);
	}
	
	public void OnClick ()
	{

	}
	
	// 点击“谷用”按钮
	public void guyong ()
	{
		select();
	}
	
	// 点击“取消”按钮
	public void quxiao ()
	{
		select();
	}
	
	/// <summary>
	/// Shared by both buttons: asks the manager to flip the current state and keeps whatever it
	/// returns, so a refused selection for lack of money leaves the row unselected. Does nothing
	/// until refreshData has set the manager.
	/// </summary>
	private void select ()
	{
		if (employFriendManager == null)
		{
			return;
		}
		isSelect = employFriendManager.changeFriendSelect (index, !isSelect, data);
		employObj.SetActive (isSelect);
		
		if (isSelect)
		{
			m_guyongobj.SetActive(false);
			m_quxiaoobj.SetActive(true);
			//新手引导  点击雇佣
			C_Guide updata = Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().UpdateGuideHideEvent("12", "guyongclick");
		}
		else
		{
			m_guyongobj.SetActive(true);
			m_quxiaoobj.SetActive(false);
		}
	}
}
