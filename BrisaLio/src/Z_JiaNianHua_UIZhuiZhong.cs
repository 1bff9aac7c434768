/*
 * Final-reward panel of the award UI. show counts tasks in state 2, turns that into a percent, and
 * counts how many reward thresholds the percent meets. It then fills the reward icons and progress
 * sprites, places the preview camera by screen aspect, and spawns the player model once, dressed
 * with the equipment named in the time data. The claim button asks the award manager whether the
 * final reward is available and checks bag space before sending the request and closing the UI.
 */
using UnityEngine;
using System.Collections;

public class Z_JiaNianHua_UIZhuiZhong : MonoBehaviour {
    public UISprite[] jindu_sps;
    public Z_OnlyItem[] jiangli_items;
    public UILabel jindu_label;
    public UILabel jindu_per_label;
    public UILabel time_label;
    Z_JiaNianHua_UIManager ui_manager;
    ArrayList bonus_list = new ArrayList();

    openAwardTime time_data;
    int jindu_num;
    int jindu_total_num;

    int jihuo_jiangli_num;

    public GameObject player_go;
    public Camera player_camera;



    public Vector3[] camera_pos;

    public UISprite btn_bg_sp;

    bool isCanGetClick;
    int libao_num;
    void Start () {
	
	}

    public void show (Z_JiaNianHua_UIManager m_ui_manager) {
        ui_manager = m_ui_manager;

        // The time data is looked up by the id stored on the award manager and supplies the
        // rewards, thresholds and preview equipment.
        time_data = openAwardTimeControl.getInstance().getDataByID(Z_Player_Manager.getInstants().GetOpenAwardManager().open_award_time_data_id);
        bonus_list = time_data.getAllBonus();

        ArrayList awardtaskList = Z_Player_Manager.getInstants().GetOpenAwardManager().getAwardtaskList();

        jindu_num = 0;
        for (int i = 0; i < awardtaskList.Count; i ++) {
            serverOpenAwardTask task = (serverOpenAwardTask)awardtaskList[i];
            if (task.getState() == 2) {
                jindu_num ++;
            }
        }

        jindu_total_num = awardtaskList.Count;

        jindu_label.text = Z_Tools.ui_chars_get("jianiahuazhuizhongtip01").Replace("XX",jindu_num + "/" +jindu_total_num);

        // For example, 7 received out of 20 tasks gives 35 percent, truncated to an integer below.
        float per = (float)jindu_num / (float)jindu_total_num * 100f;

        int percent = (int)per;

        jihuo_jiangli_num = 0;

        // With thresholds "10,30,60" and 35 percent, thresholds 0 and 1 are met, so two rewards
        // are active. The last threshold met sets the count, so thresholds are expected in
        // ascending order.
        int[] conditions = Z_Tools.SplitStringToIntArray(time_data.getCondition());
        for (int i = 0; i < conditions.Length; i ++) {
            int condition =  conditions[i];
            if (percent >= condition) {
                jihuo_jiangli_num = i + 1;
            }
        }

        string progressText = Z_Tools.ui_chars_get("jianiahuazhuizhongtip02").Replace("XX",percent.ToString());

        progressText = progressText.Replace("YY",jihuo_jiangli_num.ToString());

        jindu_per_label.text = progressText;

        UpdateJiangLiItems();

        // Height over width times 100. For example, 768 by 1024 gives 75 and uses camera_pos[0],
        // while 1080 by 1920 gives 56 and falls to camera_pos[2].
        int aspect = (int)( (float)Screen.height / (float)Screen.width * 100f);
        

        if (aspect > 70 && aspect <= 75) {
            player_camera.transform.localPosition = camera_pos[0];
        }
		else if (aspect > 58 && aspect <= 70) {
			player_camera.transform.localPosition = camera_pos[1];
		}
        else {
            player_camera.transform.localPosition = camera_pos[2];
        }

        CreatPlayer();

        isCanGetClick = false;

        if (ui_manager.isZhuiZhong) {
            btn_bg_sp.spriteName = "jianianhua_lingqu_btn01";
        }
        else {
            btn_bg_sp.spriteName = "jianianhua_lingqu_btn03";
        }

        gameObject.SetActive(true);
    }

    public void UpdateJiangLiItems () {
        libao_num = 0;
        for (int i = 0; i < bonus_list.Count; i ++) {
            string prise_str = (string)bonus_list[i];
            int[] prise = Z_Tools.SplitStringToIntArray(prise_str);
            int item_id = prise[0];
            int num = prise[1];

            itemObject a = new itemObject();
            a.NewItemObject (item_id);
            
            // Each bonus entry needs a matching slot in jiangli_items.
            jiangli_items[i].Init(a,num,false);

            // The first jihuo_jiangli_num rewards get the active background and are counted toward
            // required bag slots, except items with id 1 or 2.
            if(i <= jihuo_jiangli_num - 1) {

                jiangli_items[i].m_ico_bg.spriteName = "jianianhua_jindu_itembg03";

                if (item_id == 1 || item_id == 2) {

                }
                else {
                    libao_num ++;
                }
            }
            else {
                jiangli_items[i].m_ico_bg.spriteName = "jianianhua_jindu_itembg01";
            }

        }

        if (jihuo_jiangli_num > 0) {
            for (int i = 0; i < jindu_sps.Length; i ++) {
                // With two active rewards, sprites 0 through 2 are shown. With none active, every
                // sprite is hidden.
                if (i <= jihuo_jiangli_num) {
                    jindu_sps[i].enabled = true;
                }
                else {
                    jindu_sps[i].enabled = false;
                }
            }
        }
        else {
            for (int i = 0; i < jindu_sps.Length; i ++) {
                jindu_sps[i].enabled = false;
            }
        }
    }

    GameObject player_model;
    public bool isPlayerStandLeft;
    Z_Collider_Manager collider_manager;
    Z_MyRole_Controller role_controller;
    public void CreatPlayer () {

        // The model is created only once. Later show calls keep the existing MyRoleModel child and
        // its equipment.
        if (player_go.transform.FindChild("MyRoleModel")) {
            return;
        }

        switch (Const.PLAYER_KIND) {
        case Const.PLAYER_KIND_XSS:
            player_model = Instantiate (Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;

            break;
        case Const.PLAYER_KIND_CK:
            player_model = Instantiate (Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;

            break;
        case Const.PLAYER_KIND_MX:
            player_model = Instantiate (Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;

            break;
        case Const.PLAYER_KIND_WD:
            player_model = Instantiate (Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;

            break;
    
        }
        role_controller = player_model.AddComponent<Z_MyRole_Controller>();
        player_model.transform.parent = player_go.transform;
        player_model.transform.localPosition = Vector3.zero;
        player_model.transform.localScale = Vector3.one;
        player_model.transform.name = "MyRoleModel";

        collider_manager = (Z_Collider_Manager)player_model.GetComponent("Z_Collider_Manager");
        // The collider manager on the spawned model is switched into its skill-scene mode.
        collider_manager.isSkillScene = true;

        // The first integer of the bonus10 string is an equipment id. It is applied to the model
        // only if it exists and its part is 11 or higher.
        int[] condition = Z_Tools.SplitStringToIntArray(time_data.getBonus10());
        int equipID = condition [0];

        itemObject test_one_item = new itemObject ();
        
        Z_Equip_data ed = Z_Equip_data_Control.getInstants ().getEquipDataByID (equipID);
        if (ed != null) {
            test_one_item.Data = ed;
            
            if (ed.getPart () >= 11) {
                role_controller.SetOneEquipClothes (Const.PLAYER_KIND, test_one_item, 0);
            }
        }
    }

    public void hide () {
        gameObject.SetActive(false);
    }

    public void BackBtn () {
        // If the panel opened directly as the final view, back closes the whole UI. Otherwise it
        // returns to the category view.
        if (ui_manager.isZhuiZhong) {
            ui_manager.hide();
        }
        else {
            ui_manager.ShowFenLei();
        }

    }

    void BtnClick () {
        if (Z_Player_Manager.getInstants().GetOpenAwardManager().cangetFinishBouns()) {
            if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() >= libao_num) {
                // Sends the received and total task counts from show, then closes the UI right
                // away.
                ServerOpenAwardHandler.getFinishBons (jindu_num, jindu_total_num);
                ui_manager.hide();
            }
            else {
                Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("baoguokongjianbuzu"), 0f, false);
            }
        }
    }
}
