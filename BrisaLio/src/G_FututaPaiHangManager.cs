/*
 * Drives the paged tower ranking screen. Start builds a pool of ten hidden rows under the drag
 * panel. Server replies arrive through updateMyData, which sets the personal row and the total
 * page count, and updateRankDataForPageNum, which fills the rows and the pull hints. Update
 * watches the drag panel's y: pulling past either bound after the finger lifts requests the
 * previous or next page, and isChangePage blocks repeat requests until the new page is drawn.
 * Requests are keyed by tower type plus difficulty.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

//富土塔等级排行
public class G_FututaPaiHangManager : MonoBehaviour
{
	public UILabel icon_panel_title_label;
	public UISprite icon_panel_title_fix;

	public GameObject itemPrefab;

	public GameObject promptPanel;
	public GameObject promptPanelBody;

	public UIDraggablePanel dragPanel;
	public G_FututaPaiHangItem myInfo;

	//难度切换按钮
	public UISprite puTongBtnBg;
	public GameObject puTongBtnLabel;
	public UISprite kunNanBtnBg;
	public GameObject kunNanBtnLabel;
	
	//上拉或下拉提示
	public UILabel labelPullDown;
	public UILabel labelPullUp;
	public UIScrollBar scroll_bar;
	public UISlider slider;
	
	//每个item位置的x，z坐标
	private float itemPosX = 0.0f;
	private float itemPosZ = 0.0f;
	//富土塔等级排行条目的预设位置
	private float itemPosYForOne = 64.0f;
	private float itemPosYForOther = 104.0f;
	/// <summary>
	/// Row y is 64 plus the index times -70, so row 0 sits at 64 and row 2 at -76.
	/// </summary>
	private float incrementY = -70.0f;
	//总排行页数
	private int currentTotalPageNum = 0;
	//当前排行页号
	private int currentPageNum = 0;
	//当前显示的排行榜的类型，上层塔、下层塔
	private int currentFututaType = 0;
	//当前显示的排行榜的难度，普通、困难
	private int currentDifficulty = 0;

	//icon文字
	private string textZhuQue = "icon_zhuQue";
	private string textXuanWu = "icon_xuanWu";
	private string textBaiHu = "icon_baihu";

	//普通按钮背景
	private string btnNormalSpriteName = "com_bg_red02";
	//选中按钮背景
	private string btnSelectSpriteName = "com_bg_red01";

	//普通按钮上文字的位置
	private Vector3 btnLabelNormalPos = new Vector3(0.0f, -8.0f, 0.0f);
	//选中按钮上文字的位置
	private Vector3 btnLabelSelectPos = new Vector3(0.0f, -6.0f, 0.0f);


	//滚动界面，上拉的边界位置
	private float upBonderValue = 183.5f;
	//滚动界面，下拉的边界位置，第一页时为611.5f，大于第一页时为582.5f
	private float downBonderValueForOne = 611.5f;
	/// <summary>
	/// Lower bound past which a pull asks for the next page. Page 1 uses 611.5 and later pages use
	/// 582.5; refreshCurrentShowList chooses between them.
	/// </summary>
	private float downBonderValueForOther = 582.5f;
	private float currentDownBonderY;
	/// <summary>
	/// Raised by changeToPage and cleared when the new page is drawn, so one overscroll sends one
	/// request.
	/// </summary>
	private bool isChangePage = false;
	private bool isShow = false;
	[HideInInspector]
	public bool needPlayAnim = false;

	//记录当前排行信息UI
	private List<G_FututaPaiHangItem> itemObjList = new List<G_FututaPaiHangItem>();
	private string myUID = string.Empty;


	private Transform dragTransform;



	//提示信息
	private string pullDownStr = string.Empty;
	private string pullUpStr = string.Empty;

	private G_FututaPaiHangItem currentItem;


	void Start()
	{
		myUID = Z_Player_Manager.getInstants().getU_id();

		itemObjList.Clear();
		for(int i = 0; i < 10; i ++)
		{
			GameObject obj = Instantiate(itemPrefab) as GameObject;
			obj.transform.parent = dragPanel.transform;
			obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			obj.SetActive(false);
			G_FututaPaiHangItem item = obj.GetComponent<G_FututaPaiHangItem>();
			itemObjList.Add(item);
		}

		dragTransform = dragPanel.transform;
	}

	public void show()
	{
		dragPanel.gameObject.SetActive(true);
		promptPanel.SetActive(false);
		
		// Uses the same position and clip area as hide and refreshCurrentShowList, so the list
		// always starts scrolled to the top.
		dragPanel.transform.localPosition = new Vector3(0.0f, 218.5f, -10.0f);
		dragPanel.panel.clipRange = new Vector4(0.0f, -16.0f, 720.0f, 267.0f);

		isShow = true;
	}
	
	public void hide()
	{
		isShow = false;
		dragPanel.gameObject.SetActive(false);
		promptPanel.SetActive(false);
		
		dragPanel.transform.localPosition = new Vector3(0.0f, 218.5f, -10.0f);
		dragPanel.panel.clipRange = new Vector4(0.0f, -16.0f, 720.0f, 267.0f);

		// Stops any running spring so it no longer moves the panel.
		SpringPanel spring = dragPanel.GetComponent<SpringPanel>();
		if(null != spring)
		{
			spring.enabled = false;
		}
	}

	void Update()
	{
		if(!isShow)return;
		// Below upBonderValue the list is pulled down: the hint is shown, and once no finger
		// touches the screen and a previous page exists, that page is requested.
		if(dragTransform.localPosition.y < upBonderValue)
		{
			if(!labelPullDown.gameObject.activeInHierarchy)
			{
				labelPullDown.gameObject.SetActive(true);
				labelPullDown.text = pullDownStr;
			}
			if(!isChangePage && currentPageNum > 1 && Input.touchCount == 0)//拖动完成到上一页
			{
				changeToPage(currentPageNum - 1);
			}
		}
		else if(dragTransform.localPosition.y > currentDownBonderY)
		{
			if(!labelPullUp.gameObject.activeInHierarchy)
			{
				labelPullUp.gameObject.SetActive(true);
				labelPullUp.text = pullUpStr;
			}
			if(!isChangePage && currentPageNum < currentTotalPageNum && Input.touchCount == 0)//拖动完成到下一页
			{
				changeToPage(currentPageNum + 1);
			}
		}
		else
		{//在当前页拖动
			if(labelPullDown.gameObject.activeInHierarchy)
			{
				labelPullDown.gameObject.SetActive(false);
			}
			if(labelPullUp.gameObject.activeInHierarchy)
			{
				labelPullUp.gameObject.SetActive(false);
			}
		}
		
		// Copies the scroll bar value onto the slider; OnSliderChange copies it the other way.
		if(slider.sliderValue != scroll_bar.scrollValue)
		{
			slider.sliderValue = scroll_bar.scrollValue;
		}
	}

	private void changeToPage(int pageNum)
	{//切换至上一页或下一页
		isChangePage = true;
		currentPageNum = pageNum;
		C_WaiteControl.ShowDialog();
		// The request key is type plus difficulty; for example, type 20 with difficulty 2 sends
		// 22.
		NetworkManager.getInstants().getFututaRankForPageNum(currentFututaType + currentDifficulty, pageNum);
	}

	public void changeFututa(int type, int difficulty)
	{//切换不同排行
		currentFututaType = type;
		currentDifficulty = difficulty;
		
		needPlayAnim = true;

		// Types 10, 20 and 30 each set their tower title text and icon. This method sends no
		// request; it only updates titles and buttons.
		if(type == 10)
		{
			icon_panel_title_label.text = Z_Tools.ui_chars_get("titlewzzhuqueta");
			icon_panel_title_fix.spriteName = textZhuQue;
		}
		else if(type == 20)
		{
			icon_panel_title_label.text = Z_Tools.ui_chars_get("titlewzxuanwuta");
			icon_panel_title_fix.spriteName = textXuanWu;
		}
		else if(type == 30)
		{
			icon_panel_title_label.text = Z_Tools.ui_chars_get("titlewzbaihuta");
			icon_panel_title_fix.spriteName = textBaiHu;
		}
		icon_panel_title_label.text += " " + Z_Tools.ui_chars_get("titlewzyingxiongbang");

		refreshDifficultyBtn(currentDifficulty);
	}

	public void updateMyData(FututaRank mydata, int totalPageNum)
	{//更新个人的排行数据
		if(mydata == null)
		{
			myInfo.showZanWu();
		}
		else
		{
			myInfo.showMyInfo(mydata);
		}
		// refreshCurrentShowList compares the current page with this count to choose the last-page
		// hint.
		currentTotalPageNum = totalPageNum;
	}

	public void updateRankDataForPageNum(int pageNum, List<FututaRank> rankList)
	{
		currentPageNum = pageNum;
		refreshCurrentShowList(rankList);
	}

	private void refreshCurrentShowList(List<FututaRank> showList)
	{//刷新显示的数据，showList为长度（10）的列表
		// Expects at most ten entries, the pool size built in Start. Any running spring is stopped
		// and the panel reset before the rows are filled.
		SpringPanel spring = dragPanel.GetComponent<SpringPanel>();
		if(null != spring)
		{
			spring.enabled = false;
		}

		dragPanel.transform.localPosition = new Vector3(0.0f, 218.5f, -10.0f);
		dragPanel.panel.clipRange = new Vector4(0.0f, -16.0f, 720.0f, 267.0f);


		int length = showList.Count;
		for(int i = 0; i < length; i ++)
		{
			G_FututaPaiHangItem item = itemObjList[i];
			item.gameObject.SetActive(true);

			item.refreshData(showList[i], dragPanel);
			item.transform.localPosition = new Vector3(itemPosX, itemPosYForOne + i * incrementY, itemPosZ);
			
			// The first row starts highlighted.
			item.changeSelectState(i == 0);
		}
		for(int j = length; j < itemObjList.Count; j ++)
		{
			itemObjList[j].gameObject.SetActive(false);
		}


		currentDownBonderY = downBonderValueForOther;
		pullDownStr = Z_Tools.ui_chars_get("xiahuashuaxinshangyiye");
		pullUpStr = Z_Tools.ui_chars_get("shanghuashuaxinxiayiye");
		if(currentPageNum == 1)
		{
			pullDownStr = Z_Tools.ui_chars_get("dangqianyishidiyiye");
			currentDownBonderY = downBonderValueForOne;
		}
		// On the last page, the pull-up hint says there is no next page.
		if(currentTotalPageNum == currentPageNum)
		{
			pullUpStr = Z_Tools.ui_chars_get("dangqianyishizuihouyiye");
		}

		isChangePage = false;

		// The slider appears only when more than three rows are shown.
		slider.gameObject.SetActive(length > 3);

	}

	private void refreshDifficultyBtn(int difficulty)
	{//刷新难度按钮的状态显示
		// Difficulty 1 gives the normal button the selected background and raised label; any other
		// value highlights the hard button instead.
		if(difficulty == 1)
		{
			puTongBtnBg.spriteName = btnSelectSpriteName;
			puTongBtnLabel.transform.localPosition = btnLabelSelectPos;
			kunNanBtnBg.spriteName = btnNormalSpriteName;
			kunNanBtnLabel.transform.localPosition = btnLabelNormalPos;
		}
		else
		{
			puTongBtnBg.spriteName = btnNormalSpriteName;
			puTongBtnLabel.transform.localPosition = btnLabelNormalPos;
			kunNanBtnBg.spriteName = btnSelectSpriteName;
			kunNanBtnLabel.transform.localPosition = btnLabelSelectPos;
		}
	}

	public void showPromt(G_FututaPaiHangItem item, float y)
	{
		promptPanel.SetActive(true);
		if(null != currentItem)
		{
			currentItem.changeSelectState(false);
		}
		currentItem = item;
		currentItem.changeSelectState(true);

		Vector3 pos = promptPanelBody.transform.localPosition;
		// Places the prompt body 30 units above the clicked row, then scales it in from zero over
		// half a second.
		promptPanelBody.transform.localPosition = new Vector3(pos.x, y + 30.0f, pos.z);

		Z_Tools.playScaleAnim(promptPanelBody, 0.5f, Vector3.zero, Vector3.one, 0);
	}

	public int getDifficulty(){
		return currentDifficulty;
	}

	private void changeDifficultyHandler(){
		// Changing difficulty always restarts at page 1.
		currentPageNum = 1;
		C_WaiteControl.ShowDialog();
		NetworkManager.getInstants().getFututaRankForPageNum(currentFututaType + currentDifficulty, currentPageNum);
		refreshDifficultyBtn(currentDifficulty);
	}

	//按钮回调
	//拖动滚动条
	public void OnSliderChange()
	{
		scroll_bar.scrollValue = slider.sliderValue;
	}

	//难度：普通
	public void clickPuTongBtn(){
		if(currentDifficulty != 1)
		{
			currentDifficulty = 1;
			changeDifficultyHandler();
		}
	}
	//难度：困难
	public void clickKunNanBtn(){
		if(currentDifficulty != 2)
		{
			currentDifficulty = 2;
			changeDifficultyHandler();
		}
	}

	//查看玩家信息
	public void onClickShowInfoBtn(){
		promptPanel.SetActive(false);
		// Passes the row's user id and name to the team panel through static fields, and sets the
		// flags that make it show another player's details.
		C_TeamPanelManager.g_waibuuserid = currentItem.getData().getU_id();
		C_TeamPanelManager.g_waibuusername = currentItem.getData().getName();

		C_TeamPanelManager.g_waibudeatiluser = true;
		C_TeamPanelManager.MyRole_no_ActorControl = true;
	}
	//好友申请
	public void onClickApplyFriendBtn(){
		// A friend request to yourself is skipped, and the prompt stays open.
		if(!myUID.Equals(currentItem.getData().getU_id()))
		{
			promptPanel.SetActive(false);
			Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(currentItem.getData().getU_id());
		}
	}

	public void onClickPromptBtn(){
		promptPanel.SetActive(false);
	}
}
