/*
 * Shows the ring-task panel for the first entry of the player's ring list. It fills progress
 * markers, a progress label, the current task's description, star rating, per-task rewards, draw
 * rewards and draw count, and a VIP hint. show stores a close callback and fills the panel,
 * calling refreshchoujiang along the way. The buttons show a waiting dialog and then call the
 * network manager. Update polls two static flags so other code can ask for a full redraw (which
 * also hides the waiting dialog) or a redraw of only the draw section on the next frame. Only show
 * sets m_huantask, so show must have found a task before the other methods run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class C_HuanTaskManager : MonoBehaviour {
	public static bool g_reresh = false;
	public static bool g_refreshchoujiang = false;

	private void Awake()
	{
	
	}

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Other code can set either static flag. Each flag is cleared before its redraw runs, so a
	/// flag raised during the redraw is picked up on the next frame.
	/// </summary>
	private void Update()
	{
		if(g_reresh)
		{
			g_reresh=false;
			C_WaiteControl.HideDialog();
			show(m_taskhide);
		}
		if(g_refreshchoujiang)
		{
			g_refreshchoujiang=false;
			refreshchoujiang();
		}
	}
	//小标题字体大小
	float taskLabelFontSize = 28f;
	float startposition = -10f;
	float rangey = 35f; //每个node 之间的距离
	/// <summary>
	/// Diamond cost of one star refresh. show paints it red when the player has too few diamonds,
	/// tisheng blocks the request in that case, and the confirm text includes it.
	/// </summary>
	int m_refreshmoney = 20;
	
	private GameObject currentSubTaskGO;
	List<Z_SubTaskLogic> m_showtasklist = new List<Z_SubTaskLogic>();

	public C_HuanJinduPack[] m_jindus;
	public UILabel m_jindu_label;
	public UISprite[] m_huanlist;

	public UILabel            selected_desc_label;

	public C_Task_Jiangli[] m_jianglis;

	public UISprite[] m_xings;

	public GameObject m_autoFintButton;
	public  UILabel m_xingjihuafei;
	public GameObject m_lingqubtn;
	public UISprite m_tisheng_btn_bg;
	public UISprite m_tisheng_btn_label;
	
	
	public C_Task_Jiangli[] m_choujianglis;
	public UILabel m_choujiangcishu;
	public UISprite m_choujiang_btn_bg;
	public UISprite m_choujiang_btn_label;
	public UILabel m_vipadd;
	static HuanTask g_selecthuandata=null;
	System.Action m_taskhide;
	HuanTask m_huantask=null;



	/// <summary>
	/// Needs m_huantask, so show must have run first, including when Update calls this through
	/// g_refreshchoujiang.
	/// </summary>
	public void refreshchoujiang()
	{
		List<int> tempNumbers = new List<int>();
		List<int> tempCounts = new List<int>();
		// The quest point string is read as a flat int array. Each nonzero entry is an item id and
		// the next entry is its count; the index then moves one further, so the entry after the
		// count is skipped. A zero entry is skipped on its own. For 5,2,0,7,1,0 this gives ids 5
		// and 7 with counts 2 and 1, shown in the first two draw slots.
		int[] SplitStringToIntArray = Z_Tools.SplitStringToIntArray(m_huantask.gettask().task_data.getQuest_point());
		for (int i=0; i<SplitStringToIntArray.Length; i++)
		{
			if (SplitStringToIntArray[i]!=0)
			{
				tempNumbers.Add(SplitStringToIntArray[i]);
				i++;
				tempCounts.Add(SplitStringToIntArray[i]);
				i++;
			}
		}
		
		for (int i=0; i<tempNumbers.Count; i++){
			m_choujianglis[i].show(tempNumbers[i], tempCounts[i]);
		}
		m_choujiangcishu.text=m_huantask.getcurrentLunChouJiangCiShu().ToString();
		
		// With draws left, the 3 in the button sprite name is swapped for 1 and the label turns
		// white. With none, the swap goes the other way and the label turns grey, so the sprite
		// name must contain that digit.
		if(m_huantask.getcurrentLunChouJiangCiShu()>0)
		{
			m_choujiang_btn_bg.spriteName=m_choujiang_btn_bg.spriteName.Replace("3","1");
			m_choujiang_btn_label.color=Color.white;
		}
		else{
			m_choujiang_btn_bg.spriteName=m_choujiang_btn_bg.spriteName.Replace("1","3");
			m_choujiang_btn_label.color=Color.gray;
		}
		
		
		
		//vip
		int currentvipLv=Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
		// At the top VIP level the hint shows the current extra ring count from
		// Gethuanrenwu_pingzhi. Below it, the loop looks for the next level that grants one.
		if(VipControl.getInstance().getMaxVipLv()==currentvipLv)
		{
			
			string s=Z_Tools.ui_chars_get("vipkeyizengjiaxxcihuanrenwu").Replace("[XXX]",12.ToString());
			s=s.Replace("[XX]",Z_Player_Manager.getInstants().GetVIPManager().Gethuanrenwu_pingzhi().ToString());
			m_vipadd.text=s;
		}
		else
		{
			// Scans from the next level up to the max inclusive and stops at the first level whose
			// getFunction15 is positive. Example: with a current extra of 2 and level 6 granting
			// 4, the text names level 6 and 2 more. If no level qualifies, m_vipadd keeps its
			// previous text.
			for(int i=currentvipLv+1;i<VipControl.getInstance().getMaxVipLv()+1;i++)//从下一vip等级开始找起
			{
				Vip selectvip=VipControl.getInstance().getVipByVipNum(i);
				if(selectvip.getFunction15()>0)
				{
					string s=Z_Tools.ui_chars_get("vipkeyizengjiaxxcihuanrenwu").Replace("[XXX]",i.ToString());
					int nextaddnum=selectvip.getFunction15()-Z_Player_Manager.getInstants().GetVIPManager().Gethuanrenwu_pingzhi();
					s=s.Replace("[XX]",nextaddnum.ToString());
					m_vipadd.text=s;
					break;
				}
			}
		}
	}

	/// <summary>
	/// With an empty ring list or no current task, this returns after activating the object, so
	/// earlier content and m_huantask stay as they were.
	/// </summary>
	public void show(System.Action taskhide)
	{
		m_taskhide=taskhide;
		this.gameObject.SetActive(true);
		List<HuanTask> HuanList =Z_Player_Manager.getInstants().getPlayer_QuestInfo() .GetHuanlist();
		if (HuanList.Count == 0)
		{
			return;
		}
		
		
		m_huantask=HuanList[0];
		
		
		Z_Task tasktemp=m_huantask.gettask();
		if (tasktemp == null)
		{
			return;
		}
		
		refreshchoujiang();
		
		
		
		// The markers count the completed rings, plus one more when the round award is ready to
		// claim.
		int jindutu =m_huantask.getCurrentLunCompleteTimes() ;
		bool iscangetanger=m_huantask.getCurrentLunIsCanGetAward();
		if(iscangetanger)
			jindutu++;
		for (int i = 0; i < m_jindus.Length; i++)
		{
			m_jindus[i].show(i,jindutu);
		}
		// Counts 10 rings per round, so round 2 with 3 done gives 14. The total is
		// currentlunalltimes plus the VIP extra.
		int jinduword = (m_huantask.getCurrentLun() - 1) * 10 + m_huantask.getCurrentLunCompleteTimes() + 1;
		
		string s = Z_Tools.ui_chars_get("huanjinduxxx").Replace("[XXX]", jinduword + "/" + (HuanTask.currentlunalltimes+ Z_Player_Manager.getInstants().GetVIPManager().Gethuanrenwu_pingzhi()));
		m_jindu_label.text = s;
		Z_Task task = m_huantask.gettask();
		selected_desc_label.text = Z_Task.GetTaskDes(task, 0);
		
		//判断文字内容颜色描述
		
		if(m_huantask.getcurrentLunCurrentHuanTaskXingJi()==5)
		{
			// At 5 stars the refresh button looks disabled, which matches tisheng refusing ratings
			// above 4.
			m_tisheng_btn_bg.spriteName=m_tisheng_btn_bg.spriteName.Replace("1","3");
			m_tisheng_btn_label.color=Color.gray;
		}
		else
		{
			m_tisheng_btn_bg.spriteName=m_tisheng_btn_bg.spriteName.Replace("3","1");
			m_tisheng_btn_label.color=Color.white;
		}
		// Enables the first XingJi star sprites and disables the rest, so the rating must not
		// exceed m_xings.Length.
		for (int i = 0; i <m_huantask.getcurrentLunCurrentHuanTaskXingJi(); i++)
		{
		m_xings[i].enabled=true;
		}
		for (int i = m_huantask.getcurrentLunCurrentHuanTaskXingJi(); i <m_xings.Length; i++)
		{
		m_xings[i].enabled=false;
		}
		if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()<m_refreshmoney)
		{
		 m_xingjihuafei.text ="[ff0000]"+m_refreshmoney;
		}
		else
		{
			m_xingjihuafei.text =""+m_refreshmoney;
		}
		
		
		
		
		//小任务奖励刷新
		for (int i = 0; i < m_huantask.m_jianglitaskdata.Reward.Reward_ID_List.Count; i++)
		{
			int itemid=(int)m_huantask.m_jianglitaskdata.Reward.Reward_ID_List[i];
			// Rewards grow by 10% per completed ring in the round. Base 10 with 5 completed gives
			// 10 * 1.5 = 15, truncated to int. An id of 0 skips its slot without hiding it.
			int quantity=(int)((int)m_huantask.m_jianglitaskdata.Reward.Reward_Num_List[i]*(1+(m_huantask.getCurrentLunCompleteTimes()*10/100.0f)));
			if(itemid==0)continue;
			m_jianglis[i].show(itemid,quantity);
		}
		// Hiding starts from m_jianglitaskdata's reward count, which is the list drawn above.
		for (int i = m_huantask.m_jianglitaskdata.Reward.Reward_ID_List.Count; i < m_jianglis.Length; i++)
		{
			m_jianglis[i].hide();
		}
		//按钮显示逻辑
		if(m_huantask.getCurrentLunIsCanGetAward())
		{
			// A claimable round award hides both buttons. Otherwise a Prefinish task shows the
			// claim button and any other state shows auto-path.
			m_lingqubtn.SetActive(false);
			m_autoFintButton.SetActive(false);
		}
		else{
			if (task.m_TaskState == (int)TaskStateType.Prefinish) {
				m_lingqubtn.SetActive(true);
				m_autoFintButton.SetActive(false);
			} else {
				m_lingqubtn.SetActive(false);
				m_autoFintButton.SetActive(true);
			}
		}
		

		
	}
	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	
	//任务自动寻路按钮
	public void AutoFindButtonLogic()
	{
		
		// Starts pathing to the ring task, then closes the journal through the callback given to
		// show.
		C_AutoFindPath.CheckTaskPath(m_huantask.gettask());
		if(m_taskhide!=null)
			m_taskhide();
	}
	
	public void GetTaskAward()
	{	
		// Only a task in Prefinish state can be claimed. The g_reresh branch in Update is the
		// shown path that hides the waiting dialog afterwards.
		if(m_huantask.gettask()==null||m_huantask.gettask().m_TaskState!=(int)TaskStateType.Prefinish)return;
		C_WaiteControl.ShowDialog();
	
		NetworkManager.getInstants().getHuanAward();
	}
	public  void getlunaward()
	{
		// Requests the round award with no local check.
		C_WaiteControl.ShowDialog();
		NetworkManager.getInstants().getLunAward();
	}

	//刷新星级
		public void tisheng()
	{
		// Refuses at 5 stars or more. Refuses when diamonds are below m_refreshmoney and also
		// opens the diamond purchase panel. Otherwise a confirm dialog filled with the cost and
		// the balance calls oktisheng on OK.
		if(m_huantask.gettask()==null)return;
		if(m_huantask.getcurrentLunCurrentHuanTaskXingJi()>4)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianyidaozuigaoxingji"),0,false);
			return ;
		}
		
		if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()<m_refreshmoney)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"),0,false);
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
			return;
		}
		
		
		
		
		
		
		string c =Z_Tools.ui_chars_get("shifouxiaohaotongbishuaxinxingji") ;
		c=c.Replace("[XXX]",m_refreshmoney.ToString());
		
		
		
		c=c.Replace("[XX]",Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString());
		C_AffirmManager.ShowAffirm(c,oktisheng,null,string.Empty,string.Empty,true);
	}
	public void oktisheng()
	{
		C_WaiteControl.ShowDialog();
		NetworkManager.getInstants().refreshHuan();
		
	}

}
