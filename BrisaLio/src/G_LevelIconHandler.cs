/*
 * Sets up one level's icon on the world map from its level information, saved state and status,
 * and places it under a map parent. When the state is above 2 it shows the info panel, the arrow,
 * a star rating or a special-mode sprite, and the task icon; otherwise it shows the icon in grey.
 * It then parses the resource string for direction, size and background, and positions the icon.
 * If the level links to earlier levels, road sprites are either filled step by step through
 * repeated Invoke calls to drawHandler, or filled all at once by drawAll. OnClick works only after
 * init has stored the information and the state.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_LevelIconHandler : MonoBehaviour
{
	public int level_id;
	/// <summary>
	/// Scaled evenly to body_width/100; for example, a width of 150 gives a scale of 1.5 on all
	/// three axes.
	/// </summary>
	public Transform body_tran;//拉伸动画素材的宽度 原比例是 1：1

	public UISprite bg_icon;
	public LevelType levelType = LevelType.normal;
	public UISprite levelIcon;
	public UILabel nameLabel;
	public UILabel levelLabel;
	public GameObject infoPanel;
	public Transform jiantou_tran;
	public GameObject taskIcon;
	public GameObject promptAnim;

	public GameObject evaluatePanel;
	public UISprite icon_evaluate;
	public UISprite icon_shang;

	public GameObject SpecialGo;
	public UISprite special_sp;
	public GameObject xianshi_go;

	private string levelNameColor = "[000000]";
	private string suggestLVColor = "[ffffff]";

	/// <summary>
	/// Used only for zhenHun levels, where the name is wrapped as this prefix + name + "[-]" so the
	/// colour tag is closed.
	/// </summary>
	private string levelNameColorForYuangu = "[000000]";
	private string suggestLvColorForYuangu = "[ff0000]";

	private string difficultyUnOpenIcon = "icon_difficulty_unopen";

	private string difficultyOpenIcon = "icon_difficulty_open";

	private string difficultyPassIcon = "icon_difficulty_pass";

	private G_LevelInformation information;

	private G_LevelStateData levelStateData;

	private Transform parent;

	private List<UISprite> roadList = new List<UISprite>();

	/// <summary>
	/// Set by refreshRoadList when earlier levels are linked. It is cleared when drawing finishes,
	/// and drawHandler stops on its next tick once it is false.
	/// </summary>
	private bool isDraw;

	private int maxIndex;

	private int currentIndex;

	/// <summary>
	/// Used both as the Invoke delay and as the fill step for each tick, so a road goes from 0 to 1
	/// in five ticks, about one second.
	/// </summary>
	private float time = 0.2f;

	private string levelIconBase = string.Empty;
    
	public bool isShowTaskIcon = false;
	
	//挑战关卡星数
	public UISprite saodang_icon_sp;
	
	//剧情关评星图片new
	private string evaluateJia = "icon_jia";
	private string evaluateYi = "icon_yi";
	private string evaluateBing = "icon_bing";
	private string evaluateDing = "icon_ding";

	/// <summary>
	/// Both offsets are passed unchanged to G_EvaluateShowHandler.showAdjustForVector together with
	/// the four rating sprite names.
	/// </summary>
	private Vector3 evaluateCenter = new Vector3(0, 4, 0);
	
	private Vector3 evaluateMin = new Vector3(-10, 0, 0);
	
	public LevelIconDir level_icon_dir = LevelIconDir.UP_RIGHT;


	/// <summary>
	/// Returns the icon's local x after placement. If the location does not have exactly three
	/// entries, the icon is not moved and its current x is returned.
	/// </summary>
	public float init(G_LevelInformation information, GameObject linePrefab, Transform parent, G_LevelStateData levelState, C_Level_Status levelStatus)
	{
		this.information = information;

		this.parent = parent;

		this.levelStateData = levelState;

		level_id = information.getLevelID();

		isShowTaskIcon = false;

		bool isEnable = false;

		// States above 2 count as open; OnClick uses the same limit (>= 3), and state 3 alone can
		// start the road animation below.
		if (2 < levelState.getLevelState())
		{
			isEnable = true;

			infoPanel.SetActive(true);

			jiantou_tran.gameObject.SetActive(true);

			levelIcon.gameObject.SetActive(true);

			levelIcon.color = Color.white;

			//三星评级
			int maxStar = 0;
			// maxStar ends as the highest rating entry, or 0 if the list is empty or has no
			// positive entry; for example, {3,5,5} gives 5.
			int temp = 0;
			foreach (int eva in levelStateData.getLevelEvaluate())
			{
				if (eva > maxStar)
				{
					maxStar = eva;
					temp = 1;
				}
				else if (eva == maxStar)
				{
					temp++;
				}
			}

			saodang_icon_sp.enabled = false;
			// The sweep icon needs both a best rating of at least 7 and a positive value at index
			// 26 of the player's function flags.
			if (maxStar >= 7)
			{
				if (Z_Player_Function.getInstants().function_other_open[26]>0)
				{
					saodang_icon_sp.enabled = true;
				}
			}

			xianshi_go.SetActive(false);
			SpecialGo.SetActive(false);
			// Paoku and husong levels show a special sprite in place of the rating panel. The
			// paoku sprite is 70x57 when rated and 53x40 when not; the husong sprite is 85x40 in
			// both cases.
			if (maxStar > 0)
			{
				evaluatePanel.SetActive(false);

				if (levelStatus.getLevelType() == Const.LEVEL_STATUS_TYPE_PAOKU)
				{
					SpecialGo.SetActive(true);
					special_sp.spriteName = "level_type_paoku";
					special_sp.transform.localScale = new Vector3(70, 57, 1);
					// The xianshi marker appears only while server event 5 is switched on.
					if(RENLETEC_WorldManager.getInstance().getSeverEventOnOff(5))
					{
						xianshi_go.SetActive(true);
					}
				}
				else if (levelStatus.getLevelType() == Const.LEVEL_STATUS_TYPE_HUSONG)
				{
					SpecialGo.SetActive(true);
					special_sp.spriteName = "level_type_husong";
					special_sp.transform.localScale = new Vector3(85, 40, 1);
				}
				else
				{
					evaluatePanel.SetActive(true);

					G_EvaluateShowHandler.showAdjustForVector(maxStar,icon_shang,icon_evaluate, null,evaluateCenter,evaluateMin,
					                                          evaluateJia,evaluateYi,evaluateBing,evaluateDing);
				}
			}
			else
			{
				if (levelStatus.getLevelType() == Const.LEVEL_STATUS_TYPE_PAOKU)
				{
					SpecialGo.SetActive(true);
					special_sp.spriteName = "level_type_paoku";
					special_sp.transform.localScale = new Vector3(53, 40, 1);
					if(RENLETEC_WorldManager.getInstance().getSeverEventOnOff(5))
					{
						xianshi_go.SetActive(true);
					}
				}
				else if (levelStatus.getLevelType() == Const.LEVEL_STATUS_TYPE_HUSONG)
				{
					SpecialGo.SetActive(true);
					special_sp.spriteName = "level_type_husong";
					special_sp.transform.localScale = new Vector3(85, 40, 1);
				}
				evaluatePanel.SetActive(false);
			}

			//检查任務
			if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().CheckLevelTask(information.getLevelID()))
			{
				//任务图片显示
				taskIcon.SetActive(true);//Quest Icon 显示
				isShowTaskIcon = true;
				//如果是西门府的关卡，需要打开引导
				if(information.getLevelID() == 2601011 || information.getLevelID() == 2601021)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","canguanka");
				}
			}
			else
			{
				//任务图片显示
				taskIcon.SetActive(false);//Quest Icon 显示
				isShowTaskIcon = false;
			}
        }
		else
		{
			isEnable = false;

			infoPanel.SetActive(false);

			jiantou_tran.gameObject.SetActive(false);

			levelIcon.gameObject.SetActive(true);

			levelIcon.color = Color.gray;
		}

		// The resource string must hold at least three ints: [0] direction code 1–4, [1] body
		// width in percent, [2] background number. For example, "2,150,7" gives UP_RIGHT, a scale
		// of 1.5 and the sprite "level_icon_07".
		int[] levelIconInfoArray = Z_Tools.SplitStringToIntArray(information.getResourcePathStr());
		
		int dir = levelIconInfoArray[0];
		
		int body_width = levelIconInfoArray[1];

		
		int bgID = levelIconInfoArray[2]; //背景
		
		string iconID = Z_Tools.SplitStringToArray(information.getSuggestLevel())[0];

		if (levelType == LevelType.zhenHun)
		{
			nameLabel.text = levelNameColorForYuangu + levelStatus.getLevelName() + "[-]";
			levelLabel.text = information.getLevelNameResource();
		}
		else
		{
			nameLabel.text = levelStatus.getLevelName();
			levelLabel.text = information.getLevelNameResource();
		}
		refreshDifficulty();

		ArrayList locationArray = information.getLevelIconLocationInMap();//坐标点
		
		isDraw = false;

		int posX = 0;

		// Parenting, position, roads, background, scale and direction are applied only with
		// exactly three coordinates; otherwise isDraw stays false and no roads are drawn.
		if(locationArray.Count == 3)
		{
			Vector3 transVector = new Vector3(float.Parse(locationArray[0].ToString()), float.Parse(locationArray[1].ToString()), float.Parse(locationArray[2].ToString()));

			this.transform.parent = parent;

			this.transform.localPosition = transVector;

			refreshRoadList(transVector, linePrefab);

			bg_icon.spriteName = "level_icon_" + bgID.ToString("d2");
			
			float bodyScaleValue = body_width/100f;
			
			body_tran.localScale = new Vector3(bodyScaleValue, bodyScaleValue, bodyScaleValue);

			SetLevelIconDir(dir);
		}
		//点击"返回"返回世界地图后,如果还没选择新关卡,就还是提示上次的地图地点
		//引导提示更新或提示关卡在剧情不再提示
		if (levelStatus.getLevelID() == C_AutoFindPath.GetCurrentfindlevel() )
		{
			// Resetting to -1 makes the prompt animation show once, for the first icon that
			// matches.
			C_AutoFindPath.SetCurrentfindlevel(-1);

			promptAnim.SetActive(true);
		}		
		else
		{
			promptAnim.SetActive(false);
		}

		// The step-by-step fill runs only for a level in state 3 that has no saved prompt record
		// yet; any other case fills the roads at once.
		if (isDraw && null != linePrefab)
		{
			if (!G_PlayerPrefsHandler.getInstance().checkAlreadyPromptOpen(levelStatus.getLevelID())
                && levelState.getLevelState() == 3)
			{
				levelIcon.gameObject.SetActive(true);

				levelIcon.color = Color.white;

				Invoke("drawHandler", time);
			}
			else
			{
				drawAll(isEnable);
			}
		}

		if(G_GameDataCentre.isShowFastTeamUI)
		{
			// When the quick-team UI is being restored, the matching icon clicks itself to reopen
			// its level info.
			if(G_GameDataCentre.fastTeamLevelID == levelStatus.getLevelID())
			{
				OnClick();
			}
		}

		return this.transform.localPosition.x;
	}
	
	/// <summary>
	/// Codes other than 1–4 leave level_icon_dir as it was (UP_RIGHT by default), and the layout
	/// for that value is still applied. The mapping is written out because the enum values run 0–3,
	/// not 1–4.
	/// </summary>
	public void SetLevelIconDir(int l_dir)
	{
		if(l_dir == 1)  //UP_LEFT   
		{
			level_icon_dir = LevelIconDir.UP_LEFT;
		}		
		else if(l_dir == 2) //UP_RIGHT
		{							
			level_icon_dir = LevelIconDir.UP_RIGHT;
		}						
		else if(l_dir == 3) // DOWN_LEFT
		{					
			level_icon_dir = LevelIconDir.DOWN_LEFT;
		}
		else if(l_dir == 4)    //DOWN_RIGHT
		{	
			level_icon_dir = LevelIconDir.DOWN_RIGHT;
		}


		// Left variants mirror the arrow with a 180° Y rotation and move the info panel to x -220;
		// down variants flip it with a 180° Z rotation and move the panel to y -54.
		if (level_icon_dir == LevelIconDir.UP_LEFT)
		{	
			jiantou_tran.localEulerAngles = new Vector3(0,180,0);
			jiantou_tran.localPosition = new Vector3(-42,39,0);
			infoPanel.transform.localPosition = new Vector3(-220,30,0);
		}	
		else if (level_icon_dir == LevelIconDir.UP_RIGHT)
		{
			jiantou_tran.localEulerAngles = new Vector3(0,0,0);				
			jiantou_tran.localPosition = new Vector3(42,39,0);
			infoPanel.transform.localPosition = new Vector3(20,30,0);
		}
		else if (level_icon_dir == LevelIconDir.DOWN_LEFT)  
		{	
			jiantou_tran.localEulerAngles = new Vector3(0,0,180);
			jiantou_tran.localPosition = new Vector3(-42,-42,0);
			infoPanel.transform.localPosition = new Vector3(-220,-54,0);
		}
		else if (level_icon_dir == LevelIconDir.DOWN_RIGHT)  
		{	
			jiantou_tran.localEulerAngles = new Vector3(0,180,180);
			jiantou_tran.localPosition = new Vector3(42,-42,0);
			infoPanel.transform.localPosition = new Vector3(27,-54,0);
		}		
	}
	
	

	private void refreshDifficulty()
	{
	}

	/// <summary>
	/// Clears roadList and resets the counters before reading the linked earlier levels. Each
	/// linked ID must parse as an int and resolve to level information, or an exception is thrown.
	/// </summary>
	private void refreshRoadList(Vector3 position, GameObject linePrefab)
	{
		Z_Player_Manager playerManager = Z_Player_Manager.getInstants();

		roadList.Clear();

		ArrayList linkBeforeLevelArray = information.getLinkBeforeLevelID();

		int size = linkBeforeLevelArray.Count;

		// A first entry of "0" means the level has no earlier level.
		if (size > 0 && !"0".Equals(linkBeforeLevelArray[0].ToString()))
		{
			isDraw = true;

			currentIndex = 0;

			maxIndex = 0;

			for (int i = 0; i < size; i++)
			{
				int beforeLevelId = int.Parse(linkBeforeLevelArray[i].ToString());

				G_LevelInformation beforeInformation = G_LevelInformationControl.getInstance().getLevelInformationForID(beforeLevelId);

				ArrayList beforeLocationArray = beforeInformation.getLevelIconLocationInMap();

				if (beforeLocationArray.Count == 3)
				{
				    Vector3 beforePosition = new Vector3(float.Parse(beforeLocationArray[0].ToString()), 
                        float.Parse(beforeLocationArray[1].ToString()), float.Parse(beforeLocationArray[2].ToString()));
				}
			}
		}
	}

	/// <summary>
	/// Each tick adds time to every unfinished fillAmount, capped at 1, for example 0 → 0.2 → … →
	/// 1.0, and schedules itself again. Once all roads are full it shows the icon and records the
	/// prompt, so the next init uses drawAll instead.
	/// </summary>
	private void drawHandler()
	{
		if (isDraw)
		{
			int size = roadList.Count;

			// With no road sprites, drawing stops without recording the prompt.
			if (size == 0)
			{
				isDraw = false;

				return;
			}

			int finish = 0;

			for (int i = 0; i < size; i++)
			{
				float amount = roadList[i].fillAmount;
                
				if (amount == 1f)
				{
					finish++;
				}
				else
				{
                    amount += time;

                    if(amount > 1f)
                    {
                        amount = 1f;
                    }

                    roadList[i].fillAmount = amount;
				}
			}

			if (finish == size)
			{
				levelIcon.gameObject.SetActive(true);

				levelIcon.color = Color.white;

				isDraw = false;

				G_PlayerPrefsHandler.getInstance().updateOpenLevelPrompt(information.getLevelID());
			}
			else
			{
				Invoke("drawHandler", time);
			}
		}
	}

	private void changeIconColor()
	{
		levelIcon.gameObject.SetActive(true);

		levelIcon.color = Color.white;
	}

	/// <summary>
	/// Fills every road fully at once and clears isDraw, so any drawHandler already scheduled
	/// returns without doing anything.
	/// </summary>
	private void drawAll(bool isEnable)
	{
		int size = roadList.Count;

		for(int i = 0; i < size; i ++)
		{
			roadList[i].fillAmount = 1;
		}

		isDraw = false;
	}

	/// <summary>
	/// Called from init for quick-team restore and as the click handler. The position passed is the
	/// icon's local position plus its parent's local position.
	/// </summary>
	private void OnClick()
	{
        if (null != information && null != levelStateData && levelStateData.getLevelState() >= 3)
        {
			G_LevelManager.instance.showLevelInfo(information.getLevelID(),transform.localPosition+transform.parent.localPosition);
        }
	}
	
	public void XianShi_PaoKuTip()
	{
		// Shows the description of activity template 102 in a tip with only an OK button; nothing
		// is shown if the template is missing.
		ActivityTemplate data = ActivityTemplateControl.getInstants().GetDataByID(102);
		if(data != null)
		{
			string content = data.getDesc();
			Z_XianShiTip01.ShowBaseTipOnlyOKBtn(null,content,null);
		}
	}

	/// <summary>
	/// Holds values 0–3, while SetLevelIconDir reads codes 1–4 from level data.
	/// </summary>
	public enum LevelIconDir
	{
		UP_LEFT = 0,
		UP_RIGHT = 1,
		DOWN_LEFT = 2,
		DOWN_RIGHT = 3,
	}

	/// <summary>
	/// Of these types, only zhenHun changes what init does, by adding a colour prefix to the name
	/// label.
	/// </summary>
	public enum LevelType
	{
		normal = 0,
		boss = 1,
		zhenHun = 2,
	}
}
