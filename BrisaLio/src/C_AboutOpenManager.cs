/*
 * Picks one entry from YugaoDataControl's list and shows its icon, name and condition text, hiding
 * the panel while the player is in a team. When the static g_refresh flag is set, the next Update
 * calls refreshid, which stores the chosen entry in m_showdata and m_showid and then calls
 * refreshshow to lay out the widgets. Start sets the flag so the first frame builds the panel. Ids
 * 26–28 swap the hall object for a skill icon chosen per profession by GetSkillIco.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_AboutOpenManager : MonoBehaviour {

	public GameObject m_aboutobj;
	public GameObject m_showobj;

	public GameObject m_detailobj;
	public UISprite m_ico;
	public UISprite m_name;
	public UILabel m_detail;
	public UISprite m_detail_bg;
	public GameObject m_hallobj;
	public GameObject m_skillobj;
	public UISprite m_skillico;

	private YugaoData m_showdata;
	private int m_showid;

	/// <summary>
	/// Static so any code can ask for a rebuild. Update clears it before refreshing, so several
	/// sets within one frame cause a single refresh.
	/// </summary>
	public static bool g_refresh = false;
	void Start () {
		g_refresh = true;

	}

	void Update () {
		// Checked every frame, so joining a team hides the panel even when no refresh is pending.
		if (ChatManager.getInstance() != null && ChatManager.getInstance().isInTeam() && m_aboutobj.activeSelf) {
			m_aboutobj.SetActive(false);
		}

		if(g_refresh){
			g_refresh = false;
			refreshid();
		}
	}

	public void refreshshow(){
		// Id 0 means refreshid matched nothing, and m_showdata is null then; this branch keeps
		// getTiaojian from being called on it.
		if(m_showid == 0 || (ChatManager.getInstance() != null && ChatManager.getInstance().isInTeam())){
			m_aboutobj.SetActive(false);
		}
		else{
			m_aboutobj.SetActive(true);
			m_ico.spriteName = "aboutopen_ico_"+m_showid;
			m_name.spriteName = "aboutopen_name_"+m_showid;
			m_hallobj.SetActive(true);
			m_skillobj.SetActive(false);

			// Ids 26–28 do not set the name scale, so it keeps whatever the previously shown entry
			// set.
			if(m_showid == 2 || m_showid == 4 || m_showid == 5 || m_showid == 14){
				m_name.transform.localScale = new Vector3(56,26,1);
			}
			else if(m_showid == 26 || m_showid == 27 || m_showid == 28){
				m_hallobj.SetActive(false);
				m_skillobj.SetActive(true);
				m_skillico.spriteName = GetSkillIco(m_showid);
			}
			else{
				m_name.transform.localScale = new Vector3(99,26,1);
			}

			if(m_showid == 18 || m_showid == 3 || m_showid == 2){
				m_detail_bg.transform.localScale = new Vector3(280,51,1);
			}
			else{
				m_detail_bg.transform.localScale = new Vector3(230,51,1);
			}

			m_detail.text = m_showdata.getTiaojian();
		}
	}

	/// <summary>
	/// The first match in list order wins. Ids 26, 27 and 28 are picked while the actor level is
	/// below 3, 5 and 8, with no checkopen test. Any other entry, or one of those three that failed
	/// its own level test, is picked when checkopen is false and getChuxianlv is 0 or at most the
	/// actor level. For example, at level 4 an entry 26 fails its level test and falls through to
	/// the checkopen branch, while a later 27 is picked because 4 &lt; 5.
	/// </summary>
	public void refreshid(){
		m_showid = 0;
		m_showdata = null;
		List<YugaoData> templist = YugaoDataControl.getInstance().getYugaoList();
		for(int i = 0; i < templist.Count; i++){
			if ((templist[i].getYugaoneirong() == 26 ) && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 3)
			{
				m_showdata = templist[i];
				m_showid = m_showdata.getYugaoneirong();
				break;
			}else if((templist[i].getYugaoneirong() == 27 ) && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 5)
			{
				m_showdata = templist[i];
				m_showid = m_showdata.getYugaoneirong();
				break;
			}else if((templist[i].getYugaoneirong() == 28 ) && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 8)
			{
				m_showdata = templist[i];
				m_showid = m_showdata.getYugaoneirong();
				break;
			}
			else if(!checkopen(templist[i].getYugaoneirong())){
				if((templist[i].getChuxianlv() == 0) ||
				   (templist[i].getChuxianlv() <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())){
					m_showdata = templist[i];
					m_showid = m_showdata.getYugaoneirong();
					break;
				}
			}

			
		}
		
		refreshshow();
	}

	public bool checkopen(int id){
		return Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsFinish(id);
	}

	/// <summary>
	/// Sprite names are chosen by profession, with a last table for any profession not matched. Any
	/// id other than 26–28 returns "1001" in every branch.
	/// </summary>
	public string GetSkillIco(int id){
		if(Z_Player_Manager.getInstants().getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK){
			switch(id){
			case 26:
				return "1005";
			case 27:
				return "1004";
			case 28:
				return "1003";
			}
		}
		else if(Z_Player_Manager.getInstants().getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS){
			switch(id){
			case 26:
				return "2005";
			case 27:
				return "2007";
			case 28:
				return "2008";
			}
		}
		else if(Z_Player_Manager.getInstants().getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX){
			switch(id){
			case 26:
				return "3007";
			case 27:
				return "3003";
			case 28:
				return "3005";
			}
		}
		else{
			switch(id){
			case 26:
				return "1008";
			case 27:
				return "1005";
			case 28:
				return "1004";
			}
		}
		return "1001";
	}
}
