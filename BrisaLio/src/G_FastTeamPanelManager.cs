/*
 * Shows the quick-team waiting panel: the level name, four player slots, a start button and a
 * countdown. show picks the number of players needed to start from the level type or the current
 * difficulty, resets the button and countdown, and fills the slots. refreshPlayerList can then be
 * called again whenever the team changes. The start button is enabled only for the team leader,
 * and fastStartBtnHandler acts only while it is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class G_FastTeamPanelManager : MonoBehaviour
{
	public UILabel levelName;
	public UISprite fastStartBtnBg;
	public UILabel fastStartBtnFg;
	public UISprite inviteFriendBtnBg;
	public UILabel inviteFriendBtnFg;
	public UILabel countDownLabel;
	
	public G_PlayerInfoPanelManager[] playerInfoPanel;
	
	private Color32 btnHideColor = new Color32 (128, 128, 128, 255);
	private Color32 btnBgShowColor = new Color32 (255, 255, 255, 255);
	private Color32 btnLabelShowColor = new Color32 (255, 202, 59, 255);
	
	private C_Level_Status levelStatus;
	
	// 同屏出现的头像数量
	private int currentPlayerNum;
	private bool isShowCountDown;
	private float countDownTime;
	
	private bool isShowBtn;
	
	/// <summary>
	/// The countdown starts at this value minus G_FastTeamHandler.serverTime, so a serverTime of 7
	/// starts it at 13 seconds.
	/// </summary>
	private float baseCountDownTime = 20;
	private float incrementTime = 5;
	
	private int limitForYuanGu = 3;
	private int limitForPuTong = 2;
	private int limitForKunNan = 2;
	private int limitForJingYing = 2;
	private int limitForLingZhu = 3;
	/// <summary>
	/// Players needed before the start button or countdown can appear; a difficulty outside 1 to 4
	/// keeps the previous value.
	/// </summary>
	private int currentLimit = 2;
	
	public void show (C_Level_Status levelStatus, G_LevelInformation levelinfo)
	{
		this.levelStatus = levelStatus;
		
		levelName.text = levelStatus.getLevelName ();
		
		if (levelinfo.getLevelType().Equals("yuanguguanqia" ))
		{
			currentLimit = limitForYuanGu;
		}
		else
        {
            if (G_GameDataCentre.currentDifficulty == 1)
            {
                currentLimit = limitForPuTong;
            }
            else if (G_GameDataCentre.currentDifficulty == 2)
            {
                currentLimit = limitForKunNan;
            }
            else if (G_GameDataCentre.currentDifficulty == 3)
            {
                currentLimit = limitForJingYing;
            }
            else if (G_GameDataCentre.currentDifficulty == 4)
            {
                currentLimit = limitForLingZhu;
            }
        }
		
		isShowCountDown = false;
		countDownLabel.text = string.Empty;
		
		isShowBtn = false;
		fastStartBtnBg.color = btnHideColor;
		fastStartBtnFg.color = btnHideColor;
		fastStartBtnFg.effectColor = btnHideColor;
		
		refreshPlayerList ();
	}
	
	public void refreshPlayerList ()
	{
		Team team = ChatManager.getInstance().m_fastTeam;
		
		List<C_Player_showInfo> templist = team.listTeamPlayer;

		int playercount = templist.Count;
		int index = 0;
		for (int i = 0; i < playercount; i ++)
		{
			C_Player_showInfo playerinfo = templist[i];
			// The leader always takes slot 0, and the other players fill slots 1 onward in list
			// order.
			if(playerinfo.getM_uid().Equals(team.TeamLeader))
			{
				playerInfoPanel[0].refreshShowInfo(true, playerinfo);
			}
			else
			{
				playerInfoPanel[++index].refreshShowInfo(false, playerinfo);
			}
		}
		// Slots from the player count up to slot 3 are cleared with a null player.
		for (int i = playercount; i < 4; i ++)
		{
			playerInfoPanel[i].refreshShowInfo(false, (C_Player_showInfo)null);
		}

		// A full team of four hides both the start button and the countdown.
		if (playercount == 4)
		{
			
			isShowCountDown = false;
			countDownLabel.text = string.Empty;
			
			isShowBtn = false;
			fastStartBtnBg.color = btnHideColor;
			fastStartBtnFg.color = btnHideColor;
			fastStartBtnFg.effectColor = btnHideColor;
		}
		else if (playercount >= currentLimit)
		{
			if (team.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id()))
			{	
				if (!isShowBtn)
				{
					isShowBtn = true;
					fastStartBtnBg.color = btnBgShowColor;
					fastStartBtnFg.color = btnLabelShowColor;
					fastStartBtnFg.effectColor = btnLabelShowColor;
				}
			}
			else
			{	
				if (isShowBtn)
				{
					isShowBtn = false;
					fastStartBtnBg.color = btnHideColor;
					fastStartBtnFg.color = btnHideColor;
					fastStartBtnFg.effectColor = btnHideColor;
				}
			}
			
			// The countdown runs when there is no current team or the quick team has more players
			// than it. A newly joined player restarts it from the server-adjusted base, but a
			// player leaving does not.
			if (ChatManager.getInstance().m_teamCurrent == null || playercount > ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count)
			{

				if (!isShowCountDown)
				{
					isShowCountDown = true;
					
					countDownTime = baseCountDownTime - G_FastTeamHandler.serverTime;
				}
				else
				{
					if (playercount > currentPlayerNum)
					{
						countDownTime = baseCountDownTime - G_FastTeamHandler.serverTime;
					}
				}
			}
			else
			{
				isShowCountDown = false;
				countDownLabel.text = string.Empty;
			}
		}
		else
		{
			isShowCountDown = false;
			countDownLabel.text = string.Empty;
			
			isShowBtn = false;
			fastStartBtnBg.color = btnHideColor;
			fastStartBtnFg.color = btnHideColor;
			fastStartBtnFg.effectColor = btnHideColor;
		}
		// Kept so that the next refresh can tell whether players joined.
		currentPlayerNum = playercount;
	}
	
	void Update ()
	{
		if (isShowCountDown)
		{
			countDownTime -= Time.deltaTime;
			// Truncated to whole seconds; the countdown stops on the frame where the truncated
			// value reaches 0.
			int t_elapsedtime = (int)countDownTime;
			countDownLabel.text = t_elapsedtime + Z_Tools.ui_chars_get("miao");
			if (t_elapsedtime == 0)
			{
				isShowCountDown = false;
			}
		}
	}
	
	private void startGame()
	{
		C_WaiteControl.ShowDialog ();
		ChatManager.getInstance().playerStartBattle();
	}
	
	public void cancelBtnHandler ()
	{
		C_WaiteControl.ShowDialog ();
		ChatManager.getInstance().playerleftFastTeam ();
	}
	
	public void fastStartBtnHandler ()
	{
		if (isShowBtn)
		{
			startGame ();
		}
	}
	
	public void inviteFriendBtnHandler ()
	{
	}
}
