/*
 * Drives a VIP store panel that lets the player page through VIP levels and see each level's
 * perks, its free gift, its paid gift or outfit or buff, and a claim/buy button. show() picks the
 * starting level, SetPage() loads that level's Vip record and raises the static isUpdatePage flag,
 * and the next Update() rebuilds the info rows, the item grid and the button state. Update() also
 * keeps the slider and scroll bar in step, toggles the scroll arrow, and applies pending outfit
 * changes to a 3D player model built once by CreatPlayer(). Because isUpdatePage and
 * isNeedUpdateCurVip are public statics, a refresh can be requested from outside the panel; the
 * work then happens on the following frame.
 */
using UnityEngine;
using System.Collections;

public class Z_StoreNew_VipManager : MonoBehaviour
{
    /// <summary>
    /// Turned on by UpdateLingQuBtn only when the button can be pressed to claim or to buy; every
    /// call first switches it off.
    /// </summary>
    public GameObject lingqu_eff_go;

    /// <summary>
    /// isCanLingQu is recomputed by UpdateLingQuBtn from the real VIP number. isLingQued and
    /// isVipBuy are read from player info in UpdatePage, but UpdateVipInfo may force them to true
    /// when the level has no free or paid gift.
    /// </summary>
    private bool isCanLingQu = false;
    private bool isLingQued = false;
    private bool isVipBuy = false;

    public UISprite lingqu_btn_sp;
    public UISprite lingqu_btn_sp_bg;
    public UISprite icon_sp;

    /// <summary>
    /// Prefabs for info rows and gift item slots, loaded the first time UpdateVipInfo runs with
    /// data and reused afterwards.
    /// </summary>
    private GameObject vip_info_label_go;
    private GameObject vip_libao_item_go;

    public UITable info_table;
    public UITable libao_table;

    public UIScrollBar scroll_bar;
    public UISlider slider;

	private int my_vip = 0;
    private int next_vip = 0;
    private int max_vip = 0;
    /// <summary>
    /// The level being viewed, not necessarily the player's own level; LastVip and NextVip keep it
    /// between 1 and the maximum level.
    /// </summary>
    private int current_vip_num = 0;

	/// <summary>
	/// Loaded by SetPage for current_vip_num; when it is null, UpdateVipInfo and UpdateLingQuBtn
	/// return without changing the page.
	/// </summary>
	private  Vip vip_data;

    public Z_PayComponent_Vip vip_num;

    public Z_VipNew_ExpNum vip_new_num;

    public GameObject vip_but_price_go;
    public UILabel vip_buy_price_label;


    public UILabel libao_title_label;

    public Z_VipPanel_02vipnum vip_libao_num;
    public Z_VipPanel_02vipnum vip_tequan_num;

    public UISprite vip_libao_wz_01;

    public Transform addVipInfo_tran;

    /// <summary>
    /// Taken from the first field of the level's getVipchenghao string; values 1 to 4 choose the
    /// gift layout in UpdateVipInfo.
    /// </summary>
    public int vip_libao_type = 0;

    public GameObject lingqu_btn_go;

    //vip特权buff图标

    public UISprite buff_icon_sp;

    /// <summary>
    /// One-shot override of the level that show() opens on; show consumes it and resets it to 0.
    /// </summary>
    public int temp_vip_num = 0;

    public UISprite jiantou_sp;

    public static bool isUpdateVipTitle = false;

    /// <summary>
    /// Rows of the form "flag;text", where flag 1 marks a new perk; more than nine rows turn on the
    /// scroll arrow.
    /// </summary>
    private System.Collections.ArrayList total_info_str_list = new System.Collections.ArrayList();

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Opens the panel and hides the common background, then disables actor control; hide()
    /// reverses these steps. SetPage only schedules the refresh, while CreatPlayer builds the
    /// preview model right away, so the model exists before the next Update uses it.
    /// </summary>
    public void show()
    {
        C_CommMainbgManager.SetShow(0, false);
        this.gameObject.SetActive(true);
        Const.setGameActorControl(false);
        max_vip = VipControl.getInstance().getMaxVipLv();
        current_vip_num = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
        // With no override and a player at VIP 0, the page opens on level 1, because level 0 has
        // no page.
        if (temp_vip_num != 0)
        {
            current_vip_num = temp_vip_num;
            temp_vip_num = 0;
        }
        if (current_vip_num == 0)
        {
            current_vip_num = 1;
        }
        SetPage();
        vip_num.isUpdate = true;
        Z_Store_VipManager.isUpdateVipTitle = true;
        CreatPlayer();
    }

    public void OnSliderChange()
    {
        // Together with the check in Update, this keeps the slider and the scroll bar showing the
        // same value in both directions.
        scroll_bar.scrollValue = slider.sliderValue;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs on the frame after SetPage or after an outside request. showVIPPage calls SetPage,
        // which sets isUpdatePage again, but the flag is cleared right after UpdatePage, so the
        // page is rebuilt only once.
        if (isUpdatePage)
        {
            if (isNeedUpdateCurVip)
            {
                showVIPPage( Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
                isNeedUpdateCurVip = false;
            }

            UpdatePage();
            isUpdatePage = false;
        }
        //强制更新衣服
        UpdateSetClothes();

        if (slider.sliderValue != scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }

        UpdateJianTou();
    }
    public void UpdateJianTou()
    {
        // The arrow appears only when there are more than nine rows and the scroll bar is not yet
        // at the bottom (value 0.98 or more counts as the bottom).
        if (total_info_str_list.Count > 9)
        {
            if (scroll_bar.scrollValue >= 0.98f)
            {
                jiantou_sp.enabled = false;
            }
            else
            {
                jiantou_sp.enabled = true;
            }
        }
        else
        {
            jiantou_sp.enabled = false;
        }
    }
    public void UpdatePage()
    {
        // For example, level 5 gives the sprite name "vip_nb_05".
        icon_sp.spriteName = "vip_nb_" + current_vip_num.ToString("d2");

        // These flags must be read before UpdateVipInfo, which may override them, and before
        // UpdateLingQuBtn, which decides the button state from them.
        isLingQued = Z_Player_Manager.getInstants().getPlayeInfo().isLingQuedVipLibao(current_vip_num);
        isVipBuy = Z_Player_Manager.getInstants().getPlayeInfo().isVipBuy(current_vip_num);

        UpdateVipNewNum();
        UpdateVipInfo();
        UpdateLingQuBtn();
    }
    public void UpdateVipNewNum()
    {
        vip_new_num.UpdateNum(current_vip_num);
    }
    public void UpdateVipInfo()
    {
        if (vip_data == null)
        {
            return;
        }

        my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();

        if (vip_info_label_go == null)
        {
            vip_info_label_go = Z_Tools.LoadResourcesPrefab("UI/Store/store_vip_info_label");
            vip_libao_item_go = Z_Tools.LoadResourcesPrefab("UI/Store/store_vip_libao_item");
        }

		System.Collections.ArrayList function_list = vip_data.getFunctionsList();
		System.Collections.ArrayList function_dec_list = vip_data.getFunctionsDesIndexList ();

        // Row order comes from the inserts: the title row goes to the front after the buff row,
        // and new perks are later inserted at the front ahead of both, while the bonus row and old
        // perks are appended.
        total_info_str_list.Clear();
        //mingxing

        int[] moleaList = Z_Tools.SplitStringToIntArray(vip_data.getMingxing());
        // The first number of the getMingxing string is the buff type; 0 means the level has no
        // buff row.
        int moleatype = moleaList[0];
        if (moleatype != 0)
        {
            string moleastr = "[e9ff8f]" + Z_Tools.ui_chars_get("vipshuxingnamestr_tip") + Z_Tools.ui_chars_get("vipshuxingnamestr" + moleatype.ToString("d2")) + "[-]";
            int isnew = vip_data.IsNewBuff();
            total_info_str_list.Add(isnew + ";" + moleastr);
        }

        //chengao
        string chengao = ChenghaoDataControl.getInstance().getChengHaoNameByVipNum(vip_data.getViplv());
        if (!string.IsNullOrEmpty(chengao))
        {
            string moleastr = "[e9ff8f]" + Z_Tools.ui_chars_get("vipshuxingnamestr_ch") + chengao + "[-]";
            // The title row is always flagged as new (1).
            total_info_str_list.Insert(0, 1 + ";" + moleastr);
        }


        //jiangjin
        string jiangjinInfo = Z_Tools.ui_chars_get("vipjiangjin").Replace("XX", vip_data.getVipjiangjin().ToString());
        // The bonus row is always present and never flagged as new.
        total_info_str_list.Add(0 + ";" + jiangjinInfo); //新旧类型+内容
        


        // function_list holds the values and function_dec_list holds the matching text indices at
        // the same position. A zero value gives no row. Indices 3, 5, 8, 10 and 14 put the value
        // into the "XX" slot, 18 and 19 show only the text, and all others append the value; for
        // example index 7 with value 20 gives the text for key "vipfunction07" followed by "20".
        for (int i = 0; i < function_list.Count; i++)
        {
            int num = (int)function_list[i];
            int index = (int)function_dec_list[i];
            string str = string.Empty;

            int newValue = 0;

            if (num != 0)
            {
                if (index == 3 || index == 5 || index == 8 || index == 10 || index == 14)
                {
                    str = Z_Tools.ui_chars_get("vipfunction" + index.ToString("d2")).Replace("XX", num.ToString());   
                }
                else if (index == 18 || index == 19)
                {
                    str = Z_Tools.ui_chars_get("vipfunction" + index.ToString("d2"));
                }
                else
                {
                    str = Z_Tools.ui_chars_get("vipfunction" + index.ToString("d2")) + (num);
                }
            }
            if (!str.Equals(string.Empty))
            {
                // IsNewInfo takes the 1-based position of the perk in the list, so the first
                // function is asked as 1.
                newValue = vip_data.IsNewInfo(i + 1);
                if (newValue == 1)
                {
                    total_info_str_list.Insert(0, newValue + ";" + str);
                }
                else
                {
                    total_info_str_list.Add(newValue + ";" + str);
                }
                
            }
        }
        // Every existing row is hidden first, and rows are then reused by name, so extra rows left
        // from a level with more perks stay hidden.
        for (int j = 0; j < info_table.transform.childCount; j++)
        {
            info_table.transform.GetChild(j).gameObject.SetActive(false);
        }
        for (int m = 0; m < total_info_str_list.Count; m++)
        {
            string[] str_arr = Z_Tools.SplitStringToArray((string)total_info_str_list[m]);
            int isNewInfo = int.Parse(str_arr[0]);
            string info = str_arr[1];

            Transform tran = info_table.transform.FindChild("vip_info_" + m.ToString("d2"));
            if (tran == null)
            {
                GameObject go = (GameObject)GameObject.Instantiate(vip_info_label_go);
                tran = go.transform;
            }
            tran.name = "vip_info_" + m.ToString("d2");
            tran.parent = info_table.transform;
            tran.localPosition = Vector3.zero;
            tran.localScale = Vector3.one;
            tran.gameObject.SetActive(true);

            Z_Store_VIP_InfoLabel vip_info = tran.GetComponent<Z_Store_VIP_InfoLabel>();
            int index = m + 1;
            // Each row is shown with 1-based numbering, for example "1 , " followed by its text.
            vip_info.Init(index + " , " + info, isNewInfo, true);
        }
        // Repositioning comes after every row is activated, so the table lays out only the rows in
        // use.
        info_table.Reposition();

        // libaoitems holds the paid gift as id,count pairs; for layout 3 its first number is the
        // outfit id.
        string[] lilbao_reform = Z_Tools.SplitStringToArray(vip_data.getVipchenghao());

        int[] libaoitems = Z_Tools.SplitStringToIntArray(vip_data.getXiangou());

        vip_libao_type = int.Parse(lilbao_reform[0]);

        // Reset to defaults before the layout switch: add-info panel hidden, model camera off,
        // button shown, and an outfit reset queued. Layout 3 cancels the reset through
        // SetClothesID, and layouts 3 and 4 turn the camera back on through ShowPlayer.
        addVipInfo_tran.gameObject.SetActive(false);

        player_camera.enabled = false;
        lingqu_btn_go.SetActive(true);

        isResetClothes = true;

        buff_icon_sp.gameObject.SetActive(false);

        // Layouts 1 and 2 show the item grid. Layout 3 previews an outfit on the model, and layout
        // 4 lists buff stats and hides the button. Any other value keeps the grid's previous
        // visibility.
        if (vip_libao_type == 1)
        {
            libao_table.gameObject.SetActive(true);
            vip_libao_wz_01.spriteName = "vip_tequanxiangou";

        }
        else if (vip_libao_type == 2)
        {
            libao_table.gameObject.SetActive(true);
            vip_libao_wz_01.spriteName = "vip_tequanxiangou";
        }
        else if (vip_libao_type == 3)
        {
            libao_table.gameObject.SetActive(false);
            vip_libao_wz_01.spriteName = "vip_tequanshizhuang";
            SetClothesID(libaoitems[0]);
            ShowPlayer(true);

        }
        else if (vip_libao_type == 4)
        {
            UpdateVipAddInfo();
            libao_table.gameObject.SetActive(false);
            vip_libao_wz_01.spriteName = "vip_tequanbuff";
            lingqu_btn_go.SetActive(false);

            buff_icon_sp.gameObject.SetActive(true);

        }

        // All item slots are hidden after the layout choice; only the slots filled below become
        // visible again.
        for (int j = 0; j < libao_table.transform.childCount; j++)
        {
            libao_table.transform.GetChild(j).gameObject.SetActive(false);
        }

        vip_but_price_go.SetActive(false);

        vip_libao_num.UpdateVipNum(vip_data.getViplv(), 8);
        vip_tequan_num.UpdateVipNum(vip_data.getViplv(), 8);

        // A free gift of "0;0" means the level has none, so it counts as already claimed and the
        // page goes straight to the purchase state.
        if (vip_data.getViplibao().Equals("0;0"))
        {
            isLingQued = true;
        }

        // Not claimed: show the free gift. Claimed, with no paid gift: mark it bought and show the
        // free gift again. Claimed, with a paid gift: show its price and items.
        if (!isLingQued)
        {
            UpdateLingquItem();
        }
        else
        {

            if (vip_data.getXiangou().Equals("0;0"))
            {
                
                isVipBuy = true;
                UpdateLingquItem();
            }
            else
            {
                int[] priceList = Z_Tools.SplitStringToIntArray(vip_data.getLibaojiage());

                vip_but_price_go.SetActive(true);
                // The price is the second number of getLibaojiage; LingQuBtn compares the same
                // entry with the player's diamonds.
                vip_buy_price_label.text = priceList[1] + string.Empty;

                // The loop steps through id,count pairs, so slot names use m and run vip_item_00,
                // vip_item_02, vip_item_04 and so on.
                for (int m = 0; m < libaoitems.Length; m += 2)
                {
                    int id = libaoitems[m];
                    int num = libaoitems[m + 1];

                    Transform tran = libao_table.transform.FindChild("vip_item_" + m.ToString("d2"));
                    if (tran == null)
                    {
                        GameObject go = (GameObject)GameObject.Instantiate(vip_libao_item_go);
                        tran = go.transform;


                    }
                    tran.gameObject.SetActive(true);
                    tran.transform.name = "vip_item_" + m.ToString("d2");
                    tran.transform.parent = libao_table.transform;

                    int list_index = m / 2;

                    // Three columns, 84 apart, and rows 90 apart; for example the pair at m=8 is
                    // slot 4, so it sits at column 1, row 1, giving x=126 and y=-134.
                    float x = 42 + 84 * (list_index % 3);
                    float y = -44 - 90 * (list_index / 3);

                    tran.transform.localPosition = new Vector3(x, y, 0);
                    tran.transform.localScale = Vector3.one;

                    Z_Store_VIP_Item vip_item = tran.GetComponent<Z_Store_VIP_Item>();
                    vip_item.Init(id, num);

                    



                }
            }
        }

        // collider_manager stays null until CreatPlayer has built the model.
        if (collider_manager != null)
        {
            collider_manager.ShowVipGuangHuan(vip_data.getViplv());
        }
        
    }

    /// <summary>
    /// Fills the buff layout from getMingxing, which holds the buff type followed by stat,value
    /// pairs. An optional first row shows the function14 percentage, and each row sits 15 units
    /// below the one before it. The model is then shown in its second pose.
    /// </summary>
    public void UpdateVipAddInfo()
    {
        addVipInfo_tran.gameObject.SetActive(true);

        int[] mingmoList = Z_Tools.SplitStringToIntArray(vip_data.getMingxing());

        // For example, buff type 3 gives the sprite name "vip_buff_03".
        buff_icon_sp.spriteName = "vip_buff_" + mingmoList[0].ToString("d2");

        int index = 0; 

        if (vip_data.getFunction14() > 0)
        {
            // Rows are looked up by name and created only when missing, so reopening the layout
            // reuses them.
            Transform vip_add_tran = addVipInfo_tran.FindChild("vip_add_info" + index);
            if (vip_add_tran == null)
            {
                GameObject go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Store/vip_add_info")) as GameObject;
                vip_add_tran = go.transform;

            }

            vip_add_tran.parent = addVipInfo_tran;
            vip_add_tran.name = "vip_add_info" + index;
            vip_add_tran.localPosition = new Vector3(0, (0 - (index * 15)), (float)(index));
            vip_add_tran.localScale = Vector3.one;
            Z_StoreNew_VipAddInfo vip_add_com = vip_add_tran.GetComponent<Z_StoreNew_VipAddInfo>();
            string str = Z_Tools.ui_chars_get("tongguanjingyanjia") + vip_data.getFunction14() + "%";
            vip_add_com.Init(str, index);
            index++;
        }

        
        int VIPMoleiType = mingmoList[0];
        // Reads the pairs that follow the type: stat id at i and value at i+1.
        for (int i = 1; i < mingmoList.Length; i += 2)
        {
            int num = mingmoList[i];
            int value = mingmoList[i + 1];

			// GetBaseStr turns the stat id into a label followed by "+value".
			string infoStr = GetBaseStr(num,value);

            Transform vip_add_tran = addVipInfo_tran.FindChild("vip_add_info" + index);
            if (vip_add_tran == null)
            {
                GameObject go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Store/vip_add_info")) as GameObject;
                vip_add_tran = go.transform;

            }

            vip_add_tran.parent = addVipInfo_tran;
            vip_add_tran.name = "vip_add_info" + index;
            vip_add_tran.localPosition = new Vector3(0, (0 - (index * 15)), 0);
            vip_add_tran.localScale = Vector3.one;
            Z_StoreNew_VipAddInfo vip_add_com = vip_add_tran.GetComponent<Z_StoreNew_VipAddInfo>();
			vip_add_com.Init(infoStr,index);
            index++;

        
        }

        ShowPlayer(false);
    }
    /// <summary>
    /// 显示人物
    /// </summary>
    /// <param name="isLeft"></param>
    public void ShowPlayer(bool isLeft)
    {
        // The layout is chosen by height/width*100, truncated to an integer. For example 768x1024
        // gives 75 (first branch), 640x960 gives 66 (second), and 1080x1920 gives 56 (last). true
        // keeps the model facing forward; false turns it 40 degrees about y and moves the camera
        // further left.
        player_camera.enabled = true;

        int bili = (int)((float)Screen.height / (float)Screen.width * 100);

        float x = 0;
        float y = 0;

        if (bili > 70 && bili <= 75)
        {
            if (isLeft)
            {
                x = -331f;
                y = 611f;

                player_model.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                x = -431f;
                y = 631f;

                player_model.transform.localEulerAngles = new Vector3(0, 40f, 0);
            }
            player_camera.transform.localPosition = new Vector3(x, y, -1624f);
        }
        else if (bili > 58 && bili <= 70)
        {
            if (isLeft)
            {
                x = -310f;
                y = 565f;

                player_model.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                x = -415f;
                y = 586f;

                player_model.transform.localEulerAngles = new Vector3(0, 40f, 0);
            }
            player_camera.transform.localPosition = new Vector3(x, y, -1430f);
        }
        else
        {
            if (isLeft)
            {
                x = -310f;
                y = 530f;

                player_model.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                x = -415f;
                y = 552f;

                player_model.transform.localEulerAngles = new Vector3(0, 40f, 0);
            }
            player_camera.transform.localPosition = new Vector3(x, y, -1280f);
        }
    }
    public void UpdateLingquItem()
    {
        

        // Lays out the free gift's id,count pairs in the same three-column grid and with the same
        // slot names as the paid gift, so both lists reuse the same slots.
        int[] libaoitems = Z_Tools.SplitStringToIntArray(vip_data.getViplibao());
        for (int m = 0; m < libaoitems.Length; m += 2)
        {
            int id = libaoitems[m];
            int num = libaoitems[m + 1];

            Transform tran = libao_table.transform.FindChild("vip_item_" + m.ToString("d2"));
            if (tran == null)
            {
                GameObject go = (GameObject)GameObject.Instantiate(vip_libao_item_go);
                tran = go.transform;


            }
            tran.gameObject.SetActive(true);
            tran.transform.name = "vip_item_" + m.ToString("d2");
            tran.transform.parent = libao_table.transform;

            int list_index = m / 2;

            float x = 42 + 84 * (list_index % 3);
            float y = -44-90 * (list_index / 3) ;

            tran.transform.localPosition = new Vector3(x, y, 0);
            tran.transform.localScale = Vector3.one;

            Z_Store_VIP_Item vip_item = tran.GetComponent<Z_Store_VIP_Item>();
            vip_item.Init(id, num);





        }
    }

    public void UpdateLingQuBtn()
    {
		if (vip_data == null) {
            return;
		}
       
        // Uses GetRealVipNum, while the other level lookups in this class use GetVipNum.
        my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetRealVipNum();

        // For example, a real level of 3 viewing page 5 cannot claim, and the button is greyed.
        if (my_vip >= current_vip_num)
        {
            isCanLingQu = true;
        }
        else
        {
            isCanLingQu = false;
        }

        lingqu_eff_go.SetActive(false);

        // If the player is eligible and has claimed: "yilingqu" when there is no paid gift,
        // "yigoumai" once the gift is bought, and otherwise "goumai" with the effect. If eligible
        // and not yet claimed: "lingqu" with the effect. The wider label sprites get x scale 95.2
        // and the shorter ones 69.6.
        if (isCanLingQu)
        {
            lingqu_btn_sp.color = Color.white;
            if (isLingQued)
            {
                if (vip_data.getXiangou().Equals("0;0"))
                {
                    lingqu_btn_sp.spriteName = "wz_yilingqu";
                    lingqu_btn_sp.transform.localScale = new Vector3(95.2f, 32f, 1f);

                    lingqu_btn_sp_bg.spriteName = "touzi_btn02";
                }
                else 
                {
                    if (isVipBuy)
                    {
                        lingqu_btn_sp.spriteName = "wz_yigoumai";
                        lingqu_btn_sp.transform.localScale = new Vector3(95.2f, 32f, 1f);

                        lingqu_btn_sp_bg.spriteName = "touzi_btn02";

                    }
                    else
                    {
                        lingqu_eff_go.SetActive(true);
                        lingqu_btn_sp.spriteName = "wz_goumai";
                        lingqu_btn_sp.transform.localScale = new Vector3(69.6f, 32f, 1f);
                        lingqu_btn_sp_bg.spriteName = "touzi_btn01";

                    }
                }
                
                

            }
            else
            {
                lingqu_eff_go.SetActive(true);
                lingqu_btn_sp.spriteName = "wz_lingqu";
                lingqu_btn_sp.transform.localScale = new Vector3(69.6f, 32f, 1f);

                lingqu_btn_sp_bg.spriteName = "touzi_btn01";
            }
        }
        else
        {
            // Ineligible: grey text with the inactive background, showing "lingqu" or "goumai"
            // depending on whether a paid gift exists.
            lingqu_btn_sp.color = Color.gray;
            
            if (vip_data.getXiangou().Equals("0;0"))
            {
                lingqu_btn_sp.spriteName = "wz_lingqu";
                lingqu_btn_sp.transform.localScale = new Vector3(69.6f, 32f, 1f);
                
            }
            else
            {
                lingqu_btn_sp.spriteName = "wz_goumai";
                lingqu_btn_sp.transform.localScale = new Vector3(69.6f, 32f, 1f);
            }
            lingqu_btn_sp_bg.spriteName = "touzi_btn02";

        }
    }

    public void SetPage()
    {
        // Only schedules the rebuild for the next Update and resets the scroll to the top;
        // vip_data changes at once.
        isUpdatePage = true;

        scroll_bar.scrollValue = 0;

        vip_data = VipControl.getInstance().getVipByVipNum( current_vip_num);
    }

    public void LastVip()
    {
        // Clamped so paging back never goes below level 1.
        current_vip_num--;
        if (current_vip_num <= 0)
        {
            current_vip_num = 1;
        }
        SetPage();
    }
    public void NextVip()
    {
        current_vip_num++;
		// Clamped at the maximum level, queried again on each press.
		if (current_vip_num >= VipControl.getInstance().getMaxVipLv ())
        {
			current_vip_num = VipControl.getInstance().getMaxVipLv ();
		}
        SetPage();
    }

    /// <summary>
    /// Does nothing unless the player is eligible. The first press claims the free gift, and once
    /// claimed a press buys the paid gift; after both are done it does nothing. The local
    /// isCanLingQu shadows the field and means "the bag has room".
    /// </summary>
    public void LingQuBtn()
    {
        if (isCanLingQu)
        {
            if (!isLingQued)
            {
                if (vip_data != null)
                {
                    int[] libaoitems = Z_Tools.SplitStringToIntArray(vip_data.getViplibao());

                    bool isCanLingQu = false;

                    for (int m = 0; m < libaoitems.Length; m += 2)
                    {
                        int id = libaoitems[m];
                        int num = libaoitems[m + 1];


                        // Only ids above 100 go through the bag-space check, and the loop stops at
                        // the first item that does not fit. Other ids always pass. An empty list
                        // leaves the flag false, so the no-space tip is shown.
                        if (id > 100)
                        {
                            isCanLingQu = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(id, num, Z_Player_Manager.getInstants());
                            if (!isCanLingQu) break;
                        }
                        else
                        {
                            //不是道具可以领取
                            isCanLingQu = true;
                        }

                    }

                    if (isCanLingQu)
                    {
                        // The request carries the viewed level; no local state changes here.
                        NetworkManager.getInstants().PlayerVipReward(current_vip_num);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
                    }
                }
            }
            else if (!isVipBuy)
            {
                //buy
                if (vip_data != null)
                {
                    int[] priceList = Z_Tools.SplitStringToIntArray(vip_data.getLibaojiage());
                    // Diamonds are checked before bag space; if short, a confirmation opens, and
                    // its confirm callback opens the diamond shop through executeBuy.
                    if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < priceList[1])
                    {
                        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"), executeBuy, null, string.Empty, string.Empty, true);
                        return;
                    }

                    int[] libaoitems = Z_Tools.SplitStringToIntArray(vip_data.getXiangou());
                    bool isCanLingQu = false;

                    for (int m = 0; m < libaoitems.Length; m += 2)
                    {
                        int id = libaoitems[m];
                        int num = libaoitems[m + 1];


                        if (id > 100)
                        {
                            isCanLingQu = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(id, num, Z_Player_Manager.getInstants());
                            if (!isCanLingQu) break;
                        }
                        else
                        {
                            //不是道具可以领取
                            isCanLingQu = true;
                        }

                    }

                    if (isCanLingQu)
                    {
                        NetworkManager.getInstants().PlayerVipBuy(current_vip_num);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
                    }
                }
            }
        }
    }

    public void executeBuy()
    {
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
    }
    #region 人物模型相关
    public void CreatPlayer()
    {
        // The model is built only once; later calls return early and keep the role_controller and
        // collider_manager from the first build.
        if (player_go.transform.FindChild("MyRoleModel"))
        {
            return;
        }
        switch (Const.PLAYER_KIND)
        {
            case Const.PLAYER_KIND_XSS://星术士
                player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                break;
            case Const.PLAYER_KIND_CK://赤狂
                player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                break;
            case Const.PLAYER_KIND_MX://魔恞
                player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;

                break;
            case Const.PLAYER_KIND_WD://武道者
                player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                break;
        }

        // The controller added here is what UpdateSetClothes and ResetPlayerButton use to change
        // the model's equipment.
        role_controller = player_model.AddComponent<Z_MyRole_Controller>();

        player_model.transform.parent = player_go.transform;
        player_model.transform.localPosition = Vector3.zero;
        player_model.transform.localScale = Vector3.one;
        player_model.transform.name = "MyRoleModel";
        // Kept so UpdateVipInfo can call ShowVipGuangHuan with each page's level.
        collider_manager = player_model.GetComponent<Z_Collider_Manager>();
        collider_manager.isSkillScene = true;
        player_camera.enabled = false;
    }

    public void hide()
    {
        // Reverses show(), and removes this hide callback from the hall's list when both the level
        // manager and the hall exist.
        C_CommMainbgManager.SetHide();
        this.gameObject.SetActive(false);
        Const.setGameActorControl(true);
        if (G_LevelManager.instance != null)
        {
            if (Z_Hall_MonoManager.Instance != null)
            {
                Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
            }
        }
    }

    #endregion
    #region 展示人物穿戴装备

    #region 模型显示
    public GameObject player_go;
    public Camera player_camera;
    private Z_Collider_Manager collider_manager;
    public bool isPlayerStandLeft;
    private Z_MyRole_Controller role_controller;
    private GameObject player_model;
    #endregion

    public bool isUpdateClothes; //是否立即更新装备信息
    public bool isResetClothes; //是否立即还原角色装备
    public int set_clothes_id = 0;
    /// <summary>
    /// Defers the change to the next UpdateSetClothes, and clears isResetClothes so the reset
    /// queued by UpdateVipInfo does not undo the preview.
    /// </summary>
    public void SetClothesID(int id)
    {
        set_clothes_id = id;
        isUpdateClothes = true;
        isResetClothes = false;
    }
    public void UpdateSetClothes()
    {
        // Only equipment with part 11 or higher is put on the model. Unknown ids just clear the
        // flag, and the wait dialog is hidden in either case.
        if (isUpdateClothes)
        {
            itemObject item = new itemObject();
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(set_clothes_id);
            if (data != null)
            {
                item.Data = data;
                if (data.getPart() >= 11)
                {
                    
                    role_controller.SetOneEquipClothes(Const.PLAYER_KIND, item, 0);
                }
            }
            C_WaiteControl.HideDialog();
            isUpdateClothes = false;

        }
        // Restores the model's own clothes, for example after leaving an outfit page for another
        // layout.
        if (isResetClothes)
        {
           
                ResetPlayerButton();
                isResetClothes = false;
            
        }
    }

    private void ResetPlayerButton()
    {
        role_controller.ResetAllMyClothes();
    }
    #endregion

    public void ChongZhiBtn()
    {
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, true);
    }

    /// <summary>
    /// Jumps straight to a given level; Update uses it with the player's level when
    /// isNeedUpdateCurVip is set.
    /// </summary>
    public void showVIPPage( int vip_num)
    {
        current_vip_num = vip_num;
        SetPage();
    }

	/// <summary>
	/// Public so code outside the panel can request a rebuild; Update consumes and clears both
	/// flags.
	/// </summary>
	public static bool isUpdatePage = false;
	public static bool isNeedUpdateCurVip = false;

	/// <summary>
	/// Maps stat ids 1 to 24 to labels in Const.equipchars_text, in a non-sequential order: for
	/// example id 5 uses entry 7 and id 18 uses entry 1. Any other id returns an empty string, and
	/// UpdateVipAddInfo still creates a row for it.
	/// </summary>
	public string GetBaseStr(int value1,int value2){

		string infoStr=string.Empty;



		if(value1 == 1)
		{
			infoStr = Const.equipchars_text[0]+"+"+value2;
		}
		else if(value1 == 2)
		{
			infoStr = Const.equipchars_text[2]+"+"+value2;
		}
		else if(value1 == 3)
		{
			infoStr = Const.equipchars_text[3]+"+"+value2;
		}
		else if(value1 == 4)
		{
			infoStr = Const.equipchars_text[4]+"+"+value2;
		}
		else if(value1 == 5)
		{
			infoStr = Const.equipchars_text[7]+"+"+value2;
		}
		else if(value1 == 6)
		{
			infoStr = Const.equipchars_text[8]+"+"+value2;
		}
		else if(value1 == 7)
		{
			infoStr = Const.equipchars_text[9]+"+"+value2;
		}
		else if(value1 == 8)
		{
			infoStr = Const.equipchars_text[10]+"+"+value2;
		}
		else if(value1 == 9)
		{
			infoStr = Const.equipchars_text[11]+"+"+value2;
		}
		else if(value1 == 10)
		{
			infoStr = Const.equipchars_text[12]+"+"+value2;
		}
		else if(value1 == 11)
		{
			infoStr = Const.equipchars_text[13]+"+"+value2;
		}
		else if(value1 == 12)
		{
			infoStr = Const.equipchars_text[15]+"+"+value2;
		}
		else if(value1 == 13)
		{
			infoStr = Const.equipchars_text[16]+"+"+value2;
		}
		else if(value1 == 14)
		{
			infoStr = Const.equipchars_text[17]+"+"+value2;
		}
		else if(value1 == 15)
		{
			infoStr = Const.equipchars_text[18]+"+"+value2;
		}
		else if(value1 == 16)
		{
			infoStr = Const.equipchars_text[20]+"+"+value2;
		}
		else if(value1 == 17)
		{
			infoStr = Const.equipchars_text[21]+"+"+value2;
		}
		else if(value1 == 18)
		{
			infoStr = Const.equipchars_text[1]+"+"+value2;
		}
		else if(value1 == 19)
		{
			infoStr = Const.equipchars_text[22]+"+"+value2;
		}
		else if(value1 == 20)
		{
			infoStr = Const.equipchars_text[6]+"+"+value2;
		}
		else if(value1 == 21)
		{
			infoStr = Const.equipchars_text[5]+"+"+value2;
		}
		else if(value1 == 22)
		{
			infoStr = Const.equipchars_text[23]+"+"+value2;
		}
		else if(value1 == 23)
		{
			infoStr = Const.equipchars_text[24]+"+"+value2;
		}
		else if(value1 == 24)
		{
			infoStr = Const.equipchars_text[14]+"+"+value2;
		}

		return infoStr;
	}
}
