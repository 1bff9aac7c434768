/*
 * Fills one row of the guild member list from a GuildMember and sends its two row buttons to the
 * member list manager. show stores the member and picks the manage or the social button group from
 * the local player's own guild position: positions 1 and 2 get the manage group, any other value
 * gets the social one. hide clears the stored member so that setselect skips the row.
 */
using UnityEngine;

//公会成员信息
public class C_ChengYuanPack : MonoBehaviour {
	public UISprite m_zhiye;
	public UILabel m_name;
	public UILabel m_online;
	public UILabel m_dengji;
	public UILabel m_gongxian;
	public UISprite m_zhiwu;
	public G_Number m_zhanli;
	public C_VipOne m_vip;
	public UISprite m_guanli_bg;
	public UISprite m_shejiao_bg;
	public GameObject m_guanliobj;
	public GameObject m_putongobj;

	/// <summary>
	/// The action menus and the list manager read this to learn whom a click targets; it is null
	/// while the row is hidden.
	/// </summary>
	public GuildMember m_showmember;

	public void show(GuildMember showmember){
		m_showmember = showmember;

		this.gameObject.SetActive(true);
		
		// The sprite name is built by appending the job number to a fixed prefix.
		m_zhiye.spriteName = "com_profession_ico_0"+m_showmember.getJob();
		m_name.text = m_showmember.getPlayerName();
		m_dengji.text = ""+m_showmember.getLevel();
		m_gongxian.text = ""+m_showmember.getContribution();
		m_zhanli.refreshShow(m_showmember.getTotalScore());
		m_vip.show(m_showmember.getVipLevel());

		if(m_showmember.getIsOnline() == 0){
			m_online.text = Z_Tools.ui_chars_get("zaixian");
		}else{
			m_online.text = Z_Tools.ui_chars_get("lixian");
		}

		// Positions 1 and 2 have their own title sprites; every other value falls back to the
		// plain member sprite.
		if (m_showmember.getPosition() == 1)
		{
			m_zhiwu.spriteName = "wz_huizhang";
		}
		else if (m_showmember.getPosition() == 2)
		{
			m_zhiwu.spriteName = "wz_guanli";
		}
		else
		{
			m_zhiwu.spriteName = "wz_chengyuan";
		}
		if (Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition() == 1)
		{//会长显示

			m_guanliobj.SetActive(true);
			m_putongobj.SetActive(false);
		}
		else if (Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition() == 2)
		{//管理显示
			
			m_guanliobj.SetActive(true);
			m_putongobj.SetActive(false);
		}
		else
		{//成员显示

			m_guanliobj.SetActive(false);
			m_putongobj.SetActive(true);
		}
	}

	public void hide(){
		m_showmember = null;
		
		this.gameObject.SetActive(false);
	}

	//管理
	public void guanli(){
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.showbtn(this);
	}
	
	//社交
	public void shejiao(){
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.showputong(this);
	}

	public void setselect(C_ChengYuanPack chengyuanpack){
		if(m_showmember == null){
			return;
		}
		// Highlighting swaps the digit in both background sprite names. The row whose player id
		// matches gets '1' turned into '2', and every other row, including all rows when the
		// selection is null, gets '2' turned back into '1'.
		if(null != chengyuanpack && chengyuanpack.m_showmember.getPlayerId().Equals(m_showmember.getPlayerId())){
			m_guanli_bg.spriteName = m_guanli_bg.spriteName.Replace("1","2");
			m_shejiao_bg.spriteName = m_shejiao_bg.spriteName.Replace("1","2");
		}else{
			m_guanli_bg.spriteName = m_guanli_bg.spriteName.Replace("2","1");
			m_shejiao_bg.spriteName = m_shejiao_bg.spriteName.Replace("2","1");
		}
	}
}
