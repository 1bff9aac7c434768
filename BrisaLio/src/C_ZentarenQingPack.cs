/*
 * One row of the invite list. show fills the labels and halves the cost for a friend with money
 * type 1, showing the full price in a separate object. It moves the cost object in that case and
 * puts it back otherwise, colours the cost red if it exceeds current gold, and resets the row to
 * unselected. yaoqing checks this row's cost before toggling through the manager; quxiao toggles
 * without a check. selectselect switches the buttons by uid membership.
 */
using UnityEngine;

public class C_ZentarenQingPack : MonoBehaviour {
	public UISprite m_playerico;
	public G_VipInfoPanel m_vipInfo;
	public UILabel m_name;
	public UILabel m_lv;
	public UILabel m_fightnum;
	public UISprite m_select;
	public GameObject m_costobj;
	public UILabel m_costlabel;
	public GameObject m_dazheobj;
	public UILabel m_dazhelabel;
	public UISprite	m_dazhexian;

	public GameObject m_guyongobj;
	public GameObject m_quxiaoobj;

	private PlayerApcPageInfo m_showplayer;
	private long m_needgold;
	private Vector3 m_costobjpos;
	private bool m_costobjposset;

	void Start () {
	}
	
	void Update () {
		
	}

	public void show(PlayerApcPageInfo showplayer){
		m_showplayer=showplayer;

		// The icon name is "icon_0" plus the profession number.
		m_playerico.spriteName="icon_0"+m_showplayer.getProfession ();
		m_name.text=m_showplayer.getName ();
		m_lv.text="LV."+m_showplayer.getActorlv();
		m_fightnum.text=m_showplayer.getTotalScore()+"";

		m_needgold = m_showplayer.getNeedMoney ();
		m_costlabel.text = m_needgold.ToString ();
		// The strike width grows by 10 per character past the first, from the undiscounted text;
		// for example, "500" gives 35.
		m_dazhexian.transform.localScale=new Vector3(15+(m_costlabel.text.Length-1)*10,24,1);
		// Rows are reused, so the first-seen position is kept to undo the discount offset on later
		// calls.
		if (!m_costobjposset) {
			m_costobjpos = m_costobj.transform.localPosition;
			m_costobjposset = true;
		}
		if (m_showplayer.getIsFriend() && m_showplayer.getMoneyType ()==1) {
			m_dazheobj.SetActive(true);
			m_dazhelabel.text=(int)(m_showplayer.getNeedMoney())+"";
			// Integer halving, so an odd price rounds down.
			m_needgold=m_showplayer.getNeedMoney()/2;
			m_costlabel.text=(int)m_needgold+"";

			m_costobj.transform.localPosition=new Vector3(m_costobj.transform.localPosition.x,-13,m_costobj.transform.localPosition.z);
		} else {
			m_dazheobj.SetActive(false);
			m_costobj.transform.localPosition=m_costobjpos;
		}

		// Compares the possibly halved cost with current gold.
		if (m_needgold > Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()) {
			m_costlabel.text="[ff0000]"+m_costlabel.text;
		}
		m_vipInfo.refreshVipInfo(m_showplayer.getVipLevel());
		// Always starts unselected. C_ZentarenQingManager.show calls setselect afterwards, which
		// sets the real state.
		m_select.enabled = false;

		m_guyongobj.SetActive (true);
		m_quxiaoobj.SetActive (false);
	}

	public void yaoqing(){
		// Checks this row alone; the manager's setselect checks the total of the whole selection.
		if (m_needgold > Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()) {
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinbibuzubunengguyong"),0,false);
		    return;
		}
		C_ZentarenQingManager.getInstance ().setselect (m_showplayer);


	}
	public void quxiao(){
		C_ZentarenQingManager.getInstance ().setselect (m_showplayer);
	}

	public void OnClick () 
	{
		
	}


	/// <summary>
	/// Marks the row selected when its uid appears in the list, swapping the hire and cancel
	/// buttons.
	/// </summary>
	public void selectselect(System.Collections.Generic.List<PlayerApcPageInfo> pid){
		bool find = false;
		for (int i = 0; i < pid.Count; i++) {
			if (m_showplayer.getU_id ().Equals (pid [i].getU_id ())) {
				find = true;
				break;
			}
		}
		if (find) {
			m_guyongobj.SetActive (false);
			m_quxiaoobj.SetActive (true);
			m_select.enabled=true;
		} else {
			m_guyongobj.SetActive (true);
			m_quxiaoobj.SetActive (false);
			m_select.enabled=false;
		}
	}
}
