/*
 * Drives one day's cell in the login-reward strip. init records the owning panel manager, day
 * number and award string. refresh then uses the award state to choose the unclaimed or claimed
 * panel, the glow object and the animation, and passes the goods to the embedded
 * G_ItemAwardManager. Only a ready cell gets OnClick as its click handler, and OnClick forwards
 * the day to G_LoginPanelManager.getAwardHandler. Once the claim succeeds, the panel manager calls
 * getHandler to switch the cell to claimed. Update hides the glow while the cell is outside the x
 * range computed in Start.
 */
using System;
using UnityEngine;

public class G_LoginItemManager : MonoBehaviour {

	public UIDragPanelContents dragContents;
	public UILabel labelDay;

	public GameObject ungetPanel;
	public GameObject alreadyGetPanel;

	public G_ItemAwardManager itemAward;

	public GameObject canGetAnim;

	public GameObject unGetHighLight;
	public GameObject alreadyGetHighLight;

	public Animation myAnimation;

	private G_LoginPanelManager loginPanelManager;
	private int day;
	private int loginAwardState;
	private string awardInfo;

	private float maxXFor16bi9 = 267f;
	private float minXFor16bi9 = -267f;
	private float maxX;
	private float minX;

	void Start()
	{
		// Integer height-to-width ratio times 100. 1024x768 gives 75 and narrows the limit to 267
		// * 0.8 = 213.6; 960x600 gives 62 and uses 0.9; 1920x1080 gives 56 and keeps 267.
		int active_height_rate = (Screen.height * 100) / Screen.width;
		if(active_height_rate > 70 && active_height_rate <= 75)
		{
			maxX = maxXFor16bi9 * 0.8f;
			minX = minXFor16bi9 * 0.8f;
		}
		else if(active_height_rate > 58 && active_height_rate <= 66)
		{
			maxX = maxXFor16bi9 * 0.9f;
			minX = minXFor16bi9 * 0.9f;
		}
		else
		{
			maxX = maxXFor16bi9;
			minX = minXFor16bi9;
		}

		// Both limits are then shifted by -10000, so with 213.6 the range becomes -10213.6 to
		// -9786.4.
		this.maxX = maxX - 10000f;
		this.minX = minX - 10000f;
	}

	void Update()
	{
		Vector3 pos = transform.position;
		if(pos.x > maxX || pos.x < minX)
		{
			if (canGetAnim.activeInHierarchy)canGetAnim.SetActive(false);
		}
		else
		{
			// Inside the range, the glow is turned back on only for a cell whose award is still
			// ready.
			if(loginAwardState == (int)Player.PlayerDailyAwardState.ready)
			{
				if (!canGetAnim.activeInHierarchy) canGetAnim.SetActive(true);
			}
		}
	}

	void OnDestroy()
	{
		this.loginPanelManager = null;
	}

	public void init(G_LoginPanelManager loginPanelManager, int day, string awardInfo, int loginAwardState, bool isCurrent)
	{
		this.loginPanelManager = loginPanelManager;
		this.day = day;
		this.awardInfo = awardInfo;

		dragContents.draggablePanel = loginPanelManager.itemDragPanel;		//将滚动的panel设置到接触对象

		// Day numbers below 10 are zero-padded in the text key: day 7 reads "day07", day 12 reads
		// "day12".
		string dayStr = day >= 10 ? "day" : "day0";
		labelDay.text = Z_Tools.ui_chars_get(dayStr + day);
		refresh(loginAwardState, isCurrent);
	}

	public void refresh(int loginAwardState, bool isCurrent)
	{
		this.loginAwardState = loginAwardState;
		unGetHighLight.SetActive(isCurrent);
		alreadyGetHighLight.SetActive(isCurrent);
		
		// awardInfo needs at least two ';'-separated fields: the goods ID first and the count
		// second. init must run first because this field is read here.
		string[] awardInfoList = awardInfo.Split(new char[]{';'});
		Action clickHandler = null;
		
		if(loginAwardState == (int)Player.PlayerDailyAwardState.ready)
		{
			alreadyGetPanel.SetActive(false);
			ungetPanel.SetActive(true);
			clickHandler = OnClick;						//这个需求里面已经要求领取之后不能领取了。所以这个File是不会改变的

			canGetAnim.SetActive(true);
			myAnimation.enabled = true;
		}
		else if(loginAwardState == (int)Player.PlayerDailyAwardState.already)
		{
			alreadyGetPanel.SetActive(true);
			ungetPanel.SetActive(false);
			
			canGetAnim.SetActive(false);
			myAnimation.enabled = false;
		}
		else
		{
			alreadyGetPanel.SetActive(false);
			ungetPanel.SetActive(true);
			
			canGetAnim.SetActive(false);
			myAnimation.enabled = false;
		}


		string goodsID = awardInfoList[0];
		int num = int.Parse(awardInfoList[1]);
		// The item slot gets an x-axis bounds check over 0 to 2000, the higher background, rank
		// effects on and no name label.
		itemAward.refresh(goodsID, num, false, loginAwardState, true, true, 0, 2000, G_ItemAwardManager.ItemType.higher, clickHandler);
	}
	
	public void getHandler()
	{
		loginAwardState = (int)Player.PlayerDailyAwardState.already;
		alreadyGetPanel.SetActive(true);
		ungetPanel.SetActive(false);
		
		canGetAnim.SetActive(false);
		itemAward.getHandler();
	}
	
	public void OnClick()
	{
		loginPanelManager.getAwardHandler(day, itemAward);
	}
}
