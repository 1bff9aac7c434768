/*
 * Drives the character-select screen. It fills three role slots from the stored account list for
 * the chosen zone, picks one as current, shows that role's 3D model and slides the create, start
 * and delete buttons into place. refreshPlayerInfo rebuilds everything through initPlayerItem,
 * slot clicks change the selection in place, and deletion runs through a confirm prompt, a server
 * request and then onDelectPlayerHandler. currentPlayer, prvePlayer and pendingPrvePlayer carry
 * the selection between clicks and the delayed model swap. Each selection also writes the role's
 * u_id into PlayerDevID and its slot number into mainMenu.currentIndex.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// 主界面二级UI--选人界面的设置
/// </summary>
public class G_SelectMenuManager : MonoBehaviour {

	private const float showButtonPX = -110f;
	private const float showButtonPY = 45f;
	private const float hidePX = 100000f;
	private const float hidePY = 100000f;
	
	/// <summary>
	/// 选人的高亮位置
	/// </summary>
	public Transform selectHighLight;
	
	public GameObject m_createobj;
	public GameObject m_startobj;
	public GameObject m_deleteobj;//删除按钮
	
	/// <summary>
	/// Duration in seconds of every button slide in changeBtnShow and hide.
	/// </summary>
	private float m_movetime = 0.8f;//按钮移动时间



	/// <summary>
	/// The three role slots; each slot's number matches the postion value of the role placed in it.
	/// </summary>
	public G_PlayerItemManager player1;
	public G_PlayerItemManager player2;
	public G_PlayerItemManager player3;

	/// <summary>
	/// Switched on by refreshPlayerInfo and off by hide.
	/// </summary>
	public GameObject shenchu_gos;

	[HideInInspector]
	public G_PlayerItemManager currentPlayer;
	/// <summary>
	/// prvePlayer is the slot selected before the latest click, and changeShowModel compares it
	/// with currentPlayer; pendingPrvePlayer is the slot whose model the next delayed swap hides.
	/// </summary>
	private G_PlayerItemManager prvePlayer;
	private G_PlayerItemManager pendingPrvePlayer;

    public MainMenuManager mainMenu;

	void Start() {
		hideHighLight();
	}
	
	
	/// <summary>
	/// Rebuilds the slots from scratch: all three are cleared and deselected first, so a slot with
	/// no matching role stays empty. With no zone it stops right after clearing, leaving the
	/// buttons and currentIndex as they were. Roles are placed by postion 1 to 3, other positions
	/// are ignored, and if two roles share a position the later one wins.
	/// </summary>
	private void initPlayerItem(bool isChangeModel = true) {
		currentPlayer = null;
		player1.setSmallPlayerInfo(null);
		player2.setSmallPlayerInfo(null);
		player3.setSmallPlayerInfo(null);
		player1.changeSelectState(false);
		player2.changeSelectState(false);
		player3.changeSelectState(false);
		if (PlayerDevID.getInstants().zone == null)
		{
			return;
		}
		ArrayList playerList;
		// A zone with no stored account is treated as having no roles.
		if(PlayerAccountList.GetInstance().getPlayerAccountById(PlayerDevID.getInstants().zone.getId()) == null)
		{
			playerList = new ArrayList();
		}
		else
		{
		   playerList = PlayerAccountList.GetInstance().getPlayerAccountById(PlayerDevID.getInstants().zone.getId()).getPlayerList();
		}
		foreach (AccSmallPlayerInfo item in playerList) {
			if (item.postion == 1) {
				player1.setSmallPlayerInfo(item);
			} else if (item.postion == 2) {
				player2.setSmallPlayerInfo(item);
			} else if (item.postion == 3) {
				player3.setSmallPlayerInfo(item);
			}
		}
		//1.优先选择最近登陆玩家	
		int hisPos = G_PlayerPrefsHandler.getInstance().getHistoryPostionForZoneId(PlayerDevID.getInstants().zone.getId());
		// The slot last logged into for this zone is preferred, with -1 meaning none is recorded;
		// a recorded slot that is now empty is skipped. Example: history 2 with slot 2 empty and
		// slots 1 and 3 filled falls through to the ordered check below, which selects slot 1.
		if (hisPos != -1)
		{
			switch (hisPos) 
			{
			   case 1:
				   if (player1.getSmallPlayerInfo() != null)
				   {
					    currentPlayer = player1;
					    showHightLight(player1.transform.position);
				   }
					break;
			   case 2:
					if (player2.getSmallPlayerInfo() != null)
				    {
						currentPlayer = player2;
						showHightLight(player2.transform.position);
					}
					break;
			   case 3:
					if (player3.getSmallPlayerInfo() != null)
					{
						currentPlayer = player3;
						showHightLight(player3.transform.position);
					}
					break;
			}
		}
		
		//2.当上一个应该显示的人物没有时优先顺序展示
		if (null == currentPlayer) {
			if (player1.getSmallPlayerInfo() != null) {
				currentPlayer = player1;
				showHightLight(player1.transform.position);
			} else if (player2.getSmallPlayerInfo() != null) {
				currentPlayer = player2;
				showHightLight(player2.transform.position);
			} else if (player3.getSmallPlayerInfo() != null) {
				currentPlayer = player3;
				showHightLight(player3.transform.position);
			}
		}
		
		
		if (null != currentPlayer) {
			currentPlayer.changeSelectState(true);
			PlayerDevID.getInstants().u_id = currentPlayer.getSmallPlayerInfo().u_id;
			// prvePlayer is cleared so that changeShowModel sees a change and always swaps in the
			// selected role's model.
			prvePlayer = null;
			if (isChangeModel) {
				changeShowModel();
			}
		}
		
		// With at least one role, the start and delete buttons come in and currentIndex takes the
		// selected slot's position; with none, only the create button shows and currentIndex
		// resets to 1.
		if (0 < playerList.Count) {
			changeBtnShow(true);
			mainMenu.currentIndex = currentPlayer.getSmallPlayerInfo().postion;
		} else {
			changeBtnShow(false);
			mainMenu.currentIndex = 1;
		}
	}
	
	//改变创建开始删除按钮状态
	private void changeBtnShow(bool isHavePlayer) {
		// Only local x changes and y and z are kept, each slide running m_movetime seconds from
		// the current position. With roles, create goes to 500 and start and delete go to 0;
		// without roles, create goes to 0, start to 500 and delete to -500.
		if (isHavePlayer) {
			//显示开始删除
			//创建按钮为 >300
			//开始和删除为 =0                                                                                                                         
			Z_Tools.playPositionAnim(m_createobj, m_movetime, m_createobj.transform.localPosition, 
			                       new Vector3(500, m_createobj.transform.localPosition.y, m_createobj.transform.localPosition.z));
			Z_Tools.playPositionAnim(m_startobj, m_movetime, m_startobj.transform.localPosition, 
			                       new Vector3(0, m_startobj.transform.localPosition.y, m_startobj.transform.localPosition.z));
			 Z_Tools.playPositionAnim(m_deleteobj, m_movetime, m_deleteobj.transform.localPosition, 
			      new Vector3(0, m_deleteobj.transform.localPosition.y, m_deleteobj.transform.localPosition.z));
		} else {
			//没有人物  创建按钮在0 删除，开始按钮移出
			Z_Tools.playPositionAnim(m_createobj, m_movetime, m_createobj.transform.localPosition, 
			                       new Vector3(0, m_createobj.transform.localPosition.y, m_createobj.transform.localPosition.z));
			Z_Tools.playPositionAnim(m_startobj, m_movetime, m_startobj.transform.localPosition, 
			                       new Vector3(500, m_startobj.transform.localPosition.y, m_startobj.transform.localPosition.z));
			Z_Tools.playPositionAnim(m_deleteobj, m_movetime, m_deleteobj.transform.localPosition, 
			                       new Vector3(- 500, m_deleteobj.transform.localPosition.y, m_deleteobj.transform.localPosition.z));
		}
    }
	
	private void changeButtonSelectState(bool isSelect,G_PlayerItemManager player) {
     	
	}
	
	/// <summary>
	/// Debounces the 3D model swap: each call restarts a 0.1 second timer, and only the first call
	/// of a burst records which model to hide. Example: clicking slot A, then B, then C within 0.1
	/// seconds while A's model is shown keeps pendingPrvePlayer at A, so the single handler run
	/// hides A and shows C. Expects currentPlayer to be non-null, and does nothing when the same
	/// slot is chosen again.
	/// </summary>
	private void changeShowModel() {
		if (!currentPlayer.Equals(prvePlayer)) {
			if (!IsInvoking("changeShowModelHandler")) {
				pendingPrvePlayer = prvePlayer;
			}
			CancelInvoke("changeShowModelHandler");
			// The two effects start at once, ahead of the delayed swap.
			mainMenu.effectAnim1.show();
			mainMenu.effectAnim2.show() ;
			Invoke("changeShowModelHandler", 0.1f);
		}
	}
	/// <summary>
	/// Hides before showing so that the shown model's drag target is set last; in the reverse
	/// order, hiding the old model would null out choseDrag's target. If both roles share a type,
	/// the same model is hidden and then dressed again for the new role.
	/// </summary>
	private void changeShowModelHandler() {
		if (null != pendingPrvePlayer) {
			changeModelState(pendingPrvePlayer.getSmallPlayerInfo().type, false);
		}
		changeModelState(currentPlayer.getSmallPlayerInfo().type, true);
	}
	
	//切换3D人物显示
	private void changeModelState(int type, bool isCreateNew) {
		switch (type) {
		case 2:
			if (isCreateNew) {
				mainMenu.choseDrag.Target_Transform = mainMenu.mainXSS.transform;
				mainMenu.choseDrag.setRotation(new Vector3(0,180,0));
				mainMenu.mainXSS.InitMainMenuClothes(type, currentPlayer.getSmallPlayerInfo().equipList, currentPlayer.getSmallPlayerInfo().zhuanzhiNum);
				Z_Player_ShowEff m_EffectCom = mainMenu.mainXSS.GetComponent<Z_Player_ShowEff>();
				Z_Collider_Manager m_ColliderCom = mainMenu.mainXSS.GetComponent<Z_Collider_Manager>();

				int jingjieLv =  currentPlayer.getSmallPlayerInfo().jingjieLv;
                int plusLv = currentPlayer.getSmallPlayerInfo().plusLv;

                 m_EffectCom.Init(jingjieLv, plusLv, m_ColliderCom, false,true);

			} else {
				mainMenu.choseDrag.Target_Transform = null;
			}
			mainMenu.ShowXSS(isCreateNew);
			break;
		case 1:
			if (isCreateNew) {
				mainMenu.choseDrag.Target_Transform = mainMenu.mainCK.transform;
				mainMenu.choseDrag.setRotation(new Vector3(0,180,0));
				mainMenu.mainCK.InitMainMenuClothes(type, currentPlayer.getSmallPlayerInfo().equipList, currentPlayer.getSmallPlayerInfo().zhuanzhiNum);
				Z_Player_ShowEff m_EffectCom = mainMenu.mainCK.GetComponent<Z_Player_ShowEff>();
				Z_Collider_Manager m_ColliderCom = mainMenu.mainCK.GetComponent<Z_Collider_Manager>();

				int jingjieLv =  currentPlayer.getSmallPlayerInfo().jingjieLv;
                int plusLv = currentPlayer.getSmallPlayerInfo().plusLv;

                m_EffectCom.Init(jingjieLv, plusLv, m_ColliderCom, false,true);

			} else {
				mainMenu.choseDrag.Target_Transform = null;
			}
			mainMenu.ShowCK(isCreateNew);
			break;
		case 3:
			if (isCreateNew) {
				mainMenu.choseDrag.Target_Transform = mainMenu.mainWD.transform;
				mainMenu.choseDrag.setRotation(new Vector3(0,180,0));
				mainMenu.mainWD.InitMainMenuClothes(type, currentPlayer.getSmallPlayerInfo().equipList, currentPlayer.getSmallPlayerInfo().zhuanzhiNum);
				Z_Player_ShowEff m_EffectCom = mainMenu.mainWD.GetComponent<Z_Player_ShowEff>();
				Z_Collider_Manager m_ColliderCom = mainMenu.mainWD.GetComponent<Z_Collider_Manager>();

				int jingjieLv =  currentPlayer.getSmallPlayerInfo().jingjieLv;
                int plusLv = currentPlayer.getSmallPlayerInfo().plusLv;

                m_EffectCom.Init(jingjieLv, plusLv, m_ColliderCom, false,true);
			} else {
				mainMenu.choseDrag.Target_Transform = null;
			}
			// Type 3 toggles the model object directly rather than through a MainMenuManager show
			// call.
			mainMenu.mainWD.gameObject.SetActive( isCreateNew);
			break;
		case 4:
			if (isCreateNew) {
				mainMenu.choseDrag.Target_Transform = mainMenu.mainMX.transform;
				mainMenu.choseDrag.setRotation(new Vector3(0,180,0));
				mainMenu.mainMX.InitMainMenuClothes(type, currentPlayer.getSmallPlayerInfo().equipList, currentPlayer.getSmallPlayerInfo().zhuanzhiNum);
				
				Z_Player_ShowEff m_EffectCom = mainMenu.mainMX.GetComponent<Z_Player_ShowEff>();
				Z_Collider_Manager m_ColliderCom = mainMenu.mainMX.GetComponent<Z_Collider_Manager>();

				int jingjieLv =  currentPlayer.getSmallPlayerInfo().jingjieLv;
                int plusLv = currentPlayer.getSmallPlayerInfo().plusLv;

                m_EffectCom.Init(jingjieLv, plusLv, m_ColliderCom, false,true);
			} else {
				mainMenu.choseDrag.Target_Transform = null;
			}
			mainMenu.ShowMX(isCreateNew);
			break;
		}
	}
	
	/// <summary>
	/// Returns the first empty slot among 1 and 2, and otherwise 3 without checking slot 3.
	/// Example: slot 1 filled and slot 2 empty gives 2.
	/// </summary>
	private int getCurrentPosition() {
		if (player1.getSmallPlayerInfo() == null) {
			return 1;
		}
		if (player2.getSmallPlayerInfo() == null) {
			return 2;
		}
		return 3;
	}
	
	//人物头像选择
	private void onPlayerItem1Click() {
		// An empty slot opens role creation aimed at the first empty slot rather than the one
		// clicked, so clicking slot 3 while slot 2 is empty sets currentIndex to 2. A filled slot
		// becomes current, and the old slot is stored in prvePlayer before changeShowModel
		// compares the two.
		if (player1.getSmallPlayerInfo() == null) {
			mainMenu.currentIndex =getCurrentPosition();
			mainMenu.showCreatePlayer();
		} else {
			mainMenu.currentIndex = 1;
			if (null != currentPlayer) {
				currentPlayer.changeSelectState(false);
			}
			prvePlayer = currentPlayer;
			currentPlayer = player1;
			changeShowModel();
			currentPlayer.changeSelectState(true);
			showHightLight(player1.transform.position);
			changeBtnShow(true);
            PlayerDevID.getInstants().u_id = currentPlayer.getSmallPlayerInfo().u_id;
		}
	}
	
	/// <summary>
	/// Same flow as onPlayerItem1Click, for slot 2.
	/// </summary>
	private void onPlayerItem2Click() {
		if (player2.getSmallPlayerInfo() == null) {
			mainMenu.currentIndex = getCurrentPosition();
			mainMenu.showCreatePlayer();
		} else {
			mainMenu.currentIndex = 2;
			if (null != currentPlayer) {
				currentPlayer.changeSelectState(false);
			}
			prvePlayer = currentPlayer;
			currentPlayer = player2;
			changeShowModel();
			currentPlayer.changeSelectState(true);
			showHightLight(player2.transform.position);
			changeBtnShow(true);
            PlayerDevID.getInstants().u_id = currentPlayer.getSmallPlayerInfo().u_id;
		}
	}
	
	/// <summary>
	/// Same flow as onPlayerItem1Click, for slot 3.
	/// </summary>
	private void onPlayerItem3Click () {
		if (player3.getSmallPlayerInfo() == null) {
			mainMenu.currentIndex = getCurrentPosition();
			mainMenu.showCreatePlayer();
		} else {
			mainMenu.currentIndex = 3;
			if (null != currentPlayer) {
				currentPlayer.changeSelectState(false);
			}
			prvePlayer = currentPlayer;
			currentPlayer = player3;
			changeShowModel();
			currentPlayer.changeSelectState(true);
			showHightLight(player3.transform.position);
			changeBtnShow(true);
            PlayerDevID.getInstants().u_id = currentPlayer.getSmallPlayerInfo().u_id;
		}
	}

	private void onCreatePlayerButtonClick() {
		mainMenu.showCreatePlayer();
	}
	
	/// <summary>
	/// Asks for confirmation first; executeDeletePlayer is passed as the prompt's callback.
	/// </summary>
	private void onDeletePlayerButtonClick() {
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tishi_deletePlayer"), executeDeletePlayer);

	}
	
	/// <summary>
	/// Sends the delete request for the selected role's u_id, slot mainMenu.currentIndex and zone,
	/// and shows the wait dialog that onDelectPlayerHandler hides when the result comes back.
	/// </summary>
	private void executeDeletePlayer() {
        LoginZoneManager.getInstants().deletePlayer(PlayerDevID.getInstants().u_id, PlayerDevID.getInstants().DevID, mainMenu.currentIndex, PlayerDevID.getInstants().zone.getId());
        C_WaiteControl.ShowDialog();
        
	}
	
	/// <summary>
	/// A result of -1 clears the role's stored prefs, removes it from the zone's account list,
	/// updates the server panel's role count when that panel exists, hides the role's model and
	/// rebuilds the slots. Any other value shows the tishi_deleteFail prompt.
	/// </summary>
	public void onDelectPlayerHandler(int result) {
		C_WaiteControl.HideDialog();
		if (result == -1) {

            G_PlayerPrefsHandler.getInstance().deleteJieSuoInfo(PlayerDevID.getInstants().u_id);
            G_PlayerPrefsHandler.getInstance().clearAlreadyPromptOpenForUID(PlayerDevID.getInstants().u_id);
            G_PlayerPrefsHandler.getInstance().clearAlreadyZhenHunPromptForUID(PlayerDevID.getInstants().u_id);

			 PlayerAccountList.GetInstance().removePlayerAccountByIDAndPlayerInfo(PlayerDevID.getInstants().zone.getId(), currentPlayer.getSmallPlayerInfo());
			 if (null != G_ServerPanelManager.instance) {
				 G_ServerPanelManager.instance.updateRoleNum(PlayerDevID.getInstants().zone.getId());
			 }
			// The model is hidden while currentPlayer still holds the removed role.
			// refreshPlayerInfo clears currentPlayer and prvePlayer, so the delayed swap it
			// triggers would not hide this model.
			changeModelState(currentPlayer.getSmallPlayerInfo().type, false);
			refreshPlayerInfo();
		}else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tishi_deleteFail"),okHandler);
		}
	}

	private void okHandler()
	{
		// Callback given to the failure prompt; it turns actor control back on.
		Const.setGameActorControl(true);
	}
	
	//刷新之前的数据，此行为会刷新人物列表
	public void refreshPlayerInfo(bool isChangeModel = true) {
		// With isChangeModel false, the slots and selection are rebuilt without swapping the 3D
		// model.
		hideHighLight();
		initPlayerItem(isChangeModel);
		shenchu_gos.SetActive(true);
	}
	public void hideHighLight() 
    {
	}
	
	public void showHightLight(Vector3 position) {
	}
	
	//执行人物选择界面的出隐藏
	public void hide() {
		// Slides create and start to x 500 and delete to -500, the same spots changeBtnShow uses
		// for hidden buttons. It also turns shenchu_gos off until the next refreshPlayerInfo.
		Z_Tools.playPositionAnim(m_createobj, m_movetime, m_createobj.transform.localPosition, 
		                         new Vector3(500, m_createobj.transform.localPosition.y, m_createobj.transform.localPosition.z));
		Z_Tools.playPositionAnim(m_startobj, m_movetime, m_startobj.transform.localPosition, 
		                         new Vector3(500, m_startobj.transform.localPosition.y, m_startobj.transform.localPosition.z));
		Z_Tools.playPositionAnim(m_deleteobj, m_movetime, m_deleteobj.transform.localPosition, 
		                         new Vector3(- 500, m_deleteobj.transform.localPosition.y, m_deleteobj.transform.localPosition.z));
		shenchu_gos.SetActive(false);
	}

	public bool CheckOneClick() {
		// When all three slots are empty, this runs the slot 1 click, which opens role creation
		// with currentIndex 1, and returns true. Otherwise it does nothing and returns false.
		if(player1.getSmallPlayerInfo() == null && player2.getSmallPlayerInfo() == null && player3.getSmallPlayerInfo() == null) {
			onPlayerItem1Click();
			return true;
		}
		return false;
	}
	

	/// <summary>
	/// Starts the QuickSDK login and records in Z_Tools.hasCallLoginMethod that it was called.
	/// </summary>
	void CallQuickSdkLogin() {
		quicksdk.QuickSDK.getInstance().login();
		Z_Tools.hasCallLoginMethod = true;
		Debug.Log("=====call quick login======");
	}
}
