/*
 * Fills one row of the tower ranking list. refreshData shows either the large top-three panel or
 * the numbered panel, sizes the player panel to match, and writes level, layer, name and finish
 * time. It then builds the title badge from one to three sprites. showMyInfo does the same for the
 * player's own row but clears data, so OnClick does nothing there. Clicking a list row passes the
 * row and its y position to the ranking manager, which opens the prompt and moves the highlight
 * with changeSelectState.
 */
using UnityEngine;
//富土塔等级排行
/// <summary>
/// description:富土塔排行信息
/// </summary>
public class G_FututaPaiHangItem : MonoBehaviour
{
	//dragPanel
	public UIDragPanelContents dragContents;

	//排行：前三名的面板
	public GameObject specialPanel;
	//背板:前三名左右
	public UISprite specialBgLeft;
	public UISprite specialBgRight;
	//背板上的图标
	public UISprite icon_paiMing;
	//排名大于3名时的面板：背景，文字
	public GameObject normalPanel;
	//显示排名数字的文本
	public UILabel label_paiHang;

	//玩家信息面板
	public Transform playerInfoPanel;
	//头像
	public UISprite icon_player;
	//等级
	public UILabel label_playerLevel;
	//层数
	public UILabel label_tire;
	//名字
	public UILabel label_playerName;
	//通关时间
	public UILabel label_playerFinishTime;

	//选中框
	public GameObject specialSelect;
	public GameObject normalSelect;


	//成就
	public GameObject achievementTitlePanel;
	//任务1-5
	public UISprite icon_title_1_5;
	//任务6
	public GameObject icon_title_6;
	//需要拼接显示的头衔:
	//任务7-11 亲密头衔的数字部分图片，12-16 亲密头衔的修饰用图片
	public GameObject icon_title_fix;
	public UISprite icon_title_suffix1;
	public UISprite icon_title_suffix2;


	public GameObject myPaiHangPanel;
	public GameObject label_zanWu;


	//排行信息数据
	private FututaRank data;

	//玩家信息面板的预设位置
	private Vector3 normalPlayerPanelPos = new Vector3(-165.0f, -1.0f, 0.0f);
	private Vector3 specialPlayerPanelPos = new Vector3(-165.0f, -3.0f, 0.0f);

	private Vector3 normalPlayerPanelScale = new Vector3(1.3f, 1.3f, 1.3f);
	private Vector3 specialPlayerPanelScale = new Vector3(1.4f, 1.4f, 1.4f);



	//成就头衔的默认修饰图片的位置
	private Vector3 iconFixPos2 = new Vector3(-19.0f, 0.0f, 0.0f);
	private Vector3 iconFixPos3 = new Vector3(-33.0f, 0.0f, 0.0f);

	//成就头衔的修饰位置
	private Vector3 iconSuffix1Pos2 = new Vector3(61.0f, 0.0f, 0.0f);
	private Vector3 iconSuffix1Pos3 = new Vector3(49.0f, 0.0f, 0.0f);

	//成就头衔的任务1-5的图标名称固定字段
	private string title_1_5_fix = "icon_title_";
	//需要拼接显示的头衔:
	//任务7-11 亲密头衔的数字部分图片，12-16 亲密头衔的修饰用图片
	//图标名称固定部分字段
	private string title_suffix = "icon_title_suffix_";



	/// <summary>
	/// Set by refreshData: true for ranks above 3. changeSelectState uses it to decide which select
	/// frame to toggle.
	/// </summary>
	private bool isNormal = true;



	//根据数据刷新显示
	public void refreshData(FututaRank data, UIDraggablePanel dragPanel)
	{
		this.data = data;
		// Binds the row to the shared drag panel, so dragging over the row scrolls the list.
		dragContents.draggablePanel = dragPanel;

		isNormal = data.getRank() > 3;
		specialPanel.SetActive(!isNormal);
		normalPanel.SetActive(isNormal);
		if(isNormal)
		{
			label_paiHang.text = data.getRank() + "";
			playerInfoPanel.localPosition = normalPlayerPanelPos;
 			playerInfoPanel.localScale = normalPlayerPanelScale;
		}
		else
		{
			// Ranks 1 to 3 use a medal sprite named after the rank; for example, rank 2 gives
			// icon_rank_2.
			icon_paiMing.spriteName = "icon_rank_" + data.getRank();
			playerInfoPanel.localPosition = specialPlayerPanelPos;
			playerInfoPanel.localScale = specialPlayerPanelScale;
		}

		icon_player.spriteName = "icon_0" + data.getProfession();
		label_playerLevel.text = data.getLevel() + Z_Tools.ui_chars_get("ji");
		label_tire.text = data.getLayers() + Z_Tools.ui_chars_get("ceng");
		label_playerName.text = data.getName();
		// Time arrives in milliseconds and is shown as hours:minutes:seconds with no zero padding;
		// for example, 3725000 becomes 3725 seconds and "1:2:5".
		int time = data.getTime() / 1000;
		label_playerFinishTime.text = (time / 3600) + ":" + (time % 3600 / 60) + ":" + (time % 3600 %60);

		// Title 0 hides the badge. Otherwise every badge part is hidden first, so no sprite from
		// the row's earlier data stays visible.
		if(data.getTitle() == 0)
		{
			achievementTitlePanel.SetActive(false);
		}
		else
		{
			icon_title_1_5.gameObject.SetActive(false);
			icon_title_6.SetActive(false);
			icon_title_fix.SetActive(false);
			icon_title_suffix1.gameObject.SetActive(false);
			icon_title_suffix2.gameObject.SetActive(false);

			achievementTitlePanel.SetActive(true);
			if(data.getTitle() < 6)
			{
				icon_title_1_5.gameObject.SetActive(true);
				icon_title_1_5.spriteName = title_1_5_fix + data.getTitle();
			}
			else if(data.getTitle() < 7)
			{
				icon_title_6.SetActive(true);
			}
			else if(data.getTitle() < 17)
			{
				// Titles 7 to 16 add one suffix sprite numbered title minus 7; for example, 9
				// gives icon_title_suffix_2.
				icon_title_fix.SetActive(true);
				icon_title_suffix1.gameObject.SetActive(true);
				
				icon_title_fix.transform.localPosition = iconFixPos2;
				icon_title_suffix1.transform.localPosition = iconSuffix1Pos2;
				
				icon_title_suffix1.spriteName = title_suffix + (data.getTitle() - 7);
			}
			else
			{
				// Titles 17 and above show suffix 10 followed by a second suffix numbered title
				// minus 17; for example, 19 gives icon_title_suffix_10 then icon_title_suffix_2.
				icon_title_fix.SetActive(true);
				icon_title_suffix1.gameObject.SetActive(true);
				icon_title_suffix2.gameObject.SetActive(true);
				
				icon_title_fix.transform.localPosition = iconFixPos3;
				icon_title_suffix1.transform.localPosition = iconSuffix1Pos2;
				
				icon_title_suffix1.spriteName = title_suffix + 10;
				
				icon_title_suffix2.spriteName = title_suffix + (data.getTitle() - 17);
			}
		}
	}

	public void changeSelectState(bool isSelect)
	{
		if(isNormal)
		{
			normalSelect.SetActive(isSelect);
		}
		else
		{
			specialSelect.SetActive(isSelect);
		}
	}

	//显示个人排行信息
	public void showMyInfo(FututaRank myData)
	{
		myPaiHangPanel.SetActive(true);
		label_zanWu.SetActive(false);

		// Clearing data makes getData return null, so clicking the personal row opens no prompt.
		data = null;

		label_paiHang.text = myData.getRank() + "";

		label_playerLevel.text = myData.getLevel() + Z_Tools.ui_chars_get("ji");
		label_tire.text = myData.getLayers() + Z_Tools.ui_chars_get("ceng");
		label_playerName.text = myData.getName();
		int time = myData.getTime() / 1000;
		label_playerFinishTime.text = (time / 3600) + ":" + (time % 3600 / 60) + ":" + (time % 3600 %60);


		if(myData.getTitle() == 0)
		{
			achievementTitlePanel.SetActive(false);
		}
		else
		{
			icon_title_1_5.gameObject.SetActive(false);
			icon_title_6.SetActive(false);
			icon_title_fix.SetActive(false);
			icon_title_suffix1.gameObject.SetActive(false);
			icon_title_suffix2.gameObject.SetActive(false);

			achievementTitlePanel.SetActive(true);
			if(myData.getTitle() < 6)
			{
				icon_title_1_5.gameObject.SetActive(true);
				icon_title_1_5.spriteName = title_1_5_fix + myData.getTitle();
			}
			else if(myData.getTitle() < 7)
			{
				icon_title_6.SetActive(true);
			}
			else if(myData.getTitle() < 17)
			{
				icon_title_fix.SetActive(true);
				icon_title_suffix1.gameObject.SetActive(true);
				
				icon_title_fix.transform.localPosition = iconFixPos2;
				icon_title_suffix1.transform.localPosition = iconSuffix1Pos2;
				
				icon_title_suffix1.spriteName = title_suffix + (myData.getTitle() - 7);
			}
			else
			{
				icon_title_fix.SetActive(true);
				icon_title_suffix1.gameObject.SetActive(true);
				icon_title_suffix2.gameObject.SetActive(true);
				
				icon_title_fix.transform.localPosition = iconFixPos3;
				icon_title_suffix1.transform.localPosition = iconSuffix1Pos2;
				
				icon_title_suffix1.spriteName = title_suffix + 10;
				
				icon_title_suffix2.spriteName = title_suffix + (myData.getTitle() - 17);
			}
		}
	}

	//显示个人排行信息的暂无
	public void showZanWu()
	{
		// Used when there is no personal rank: the personal panel is hidden and the placeholder
		// label is shown.
		myPaiHangPanel.SetActive(false);
		label_zanWu.SetActive(true);
	}

	public FututaRank getData()
	{
		return data;
	}

	public void OnClick()
	{
		if(data != null)
		{
			// Only rows holding data open the prompt; the row's y decides where the prompt is
			// placed.
			G_FuTuTaPanelManager.getInstance().paiHangManager.showPromt(this, transform.localPosition.y);
		}
	}
}
