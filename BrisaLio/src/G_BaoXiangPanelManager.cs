/*
 * Drives the chest reward panel for one chapter. show parses a flat award string into point
 * thresholds, goods IDs and counts, then builds or reuses one Z_BaoXiangBtn per award under
 * Award_Btns_tran. UpdateShowBtn then reveals a single button and refreshUI draws the progress
 * bar. A claim goes through getAward, which sends a network request and blocks repeats until
 * acceptServerResponse clears the flag. Other code can set the static isUpdateBaoxiangBtn so that
 * Update re-evaluates every button on the next frame and opens the chosen one's tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_BaoXiangPanelManager : MonoBehaviour
{
	/// <summary>
	/// Points at the live panel between Awake and OnDestroy; null otherwise.
	/// </summary>
	public static G_BaoXiangPanelManager instance = null;

	public Transform scale_pos;

	public GameObject title;

	public GameObject getAllPrompt;

	public UILabel evaluateNum;

	public UISprite jindu_bg02_sp;

	public Transform Award_Btns_tran;

	/// <summary>
	/// Thresholds in award-string order; awardGoods and awardNums are keyed by the same threshold
	/// values.
	/// </summary>
	private List<int> awardPointList = new List<int>();

	public int portalID;

	public int zhang;

	public int havejiaShangNum;

	public int[] alreadyGetPoints;

	public int maxJiaShangNum;

	private List<Z_BaoXiangBtn> baoxiang_btn_list = new List<Z_BaoXiangBtn>();

	private Hashtable awardGoods = new Hashtable();

	private Hashtable awardNums = new Hashtable();

	/// <summary>
	/// Set while a claim request is pending. Only acceptServerResponse or the next show clears it.
	/// </summary>
	private bool isSendGetAwardRequest;

	/// <summary>
	/// Static request flag that Update consumes once and then resets.
	/// </summary>
	public static bool isUpdateBaoxiangBtn;

	private void Awake()
	{
		instance = this;
		// Height-to-width ratio times 100, truncated. For example, 768/1024 gives 75 (first
		// branch), 640/960 gives 66 (second branch) and 1080/1920 gives 56 (last branch).
		int num = (int)((float)Screen.height / (float)Screen.width * 100f);
		if (num > 70 && num <= 75)
		{
			scale_pos.localPosition = new Vector3(399f, 381f, 0f);
		}
		else if (num > 58 && num <= 70)
		{
			scale_pos.localPosition = new Vector3(432f, 381f, 0f);
		}
		else
		{
			scale_pos.localPosition = new Vector3(499f, 381f, 0f);
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public void show(int portalID, int zhang, int jiaShangNum, string awardStr)
	{
		isSendGetAwardRequest = false;
		this.portalID = portalID;
		this.zhang = zhang;
		havejiaShangNum = jiaShangNum;
		awardPointList.Clear();
		awardGoods.Clear();
		awardNums.Clear();
		baoxiang_btn_list.Clear();
		maxJiaShangNum = 0;
		// Reloaded on every show because the portal and chapter may have changed.
		alreadyGetPoints = JiaShangRecordControl.getInstance().getAlreadyGetAwardPointByPortalID(portalID, zhang);
		GameObject baosBtn = Z_Tools.LoadResourcesPrefab("UI/SelecFightSceneBigmap/BaoXiangAwardBtn");
		// Hides every existing child first, so buttons left over from a chapter with more awards
		// stay hidden.
		for (int i = 0; i < Award_Btns_tran.childCount; i++)
		{
			Transform child = Award_Btns_tran.GetChild(i);
			child.gameObject.SetActive(false);
		}
		// Values are read as triples (point, goodsID, goodsNum). For example, {10, 5001, 2, 20,
		// 5002, 1} gives thresholds 10 and 20. Points must be distinct, because Hashtable.Add
		// throws on a repeated key.
		int[] array = Z_Tools.SplitStringToIntArray(awardStr);
		int btnIndex = 0;
		for (int j = 0; j < array.Length; j += 3)
		{
			int point = array[j];
			int goodsID = array[j + 1];
			int goodsNum = array[j + 2];
			awardPointList.Add(point);
			awardGoods.Add(point, goodsID);
			awardNums.Add(point, goodsNum);
			// maxJiaShangNum is reset at the start of each show call, so it keeps the largest
			// threshold of the current chapter.
			if (point > maxJiaShangNum)
			{
				maxJiaShangNum = point;
			}
			// Names use the array offset j, so buttons are Award_Btn_Point0, Award_Btn_Point3 and
			// so on. A later show finds them by these names and reuses them instead of
			// instantiating again.
			Transform transform = Award_Btns_tran.FindChild("Award_Btn_Point" + j);
			if (transform == null)
			{
				transform = ((GameObject)UnityEngine.Object.Instantiate(baosBtn)).transform;
			}
			transform.parent = Award_Btns_tran;
			transform.name = "Award_Btn_Point" + j;
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			// Every button starts hidden; UpdateShowBtn picks the one to show.
			transform.gameObject.SetActive(false);
			Z_BaoXiangBtn component = transform.GetComponent<Z_BaoXiangBtn>();
			// Init calls UpdateBtn, which reads portalID, zhang and havejiaShangNum from this
			// manager, so those fields must be set before this loop.
			component.Init(this, point, goodsID, goodsNum, btnIndex);
			baoxiang_btn_list.Add(component);
			btnIndex++;
		}
		UpdateShowBtn();
		refreshUI();
	}

	/// <summary>
	/// Shows exactly one button. The first claimable one wins; otherwise the first one neither
	/// claimable nor claimed; otherwise the last. Example: with thresholds 10/20/30, 15 points and
	/// 10 already claimed, the 20 button shows. With isNeedShowTip, that button's tip opens.
	/// </summary>
	public void UpdateShowBtn(bool isNeedShowTip = false)
	{
		Z_BaoXiangBtn z_BaoXiangBtn = null;
		foreach (Z_BaoXiangBtn baoxiang_btn in baoxiang_btn_list)
		{
			baoxiang_btn.gameObject.SetActive(false);
		}
		bool flag = false;
		foreach (Z_BaoXiangBtn baoxiang_btn2 in baoxiang_btn_list)
		{
			if (baoxiang_btn2.isCanGet)
			{
				baoxiang_btn2.gameObject.SetActive(true);
				z_BaoXiangBtn = baoxiang_btn2;
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			foreach (Z_BaoXiangBtn baoxiang_btn3 in baoxiang_btn_list)
			{
				if (!baoxiang_btn3.isCanGet && !baoxiang_btn3.isGetted)
				{
					baoxiang_btn3.gameObject.SetActive(true);
					z_BaoXiangBtn = baoxiang_btn3;
					flag = true;
					break;
				}
			}
		}
		if (!flag)
		{
			Z_BaoXiangBtn z_BaoXiangBtn2 = baoxiang_btn_list[baoxiang_btn_list.Count - 1];
			z_BaoXiangBtn2.gameObject.SetActive(true);
			z_BaoXiangBtn = z_BaoXiangBtn2;
			flag = true;
		}
		if (isNeedShowTip && z_BaoXiangBtn != null)
		{
			z_BaoXiangBtn.OnClick();
		}
	}

	private void refreshUI()
	{
		evaluateNum.gameObject.SetActive(true);
		title.SetActive(true);
		getAllPrompt.SetActive(false);
		// NGUI colour tags wrap the count; for example, 15 of 30 shows "15/30" in green.
		evaluateNum.text = "[00ff00]" + havejiaShangNum + "/" + maxJiaShangNum + "[-]";
		// Fill is the fraction reached, e.g. 15/30 = 0.5.
		jindu_bg02_sp.fillAmount = (float)havejiaShangNum / (float)maxJiaShangNum;
	}

	/// <summary>
	/// Repeated taps are ignored while a request is pending. A threshold above the current points
	/// only shows a tip and sends nothing.
	/// </summary>
	public void getAward(int getPointNum)
	{
		if (!isSendGetAwardRequest)
		{
			if (getPointNum > havejiaShangNum)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("pingjiabuzuqingzaijiezaili"), 0f, false);
				return;
			}
			C_WaiteControl.ShowDialog();
			isSendGetAwardRequest = true;
			NetworkManager.getInstants().getFubenEvaluateAward(portalID, zhang, getPointNum);
		}
	}

	/// <summary>
	/// A goods ID of -1 needs no bag space and returns true; any other ID asks the player's package
	/// whether the count fits.
	/// </summary>
	private bool checkPackageHasEnoughSpace(int getPointNum)
	{
		bool result = true;
		Z_Player_Manager z_Player_Manager = Z_Player_Manager.getInstants();
		int condition_kind = (int)awardGoods[getPointNum];
		int num = (int)awardNums[getPointNum];
		if (condition_kind != -1)
		{
			result = z_Player_Manager.getPlayer_PackageInfo().hasEnoughSpace(condition_kind, num, z_Player_Manager);
		}
		return result;
	}

	/// <summary>
	/// The zhang parameter shadows the field and is the one used for the reload below. Buttons are
	/// not refreshed here; that happens when isUpdateBaoxiangBtn is set.
	/// </summary>
	public void acceptServerResponse(int zhang, int getPoint, int awardNum)
	{
		isSendGetAwardRequest = false;
		// The placeholder "OOO" in the localized text is replaced by the awarded amount.
		string y_message = Z_Tools.ui_chars_get("wanchengpingjiahuodejinegndian").Replace("OOO", awardNum.ToString());
		Z_Tip_Manager.getInstants().StartTipLabel(y_message, 0f, false);
		ArrayList datas = new ArrayList();
		Sfs2X.Entities.Data.ISFSObject response = new Sfs2X.Entities.Data.SFSObject();
		Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), datas, response, 0, 0, 0, 0, awardNum, 0, true);
		alreadyGetPoints = JiaShangRecordControl.getInstance().getAlreadyGetAwardPointByPortalID(portalID, zhang);
		refreshUI();
	}

	private void Update()
	{
		if (isUpdateBaoxiangBtn)
		{
			// Button states are recomputed first so UpdateShowBtn chooses from current
			// isCanGet/isGetted values.
			foreach (Z_BaoXiangBtn baoxiang_btn in baoxiang_btn_list)
			{
				baoxiang_btn.UpdateBtn();
			}
			UpdateShowBtn(true);
			isUpdateBaoxiangBtn = false;
		}
	}
}
