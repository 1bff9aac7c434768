/*
 * Shows the server's paged, searchable guild list and opens the create-guild dialog. Each page
 * button only changes m_current_page_num and then sends a list request that carries the current
 * search text. The server's reply arrives through refreshgonghui, which stores the rows and the
 * total page count and then updates the list, the page label and the empty-list placeholder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//创建公会列表界面
public class C_ChuangJianGongHuiManager : MonoBehaviour {
	public C_GongHuiPacks m_gonghuipacks;
	public UIInput m_shuru;
	public C_ChuangJianPanelManager m_chuangjianmanager;

	public GameObject m_zanwuobj;
	public GameObject m_pageobj;
	public UILabel m_pagelabel;

	private int m_current_page_num=0;//当前页
	private int m_current_total_page_num=0;//总页数
	private string m_chazhaostr = string.Empty;
	private List<GuildEasyView> m_showguild = new List<GuildEasyView>();

	void Start () {	}

	void Update(){	}

	public void show(){
		this.gameObject.SetActive(true);
		m_chuangjianmanager.hide();

		//重置
		m_chazhaostr = string.Empty;
		m_shuru.text = string.Empty;
		m_pageobj.SetActive(false);
		m_zanwuobj.SetActive(true);
		// The page is reset to 0 so that onClickFirstPageBtn does not return early and requests
		// page 1.
		m_current_page_num = 0;
		m_current_total_page_num = 0;
		m_pagelabel.text = m_current_page_num+"/"+m_current_total_page_num;

		//默认在第一页
		onClickFirstPageBtn();
	}

	public void hide(){
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// The label reads current/total, for example 1/4. An empty result hides the paging controls
	/// and shows the placeholder instead.
	/// </summary>
	public void refreshgonghui(System.Collections.ArrayList guilds,int totalPage){
		m_showguild.Clear();
		for(int i=0;i<guilds.Count;i++){
			GuildEasyView guildinfo = guilds[i] as GuildEasyView;
			m_showguild.Add(guildinfo);
		}
		m_current_total_page_num = totalPage;
		m_pagelabel.text = m_current_page_num+"/"+m_current_total_page_num;
		m_gonghuipacks.show(m_showguild);
		if(guilds.Count == 0){
			m_pageobj.SetActive(false);
			m_zanwuobj.SetActive(true);
		}else{
			m_pageobj.SetActive(true);
			m_zanwuobj.SetActive(false);
		}
	}

	public void refresh(){
		m_gonghuipacks.show(m_showguild);
	}

	//查找
	public void chazhao(){
		string content = m_shuru.text;
		m_chazhaostr = content;
		// Resets the page to 0 for the same reason as in show, so the new search text is fetched
		// from page 1.
		m_current_page_num = 0;
		onClickFirstPageBtn();
	}

	public void chuangjianshow(){
		m_chuangjianmanager.show();
	}

	//上一页点击事件
	public void onClickPrevPageBtn(){
		if(m_current_page_num == 1){
			return;
		}
		m_current_page_num--;
		ChangeGongHui();
	}
	
	//下一页点击事件
	public void onClickNextPageBtn(){
		if(m_current_total_page_num == m_current_page_num){
			return;
		}
		m_current_page_num++;
		ChangeGongHui();
	}
	
	//第一页点击事件
	public void onClickFirstPageBtn(){
		if(m_current_page_num == 1){
			return;
		}
		m_current_page_num = 1;
		ChangeGongHui();
	}
	//最后一页点击事件
	public void onClickLastPageBtn(){
		if(m_current_total_page_num == m_current_page_num){
			return;
		}
		m_current_page_num = m_current_total_page_num;
		ChangeGongHui();
	}

	public void ChangeGongHui()
	{
		// Sends the request and raises a waiting dialog; the result is applied later by
		// refreshgonghui.
		GuildMessageSender.Instance().guildListInfo(m_chazhaostr,m_current_page_num);
		C_WaiteControl.ShowDialog();
	}
}
