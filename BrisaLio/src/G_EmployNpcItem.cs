/*
 * Shows one NPC candidate's name, score and diamond price, and asks for confirmation when a
 * selected row is changed. refreshData also records the manager and position, while
 * onlyRefreshData replaces just the shown entry. Both reset isSelect to false and hide employObj.
 */
using System;
using UnityEngine;

public class G_EmployNpcItem : MonoBehaviour
{
	public UILabel npcName;
	public UISprite npcIcon;
	public G_Number fightNum;
	public UILabel spendDiamondNum;
	public GameObject employObj;
	private G_EmployFriendManager employFriendManager;
	private PlayerApcPageInfo data;
	private int position;
	private bool isSelect;
	
	public void refreshData (G_EmployFriendManager employFriendManager, PlayerApcPageInfo data, int position)
	{
		this.employFriendManager = employFriendManager;
		this.data = data;
		this.position = position;

		isSelect = false;
		
		npcName.text = data.getName();
		fightNum.refreshShow(data.getTotalScore());
		spendDiamondNum.text = "X" + data.getNeedMoney();
		
		employObj.SetActive(isSelect);
	}

	public void onlyRefreshData(PlayerApcPageInfo data)
	{
		this.data = data;

		isSelect = false;
		
		npcName.text = data.getName();
		fightNum.refreshShow(data.getTotalScore());
		spendDiamondNum.text = "X" + data.getNeedMoney();

		employObj.SetActive(isSelect);
	}
	
	/// <summary>
	/// Runs when the affirm dialog is confirmed; it only applies the current isSelect to employObj
	/// again.
	/// </summary>
	private void executeChangeRequst ()
	{
		OnClick();
	}
	
	private void OnClick ()
	{
		employObj.SetActive(isSelect);
	}
	
	public void changeNpcBtnHandler ()
	{
		if (isSelect)
		{
			C_AffirmManager.ShowAffirm (Z_Tools.ui_chars_get("yiguyongshifougenghuan"), new System.Action (executeChangeRequst), null, string.Empty, string.Empty, true);
		}
		else
		{
			
		}
	}
}
