/*
 * Runs the hall's collapsible left panel. It has two pages of four counted buttons, a single
 * shortcut button and a hint label. Init gathers the counts, sets up every button, decides whether
 * the panel slides out or the shortcut shows, and picks the hint text by priority. Each Update
 * moves the panel, the page and the info strip toward targets chosen by three toggles. It also
 * re-runs Init when the global Const refresh flags are set, and clears them.
 */
using UnityEngine;

public class Z_Hall_LeftFunc : MonoBehaviour {
    public Transform Anchor_tran;
    public Transform BagBtn_tran;
    private UISprite bagBtn_bg;
    public Transform showBtn_jiantou_tran;
    public Transform OutBtn_tran;
    private Z_Hall_LeftFunc_PageBtn OutBrn_PageBtn;

    public Transform Page_tran;
    public Transform BtnPage01_tran;
    public Z_Hall_LeftFunc_PageBtn[] page01_btns;
    /// <summary>
    /// Each page holds four counts, so page01_btns and page02_btns need at least four entries each.
    /// </summary>
    private int[] page01_nums = new int[4]{0,0,0,0};
    public Transform BtnPage02_tran;
    public Z_Hall_LeftFunc_PageBtn[] page02_btns;
    private int[] page02_nums = new int[4]{0,0,0,0};

    private bool showPage01 = true;
    private bool isMoveOut = false;
    /// <summary>
    /// These slide targets are replaced in Start for the last aspect branch.
    /// </summary>
    private Vector3 page_hide_v3 = new Vector3(0, 260, 0);
    private Vector3 in_end_v3 = new Vector3(-70,0,0);

    public Transform UpInfo_tran;
    public Transform upinfo_jiantou_tran;
    private bool isUpInfoOut = true;
    private Vector3 upinfo_hide_v3 = new Vector3(-140,0,0);
    public UILabel UpInfo_label;

    private Transform myTransform;
    private bool is43;
    private bool is32;
    private bool is169;
    Z_Player_Manager player_manager;
	// Use this for initialization
	void Start () {
        myTransform = this.transform;

        // The ratio is an integer percentage. For example, 1080*100/1920 = 56 falls to the last
        // branch, 768*100/1024 = 75 takes the first, and 720*100/1080 = 66 takes the second.
        int bi = Screen.height  * 100 / Screen.width;
        if (bi > 70 && bi <= 75)//4:3
        {
            is43 = true;
            Anchor_tran.localScale = Vector3.one;
        }
        else if (bi > 58 && bi <= 66)//16:9
        {
            is32 = true;
            Anchor_tran.localScale = new Vector3(0.9f,0.9f,0.9f);
        }
        else
        {//3：2
            is169 = true;
            in_end_v3 = new Vector3(-125, 0, 0);
            page_hide_v3 = new Vector3(0,120,0);
        }
        Init();
	}
    public void Init()
    {
        player_manager = Z_Player_Manager.getInstants();
        int qianglizhuangbei = 0;
        // Each dropped equipment id counts toward slot 0 when equipping it raises the total score
        // and its profession is 0 or matches the player's.
        for (int i = 0; i < BattleZoneManager.getInstants().PlayerGetdropEquipList.Count; i++)
        {
            string key = BattleZoneManager.getInstants().PlayerGetdropEquipList[i];
            itemObject _io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(key);
            // The cast assumes every dropped id resolves to an item whose Data is Z_Equip_data.
            Z_Equip_data _iData = (Z_Equip_data)_io.Data;
            int profession = _iData.getProfession();

            int score_cha = CalculateInfo(_io);
            if (score_cha > 0)
            {
                if (profession == 0 || profession == player_manager.getPlayeInfo().getProfession())
                {
                    qianglizhuangbei++;
                }
            }
        }
        page01_nums[0] = qianglizhuangbei;
        page01_nums[1] = 0;
        page01_nums[2] = Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadAndNoLing();
        page01_nums[3] = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage().Count;
        page02_nums[0] = 0;
        page02_nums[1] = 0;
        page02_nums[2] = 0;
        page02_nums[3] = 0;
        int pendingCount = 0;
		int pendingIndex = 0;
        for (int i = 0; i < page01_nums.Length; i++)
        {
            page01_btns[i].Init(this, page01_nums[i], 1, i, false, "");
            if (page01_nums[i] > 0)
            {
                pendingCount++;
				// pendingIndex keeps the last nonzero slot, which is the only one when pendingCount is 1.
				pendingIndex = i;
            }
        }
        for (int i = 0; i < page02_nums.Length; i++)
        {
            page02_btns[i].Init(this, page02_nums[i], 2, i, false, "");
        }
		// With exactly one nonzero count, the panel stays in and the shortcut button copies that
		// entry, including its icon. With more than one, the panel slides out and the shortcut
		// hides. With none, the shortcut hides and isMoveOut keeps its value.
		if (pendingCount == 1)
		{
			isMoveOut = false;
			OutBtn_tran.gameObject.SetActive(true);
			if (OutBrn_PageBtn == null)
			{
				OutBrn_PageBtn = OutBtn_tran.GetComponent<Z_Hall_LeftFunc_PageBtn>();
			}
			OutBrn_PageBtn.Init(this, page01_nums[pendingIndex], 1, pendingIndex, true, page01_btns[pendingIndex].icon.spriteName);
		}
		else if (pendingCount > 1)
		{
			isMoveOut = true;
			OutBtn_tran.gameObject.SetActive(false);
		}
		else
		{
			OutBtn_tran.gameObject.SetActive(false);
		}
        // The hint picks the first nonzero count in order: equipment, slot 1, mail, friend
        // requests. Slot 1 is always 0 here. When all are zero, it falls back to the level goals.
        // The color tag starts color and "[-]" ends it.
        string hintText = "";
        string color = "[ff00ff]";

        if (page01_nums[0] > 0)
        {
            hintText = color + Z_Tools.ui_chars_get("qianglizhuangbei") + "[-]";
        }
        else if (page01_nums[1] > 0)
        {
            hintText = color + Z_Tools.ui_chars_get("hunpuweishi") + "[-]";
        }
        else if (page01_nums[2] > 0)
        {
            hintText = color + Z_Tools.ui_chars_get("xinyoujian") + "[-]";
        }
        else if (page01_nums[3] > 0)
        {
            hintText = color + Z_Tools.ui_chars_get("haoyoushenqing") + "[-]";
        }
        else
        {
            Z_Actorlv_data data = Z_Actorlv_data_Control.getInstants().getActorlvDataByLv(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
            string chars1 = data.getGoal1();
            string chars2 = data.getGoal2();
            // The first goal is plain and the second goal is colored.
            hintText = chars1 + color + chars2 + "[-]";
        }

        UpInfo_label.text = hintText;
    }

    /// <summary>
    /// The method scores the player as now, swaps the candidate into that equipment part, scores
    /// again with the separate temp manager, and restores the old id before returning. For example,
    /// 1000 now and 1040 with the item gives 40.
    /// </summary>
    private int CalculateInfo(itemObject io)
    {
        Z_Equip_data _iData = (Z_Equip_data)io.Data;
        Player_BattleValue_Manager _player_battlevalue = player_manager.getPlayer_fight_battleValue();
        _player_battlevalue.CalculateBattleValue(player_manager, 0, null);
        //计算
        string _istr = player_manager.getPlayeInfo().equip[_iData.getPart()];
        player_manager.getPlayeInfo().equip[_iData.getPart()] = io.propID;
        Player_BattleValue_Manager _player_battlevalue_temp = player_manager.getPlayer_temp_battleValue();
        _player_battlevalue_temp.CalculateBattleValue(player_manager, 0, null);
        // The old id must be put back before returning, or the player's equipment array would keep
        // the candidate.
        player_manager.getPlayeInfo().equip[_iData.getPart()] = _istr;
        return _player_battlevalue_temp.total_score - _player_battlevalue.total_score;
    }

	// Update is called once per frame
	void Update () {
        Move();
        PageShow();
        UpInfoShow();
        UpdateRefreshBtnNum();
	}
    private void Move()
    {

        if (isMoveOut)
        {
            // While the panel is out, the shortcut button is hidden every frame.
            if (OutBtn_tran.gameObject.activeInHierarchy)
            {
                OutBtn_tran.gameObject.SetActive(false);
            }
			// Only the sign of the arrow's x scale is set, and Abs keeps its size.
			showBtn_jiantou_tran.localScale = new Vector3(-1  * Mathf.Abs(showBtn_jiantou_tran.localScale.x),showBtn_jiantou_tran.localScale.y,showBtn_jiantou_tran.localScale.z);
            // The panel moves at 300 units per second. For example, sliding in to -70 takes about
            // 0.23 seconds.
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition,Vector3.zero,300 * Time.deltaTime);
        }
        else
        {
			showBtn_jiantou_tran.localScale = new Vector3(1 * Mathf.Abs(showBtn_jiantou_tran.localScale.x),showBtn_jiantou_tran.localScale.y,showBtn_jiantou_tran.localScale.z);
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, in_end_v3,300 * Time.deltaTime);
        }
    }
    private void PageShow()
    {
        if (bagBtn_bg == null)
        {
            // The child named "Background" is looked up once and cached, so the button must have
            // that child.
            bagBtn_bg = BagBtn_tran.FindChild("Background").GetComponent<UISprite>();
        }
        // The button sprite swaps between its pressed and normal names to match which page state
        // is shown.
        if (showPage01)
        {
            if (bagBtn_bg.spriteName.Equals("tipinfo_niuanxia"))
            {
                bagBtn_bg.spriteName = "tipinfo_niu";
            }
            
            Page_tran.localPosition = Vector3.MoveTowards(Page_tran.localPosition,Vector3.zero,1000 * Time.deltaTime);
        }
        else
        {
            if (bagBtn_bg.spriteName.Equals("tipinfo_niu"))
            {
                bagBtn_bg.spriteName = "tipinfo_niuanxia";
            }
            Page_tran.localPosition = Vector3.MoveTowards(Page_tran.localPosition, page_hide_v3, 1000 * Time.deltaTime);
        }
    }
    private void UpInfoShow()
    {
        if (isUpInfoOut)
        {
            upinfo_jiantou_tran.localScale = new Vector3(-1 * Mathf.Abs(upinfo_jiantou_tran.localScale.x),upinfo_jiantou_tran.localScale.y,upinfo_jiantou_tran.localScale.z);
            UpInfo_tran.localPosition = Vector3.MoveTowards(UpInfo_tran.localPosition,Vector3.zero,500 * Time.deltaTime);
        }
        else
        {
            upinfo_jiantou_tran.localScale = new Vector3(1 * Mathf.Abs(upinfo_jiantou_tran.localScale.x), upinfo_jiantou_tran.localScale.y, upinfo_jiantou_tran.localScale.z);
            UpInfo_tran.localPosition = Vector3.MoveTowards(UpInfo_tran.localPosition, upinfo_hide_v3, 500 * Time.deltaTime);
        }
        // The strip is hidden while the player is in a team, but its position keeps animating.
        if (ChatManager.getInstance().isInTeam())
        {
            UpInfo_tran.gameObject.SetActive(false);
        }
        else {
            UpInfo_tran.gameObject.SetActive(true);
        }
    }
    private void UpdateRefreshBtnNum()
    {
        // Each flag triggers Init, so when both are set, Init runs twice in that frame.
        if (Const.g_refresh_mailBtn)
        {
            Init();
            Const.g_refresh_mailBtn = false;
        }
        if (Const.g_refresh_addFriendBtn)
        {
            Init();
            Const.g_refresh_addFriendBtn = false;
        }

    }
    /// <summary>
    /// The toggles only flip flags, and the matching Update methods do the movement.
    /// </summary>
    public void BagBtn()
    {
        showPage01 = !showPage01;
    }
    public void showBtn()
    {
        isMoveOut = !isMoveOut;
    }
    public void showUpInfoBtn()
    {
        isUpInfoOut = !isUpInfoOut;
    }
}
