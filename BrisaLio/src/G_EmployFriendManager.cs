/*
 * Drives the employ panel: a pool of ten row objects built once, the candidate list shown in them,
 * the single chosen candidate and the player's money labels. init must run before refreshData,
 * because it records the drag panel's starting position and clip range, which every refresh
 * restores, and builds the rows that refreshData indexes. Rows call changeFriendSelect, which
 * checks the price against gold or diamonds, stores employPlayer and the selected row index, and
 * deselects the previous row. ChangeGuYongType switches between goldList and diamondList and
 * clears any choice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class G_EmployFriendManager : MonoBehaviour
{
	public UILabel labelHaveGold;
	public UILabel labelHaveDiamond;
	public UILabel labelEmploySpendGold;
	
	public UISprite m_gold_bg;
	public UILabel m_employnum;
	public UIDraggablePanel dragPanel;
	public UIPanel panel;
	public GameObject listItemPrefab;
	public UIScrollBar scroll_bar;
	public UISlider slider;
	public UISprite playerIcon;
	public UISprite m_guyonglabel;
	public UISprite m_duzilabel;
	public GameObject m_nouser;
	public UILabel m_shuaxinmoney;

	/// <summary>
	/// Size of the row pool; refreshData hides the rows past the shown list's count.
	/// </summary>
	private int goldListObjCount = 10;

	private float itemPosX;
	private float itemPosZ = -5f;
	/// <summary>
	/// Row layout: the first row sits at y 130 and each next one 94 lower, so row 3 is at 130 - 3 *
	/// 94 = -152.
	/// </summary>
	private float itemPosY = 130f;
	private float incrementY = -94f;
	
	private List<G_EmployFriendItem> objList = new List<G_EmployFriendItem>();
	
	private PlayerApcPageInfo employPlayer;
	
	private Vector3 m_oldposition;
	private Vector4 m_oldcliprange;

	/// <summary>
	/// objList position of the selected row, -1 when none; used to deselect that row when another
	/// is chosen.
	/// </summary>
	private int index = -1;
	private float m_addlength = 50f;
	
	public const int GUYONG_TYPE_PUTONG = 0;
	public const int GUYONG_TYPE_GAOSHOU = 1;
	public int guyong_type;
	public UISprite[] func_btn_bgs;
	public List<PlayerApcPageInfo> goldList;
	public List<PlayerApcPageInfo> diamondList;
	
	public void init ()
	{
		m_oldposition = dragPanel.transform.localPosition;
		m_oldcliprange = panel.clipRange;

		employPlayer = null;
		
		m_duzilabel.enabled = true;
		m_guyonglabel.enabled = false;
		
		index = -1;
		UpdateMoney ();
		labelEmploySpendGold.text = string.Empty;
		m_employnum.text = "0/1";
		
		// Rows are created only on the first init; later calls reuse the same ten.
		if (objList.Count == 0)
		{
			for (int i = 0; i < goldListObjCount; i++)
			{
				GameObject listItem = (GameObject)GameObject.Instantiate (listItemPrefab);
				// The d2 format gives two-digit names, listItem00 to listItem09.
				listItem.transform.name = "listItem" + i.ToString ("d2");
				listItem.transform.parent = dragPanel.transform;
				listItem.transform.localScale = Vector3.one;
				listItem.transform.localPosition = new Vector3 (itemPosX, itemPosY + incrementY * i, itemPosZ);
	
				G_EmployFriendItem item = listItem.GetComponent<G_EmployFriendItem> ();
				objList.Add (item);
			}
		}
	}
	
	public void UpdateMoney ()
	{
		int have = Z_Player_Manager.getInstants ().getPlayeInfo ().getActorgold ();
		string tempgoldtext = have.ToString ();
		// Amounts of one million or more are divided by 10000, truncated, and followed by the text
		// for key wan, so 1234567 shows as 123 plus that text.
		if (have >= 1000000)
		{
			int t_gold = have / 10000;
			string goldtext = t_gold.ToString ();
			tempgoldtext = goldtext + Z_Tools.ui_chars_get ("wan");
		}
		labelHaveGold.text = tempgoldtext;
		int havediamond = Z_Player_Manager.getInstants ().getPlayeInfo().getActordiamond();
		string tempdiamondtext = havediamond.ToString();
		if (havediamond >= 1000000)
		{
			int t_diamond = havediamond / 10000;
			string diamondtext = t_diamond.ToString ();
			tempdiamondtext = diamondtext + Z_Tools.ui_chars_get ("wan");
		}
		labelHaveDiamond.text = tempdiamondtext;
	}
	
	public void show ()
	{
		this.gameObject.SetActive (true);
	}
	
	public void ChangeGuYongType (int type)
	{
		guyong_type = type;
		if (guyong_type == GUYONG_TYPE_PUTONG)
		{
			func_btn_bgs[0].spriteName = "com_bg_red01";
			func_btn_bgs[1].spriteName = "com_bg_red02";
			refreshData(goldList);
		}
		else if(guyong_type == GUYONG_TYPE_GAOSHOU)
		{
			func_btn_bgs[0].spriteName = "com_bg_red02";
			func_btn_bgs[1].spriteName = "com_bg_red01";
            // With no diamond list set, the gold list object is reused for this type.
            if (diamondList == null)
            {
                diamondList = goldList;
            }
			refreshData(diamondList);
		}
		
		// After the rows are refilled, every pooled row is deselected and the choice cleared, so
		// switching lists never keeps a selection.
		for (int i = 0; i < objList.Count; i ++)
		{
			objList[i].cancelSelect();
		}
		scroll_bar.scrollValue = 0;
		
		clearEmployPlayer();
	}
	
	public void hide ()
	{
		this.gameObject.SetActive (false);
	}
	
	public PlayerApcPageInfo getEmployPlayer ()
	{
		return employPlayer;
	}
	
	public void clearEmployPlayer ()
	{
		employPlayer = null;
		UpdateMoney ();
		labelEmploySpendGold.text = string.Empty;
		m_employnum.text = "0/1";
		
		index = -1;
		playerIcon.spriteName = "icon_00"; 
	}
	
	private void refreshEmployNeedGoldNum ()
	{
		int cost = getCurrentSpendGold ();

		UpdateMoney ();
	}
	
	/// <summary>
	/// Price of the chosen candidate, truncated to int and then halved for a friend with money type
	/// 1; 0 when nobody is chosen.
	/// </summary>
	private int getCurrentSpendGold ()
	{
		int cost = 0;
		if (employPlayer != null)
		{
			cost = (int)employPlayer.getNeedMoney ();
			if (employPlayer.getIsFriend() && employPlayer.getMoneyType() == 1)
			{
				cost = (int)(cost * 0.5f);
			}
		}
		return cost;
	}
	
	private void Update ()
	{
		// Keeps the slider following the scroll bar each frame, while OnSliderChange does the
		// reverse; the inequality check avoids assigning an equal value again.
		if (slider.sliderValue != scroll_bar.scrollValue)
		{
			slider.sliderValue = scroll_bar.scrollValue;
		}
	}
	
	public void OnSliderChange ()
	{
		scroll_bar.scrollValue = slider.sliderValue;
	}
	
	/// <summary>
	/// Returns the selection state the row should take. Money types 0 and 1 are checked against
	/// gold, type 2 against diamonds; the friend discount here applies only to type 1, and any
	/// other type stays unselected.
	/// </summary>
	public bool changeFriendSelect (int index, bool isSelect, PlayerApcPageInfo data)
	{
		bool flag = false;
		if (isSelect)
		{
			// Truncated before halving, so a price of 25.7 becomes 25 and then 12.
			int needmoney = (int)data.getNeedMoney();
			if (data.getMoneyType() == 1 || data.getMoneyType() == 0)
			{
				if(data.getIsFriend() && data.getMoneyType() == 1)
				{
					needmoney = (int)(needmoney * 0.5f);
				}
				
				if (needmoney <= Z_Player_Manager.getInstants().getPlayeInfo().getActorgold())
				{
					employPlayer = data;
					m_employnum.text = "1/1";
					// Only one candidate can be chosen: the previously selected row is told to
					// clear itself before this index replaces it.
					if (this.index != -1)
					{
						objList[this.index].cancelSelect();
					}
					this.index = index;
					flag = true;
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinbibuzubunengguyong"), 0, false);
					flag = false;
				}
			}
			else if (data.getMoneyType() == 2)
			{
				if (needmoney <= Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond())
				{
					employPlayer = data;
					m_employnum.text = "1/1";
					if (this.index != -1)
					{
						objList[this.index].cancelSelect();
					}
					this.index = index;
					flag = true;
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzubunengguyong"), 0, false);
					flag = false;
				}
			}
		}
		else
		{
			// A deselect request always succeeds and clears employPlayer; this.index is not reset
			// here.
			flag = isSelect;
			employPlayer = null;
			m_employnum.text = "0/1";
		}
		if (employPlayer == null)
		{
			playerIcon.spriteName = "icon_00";
		}
		else
		{
			playerIcon.spriteName = "icon_0" + employPlayer.getProfession();
		}
		// Refreshes the gold and diamond labels after every selection change.
		refreshEmployNeedGoldNum ();
		return flag;
	}

	/// <summary>
	/// Shows the given list in the pooled rows in order, hides the spare rows and shows m_nouser
	/// when the list is empty. Each row is marked selected when its entry equals employPlayer.
	/// </summary>
	public void refreshData (List<PlayerApcPageInfo> goldList)
	{
		int playerCount = goldList.Count;
		
		for (int i = 0; i < playerCount; i++)
		{
			G_EmployFriendItem tempItem = objList [i];
			tempItem.gameObject.SetActive (true);
			PlayerApcPageInfo tempdata = goldList [i];
			tempItem.refreshData (i, this, dragPanel, tempdata, tempdata.Equals (employPlayer));
		}
		for (int i = playerCount; i < goldListObjCount; i++)
		{
			objList[i].gameObject.SetActive (false);
		}
        if (playerCount == 0)

        {
            m_nouser.SetActive(true);
        }
		else
		{
			m_nouser.SetActive(false);
		}
		//还原位置
		dragPanel.transform.localPosition = m_oldposition;
		panel.clipRange = m_oldcliprange;
		// While guide 150 is unfinished, guides 147 to 150 are reset and the guide show event is
		// sent; otherwise C_NewbieGuideManager.g_updatehide is set.
		if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(150))
		{
			for (int guideindex = 147; guideindex <= 150; guideindex++)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(guideindex);
			}
			//新手引导领取奖励   告诉雇佣列表有人了
			C_Guide databegin = Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canhire");
		}
		else
		{
			C_NewbieGuideManager.g_updatehide = true;
		}
		// The refresh price turns red when the player's diamonds are below it; shuaxin checks the
		// same price before sending the request.
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getEmploy_need_diamond())
		{
			m_shuaxinmoney.text = "[ff0000]x" + ClientConst.getInstants().getEmploy_need_diamond();
		}
		else
		{
			m_shuaxinmoney.text = "x" + ClientConst.getInstants().getEmploy_need_diamond();
		}
	}
	
	public void cancelSpring ()
	{
		// Disables any SpringPanel on the drag panel so that its spring motion stops.
		SpringPanel sp = dragPanel.GetComponent<SpringPanel> ();
		
		if (sp != null)
		{
			sp.enabled = false;
		}
	}
	
	public void guyongenter ()
	{
		//新手引导点击雇佣确定
		Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().UpdateGuideHideEvent("12", "guyongjinru");
		G_LevelInfoPanelManager.getInstance().tongguan ();	
	}
	
	public void PuTongGuYong ()
	{
		ChangeGuYongType(GUYONG_TYPE_PUTONG);
	}
	
	public void GaoShouGuYong ()
	{
		ChangeGuYongType(GUYONG_TYPE_GAOSHOU);
	}

	public void shuaxin()
	{
		// Shows a tip and stops when diamonds are short; otherwise sends the list refresh request
		// and shows the waiting dialog.
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getEmploy_need_diamond())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0, false);
			return;
		}
		NetworkManager.getInstants().refreshEmployPlayerList();
		C_WaiteControl.ShowDialog();
	}
}
