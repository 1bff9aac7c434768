/*
 * Runs a singleton panel that lists the levels of the zhenHun portal, shows the awards for the
 * selected level, and starts a challenge from it. getInstance builds the panel from a resource
 * prefab and calls init, which creates two hidden rows of five award slots. show must run after
 * that: it adds one list item per level ID, selects the requested level if it is open, and
 * refreshes the remaining-challenge label and guide steps. changeSelectLevel fills both award rows
 * from the selected item's award list. hide restores game state and destroys the object, and
 * OnDestroy then clears the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_ZhenHunManager : MonoBehaviour
{
	/// <summary>
	/// Y of the first level item; item i sits at 117 + i * -64, so item 2 is at -11.
	/// </summary>
	private float zhenHunItemFirstPosY = 117f;

	private float zhenHunItemIncrement = -64f;

	private float zhenHunItemPosX;

	private float zhenHunItemPosZ;

	/// <summary>
	/// The single-award row sits at this Y and the team-award row below it at teamAwardItemPosY.
	/// </summary>
	private float singleAwardItemPosY = 62f;

	private float teamAwardItemPosY = -20f;

	private float awardItemPosZ;

	/// <summary>
	/// Award slot i sits at X = -100 + 55 * i, so the five slots run from -100 to 120.
	/// </summary>
	private float awardItemFirstPosX = -100f;

	private float awardItemIncrement = 55f;

	public UIDraggablePanel levelListPanel;

	public UILabel labelChallengeInfo;

	public UILabel labelSelectLevelName;

	public Transform levelAwardPanel;

	public GameObject zhenHunItemPrefab;

	public GameObject awardItemPrefab;

	private Transform myTransform;

	private Transform levelListPanelTransform;

	/// <summary>
	/// Challenges left today; refreshChallengeNum sets it, and show reads it to pick a guide step.
	/// </summary>
	private int currentNum;

	/// <summary>
	/// -1 means no level is selected yet, so changeSelectLevel has no earlier item to deselect.
	/// </summary>
	private int currentIndex = -1;

	private List<G_ZhenHunItemManager> zhenHunItemList = new List<G_ZhenHunItemManager>();

	private List<G_ItemAwardManager> singleAwardItemList = new List<G_ItemAwardManager>();

	private List<G_ItemAwardManager> teamAwardItemList = new List<G_ItemAwardManager>();

	private static G_ZhenHunManager instance;

	/// <summary>
	/// Builds the panel on first use and reuses it until OnDestroy clears the field.
	/// </summary>
	public static G_ZhenHunManager getInstance()
	{
		if (null == instance)
		{
			GameObject gameObject = Object.Instantiate(Resources.Load("Prefabs/UI/zhenHun/zhenHunPanel")) as GameObject;
			// Hangs under the hall background when the hall exists; otherwise it uses the root UI
			// transform.
			if (Z_Hall_MonoManager.Instance != null)
			{
				gameObject.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			}
			else
			{
				gameObject.transform.parent = G_PanelRoot.instance.uiRoot;
			}
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, 0f, -200f);
			instance = gameObject.GetComponent<G_ZhenHunManager>();
			// init runs before the instance is returned, so the award slots exist before any call
			// to show.
			instance.init();
		}
		return instance;
	}

	public static bool isExist()
	{
		return null != instance;
	}

	private void OnDestroy()
	{
		// Clears the field only when this object is the stored instance, so the next getInstance
		// builds a fresh panel.
		if (instance == this)
		{
			instance = null;
		}
	}

	public void show(int selectLevelID = 0)
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "zhenhunshow");
		Const.setGameActorControl(false);
		C_CommMainbgManager.SetShow(0, false);
		if (Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		// The reset makes the changeSelectLevel call below always refresh, even for index 0.
		currentIndex = -1;
		bool flag = false;
		int zhenHunPortalID = ClientConst.getInstants().getZhenHunPortalID();
		G_LevelUIInformation levelUIInformationForID = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(zhenHunPortalID);
		int num = 0;
		int count = levelUIInformationForID.getLevelID().Count;
		int i;
		for (i = 0; i < count; i++)
		{
			// The IDs come from a non-generic list, so each one is parsed from its string form.
			int levelId = int.Parse(levelUIInformationForID.getLevelID()[i].ToString());
			GameObject gameObject = Object.Instantiate(zhenHunItemPrefab) as GameObject;
			Transform transform = gameObject.transform;
			transform.parent = levelListPanelTransform;
			transform.localScale = Vector3.one;
			transform.localPosition = new Vector3(zhenHunItemPosX, zhenHunItemFirstPosY + (float)i * zhenHunItemIncrement, zhenHunItemPosZ);
			G_ZhenHunItemManager component = gameObject.GetComponent<G_ZhenHunItemManager>();
			component.init(i, levelId, levelListPanel);
			zhenHunItemList.Add(component);
			// A matching open level becomes the selection; a matching closed level leaves index 0
			// selected and raises the tip below.
			if (levelId == selectLevelID)
			{
				if (component.getIsOpen())
				{
					num = i;
				}
				else
				{
					flag = true;
				}
			}
		}
		changeSelectLevel(num);
		refreshChallengeNum();
		// While guide 94 is unfinished, a positive count shows the guide event; with none left,
		// guides 94 and 95 are marked finished.
		if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(94))
		{
			if (currentNum > 0)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canzhenhunfight");
			}
			else
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(94);
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(95);
			}
		}
		if (flag)
		{
			C_Level_Status levelStatusForID = C_Level_Status_Control.getInstance().getLevelStatusForID(selectLevelID, 1);
			// XXX and OOO in the text are replaced with the locked level's name and its player
			// level.
			string content = Z_Tools.ui_chars_get("guanqiaweikaiqikuaiquchongjiba").Replace("XXX", levelStatusForID.getLevelName()).Replace("OOO", $"{levelStatusForID.getPlayerLevel()}");
			Z_Tip_Manager.getInstants().StartTipLabel(content);
		}
	}

	public void refreshChallengeNum()
	{
		// The daily base plus the VIP extra gives the total; today's used count is then taken
		// away, e.g. 3 + 2 = 5 with 1 used shows 4/5.
		int num = ClientConst.getInstants().getEveryDayZhenHunEnterTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getzhenhun_da_num();
		currentNum = num - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayZhenHunTimes();
		// The red colour prefix is added only when no challenges are left.
		labelChallengeInfo.text = Z_Tools.ui_chars_get("jinrishengyuzhenhuntiaozhancishu") + ((currentNum != 0) ? "" : "[ff0000]") + currentNum + "/" + num;
	}

	public void init()
	{
		// Transforms are cached only when not yet set; hide nulls them again.
		if (null == myTransform)
		{
			myTransform = base.transform;
			levelListPanelTransform = levelListPanel.transform;
		}
		// Five single-award slots, scaled to 0.9 and hidden until a level is selected.
		for (int i = 0; i < 5; i++)
		{
			GameObject itemObject = Object.Instantiate(awardItemPrefab) as GameObject;
			Transform itemTransform = itemObject.transform;
			itemTransform.parent = levelAwardPanel;
			itemTransform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			itemTransform.localPosition = new Vector3(awardItemFirstPosX + awardItemIncrement * (float)i, singleAwardItemPosY, awardItemPosZ);
			G_ItemAwardManager awardItem = itemObject.GetComponent<G_ItemAwardManager>();
			itemObject.SetActive(false);
			singleAwardItemList.Add(awardItem);
		}
		// Five team-award slots in the second row, built the same way.
		for (int j = 0; j < 5; j++)
		{
			GameObject itemObject = Object.Instantiate(awardItemPrefab) as GameObject;
			Transform itemTransform = itemObject.transform;
			itemTransform.parent = levelAwardPanel;
			itemTransform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			itemTransform.localPosition = new Vector3(awardItemFirstPosX + awardItemIncrement * (float)j, teamAwardItemPosY, awardItemPosZ);
			G_ItemAwardManager awardItem = itemObject.GetComponent<G_ItemAwardManager>();
			itemObject.SetActive(false);
			teamAwardItemList.Add(awardItem);
		}
	}

	/// <summary>
	/// Undoes what show set: actor control, the main background and the hall hide action. It then
	/// drops the list references and destroys this object.
	/// </summary>
	public void hide()
	{
		Const.setGameActorControl(true);
		C_CommMainbgManager.SetHide();
		if (Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
		myTransform = null;
		levelListPanelTransform = null;
		zhenHunItemList.Clear();
		singleAwardItemList.Clear();
		teamAwardItemList.Clear();
		base.gameObject.SetActive(false);
		Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Does nothing when the index is already selected; otherwise it deselects the previous item
	/// first.
	/// </summary>
	public void changeSelectLevel(int index)
	{
		if (currentIndex != index)
		{
			if (currentIndex != -1)
			{
				zhenHunItemList[currentIndex].changeSelectState(isSelect: false);
			}
			currentIndex = index;
			G_ZhenHunItemManager g_ZhenHunItemManager = zhenHunItemList[currentIndex];
			labelSelectLevelName.text = g_ZhenHunItemManager.getName();
			ArrayList awardList = g_ZhenHunItemManager.getAwardList();
			// Award entries 0–4 fill the single row and 5–9 the team row; an ID of 0 hides its
			// slot, but refresh still runs.
			for (int i = 0; i < 5; i++)
			{
				int awardID = int.Parse(awardList[i].ToString());
				if (awardID == 0)
				{
					singleAwardItemList[i].gameObject.SetActive(false);
				}
				else
				{
					singleAwardItemList[i].gameObject.SetActive(true);
				}
				singleAwardItemList[i].refresh(awardID.ToString(), 1, isSmall: false, 2, autoSize: true);
			}
			for (int j = 5; j < 10; j++)
			{
				int awardID = int.Parse(awardList[j].ToString());
				if (awardID == 0)
				{
					teamAwardItemList[j - 5].gameObject.SetActive(false);
				}
				else
				{
					teamAwardItemList[j - 5].gameObject.SetActive(true);
				}
				teamAwardItemList[j - 5].refresh(awardID.ToString(), 1, isSmall: false, 2, autoSize: true);
			}
			g_ZhenHunItemManager.changeSelectState(isSelect: true);
		}
	}

	public void OnClickApplyTeamBtn()
	{
	}

	/// <summary>
	/// Starts the selected level at difficulty 1; in team mode it first needs the team check to
	/// pass and then shows a wait dialog.
	/// </summary>
	public void OnClickChallegeBtn()
	{
		G_LevelInformation levelInfo = zhenHunItemList[currentIndex].getLevelInfo();
		G_GameDataCentre.currentDifficulty = 1;
		if (G_SceneManager.isTeam())
		{
			if (!ChatManager.getInstance().m_teamCurrent.checkCanToFight())
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianduiwuyouduiyuanweilikaifubenqingnaixindengdaiqudingduiyuanquanbufanhuizhuchenghouzaichangshi"));
				return;
			}
			C_WaiteControl.ShowDialog();
			G_LevelManager.instance.hideLevelInfo();
			G_SceneManager.loadLevel(levelInfo.getLevelID(), levelInfo.getStartDistrictID());
		}
		else
		{
			G_LevelManager.instance.hideLevelInfo();
			G_SceneManager.loadLevel(levelInfo.getLevelID(), levelInfo.getStartDistrictID());
		}
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jinruzhenhun");
	}

	public void OnClickCancelBtn()
	{
		hide();
	}

	public void OnClickAddChallengeBtn()
	{
		G_BuyZHChallengeManager.getInstance().show();
	}
}
