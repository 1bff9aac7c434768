/*
 * Pages the local guild's member list ten at a time from the guild data held by the player
 * manager, and tracks which row's action menu is open. A row click stores that row in
 * m_chengyuanpack, highlights it and shows one of the two menus. Each action handler then reads
 * its target from that stored row and sends a guild request with a waiting dialog. Changing the
 * page or hiding the menus clears the stored row and the highlight.
 */
using UnityEngine;
using System.Collections.Generic;

//会员列表界面
public class C_GongHuiChengYuanManager : MonoBehaviour {
	public C_ChengYuanPacks m_chengyuanpacks;
	public UILabel m_pagelabel;
	public C_ChengYuanBtns m_btns;
	public C_ChengYuanPuTongBtns m_putongbtns;

	private C_ChengYuanPack m_chengyuanpack;

	private int m_current_page_num;//当前页
	private int m_current_total_page_num;//总页数

	public void show(){
		this.gameObject.SetActive(true);
		m_btns.hide();
		m_putongbtns.hide();
		m_current_page_num = 0;
		//计算出总页数
		int m_total_page_num = Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers().Count/10;
		if(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers().Count%10!=0){
			m_total_page_num++;
		}
		m_current_total_page_num = m_total_page_num;

		//默认在第一页
		onClickFirstPageBtn();
	}

	public void hide(){
		this.gameObject.SetActive(false);
	}

	//上一页点击事件
	public void onClickPrevPageBtn(){
		if(m_current_page_num == 1){
			return;
		}
		m_current_page_num--;
		ChangeChengYuan();
	}
	//下一页点击事件
	public void onClickNextPageBtn(){
		if(m_current_total_page_num == m_current_page_num){
			return;
		}
		m_current_page_num++;
		ChangeChengYuan();
	}
	//第一页点击事件
	public void onClickFirstPageBtn(){
		if(m_current_page_num == 1){
			return;
		}
		m_current_page_num = 1;
		ChangeChengYuan();
	}
	//最后一页点击事件
	public void onClickLastPageBtn(){
		if(m_current_total_page_num == m_current_page_num){
			return;
		}
		m_current_page_num = m_current_total_page_num;
		ChangeChengYuan();
	}

	public void ChangeChengYuan()
	{
		m_pagelabel.text = m_current_page_num+"/"+m_current_total_page_num;
		showchengyuans();
	}
	
	public void showchengyuans(){
		List<GuildMember> m_showlist = new List<GuildMember>();
		//取出来显示的成员
		int x = (m_current_page_num - 1) * 10;
		int y = x +10;

		//防止最后一页越界
		if(y > Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers().Count){
			y = Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers().Count;
		}

		for(int i=x;i<y;i++){
			m_showlist.Add(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers()[i] as GuildMember);
		}
		m_chengyuanpacks.show(m_showlist);
		
		//右键点击按钮隐藏
		btnhide();
	}

	/// <summary>
	/// Recounts the pages after a member leaves and pulls the current page back if it no longer
	/// exists. For example, going from 21 to 20 members while on page 3 moves the list to page 2.
	/// </summary>
	public void kickGuildMember(){
		int m_total_page_num = Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers().Count/10;
		if(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getMembers().Count%10!=0){
			m_total_page_num++;
		}
		m_current_total_page_num = m_total_page_num;
		if(m_current_page_num > m_current_total_page_num){
			m_current_page_num = m_current_total_page_num;
		}
		showchengyuans();
	}
	
	public void showputong(C_ChengYuanPack chengyuanpack)
	{
		// Both menu entry points store the row before calling setselect and show, because every
		// action handler below reads its target from it.
		m_chengyuanpack = chengyuanpack;
		m_chengyuanpacks.setselect(m_chengyuanpack);
		m_putongbtns.show(m_chengyuanpack);
	}
	//右键点击按钮开启
	public void showbtn(C_ChengYuanPack chengyuanpack){
		m_chengyuanpack = chengyuanpack;
		m_chengyuanpacks.setselect(m_chengyuanpack);
		m_btns.show(m_chengyuanpack);
	}
	
	/**
	 * 查看会员信息
	 */
	public void chakan(){
		// The player's own row opens the local profile directly, while any other player's info is
		// requested from the server.
		if(Z_Player_Manager.getInstants().getU_id().Equals(m_chengyuanpack.m_showmember.getPlayerId())){
			Z_Hall_MonoManager.Instance.showuser(Z_Player_Manager.getInstants());
		}else{
			NetworkManager.getInstants().getTheOtherPlayerInfo(m_chengyuanpack.m_showmember.getPlayerId(),"all");
			C_WaiteControl.ShowDialog();
		}
		btnhide();
	}
	
	/**
	 * 升职
	 */
	public void shengzhi(){
		GuildMessageSender.Instance().promoteGuildMember(m_chengyuanpack.m_showmember.getPlayerId());
		C_WaiteControl.ShowDialog();
	}
	
	/**
	 * 降职
	 */
	public void jiangzhi(){
		GuildMessageSender.Instance().demotionGuildMember(m_chengyuanpack.m_showmember.getPlayerId());
		C_WaiteControl.ShowDialog();
	}
	
	/**
	 * 开除
	 */
	public void kaichu(){
		GuildMessageSender.Instance().kickTargetMember(m_chengyuanpack.m_showmember.getPlayerId());
		C_WaiteControl.ShowDialog();
	}
	
	/**
	 * 禅让
	 */
	public void shanrang(){
		// Handing over leadership asks for confirmation first, with the member's name in the text;
		// cancelling only hides the menus.
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("quedingshanranghuizhang").Replace("[XXX]",m_chengyuanpack.m_showmember.getPlayerName()),okshanrang,cancelshanrang);
	}
	//确定禅让
	public void okshanrang(){
		GuildMessageSender.Instance().guildTransform(m_chengyuanpack.m_showmember.getPlayerId());
		C_WaiteControl.ShowDialog();
	}
	//取消禅让
	public void cancelshanrang(){
		btnhide();
	}
	
	/**
	 * 膜拜
	 */
	public void mobai(){
		GuildMessageSender.Instance().worshipMember(m_chengyuanpack.m_showmember.getPlayerId());
		C_WaiteControl.ShowDialog();
	}
	
	/**
	 * 右键按钮隐藏
	 * */
	public void btnhide(){
		m_btns.hide();
		m_putongbtns.hide();
		
		// Clearing the row and then passing null to setselect resets the highlight on every row.
		m_chengyuanpack = null;
		m_chengyuanpacks.setselect(m_chengyuanpack);
	}
	
}
