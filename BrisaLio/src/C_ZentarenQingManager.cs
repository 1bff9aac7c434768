/*
 * Invite panel, created lazily as a singleton from a prefab under promptRoot. show clears the
 * selection and fills the rows. setselect toggles one player in or out, within a headcount limit
 * and a gold limit, then redraws the rows and the cost label. Friends with money type 1 cost half
 * in every total. yaoqing sends the selected uids and a log string, then hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ZentarenQingManager : MonoBehaviour {
	public static C_ZentarenQingManager instance;
	public C_ZentarenQingPacks m_packs;
	public UILabel m_needgold;
	public UISprite m_needbg;
	public UILabel m_yaoqingnum;

	/// <summary>
	/// Holds uids only, rebuilt by yaoqing from the selection just before sending.
	/// </summary>
	public List<string> m_players=new List<string>();
	private List<PlayerApcPageInfo> m_selectlist=	new List<PlayerApcPageInfo>();
	private float m_addlength=50;
	/// <summary>
	/// The limit counts players already employed as well as the current selection.
	/// </summary>
	private int m_maxcount = 2;

	public static C_ZentarenQingManager getInstance(){
		if (null == instance) {
			GameObject tempgo=(GameObject) Instantiate(UnityEngine.Resources.Load("Prefabs/UI/LianQiGe/yaoqingobj"));
			tempgo.transform.parent=G_PanelRoot.instance.promptRoot;
			tempgo.transform.localScale=Vector3.one;
			tempgo.transform.localPosition=new Vector3(0,0,-15);
			instance=tempgo.GetComponent<C_ZentarenQingManager>();
		}
		return instance;
	}

	/// <summary>
	/// Clears the static reference so the next getInstance builds a fresh panel.
	/// </summary>
	void OnDestroy(){
		if (this == instance) {
			instance=null;
		}
	}


	public void show(List<PlayerApcPageInfo> players){
		this.gameObject.SetActive (true);

		m_selectlist.Clear ();
		m_players.Clear ();

		refreshpack (players);
		m_packs.setselect (m_selectlist);
		refreshneednum ();
	}

	public void hide(){

		this.gameObject.SetActive (false);
	}

	public void refreshpack(List<PlayerApcPageInfo> players){
		m_packs.show (players);
	}

	/// <summary>
	/// Shows the player's gold followed by a red minus cost when the cost is nonzero; for example,
	/// gold 1000 and cost 300 give "1000[ff0000]-300". The background is then stretched to the text
	/// width plus 50.
	/// </summary>
	private void refreshneednum(){
		int value = GetCurrentSpendGold();
		m_needgold.text=Z_Player_Manager.getInstants ().getPlayeInfo ().getActorgold ()+"";
		if (value == 0) {
			
		} else {
			m_needgold.text+="[ff0000]-"+value.ToString();
		}
		float width=Z_Tools.GetLabelTextLength(m_needgold);
		m_needbg.transform.localScale=new Vector3(width+m_addlength,m_needbg.transform.localScale.y,m_needbg.transform.localScale.z);
		m_yaoqingnum.text="" + m_selectlist.Count+"/"+m_maxcount;
	}


	public int GetCurrentSpendGold() {
		int totalSpendGold = 0;
		for (int i=0;i<m_selectlist.Count;i++)
		{

			// The discount multiplies by 0.5 and truncates, so 301 gives 150.
			int needgold = (int)m_selectlist[i].getNeedMoney();
			if (m_selectlist[i].getIsFriend() && m_selectlist[i].getMoneyType ()==1)
			{
				//打折酬金
				needgold=(int)(needgold*0.5f);

			}
			totalSpendGold += needgold;
		}
		return totalSpendGold;
	}

	/// <summary>
	/// Toggles a player: a uid already in the list is removed, otherwise it is added after the
	/// checks. The loop sums costs only until a match, but that sum is used only when no match
	/// exists, when it covers the whole list.
	/// </summary>
	public void setselect(PlayerApcPageInfo pid){
		bool isin=false;
		long allneed=0;
		for (int i = 0; i < m_selectlist.Count; i++) {
			if(m_selectlist[i].getU_id().Equals(pid.getU_id())){
				isin=true;
				m_selectlist.RemoveAt(i);
				break;
			}else{
				if (m_selectlist[i].getIsFriend() && m_selectlist[i].getMoneyType ()==1){
					allneed+=m_selectlist[i].getNeedMoney()/2;
				}else{
					allneed+=m_selectlist[i].getNeedMoney();
				}
			}
		}

		if (!isin) {
			// For example, with 1 employed and 1 selected, 2 equals the limit, so a third pick is
			// refused.
			if(m_maxcount==m_selectlist.Count+Lianqige.getInstance().getemploys().Count){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("renshuyidashangxian"),0,false);
				return;
			}
			if (pid.getIsFriend() && pid.getMoneyType ()==1){
				// Integer halving of a long also truncates: 301 gives 150.
				allneed+=pid.getNeedMoney()/2;
			}else{
				allneed+=pid.getNeedMoney();
			}
			// Compares the whole selection's cost, including the new pick, with current gold.
			if(allneed>Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinbibuzubunengguyong"),0,false);
				return;
			}
			m_selectlist.Add(pid);
		}
		// Runs after both removal and addition so the rows and the label match the list.
		m_packs.setselect (m_selectlist);


		refreshneednum ();
	}


	public void yaoqing(){
		m_players.Clear ();
		// The log gets ";user;<name>;tongqian;<cost>" per selection, with the halved cost for
		// discounted friends.
		string str="lianqige;guyong";
		for(int i=0;i<m_selectlist.Count ;i++){
			m_players.Add(m_selectlist[i].getU_id());
			if (m_selectlist[i].getIsFriend() && m_selectlist[i].getMoneyType ()==1){
				str+=";user;"+m_selectlist[i].getName()+";tongqian;"+m_selectlist[i].getNeedMoney()/2;
			}else{
				str+=";user;"+m_selectlist[i].getName()+";tongqian;"+m_selectlist[i].getNeedMoney();
			}
		}
		LogSender.getInstants().sendLog(str);
		NetworkManager.getInstants().inviteGuardUids (m_players);
		C_WaiteControl.ShowDialog ();
		hide ();
	}
}
