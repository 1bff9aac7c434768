/*
 * One sub-tag button in the category tab. Init binds it to a tag and picks its text sprite by the
 * tag as two digits, so tag 3 uses the "wz03" sprite. Select highlights it, and a click reselects
 * the tag on the parent. UpdateNumTip shows the count of received versus total tasks and a notice
 * dot.
 */
using UnityEngine;

public class Z_JiaNianHua_UIFenLei_x : MonoBehaviour {
    public UISprite bg_sp;
    public UISprite wz_sp;
    public GameObject num_tip_go;
    public UILabel jindu_label;
    public GameObject wancheng_go;

    Z_JiaNianHua_UIFenLei fenlei;
    int tag_index;
    
    void Start () {
        
    }

    public void Init (Z_JiaNianHua_UIFenLei fenlei, int tag_index) {
        this.fenlei = fenlei;
        this.tag_index = tag_index;
        wz_sp.spriteName = "jianianhua_lei_x_wz" + tag_index.ToString ("d2");
        // Forces the parent's timer past its threshold so dots refresh on the next frame.
        fenlei.update_btn_num_time = 1f;
    }

    public void Select (int t_index) {
        if (tag_index == t_index) {
            bg_sp.spriteName = "jianianhua_lei_x_btn02";
        }
        else {
            bg_sp.spriteName = "jianianhua_lei_x_btn01";
        }
    }

    public void UpdateNumTip () {
        int total_num = Z_Player_Manager.getInstants().GetOpenAwardManager().getTotalCompleteNumByTag(tag_index);
        if (total_num > 0) {
            num_tip_go.SetActive(true);
        }
        else {

            num_tip_go.SetActive(false);
        }

        int total = Z_Player_Manager.getInstants().GetOpenAwardManager().getTotalNumByTag(tag_index);
        int total_got = Z_Player_Manager.getInstants().GetOpenAwardManager().getTotalGotNumByTag(tag_index);
        // Once every task of the tag is received, the finished mark replaces the notice dot.
        if (total_got >= total) {
            wancheng_go.SetActive(true);
            num_tip_go.SetActive(false);
        }
        else {
            wancheng_go.SetActive(false);
        }
        jindu_label.text = total_got + "/" + total;
    }

    void OnClick () {
        fenlei.SelectFenLeiX(tag_index);
    }
}
