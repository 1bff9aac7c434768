/*
 * Builds and runs the login-reward and sign-in panel. init reads the day, award and sign-in state
 * arrays from playerDailyBouns. It then creates one G_LoginItemManager per day along the draggable
 * strip and one G_SingInBtnHandler per day in the sign-in grid, and springs the strip toward the
 * current day. Claiming stores the day and item slot in getDay and getItemAward and sends a
 * request; acceptForLoginAward reads those fields when the reply arrives. The make-up sign-in flow
 * keeps buQianDay for executeBuQian and acceptForFixSingIn in the same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_LoginPanelManager : MonoBehaviour {

	//三个位置的z轴都是一样的// 、
	//领奖计划当中，初始的x和y值
	private static float firstAwardItemPosX = -246.5f;
	private static float awardItemPosY = 5.0f;
	private static float awardItemPosZ = 0.0f;
	/// <summary>
	/// Award cells sit 85 apart starting at x -246.5: day 4 (index 3) is placed at 8.5.
	/// </summary>
	private static float awardIncrement = 85;
	
	//签到计划当中，初始的x和y值
	private static float firstSingInPosX = -265.0f;
	private static float singInPosY = 4.0f;
	private static float singInPosZ = 0.0f;
	private static float singInXIncrement = 75;
	private static float singInYIncrement = -45;
	/// <summary>
	/// Sign-in buttons fill rows of 8, spaced 75 across and 45 down per row. Index 9 lands at
	/// column 1, row 1, which is x -190 and y -41.
	/// </summary>
	private static int singInNumForRow = 8;
	
	
	public UIDraggablePanel itemDragPanel;
	
	public Transform singInList;
	
	public GameObject loginAwardPrefab;
	public GameObject singInBtnPrefab;
	
	public GameObject leftArrow;
	public GameObject rightArrow;
	
	public UILabel promptLabel;					//完成屏幕难点之后添加的，提示
	
	private int serverCurrentDay;
	private int[] loginAwardState;
	private int[] singInState;

	private List<LingJiangData> awardDataList;

	private List<G_LoginItemManager> awardItemList = new List<G_LoginItemManager>();

	private List<G_SingInBtnHandler> singInBtnList = new List<G_SingInBtnHandler>();

	private int getDay;
	private G_ItemAwardManager getItemAward;
	
	private int buQianDay;

	/// <summary>
	/// Strip x limits for the arrows: the left arrow shows while x is below -11, and the right
	/// arrow while x is above -692.
	/// </summary>
	private float minX = -692f;						//边界限制
	private float maxX = -11f;

	void Update()
	{
		float currentX = this.itemDragPanel.transform.localPosition.x;
		leftArrow.SetActive(currentX < maxX);
		rightArrow.SetActive(currentX > minX);
	}

	/// <summary>
	/// 这个是我们在重置的方法当中每次都会进行调用的，签到和邮件，
	/// </summary>
	public void init()
	{
		int loginAwardType = playerDailyBouns.getInstants().getFirstLastLogin();
		awardDataList = LingJiangDataControl.getInstance().getLoginAwardList(loginAwardType == 0);

		// Incremented to a 1-based day, matching the day numbers given to the cells and buttons.
		serverCurrentDay = playerDailyBouns.getInstants().getDailyBounsCurrentDay() + 1;
		loginAwardState = playerDailyBouns.getInstants().getDailyBouns();
		singInState = playerDailyBouns.getInstants().getdailySignIn();
		
		int lastContinuneLoginDays = playerDailyBouns.getInstants().getLastContinuneLoginDays();
		int currentContinuneLoginDays = playerDailyBouns.getInstants().getCurrentContinuneLoginDays();
		
		int awardCount = loginAwardState.Length;
		int singInCount = singInState.Length;
		
		promptLabel.text = Z_Tools.ui_chars_get("dangqianhezuichangdenglutian").Replace("XX", 
			currentContinuneLoginDays.ToString()).Replace("OO", 
			lastContinuneLoginDays.ToString());
	
		// Cells are created only when both arrays are non-empty and of equal length, because each
		// index i reads loginAwardState[i] and singInState[i] together. Otherwise none are
		// created.
		if(awardCount > 0 && awardCount == singInCount)
		{
			
			for(int i = 0; i < awardCount; i++)
			{
				string awardInfoForDay = getLoginAwardInfoForDay(i + 1);
				
				GameObject gameObj = GameObject.Instantiate(loginAwardPrefab) as GameObject;
				gameObj.transform.parent = this.itemDragPanel.transform;
				gameObj.transform.localScale = new Vector3(1, 1, 1);
				gameObj.transform.localPosition = new Vector3(firstAwardItemPosX + i * awardIncrement, awardItemPosY, awardItemPosZ);
				
				G_LoginItemManager loginItemManager = gameObj.GetComponent<G_LoginItemManager>();
				// The cell whose day equals currentContinuneLoginDays is highlighted.
				loginItemManager.init(this, i + 1, awardInfoForDay, loginAwardState[i], (i + 1) == currentContinuneLoginDays);
				awardItemList.Add(loginItemManager);								//刷新的时候需要使用
			}
			
			for(int i = 0; i < singInCount; i++)
			{
				GameObject gameObj = GameObject.Instantiate(singInBtnPrefab) as GameObject;
				
				gameObj.transform.parent = this.singInList;
				gameObj.transform.localScale = new Vector3(1, 1, 1);
				gameObj.transform.localPosition = new Vector3(firstSingInPosX + (i % singInNumForRow) * singInXIncrement, singInPosY + (i / singInNumForRow) * singInYIncrement, singInPosZ);
				
				G_SingInBtnHandler singInBtn = gameObj.GetComponent<G_SingInBtnHandler>();
				singInBtn.init(this, i + 1, singInState[i], serverCurrentDay);
				singInBtnList.Add(singInBtn);
			}
		}

		//签到奖励里面的偏移值修正
		if(serverCurrentDay > 7)
		{
			// From day 8 on, the strip moves left. Days 14 and later use -629.5; earlier days add
			// 85 for each day short of 14, so day 10 gives -629.5 + 4 * 85 = -289.5.
			float pianyi = -629.5f;													//偏移7个
													
			if(serverCurrentDay < 14)												//刚好的时候距离第一个距离
			{
				pianyi += awardIncrement * (14 - serverCurrentDay);
			}

			SpringPanel sp = this.itemDragPanel.GetComponent<SpringPanel>();
			if(sp == null)
			{
				sp = this.itemDragPanel.gameObject.AddComponent<SpringPanel>();
			}
			// Any running spring is disabled before SpringPanel.Begin starts a new one toward the
			// computed x at strength 13.
			sp.enabled = false;
			SpringPanel.Begin(this.itemDragPanel.gameObject, new Vector3(pianyi, this.itemDragPanel.transform.localPosition.y, this.itemDragPanel.transform.localPosition.z), 13.0f);
		}
	}
	/// <summary>
	/// Returns the first award entry of the day's record, or an empty string when no record matches
	/// or the record has no awards.
	/// </summary>
	private string getLoginAwardInfoForDay(int day)
	{
		string resultInfo = string.Empty;
		ArrayList resultList = new ArrayList();
		LingJiangData data = getDataByDay(day);
		if(data != null)
		{
			data.getAwardList(resultList);
		}
		
		if(resultList.Count > 0)
		{
			resultInfo = (string)resultList[0];
		}
		
		return resultInfo;
	}
	
	private LingJiangData getDataByDay(int day)
	{
		foreach(LingJiangData data in awardDataList)
		{
			// Matching ";" + day + ";" keeps day 1 from matching a condition that lists day 11.
			if(data.getTiaoJian().Contains(";" + day + ";"))
			{
				return data;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Reads the make-up cost from a condition string. The field at index 1 must equal the day, and
	/// the field at index 2 is parsed as the diamond count, so ";3;20;" costs 20 for day 3. Returns
	/// 0 when no record matches.
	/// </summary>
	private int getBuQianDiamond(int day)
	{
		foreach(LingJiangData data in awardDataList)
		{
			string[] tiaojianInfoList = data.getTiaoJian().Split(new char[]{';'});
			if(tiaojianInfoList[1].Equals(day + ""))
			{
				return int.Parse(tiaojianInfoList[2]);
			}
		}
		
		return 0;
	}
	/// <summary>
	/// getDay and getItemAward are kept for acceptForLoginAward, which runs when the server
	/// replies. Nothing is sent unless that day is still ready and the package has room.
	/// </summary>
	public void getAwardHandler(int day, G_ItemAwardManager itemAward)
	{
		getDay = day;														//领取奖励的时候，需要收到的时候的日期，请求服务器领取
		getItemAward = itemAward;
		if(loginAwardState[getDay - 1] == (int)Player.PlayerDailyAwardState.ready)
		{															//表示当天还没有领取，没有领取的情况下也会有不能领取时候的弹出
			if(checkPackageHasEnoughSpace())
			{														//包裹空间足够的情况下才可以领取
				C_WaiteControl.mInstance.show();
				// The server takes a 0-based index, so day 1 is sent as 0.
				NetworkManager.getInstants().loginInBouns("dailyLoginInBouns", getDay - 1);				//这个是领取的目标
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0f);
			}
		}
	}
	
	public void buQianHandler(int day)		//补签的时候，
	{
		int need_diamond = getBuQianDiamond(day);
		if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= need_diamond)			//判断玩家是否有足够的钻石可以进行补签
		{															//弹出询问窗口，是否消耗钻石替补
			// Kept for executeBuQian and acceptForFixSingIn, which run after the confirm dialog
			// and the server reply.
			buQianDay = day;
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifouhuafeixuanshibuqian").Replace("XXX", need_diamond.ToString()), executeBuQian, null, string.Empty, string.Empty, true);
		}
		else		//没有足够的钻石进行弹出，
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"), executeBuy, null, string.Empty, string.Empty, true);
		}
	}
	
	/// <summary>
	/// 前往充值
	/// </summary>
	public void executeBuy()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
	}
	
	/// <summary>
	/// 执行补签
	/// </summary>
	public void executeBuQian()
	{
		C_WaiteControl.ShowDialog();
		NetworkManager.getInstants().loginInBouns("fixSignIn", buQianDay - 1);				//这个是签到当中执行的领取流程
	}
	
	/// <summary>
	/// 领取之前，先判定包裹空间是否足够
	/// </summary>
	/// <returns></returns>
	private bool checkPackageHasEnoughSpace()
	{
		bool result = true;
		// Only goods with a basic ID above 10 and a non-zero count are checked; any other slot, or
		// no stored slot, counts as having room.
		if(null != getItemAward && getItemAward.getBasicID() > 10 && getItemAward.getNum() != 0)
		{
			Player_PackageInfo playerPackageInfo = Z_Player_Manager.getInstants().getPlayer_PackageInfo();
			ArrayList itemList = new ArrayList();
			itemObject obj = new itemObject();
			obj.basicID = getItemAward.getBasicID();
			obj.num = getItemAward.getNum();
			itemList.Add(obj);
			
			result = playerPackageInfo.hasEnoughSpace(itemList, Z_Player_Manager.getInstants());
		}
		
		return result;
	}
	
	private void callBackHandler()
	{
		acceptForLoginAward(true);
	}

	/// <summary>
	/// On success, marks the day claimed and switches its cell to claimed. When the icon-fly
	/// manager and stored slot exist, it also flies the icon, posts a system message and a tip,
	/// then clears getItemAward. The wait indicator opened in getAwardHandler is hidden whether or
	/// not the claim succeeded.
	/// </summary>
	public void acceptForLoginAward(bool result)			//领取
	{
		if(result)
		{
			G_MusicManager.playEffectMusic("sys19");
			int day = getDay - 1;
			loginAwardState[day] = (int)Player.PlayerDailyAwardState.already;				//设置已经领取了
			awardItemList[day].getHandler();
			
			if(null != G_IconFlyToManager.instance && null != getItemAward)
			{
				string messageTip = string.Empty;
				string labelTip = string.Empty;
				messageTip += Const.item_rank_colors[getItemAward.getRank()] + getItemAward.getName() + "[-]" + "x" + getItemAward.getNum() + "  ";
				labelTip += Const.item_rank_colors[getItemAward.getRank()] + getItemAward.getName() + "[-]" + "x" + getItemAward.getNum() + "\n"; 
				
				G_IconFlyToManager.instance.fly(getItemAward.getRank(), getItemAward.iconAward.atlas, getItemAward.iconAward.spriteName, getItemAward.transform.position);
				
				AddDialymess(messageTip);
				Z_Tip_Manager.getInstants().StartTipLabel(labelTip, 0f);
				
				getItemAward = null;
			}
			
			G_GameDataCentre.refreshNumberTipsShow();
		}
		
		C_WaiteControl.mInstance.hide();
	}
	
	/// <summary>
	/// 补签的时候用
	/// </summary>
	/// <param name="result"></param>
	public void acceptForFixSingIn(bool result)
	{
		if(result)
		{
			// SignIn returns a day count that is shown as the "OO" value and limits the loop that
			// refreshes the first that many award cells.
			int singInDates = playerDailyBouns.getInstants().SignIn(Z_Player_Manager.getInstants(), buQianDay - 1);
			singInBtnList[buQianDay - 1].refresh((int)Player.PlayerRewardState.already, serverCurrentDay);
			
			int currentContinuneLoginDays = playerDailyBouns.getInstants().getCurrentContinuneLoginDays();
			promptLabel.text = Z_Tools.ui_chars_get("dangqianhezuichangdenglutian").Replace("XX", 
				currentContinuneLoginDays.ToString()).Replace("OO", 
				singInDates.ToString());
			
			for(int i = 0; i < singInDates; i++)
			{
				awardItemList[i].refresh(loginAwardState[i], (i + 1) == currentContinuneLoginDays);
			}
			
			// Same strip offset as in init, except that days up to 7 move the strip back to x 0.
			float pianyi = -629.5f;				//刷新签到奖励列表的时候，也会计算偏移
			
			if(serverCurrentDay > 7)
			{
				if(serverCurrentDay < 14)		//刚好的时候距离第一个距离
				{
					pianyi += awardIncrement * (14 - serverCurrentDay);
				}
			}
			else
			{
				pianyi = 0;
			}
			
			SpringPanel sp = this.itemDragPanel.GetComponent<SpringPanel>();
			if(sp == null)
			{
				sp = this.itemDragPanel.gameObject.AddComponent<SpringPanel>();
			}
			sp.enabled = false;
			SpringPanel.Begin(this.itemDragPanel.gameObject, new Vector3(pianyi, this.itemDragPanel.transform.localPosition.y, this.itemDragPanel.transform.localPosition.z), 13.0f);
			
			G_GameDataCentre.refreshNumberTipsShow();
		}
		
		C_WaiteControl.HideDialog();
	}

	/// <summary>
	/// 添加系统消息设置
	/// </summary>
	/// <param name="valuetxt">Valuetxt.</param>
	public void AddDialymess(string valuetxt){
		// The message is the localized heading, two spaces, then the reward text, posted with
		// system message type 1.
		string lianxu = Z_Tools.ui_chars_get("huodelianxudenglujianglixxx") +"  "+valuetxt;
		MessageManager.getInstants().AddSystemMessage(lianxu, 1);
	}
}
