/*
 * Builds the daily activity panel: a list of task rows plus four chests unlocked by activity
 * points. init takes the bonus manager and the VIP bonus, then recreates the task rows, unfinished
 * ones first and finished ones below. After that it refreshes the chest icons. Every activity
 * check uses the manager's current activity plus the VIP bonus. That total is compared with
 * ACTIVE_BOUNS_POSITION_VALUE for the chest selected in baoxiangManager. A button click either
 * claims that chest or shows a tip listing its awards, and acceptActiveAward later shows what was
 * received. init must run first, since pam and vipAddActivityValue are set there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_ActivePanelManager : MonoBehaviour {

    /// <summary>
    /// Activity needed for chest i, indexed 0 to 3 the same way as the bonus state array; e.g.
    /// chest 2 needs 80.
    /// </summary>
    public int[] ACTIVE_BOUNS_POSITION_VALUE = {40,60,80,100};
    public const int ACTIVE_BOUNS_POSITION_1_VALUE = 40;
    public const int ACTIVE_BOUNS_POSITION_2_VALUE = 60;
    public const int ACTIVE_BOUNS_POSITION_3_VALUE = 80;
    public const int ACTIVE_BOUNS_POSITION_4_VALUE = 100;
	
	public GameObject prefabItem;
	public Transform activeList;
	public UIDraggablePanel dragPanel;
	public GameObject awardTips;
	public UILabel awardTipsLabel;
	public UIScrollBar scroll_bar;

	public Animator animator;


    public GL_BaoXiangManager baoxiangManager;

    /// <summary>
    /// Assigned in init; every later method dereferences it.
    /// </summary>
    Player_Activiybouns_Manager pam;
	
	List<GameObject> m_showobjs = new List<GameObject>();
	
	/// <summary>
	/// Row y is firstPosY + position * increment, so rows sit at 50, 10, -30 and so on.
	/// </summary>
	static float firstPosY = 50f;
	static float itemPosX = 0;
	static float itemPosZ = -5;
	
	static float increment = -40f;
	
	static Vector3 defaultBgScale = new Vector3(550f,45f,1f);

    /// <summary>
    /// Added to the raw activity in every threshold check and in the claim request.
    /// </summary>
    private int vipAddActivityValue = 0;
	
	public void init()
	{
        pam = Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager();
		ArrayList array = pam.getActivitytaskList();

        vipAddActivityValue = Z_Player_Manager.getInstants().GetVIPManager().getAdd_huoyue_num();


        // Chest setup is skipped when no chest manager is linked; initButtonShow returns early for
        // the same case.
        if (null != this.baoxiangManager)
		{
            baoxiangManager.SetHuoYueZhi(pam.getCurrentActivity() + vipAddActivityValue);
            baoxiangManager.pam = pam;
		}
		int count = array.Count;
		GameObject item;
		
		
		//移除旧item
		for (int i = 0; i < m_showobjs.Count; i++)
		{
			// Old rows are destroyed and the list cleared so that calling init again does not
			// stack a second copy of the list.
			UnityEngine.Object.Destroy(m_showobjs[i]);
		}
		m_showobjs.Clear();

        // position is shared by both passes, so finished rows continue right below the last
        // unfinished one.
        int position = 0;
		for (int i = 0; i < count; i++)
		{
            // The first pass takes only unfinished tasks and the second pass (below) only finished
            // ones, so each task gets exactly one row.
            if ((array[i] as Activity_task).isFinish())
            {
                continue;
            }
			item = UnityEngine.Object.Instantiate(this.prefabItem) as GameObject;
			// The parent is set first so the scale and position that follow are local to
			// activeList.
			item.transform.parent = activeList;
			item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(itemPosX, firstPosY + position * increment, itemPosZ);
			m_showobjs.Add(item);
			
			G_ActiveItemManager manager = item.GetComponent<G_ActiveItemManager>();

            manager.init(array[i] as Activity_task, dragPanel);
			
            position++;
		}


        for (int i = 0; i < count; i++)
        {
            if (!(array[i] as Activity_task).isFinish())
            {
                continue;
            }
            item = UnityEngine.Object.Instantiate(this.prefabItem) as GameObject;
            item.transform.parent = activeList;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(itemPosX, firstPosY + position * increment, itemPosZ);
            m_showobjs.Add(item);

            G_ActiveItemManager manager = item.GetComponent<G_ActiveItemManager>();

            manager.init(array[i] as Activity_task, dragPanel);

            position++;
        }


        // Chest icons are refreshed after the list, using the pam and VIP values set above.
        initButtonShow();
	}
	
	public void show()
	{
		this.gameObject.SetActive(true);
	}
	
	public void hide()
	{
		this.gameObject.SetActive(false);
	}


    /// <summary>
    /// Walks the chests from 3 down to 0. An unclaimed chest gets sprite 0 below its threshold and
    /// sprite 1 at or above it; a claimed chest gets sprite 2. Because the loop runs downward,
    /// _iBaoxiang ends on the lowest claimable chest. E.g. states [1,0,0,0] at 85 activity select
    /// chest 1. If no claimable chest is found yet, a claimed chest i below 3 selects i + 1. E.g.
    /// states [1,1,0,0] at 70 select chest 2.
    /// </summary>
    public void initButtonShow()
    {
        if (null == baoxiangManager)
        {
            return;
        }
        int[] activestate = pam.getDaily_ActiveyBounsState();
        int currentActivity = pam.getCurrentActivity() + vipAddActivityValue;
        int _iBaoxiang = 0;
        // Per-chest codes (0 locked, 1 claimable, 2 claimed) handed to the chest manager with the
        // selection.
        int[] attactBaoXiang = new int[4];
        for (int i = 3; i >= 0; i--)
        {
            if (activestate[i] == 0)
            {
                if (currentActivity < ACTIVE_BOUNS_POSITION_VALUE[i])
                {
                    //打开用不能领取的图标
                    baoxiangManager.SetBaoxiangSprite(i, 0);
                    attactBaoXiang[i] = 0;
                }
                else
                {  //打开可以领取的图标
                    baoxiangManager.SetBaoxiangSprite(i, 1);
                    _iBaoxiang = i;
                    attactBaoXiang[i] = 1;
                }
            }
            else
            {
                //打开已经领取的图标
                baoxiangManager.SetBaoxiangSprite(i, 2);
                attactBaoXiang[i] = 2;
                if ((i != 3) && (_iBaoxiang == 0))
                {
                    _iBaoxiang = i + 1;
                }
            }
        }

        //选中领取的宝箱
        baoxiangManager.SetXianShiBaoXiang(_iBaoxiang, attactBaoXiang);
       
    }
    /// <summary>
    /// Acts on the chest currently selected in baoxiangManager. With enough activity it tries to
    /// claim; otherwise it only shows that chest's award list.
    /// </summary>
    public void onActiveBtnClick()
    {
        if ((pam.getCurrentActivity() + vipAddActivityValue) >= ACTIVE_BOUNS_POSITION_VALUE[baoxiangManager.m_iBaoxiangID])
        {
            onActiveClickHandler();
        }
        else
        {
            onActiveBtnPressHandler();
        }
    }
    /// <summary>
    /// Shows the tip at a fixed local position and plays the "piaofei" animation. It then lists up
    /// to ten award slots from LingJiangData for the actor level and this chest's threshold. Null
    /// and "0;0" slots are skipped. Ids 1 and 2 use ui_chars labels and other ids use the goods
    /// name.
    /// </summary>
    private void onActiveBtnPressHandler()
    {
        int position = baoxiangManager.m_iBaoxiangID;
        awardTips.SetActive(true);
        Vector3 localPos = awardTips.transform.localPosition;
        awardTips.transform.localPosition = new Vector3(160, 80, -10);
        animator.Play("piaofei");
        int value = ACTIVE_BOUNS_POSITION_VALUE[position];
        LingJiangData cls_LingJiangData = LingJiangDataControl.getInstance().getActiveAwardList(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv(), value);
        string awardTipsStr =  string.Empty;
        for (int i = 0; i < 10; i++)
        {
            String strIndex = cls_LingJiangData.getItem(i);
            if (strIndex != null && !"0;0".Equals(strIndex))
            {
                string[] strArr = strIndex.Split(new char[]{';'});
                int itemIdInt = int.Parse(strArr[0]);
                int itemNumInt = int.Parse(strArr[1]);
                if (itemIdInt == 1)
                {
                    awardTipsStr += Const.item_rank_colors[0] + Z_Tools.ui_chars_get("jinbi") + "[-]x" + itemNumInt + "\n";
                }
                else if (itemIdInt == 2)
                {
                    awardTipsStr += Const.item_rank_colors[0] + Z_Tools.ui_chars_get("xuanshi") + "[-]x" + itemNumInt + "\n";
                }
                else
                {
                    awardTipsStr += Z_Tools.GetGoodsNameByID(itemIdInt, true) + "x" + itemNumInt + "\n";
                }
            }
        }
        // Each line ends in "\n", so dropping the last character removes the trailing newline.
        awardTipsLabel.text = awardTipsStr.Substring(0, awardTipsStr.Length - 1);
    }
    /// <summary>
    /// Claims only while the chest's state is 0 and the awards fit in the bag; a chest already in
    /// another state falls back to the award tip.
    /// </summary>
    private void onActiveClickHandler()
    {
        int position = baoxiangManager.m_iBaoxiangID;
        int[] activestate = pam.getDaily_ActiveyBounsState();
        if (activestate[position] == 0)
        {
            if (checkPackageFull(position, pam.getCurrentActivity() + vipAddActivityValue))
            {
                // Shows the wait overlay, sends the chest index and total activity, and writes
                // state 1 into the returned state array before any reply arrives.
                C_WaiteControl.mInstance.show();
                NetworkManager.getInstants().getAcitivityBouns(position, pam.getCurrentActivity() + vipAddActivityValue);
                pam.getDaily_ActiveyBounsState()[position] = 1;
                baoxiangManager.BaoxiangFanYe();
                G_MusicManager.playEffectMusic("sys10");
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
            }
        }
        else
        {
            onActiveBtnPressHandler();
        }
    }
    /// <summary>
    /// Returns hasEnoughSpace's answer, so true means the awards fit and the claim may proceed.
    /// Slot 4 and entries with id 0 or count 0 are left out of the check.
    /// </summary>
    private bool checkPackageFull(int position, int currentActivity)
    {
        bool result = true;
        Z_Player_Manager player = Z_Player_Manager.getInstants();
        int value = ACTIVE_BOUNS_POSITION_VALUE[position];
        LingJiangData cls_LingJiangData = LingJiangDataControl.getInstance().getActiveAwardList(player.getPlayeInfo().getActorlv(), value);
        System.Collections.ArrayList awardList = new ArrayList();
        for (int i = 0; i < 10; i++)
        {
            if (i == 4)
            {
                continue;
            }
            String strIndex = cls_LingJiangData.getItem(i);
            if (strIndex != null)
            {
                string[] strArr = strIndex.Split(new char[] { ';' });
                int itemIdInt = int.Parse(strArr[0]);
                int itemNumInt = int.Parse(strArr[1]);
                if (itemIdInt == 0 || itemNumInt == 0)
                {
                    continue;
                }
                itemObject useItem = new itemObject();
                useItem.basicID = itemIdInt;
                useItem.num = itemNumInt;
                awardList.Add(useItem);
            }
        }
        result = player.getPlayer_PackageInfo().hasEnoughSpace(awardList, player);
        return result;
    }
    /// <summary>
    /// Marks the chest claimed first. The award tip is built only when the server list is
    /// non-empty.
    /// </summary>
    public void acceptActiveAward(int position, ArrayList awardList)
    {
        int value = ACTIVE_BOUNS_POSITION_VALUE[position];
        baoxiangManager.SetBaoxiangSprite(position, 2);
        if (awardList.Count > 0)
        {
            // Maps each configured award id to its count, with slot 4 skipped as in
            // checkPackageFull. Received entries look their count up here.
            Hashtable table = new Hashtable();
            LingJiangData cls_LingJiangData = LingJiangDataControl.getInstance().getActiveAwardList(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv(), value);
            for (int i = 0; i < 10; i++)
            {
                if (i == 4)
                {
                    continue;
                }
                String strIndex = cls_LingJiangData.getItem(i);
                if (strIndex != null)
                {
                    string[] strArr = strIndex.Split(new char[] { ';' });
                    int itemIdInt = int.Parse(strArr[0]);
                    int itemNumInt = int.Parse(strArr[1]);
                    if (itemIdInt == 0 || itemNumInt == 0)
                    {
                        continue;
                    }
                    table.Add(itemIdInt, itemNumInt);
                }
            }
            G_MusicManager.playEffectMusic("sys19");
            string awardStr = string.Empty;
            for (int i = 0; i < awardList.Count; i++)
            {
                itemObject item = awardList[i] as itemObject;
                // A negative basicID is a currency entry. item.type 8 is labelled "jinbi", 9 and
                // 10 are both labelled "xuanshi", other types add nothing, and entries with no
                // amount are skipped.
                if (0 > item.basicID)
                {
                    if (item.num > 0)
                    {
                        switch (item.type)
                        {
                            case 8:
                                awardStr += Const.item_rank_colors[0] + Z_Tools.ui_chars_get("jinbi") + "[-]x" + item.num + "\n";
                                break;
                            case 9:
                                awardStr += Const.item_rank_colors[0] + Z_Tools.ui_chars_get("xuanshi") + "[-]x" + item.num + "\n";
                                break;
                            case 10:
                                awardStr += Const.item_rank_colors[0] + Z_Tools.ui_chars_get("xuanshi") + "[-]x" + item.num + "\n";
                                break;
                        }
                    }
                    continue;
                }
                int type = Z_Tools.checkTypeById(item.basicID.ToString());
                // Items missing from the config table are shown with a count of 1.
                int itemNum = 1;
                if (table.ContainsKey(item.basicID))
                {
                    itemNum = (int)table[item.basicID];
                }
                // checkTypeById picks the data table that gives the name and rank colour. Types
                // other than 1, 2 and 3 add no line.
                switch (type)
                {
                    case 1:
                        Z_Equip_data equipdata = Z_Equip_data_Control.getInstants().getEquipDataByID(item.basicID);
                        awardStr += Const.item_rank_colors[equipdata.Rank] + equipdata.getName(true) + "[-]x" + itemNum + "\n";
                        break;
                    case 2:
                        Z_Item_data itemdata = Z_Item_data_Control.getInstants().getItemDataByID(item.basicID);
                        awardStr += Const.item_rank_colors[itemdata.Rank] + itemdata.getName(true) + "[-]x" + itemNum + "\n";
                        break;
                    case 3:
                        hunshuxing_Data hunDATA = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(item.basicID);
                        awardStr += Const.item_rank_colors[hunDATA.getRank()] + hunDATA.getName(true) + "[-]x" + itemNum + "\n";
                        break;
                }
            }
            Z_Tip_Manager.getInstants().StartTipLabel(awardStr, 0, false);
            table.Clear();
            // After the tip, the number badges and reward-window marks are refreshed. If no
            // everyday-award tips remain, the window selects tab 0.
            G_GameDataCentre.refreshNumberTipsShow();
            C_JiangsManager.getInstance().refreshtanhao();
            if (G_GameDataCentre.getEveryDayAwardNumberTips() == 0)
            {
                C_JiangsManager.getInstance().setselect(0);
            }
        }
    }
	
}
