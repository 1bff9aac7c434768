/*
 * One award task row. Init sets its progress text, numbered description and button look from the
 * task state: 0 shows a go-to button, 1 shows a claim button, and 2 shows the received mark with
 * no button. UpdateItem then lays out reward icons from the task's bonus string and counts how
 * many bag slots a claim needs. BtnClick either jumps to another UI using the task's first jump
 * entry or claims the reward if there is enough bag space.
 */
using UnityEngine;

public class Z_JiaNianHua_UIOpenAward : MonoBehaviour {
    public UILabel des_label;
    public UILabel jindu_label;

    public UISprite btn_bg_sp;

    public UISprite btn_wz_sp;

    public GameObject btn_go;
    public GameObject wancheng_go;

    public Transform item_table_tran;


    Z_JiaNianHua_UIFenLei fenlei;
    serverOpenAwardTask open_award;
    int[] jump_list;
    int jump_index;
    public int libao_num;
    void Start () {
	    
	}

    public void Init (Z_JiaNianHua_UIFenLei fenlei , serverOpenAwardTask open_award, int index) {
        this.fenlei = fenlei;
        this.open_award = open_award;

        string jindu_str = open_award.GetJinDuStr(open_award.cj_type,open_award.cj_value1,open_award.infocount_subtype);

        jindu_label.enabled = true;
        btn_go.SetActive(true);
        jump_list = open_award.GetJumpList();
        // Only the first entry of the jump list is used, both here and in BtnClick.
        jump_index = jump_list[0];

        wancheng_go.SetActive(false);
        btn_go.SetActive(true);

        jindu_label.enabled = true;

        if (open_award.getState () == 0) {
            btn_bg_sp.enabled = true;
            btn_bg_sp.spriteName = "jianianhua_lingqu_btn01";
            btn_wz_sp.spriteName = "jianianhua_wz_qiangwang";
            // A state-0 task whose jump entry is 0 gets no button.
            if (jump_index == 0) {
                btn_go.SetActive(false);
            }
        }
        else if (open_award.getState() == 1) {
            btn_bg_sp.enabled = true;
            btn_bg_sp.spriteName = "jianianhua_lingqu_btn02";
            btn_wz_sp.spriteName = "jianianhua_wz_lingqu";
        }
        else if (open_award.getState () == 2) {
            btn_bg_sp.enabled = false;
            btn_wz_sp.spriteName = "jianianhua_wz_yilingqu";
            wancheng_go.SetActive(true);
            btn_go.SetActive(false);
            jindu_label.enabled = false;
        }

        jindu_label.text = jindu_str;

        des_label.text = (index + 1) + "."+open_award.getData().getDescription();

        UpdateItem();
    }

    public void UpdateItem () {
        // The bonus string is read as id and count pairs. For example, "5,10,1,200" gives item 5
        // times 10 and item 1 times 200 at x 0 and 75, with libao_num ending at 1.
        int[] prise_list = Z_Tools.SplitStringToIntArray(open_award.getData().getBouns());

        for (int j = 0; j < item_table_tran.childCount; j ++) {
            item_table_tran.GetChild (j).gameObject.SetActive (false);
        }



        libao_num = 0;
        for (int i = 0; i < prise_list.Length; i += 2) {
            // Named by the even index i, giving OpenAwardOnlyItem0, OpenAwardOnlyItem2 and so on,
            // which lets later calls reuse the same children.
            Transform item_tran = item_table_tran.FindChild ("OpenAwardOnlyItem" + i);
            if (item_tran == null) {
                GameObject clone_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/JiaNianHua/OpenAwardOnlyItem")) as GameObject;
                item_tran = clone_go.transform;
            }
            item_tran.gameObject.SetActive(true);
            item_tran.parent = (item_table_tran);
            item_tran.name = "OpenAwardOnlyItem"+i;
            item_tran.localPosition = new Vector3(0 + (i / 2) * 75, 0, 0);
            item_tran.localScale = Vector3.one;

            int item_id = prise_list[i];
            if (i + 1 >= prise_list.Length) {
                Debug.LogError("open_award.getData():"+open_award.getData().getId());
            }
            int num = prise_list[i + 1];
            Z_OnlyItem item_ui = (Z_OnlyItem)item_tran.GetComponent ("Z_OnlyItem");
            itemObject a = new itemObject();
            a.NewItemObject (item_id);
            item_ui.Init (a, num, false);

            // Items with id 1 or 2 are not counted toward the bag slots a claim needs.
            if (item_id == 1 || item_id == 2) {

            }
            else {
                libao_num ++;
            }
        }
    }

    public void BtnClick () {
        if (open_award.getState() == 0) {
            if (Z_Hall_MonoManager.Instance != null) {
                // For jump entry 41, integers 1 and 2 of the task condition are passed as the
                // target level id and difficulty before the jump.
                if (jump_index == 41) {
                    int[] condtion = Z_Tools.SplitStringToIntArray(open_award.getData().getCondtion());
                    int goto_level_id = condtion [1];
                    int goto_level_difficulty = condtion [2];
                    Z_Hall_MonoManager.Instance.goto_level_id  = goto_level_id;
                    Z_Hall_MonoManager.Instance.goto_level_difficulty= goto_level_difficulty;
                }
                Z_Hall_MonoManager.Instance.GoToUI(jump_index);
            }

        }
        else if (open_award.getState() == 1) {
            // The claim is sent only if the bag has at least libao_num empty slots. Otherwise a
            // tip is shown and nothing is sent.
            if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() >= libao_num) {
                ServerOpenAwardHandler.getBouns(open_award.getData().getId());
            }
            else {
                Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("baoguokongjianbuzu"), 0f, false);
            }
        }
        else if (open_award.getState() == 2) {

        }
    }
}
