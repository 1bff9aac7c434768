using UnityEngine;

/// <summary>
/// Drives the store's VIP header: current, next or top level, the progress bar and opening the VIP
/// pages. Init fills the level fields through UpdateVIPNum before handing them to the page manager
/// and the progress bar, so that call comes first. Other code sets the static isUpdateVipTitle, and
/// the next Update refreshes the pages, numbers and bar once and clears it.
/// </summary>
public class Z_Store_VipManager : MonoBehaviour {

    /// <summary>
    /// Read and cleared by Update, so several sets before one frame cause a single refresh.
    /// </summary>
    public static bool isUpdateVipTitle = false;
    public Transform PagePos_tran = null;//整体Vip页面的位置控制transform
    public GameObject Page_Panel = null;//Vip圣殿装饰

    private Z_Store_VIP_PageManager vip_page_manager;//vip预设脚本管理器
	public Transform vip_page_tran;//vip预设

	private Z_Store_Manager store_manager;//商店管理器类


    public GameObject no_vip_go;
    public GameObject in_vip_go;
    public GameObject man_vip_go;
    public Z_Store_VipNum my_vip_num;
    public Z_Store_VipNum man_vip_num;
    public Z_Store_VipNum next_vip_num;

    public UILabel exp_label;
    public UISprite exp_sp;

    int my_vip = 0;
    int next_vip = 0;
    int max_vip = 0;
    void Start() {
        Init();

    }

    public void Init() {
        store_manager = Z_Store_Manager.getInstants();
        if (vip_page_manager == null) {
			vip_page_manager = vip_page_tran.GetComponent<Z_Store_VIP_PageManager>();
        }

        UpdateVIPNum();

        vip_page_manager.Init(my_vip, max_vip);

        UpdateVIPExp();
        isUpdateExpSp = false;
    }

    public void showVIPPage(int vip_num) {

        store_manager.store_page_state = Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
        // The store page is moved far off screen instead of being deactivated, which leaves the
        // VIP page shown on top.
        PagePos_tran.localPosition = new Vector3(10000, 10000, 0);//位置直接甩到天际
        vip_page_manager.show(vip_num);
    }



    private void OnClick() {

		// A click opens the VIP page only when it is not already active.
		if (!vip_page_tran.gameObject.activeSelf) {
            store_manager.store_page_state = Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
            PagePos_tran.localPosition = new Vector3(10000, 10000, 0);//位置直接甩到天际
            vip_page_manager.show();
        }
    }


    void Update() {

        if (isUpdateVipTitle) {
            UpdateVIP();
            UpdateVIPExp();
            isUpdateVipTitle = false;
        }

        UpdateExpSp();
    }

    private bool isUpdateExpSp = false;
    public void UpdateExpSp()
    {
        if (isUpdateExpSp){
            isUpdateExpSp = false;
        }
    }

    public void UpdateVIP() {
        vip_page_manager.UdpateVipInfo();
        UpdateVIPNum();
       
    }

    public void UpdateVIPNum() {
        max_vip = VipControl.getInstance().getMaxVipLv();

        my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
        // Next level is current plus one, capped at the maximum: with max 15 and current 14, next
        // is 15.
        next_vip = my_vip + 1;

        if (my_vip < max_vip) {
            if (next_vip >= max_vip) {
                next_vip = max_vip;
            }
            // Level 0 shows the no-VIP panel, levels 1 to max - 1 show current and next, and max
            // or above shows the top-level panel.
            if (my_vip == 0) {
                no_vip_go.SetActive(true);
                in_vip_go.SetActive(false);
                man_vip_go.SetActive(false);
            } else {
                no_vip_go.SetActive(false);
                in_vip_go.SetActive(true);
                man_vip_go.SetActive(false);

                my_vip_num.Init(my_vip);
                next_vip_num.Init(next_vip);
            }
        } else if (my_vip >= max_vip) {
            my_vip = max_vip;
            no_vip_go.SetActive(false);
            in_vip_go.SetActive(false);
            man_vip_go.SetActive(true);

            man_vip_num.Init(max_vip);
        }
        
    }

    public void UpdateVIPExp() {
        // Uses my_vip as last set by UpdateVIPNum, so it must run after it. Fill is the share
        // already paid: 300 still needed of 1000 gives 0.7. At the top level the bar is left
        // unchanged.
        if (my_vip < max_vip){
            int need_rmb = Z_Player_Manager.getInstants().GetVIPManager().getNeedRMBNum();
            int total_need_rmb = Z_Player_Manager.getInstants().GetVIPManager().getNeedTotalRMBNum();
            exp_label.text = Z_Tools.ui_chars_get("vipexplabel").Replace("XX", need_rmb + "");
            float scale = 1 - (float)need_rmb / (float)total_need_rmb;
            exp_sp.fillAmount = scale;
        }else{
       
        }
    }
}
