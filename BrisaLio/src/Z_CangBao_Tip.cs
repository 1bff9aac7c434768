/*
 * Runs the entry panel for the KuangDong and ShenLong game types. show copies the level strings
 * from the given Z_CangBao_Game and parses them into int arrays. It then picks the highest entry
 * the player's level reaches and, for ShenLong only, builds one Z_CangBao_TipBtn per entry.
 * SelectBtn then runs UpdateDes and UpdateSaodangBtn, which compute the remaining attempts, the
 * cost and the enter and sweep button states. GoInBtn and SaodangBtn act on the selected entry.
 * Update spins a model for KuangDong and, for ShenLong, sets the scroll bar once, shortly after
 * show.
 */
using System;
using System.Collections;
using UnityEngine;

public class Z_CangBao_Tip : MonoBehaviour
{
	/// <summary>
	/// This is assigned only in Start, so getInstance returns null until a panel's Start has run;
	/// the last one started wins.
	/// </summary>
	private static Z_CangBao_Tip instance;

	public GameObject btn_res_go;

	public UIScrollBar btns_scroll_bar;

	private bool isResetScrollBar;

	public UISprite title_sp;

	public UILabel dragon_des_label;

	public UILabel digong_des_label;

	public GameObject[] jiangli_label;

	/// <summary>
	/// Holds the Z_CangBao_TipBtn components added by show; SelectBtn walks this list to move the
	/// highlight.
	/// </summary>
	private ArrayList buttons = new ArrayList();

	public UITable btns_table;

	public Z_OnlyItem[] items;

	public UILabel last_time_label;

	public Transform kuangdong_zhuzi_tran;

	public bool m_bOpen;

	public GameObject vipTips;

	public GameObject[] saodangBtn;

	public GameObject[] jinruBtn;

	public GameObject[] xiaohaoObj;

	public GameObject zengjiaTexiao;

	public UILabel xiaohao;

	private bool m_bSaodang;

	private bool m_bJinru;

	/// <summary>
	/// The level id read from level_infos for the selected entry; SaodangBtn uses it to look up the
	/// sweep status.
	/// </summary>
	private int m_iLevelID;

	private GL_HuodongCishuUI huodongCishu;

	private string level_cangbao_lv;

	private string level_info_id;

	private int[] lv_s;

	/// <summary>
	/// Read in pairs per entry: only the even position select_btn_index * 2 is read here.
	/// </summary>
	private int[] level_infos;

	private int total_times;

	private int current_times;

	private Z_CangBao_Game cangbao_game;

	private int select_btn_index;

	/// <summary>
	/// Attempts already used for the current game type, read from player info.
	/// </summary>
	public int current_gointo_times;

	private float angle_y;

	private float wait_time;

	public static Z_CangBao_Tip getInstance()
	{
		return Z_CangBao_Tip.instance;
	}

	private void Start()
	{
		Z_CangBao_Tip.instance = this;
	}

	public void show(Z_CangBao_Game m_cangbao_game)
	{
		this.m_bJinru = true;
		this.m_bOpen = true;
		C_CommMainbgManager.SetShow(0, false);
		this.cangbao_game = m_cangbao_game;
		this.level_cangbao_lv = this.cangbao_game.level_cangbao_lv;
		this.level_info_id = this.cangbao_game.level_info_id;
		this.lv_s = Z_Tools.SplitStringToIntArray(this.level_cangbao_lv);
		this.level_infos = Z_Tools.SplitStringToIntArray(this.level_info_id);
		// Hides every existing child so that only the buttons reactivated below are shown;
		// KuangDong reactivates none.
		for (int i = 0; i < this.btns_table.transform.childCount; i++)
		{
			this.btns_table.transform.GetChild(i).gameObject.SetActive(false);
		}
		this.dragon_des_label.gameObject.SetActive(false);
		this.digong_des_label.gameObject.SetActive(false);
		this.kuangdong_zhuzi_tran.gameObject.SetActive(false);
		if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.KuangDong)
		{
			this.title_sp.spriteName = "title_yunling";
			this.cangbao_game.current_gointo_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
			this.dragon_des_label.gameObject.SetActive(false);
			this.digong_des_label.gameObject.SetActive(true);
			this.jiangli_label[0].SetActive(false);
			this.jiangli_label[1].SetActive(true);
			this.current_gointo_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
			int actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
			// Keeps the last index whose required level is at most actorlv. For lv_s {10,30,50}
			// and actorlv 35 it picks 1. If none qualifies, the earlier value stays, because this
			// branch does not reset it to 0.
			for (int j = 0; j < this.lv_s.Length; j++)
			{
				if (this.lv_s[j] <= actorlv)
				{
					this.select_btn_index = j;
				}
			}
			this.kuangdong_zhuzi_tran.gameObject.SetActive(true);
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "kuangdongshow");
		}
		else if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.ShenLong)
		{
			this.title_sp.spriteName = "title_shenlongchaoxue";
			this.cangbao_game.current_gointo_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
			this.dragon_des_label.gameObject.SetActive(true);
			this.digong_des_label.gameObject.SetActive(false);
			this.jiangli_label[0].SetActive(true);
			this.jiangli_label[1].SetActive(false);
			this.current_gointo_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
			int actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
			this.select_btn_index = 0;
			for (int k = 0; k < this.lv_s.Length; k++)
			{
				int num = this.lv_s[k];
				// Reuses a child already named "btn_" plus the two-digit level, and instantiates
				// the prefab only when none exists. Renaming it below lets the next show find it
				// again.
				Transform transform = this.btns_table.transform.FindChild("btn_" + num.ToString("d2"));
				if (transform == null)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(this.btn_res_go) as GameObject;
					transform = gameObject.transform;
				}
				transform.gameObject.SetActive(true);
				transform.name = "btn_" + num.ToString("d2");
				transform.parent = this.btns_table.transform;
				transform.localPosition = Vector3.zero;
				transform.localScale = Vector3.one;
				Z_CangBao_TipBtn component = transform.GetComponent<Z_CangBao_TipBtn>();
				component.Init(this, k, num);
				if (num <= actorlv)
				{
					this.select_btn_index = k;
				}
				this.buttons.Add(component);
			}
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "longxueshow");
		}
		// SelectBtn also runs UpdateDes, so the counts and buttons are filled in before the panel
		// is activated.
		this.SelectBtn(this.select_btn_index);
		this.UpdateItem();
		base.gameObject.SetActive(true);
		this.btns_table.Reposition();
		// The scroll position is applied later in Update, not here.
		this.isResetScrollBar = true;
	}

	public void UpdateItem()
	{
		for (int i = 0; i < this.items.Length; i++)
		{
			this.items[i].gameObject.SetActive(false);
		}
		// Ids beyond the number of item slots are skipped, and slots without an id stay hidden.
		for (int j = 0; j < this.cangbao_game.item_basic_ids.Length; j++)
		{
			int basicId = this.cangbao_game.item_basic_ids[j];
			if (j < this.items.Length)
			{
				itemObject itemObject = new itemObject();
				itemObject.NewItemObject(basicId);
				this.items[j].isNeedName = true;
				this.items[j].Init(itemObject, 0, false);
				this.items[j].gameObject.SetActive(true);
			}
		}
	}

	public void UpdateShow()
	{
		// Does nothing while the panel is inactive or before show has set cangbao_game.
		if (base.gameObject.activeSelf && this.cangbao_game != null)
		{
			this.UpdateDes();
		}
	}

	public void UpdateDes()
	{
		this.total_times = ClientConst.getInstants().getCangbao_game_max_times();
		if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.KuangDong)
		{
			// Total is the base maximum plus the type's purchasable maximum plus the VIP bonus.
			// With base 2, buy 3 and VIP 1, the total is 6; after 4 uses, current_times is 2.
			this.total_times = this.total_times + ClientConst.getInstants().getCangbao01_max_buy_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdatie_da_num();
			this.current_gointo_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
		}
		else if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.ShenLong)
		{
			this.total_times = this.total_times + ClientConst.getInstants().getCangbao02_max_buy_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdaxiaotou_da_num();
			this.current_gointo_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
		}
		this.current_times = this.total_times - this.current_gointo_times;
		string text = string.Empty;
		if (this.current_times == 0)
		{
			text = Z_Tools.SetStringColor(Const.Color_Ren, this.current_times.ToString(), null);
		}
		else
		{
			text = Z_Tools.SetStringColor(Const.Color_White, this.current_times.ToString(), null);
		}
		this.last_time_label.text = Z_Tools.ui_chars_get("jinrishengyutiaozhancishu") + text + "/" + this.total_times;
		// Entering is allowed only while current_times is above zero, so a negative value also
		// disables it.
		this.m_bJinru = ((0 >= this.current_times) ? false : true);
		this.jinruBtn[0].SetActive(this.m_bJinru);
		// With no attempts left, the alternate enter button, the VIP tips and the effect object
		// are shown instead.
		this.jinruBtn[1].SetActive(!this.m_bJinru);
		this.vipTips.SetActive(!this.m_bJinru);
		this.zengjiaTexiao.SetActive(!this.m_bJinru);
		if (this.m_bJinru)
		{
			// boughtTimes counts the purchased attempts already used. Below zero there are still free
			// attempts left, so no cost is shown.
			int boughtTimes = this.current_gointo_times - ClientConst.getInstants().getCangbao_game_max_times();
			if (0 <= boughtTimes)
			{
				string[] prices = Z_Tools.SplitStringToArray(ClientConst.getInstants().getLevel_cangbao_buy_diamond());
				int priceCount = prices.Length;
				int number = 0;
				// The price list is indexed by the number of purchased attempts used and clamps to
				// its last entry. With prices 10, 20 and 50, boughtTimes 0 costs 10 and
				// boughtTimes 5 costs 50.
				if (boughtTimes < priceCount)
				{
					number = int.Parse(prices[boughtTimes]);
				}
				else
				{
					number = int.Parse(prices[priceCount - 1]);
				}
				this.xiaohao.text = number.ToString();
				this.xiaohaoObj[0].SetActive(false);
				this.xiaohaoObj[1].SetActive(true);
			}
			else
			{
				this.xiaohaoObj[0].SetActive(true);
				this.xiaohaoObj[1].SetActive(false);
			}
			if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.ShenLong)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cantanbao");
			}
		}
		else
		{
			this.xiaohaoObj[0].SetActive(false);
			this.xiaohaoObj[1].SetActive(false);
		}
		this.UpdateSaodangBtn(this.m_bJinru);
	}

	private void UpdateSaodangBtn(bool bJinru)
	{
		if (bJinru)
		{
			if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.ShenLong)
			{
				// Selection 2 reads level_infos[4].
				this.m_iLevelID = this.level_infos[this.select_btn_index * 2];
				this.m_bSaodang = Z_Player_Manager.getInstants().getPlayeInfo().GetSaodang(this.m_iLevelID);
				this.saodangBtn[0].SetActive(this.m_bSaodang);
				this.saodangBtn[1].SetActive(!this.m_bSaodang);
			}
			else if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.KuangDong)
			{
				this.m_iLevelID = this.level_infos[this.select_btn_index * 2];
				this.m_bSaodang = Z_Player_Manager.getInstants().getPlayeInfo().GetSaodang(this.m_iLevelID);
				this.saodangBtn[0].SetActive(this.m_bSaodang);
				this.saodangBtn[1].SetActive(!this.m_bSaodang);
			}
		}
		else
		{
			// With no attempts left, the alternate sweep button is always shown and m_iLevelID is
			// not updated.
			this.saodangBtn[0].SetActive(false);
			this.saodangBtn[1].SetActive(true);
		}
	}

	/// <summary>
	/// Called by show and by each button's OnClick. It moves the highlight and then refreshes all
	/// counts and buttons.
	/// </summary>
	public void SelectBtn(int btn_index)
	{
		this.select_btn_index = btn_index;
		for (int i = 0; i < this.buttons.Count; i++)
		{
			(this.buttons[i] as Z_CangBao_TipBtn).SetSelect(btn_index);
		}
		this.UpdateDes();
	}

	public void hide()
	{
		this.m_bOpen = false;
		base.gameObject.SetActive(false);
		C_CommMainbgManager.SetHide();
		// The hide action is cleared only when both the level manager and the hall manager exist.
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.hide));
		}
	}

	public void BackButton()
	{
		this.hide();
	}

	/// <summary>
	/// Creates the count panel once under the prompt root at z -1500 and reuses it afterwards, then
	/// passes the current and total attempts and the game type as an int.
	/// </summary>
	private void AddButton()
	{
		if (null == this.huodongCishu)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/huodongFB/huodongCishuPanel")) as GameObject;
			gameObject.transform.parent = G_PanelRoot.instance.promptRoot;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, 0f, -1500f);
			this.huodongCishu = gameObject.GetComponent<GL_HuodongCishuUI>();
		}
		if (null != this.huodongCishu)
		{
			this.huodongCishu.Show(this.current_times, this.total_times, (int)this.cangbao_game.game_type);
		}
	}

	private bool GetSaodangState()
	{
		string huodongsaodang = Z_Player_Manager.getInstants().getPlayeInfo().getHuodongsaodang();
		return true;
	}

	public void GoInBtn()
	{
		if (this.m_bJinru)
		{
			// Checks the player's level against the selected entry's required level.
			int num = this.lv_s[this.select_btn_index];
			int actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
			if (actorlv >= num)
			{
				if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.KuangDong)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jinrukuangdong");
				}
				else if (this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.ShenLong)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jinrulongxue");
				}
				this.cangbao_game.ButtonClick(this.select_btn_index);
			}
			else
			{
				// With too low a level, guide 46 is finished once, if it is not already, before
				// the tip is shown.
				if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(46))
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(46);
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "longxuefinish");
				}
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jiaosedengjibuzu"), 0f, false);
			}
		}
		else if (G_CityManager.getInstance() != null && Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.ShowVip(0);
		}
	}

	public void SaodangBtn()
	{
		if (this.current_times == 0)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shengyutiaozhancishubuzutishengVIP"), 0f, false);
			return;
		}
		// When sweeping is not unlocked, the level's sweep string is split on ';'. The first part
		// is read as a monster id for "YY" and the second replaces "XX". With fewer than two
		// parts, no tip is shown.
		if (!this.m_bSaodang)
		{
			string text = Z_Tools.ui_chars_get("jishakaiqisaodanggongneng");
			C_Level_Status levelStatusForID = C_Level_Status_Control.getInstance().getLevelStatusForID(this.m_iLevelID);
			string[] array = levelStatusForID.getLevelsweep().Split(new char[]{';'});
			if (array.Length > 1)
			{
				text = text.Replace("XX", array[1]);
				text = text.Replace("YY", Monster_Info_Data_control.getInstants().GetMonsterNameByID(int.Parse(array[0])));
				Z_Tip_Manager.getInstants().StartTipLabel(text, 0f, false);
			}
			return;
		}
		// Players in a team are refused before the sweep panel opens.
		if (ChatManager.getInstance().isInTeam())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zuduibunengsaodang"), 0f, false);
			return;
		}
		C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(this.m_iLevelID);
		C_TeShuSweepPanelManager.getInstance().show(levelStatus, 1, (int)this.cangbao_game.game_type);
	}

	/// <summary>
	/// Refreshes only while the panel is marked open by show.
	/// </summary>
	public void ShuaxinBtn()
	{
		if (!this.m_bOpen)
		{
			return;
		}
		this.UpdateShow();
	}

	private void Update()
	{
		if (this.cangbao_game != null && this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.KuangDong)
		{
			// Turns the model 10 degrees per second in the negative direction around its y axis,
			// keeping its x and z angles.
			this.angle_y -= 10f * Time.deltaTime;
			this.kuangdong_zhuzi_tran.localEulerAngles = new Vector3(this.kuangdong_zhuzi_tran.localEulerAngles.x, this.angle_y, this.kuangdong_zhuzi_tran.localEulerAngles.z);
		}
		if (this.cangbao_game != null && this.cangbao_game.game_type == Z_CangBao_Game.Game_Type.ShenLong && this.isResetScrollBar)
		{
			this.wait_time += Time.deltaTime;
			// Waits until more than 0.1 seconds of frame time have passed, then sets the scroll
			// bar once. Selections 0 to 2 scroll to the start and later selections scroll to the
			// end.
			if (this.wait_time > 0.1f)
			{
				if (this.select_btn_index <= 2)
				{
					this.btns_scroll_bar.scrollValue = 0f;
				}
				else
				{
					this.btns_scroll_bar.scrollValue = 1f;
				}
				this.wait_time = 0f;
				this.isResetScrollBar = false;
			}
		}
	}
}
