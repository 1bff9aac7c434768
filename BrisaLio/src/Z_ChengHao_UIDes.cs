/*
 * The detail panel for the selected title. Init reads the title's data and the player's progress,
 * then fills the level, goal with progress, duration and the collect and equip bonus texts. It
 * also sets the action button to equip, unequip or go obtain. BtnClick uses the isGet and isEquip
 * values cached by Init to equip or unequip. For an unowned title it hides the title UI and opens
 * a screen chosen by the first value of the title's pid list. Every method depends on Init having
 * run, since it sets data, pids, info and the flags.
 */
using UnityEngine;

public class Z_ChengHao_UIDes : MonoBehaviour
{
	Z_ChengHao_UIManager ui_manager;
	ChenghaoData data;
	public UILabel lv_label;
	public UILabel mubiao_label01;
	public UILabel mubiao_label02;
	public UILabel shouji_label;
	public UILabel zhuangbei_label;
	public UILabel time_label01;
	public UILabel btn_label;

	public UISprite btn_wz_sp;
	public Z_Player_UpName_Chenghao chenghao_icon;
	public UISprite icon_sp;

	public GameObject btn_go;
	public GameObject get_btn_go;
	public GameObject remove_btn_go;

	private bool isShowZhanLiUp;
	public UILabel zhandouli_up_label;
	bool isGet;
	bool isEquip;

	Z_ChengHaoInfo info;
	int[] pids;

	int current_chenghao_id;
	public void Init(Z_ChengHao_UIManager u_manager,int m_current_chenghao_id)
	{
		ui_manager = u_manager;
		current_chenghao_id = m_current_chenghao_id;
		data = ChenghaoDataControl.getInstance().getChengHaoByID(current_chenghao_id);
		// The pid string is split into ints; pids[0] selects the navigation target in BtnClick.
		pids = Z_Tools.SplitStringToIntArray( data.getPid() );

		info = Z_Player_Manager.getInstants().GetChengHaoManager().GetChengHaoInfoByID(current_chenghao_id);

		btn_go.SetActive(true);

		lv_label.text = Z_Tools.ui_chars_get("jianyidengji") + data.getLevel();
		string jindu_str = Z_Player_Manager.getInstants().GetChengHaoManager().GetChengHaoJinDu(data.getPid());
		string[] strr = Z_Tools.SplitStringToArray(jindu_str);
		string add_jindu = string.Empty;
		// Only the first progress entry is appended, after two spaces; nothing is added when there
		// are none.
		if(strr.Length > 0)
		{
			add_jindu = "  " + strr[0];
		}
		else
		{
			add_jindu = string.Empty;
		}
		mubiao_label01.text = data.getExplain() + add_jindu;
		time_label01.text = Z_Tools.ui_chars_get("chixushijian") + ":";
		// The duration label is shown only for a positive time, but its text is still filled in
		// below.
		if(data.getTime()>0)
		{
			time_label01.enabled = true;
		}
		else
		{
			time_label01.enabled = false;
		}
		shouji_label.text = GetInfoStr( data.getSouji() );
		zhuangbei_label.text = GetInfoStr( data.getZhuangbei() );

		isShowZhanLiUp = true;
		isGet = Z_Player_Manager.getInstants().GetChengHaoManager().IsChengHaoGet(current_chenghao_id);
		if(isGet)
		{
			btn_wz_sp.spriteName = "wz_zhuangbei";
			btn_label.text = Z_Tools.ui_chars_get("zhuangbei");

			// For owned titles the label shows the remaining hours from the player's info, not the
			// full duration.
			int time = info.getLastTime(data);
			time_label01.text += time +  Z_Tools.ui_chars_get("xiaoshi");

			isEquip = Z_Player_Manager.getInstants().GetChengHaoManager().IsChengHaoEquip(current_chenghao_id);
			if(isEquip)
			{
				isShowZhanLiUp = false;
				btn_wz_sp.spriteName = "wz_xiexia";
				btn_label.text = Z_Tools.ui_chars_get("xiexia");
			}
		}
		else
		{
			// Unowned titles hide btn_go.
			btn_go.SetActive(false);
			btn_wz_sp.spriteName = "quhuode";
			btn_label.text = Z_Tools.ui_chars_get("quhuode");

			time_label01.text += data.getTime() +  Z_Tools.ui_chars_get("xiaoshi");

			if(pids[0] == 22)
			{
				btn_go.SetActive(false);
			}
			if(pids[0] == 21)
			{
				btn_go.SetActive(false);
			}
			if(pids[0] == 9)
			{
				btn_go.SetActive(false);
			}
		}

		chenghao_icon.Init(current_chenghao_id,-1);
	}
	public void SetJinDu()
	{
		// Shows the first progress entry in the second goal label, or hides the label when there
		// is none.
		string jindu_str = Z_Player_Manager.getInstants().GetChengHaoManager().GetChengHaoJinDu(data.getPid());
		string[] strr = Z_Tools.SplitStringToArray(jindu_str);
		if(strr.Length > 0)
		{
			mubiao_label02.enabled = true;
			mubiao_label02.text = strr[0];
		}
		else
		{
			mubiao_label02.enabled = false;
		}
	}

	public string GetInfoStr(string info_str)
	{
		string str = string.Empty;
		// info_str holds (pid, value) pairs, read two at a time. Fewer than two ints gives the
		// "wu" text.
		int[] pid_xtid = Z_Tools.SplitStringToIntArray( info_str );
		if(pid_xtid.Length > 1)
		{
			for(int i = 0 ; i < pid_xtid.Length ; i +=2)
			{
				int pid = pid_xtid[i];
				int title = pid_xtid[i + 1];
				if(pid < 1000)
				{
					if(i > 0)
					{
							str += "\n";
					}
					// The name index wraps at 900: pid 905 uses equipchars_text[5], and its value
					// shows as a percentage, "+12%". A pid of 3 uses index 3, and its value shows
					// as a plain "+40".
					str += Const.equipchars_text[pid%900] +  "+";
						if(pid > 900)
						{
							str += title + "%";
						}
						else
						{
							str += title;
						}
				}
				else
				{
					if(pid == 1001)
					{
						// Assignment, not append: pid 1001 replaces everything built so far with
						// the template, with XX replaced by the value.
						str = Z_Tools.ui_chars_get("chenghao17").Replace("XX",title.ToString());
					}
				}
			}
		}
		else
		{
			str = Z_Tools.ui_chars_get("wu");
		}
		return str;
	}

	public void Equip()
	{
		// When IsCanEquip is false, the equip call is skipped and a tip is shown instead.
		if(Z_Player_Manager.getInstants().GetChengHaoManager().IsCanEquip())
		{
			Z_Player_Manager.getInstants().GetChengHaoManager().Equip(current_chenghao_id);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chenghaoyiman"));
		}
	}
	public void UnEquip()
	{
		Z_Player_Manager.getInstants().GetChengHaoManager().UnEquip(current_chenghao_id);
	}
	public void RemoveBtn()
	{
		Z_Player_Manager.getInstants().GetChengHaoManager().Remove(current_chenghao_id);
	}
	public void GetBtn()
	{
		Z_Player_Manager.getInstants().GetChengHaoManager().Get(current_chenghao_id);
	}
	public void BtnClick()
	{
		if(isGet)
		{
			if(isEquip)
			{
				UnEquip();
			}
			else
			{
				Equip();
				// The guide event fires after every equip attempt, including one refused by the
				// check.
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "zbchenghao");
			}
		}
		else
		{
			// The panel is hidden before any navigation, so cases 1, the default and a missing
			// hall instance just close it.
			ui_manager.hide();
			int titleID = pids[0];
			switch ( titleID )
			{
				case 1:
				{

					break;
				}
				case 3:
				{
					GoInZhenWu();
					break;
				}
				case 6:
				{
					GoInZhenWu();
					break;
				}
				case 8:
				{
					
					GoInFuTuTa();
					break;
				}
				case 12:
				{
					if (Z_Hall_MonoManager.Instance != null)
					{		
						Z_Hall_MonoManager.Instance.ShowQiangHua();
					}
					break;
				}
				case 13:
				{
					if (Z_Hall_MonoManager.Instance != null)
					{		
						Z_Hall_MonoManager.Instance.ShowQiangHua();
					}
					break;
				}
				case 14:
				{
					GoInJingJie();
					break;
				}
				case 15:
				{
					GoInPulse();
					break;
				}
				case 16:
				{
					if (Z_Hall_MonoManager.Instance != null)
					{		
						Z_Hall_MonoManager.Instance.ShowQiangHua();
					}
					break;
				}
				case 17:
				{
					GoInStore();
					break;
				}
				case 18:
				{
					GoInVIP();
					break;
				}
				case 20:
				{
					if (Z_Hall_MonoManager.Instance != null)
					{		
						Z_Hall_MonoManager.Instance.ShowQiangHua();
					}
					break;
				}
				default:
				{
					break;
				}
			}
		}
	}
	public void GoInStore()
	{
		// The store opens only when both the city manager and the hall exist; the recharge page is
		// selected first so the store opens on it.
		if(G_CityManager.getInstance() != null)
		{
			if(Z_Hall_MonoManager.Instance!=null)
			{
				Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
				Z_Hall_MonoManager.Instance.ShangCheng();
			}
		}
	}
	public void GoInVIP()
	{
		if(G_CityManager.getInstance() != null)
		{
			if(Z_Hall_MonoManager.Instance!=null)
			{
				Z_Hall_MonoManager.Instance.ShowVip(0);
			}
		}
	}
	public void GoInJingJie()
	{
		if(Z_Hall_MonoManager.Instance!=null)
		{
			Z_Hall_MonoManager.Instance.Hall_Func_Btn00();
		}
	}
	public void GoInPulse()
	{
		if(Z_Hall_MonoManager.Instance!=null)
		{
			Z_Hall_MonoManager.Instance.Hall_Func_Btn01();
		}
	}

	public void GoInFuTuTa()
	{
		if(Z_Hall_MonoManager.Instance!=null)
		{
			Z_Hall_MonoManager.Instance.ShowDiYu();
		}
	}

	void GoInZhenWu()
	{
		// Turns off actor control, asks the chat manager to join the arena, records a page visit
		// and shows a waiting dialog until a reply arrives.
		Const.setGameActorControl(false);
		ChatManager.getInstance().playerAreanSystem("joinArenaSystem");
		SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("zhenwujingjichang"));
		C_WaiteControl.ShowDialog();
	}
}
