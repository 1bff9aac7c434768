/*
 * Runs the notice screen. show pauses main-screen control, requests notices and builds the list.
 * shownotice clears the selection and fills the button list, which selects the first notice when
 * none is chosen; setselect then draws the title and body and refreshes each button's highlight.
 * Setting the static g_refresh makes the next Update rebuild the list. hide restores control and
 * clears the selection.
 */
using UnityEngine;

public class Z_GongGao_UIManager : MonoBehaviour
{
	public static ServerNotice g_selectnotice;
	public UISprite m_title_bg;
	public UILabel m_title;
	public UILabel m_detail;
	//显示文本内容
	public BoxCollider m_detalicolider;
	//碰撞结构体
	public GameObject m_detailpanel;
	public C_GongGaoBtns m_btns;
	//左端的按钮们
	public static  bool g_refresh = false;
	void Update(){
		if(g_refresh){
			g_refresh = false;
			shownotice();
		}
	}
	public void show(){
		C_NewbieGuideManager.g_firstqiandao = false;
		//给Main桌面发送消息让主桌面暂停 操作控制
		Const.setGameActorControl(false);
		//调用欢迎按照里面的代码，让top条暂停，队伍暂停

		C_CommMainbgManager.SetShow();
		gameObject.SetActive(true);
		ChatManager.getInstance().getServerNotice();
		shownotice();
	}
	
	
	public void hide(){
		//重置控制
		Const.setGameActorControl(true);
		C_CommMainbgManager.SetHide();
		this.gameObject.SetActive(false);
		g_selectnotice = null;

		if(null!=G_LevelManager.instance && null!=Z_Hall_MonoManager.Instance){
			//确认控制权限
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}

		if(C_NewbieGuideManager.g_firstcanqian)
		{
			C_NewbieGuideManager.g_firstcanqian = false;
			C_JiangsManager.g_defaultselect = 1;
			C_JiangsManager.getInstance().show();
		}
		
		
		
		if(null!=G_LevelManager.instance && null!=Z_Hall_MonoManager.Instance){
			//确认控制权限
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
	}
	
	public void shownotice(){
		g_selectnotice = null;
		m_btns.show(ServerNoticeControl.getInstants().getServerNoticeList(),setselect);
		setselect();
	}
	
	
	public void setselect(){
		if(g_selectnotice==null){
			m_title.text = string.Empty;
			m_detail.text = string.Empty;
			m_detalicolider.enabled = false;
			m_title_bg.spriteName = "gonggao_title_bg";
			m_title_bg.transform.localScale = new Vector3(613f,175f,1f);
		}else{
			// Notice id 1 gets a slightly narrower title background, 606.5 instead of 613.
			if(g_selectnotice.getNotice_id()==1){
				m_title_bg.spriteName = "gonggao_title_bg";
				m_title_bg.transform.localScale = new Vector3(606.5f,175f,1f);
			}else{
				m_title_bg.spriteName = "gonggao_title_bg";
				m_title_bg.transform.localScale = new Vector3(613f,175f,1f);
			}
			m_title.text = g_selectnotice.getTitle();
			m_detail.text =g_selectnotice.getContent();
			float txtkuan = Z_Tools.GetLabelTextKuan(m_detail);
			// Text width divided by 17.5 gives hh. When hh is above 10, the detail collider is
			// sized to it; for example, width 350 gives hh 20, a centre y of -10 and a size of 28
			// by 20.
			float hh= txtkuan/17.5f;
			if(hh>10){
				m_detalicolider.enabled = true;
				m_detalicolider.center = new Vector3(14,-hh/2,-6);
				m_detalicolider.size = new Vector3(28,hh,1);
			}
			
			
		}
		// Resets the detail text to a top-left anchor and springs the detail panel back to its
		// start before the buttons refresh.
		m_detail.pivot = UIWidget.Pivot.TopLeft;
		m_detail.transform.localPosition = new Vector3(-200,10,-8);
		SpringPanel.Begin(m_detailpanel,new Vector3(20,0,0),13.0f);
		m_btns.setselect();
	}
}
