/*
 * Shows the end-of-run panel for a mini game and closes it on click. showMiniGameFailureAnim and
 * showMiniGameSuccessAnim set the banner sprites and a base result text. Both then call
 * SetKuangDongAndLongXueStr, which replaces that text when the current level lies in the LongXue
 * or KuangDong id range. A click flags the fight UI to show its exit effect, may report to the
 * battle zone manager, and destroys the panel.
 */
using System.Collections;
using UnityEngine;

public class G_MiniGameFailurePanel : MonoBehaviour {
    public UISprite[] wz_bg_sps;
    public UISprite left_wz_sp;
    public UISprite right_wz_sp;
    public UILabel result_label;

    private string result_str;

    private bool isSuc = false;

    private void Start() {

    }

    public void showMiniGameFailureAnim() {
        // Restores actor control before the panel is shown; the success path does the same.
        Const.setGameActorControl(true);
        isSuc = true;
        for (int i = 0; i < wz_bg_sps.Length; i++) {
            wz_bg_sps[i].spriteName = "bg_guang02";
        }
        left_wz_sp.spriteName = "wz_tiaozhan";
        right_wz_sp.spriteName = "wz_jiesu01";
        result_str = Z_Tools.ui_chars_get("minigamegongxitiaozhanshibai");
        // Must run after result_str holds the generic text, because for the two mini game ranges
        // it overwrites that text completely.
        SetKuangDongAndLongXueStr();
        result_label.text = result_str;
    }

    /// <summary>
    ///设置狂洞和龙穴结束界面提示语 
    /// </summary>
    public void SetKuangDongAndLongXueStr() {
        // Remaining plays are the daily maximum minus the count already used, for example 5 - 2 =
        // 3.
        int cangbao_game_max_times = ClientConst.getInstants().getCangbao_game_max_times();//系统每天最大次数
        int current_cangbao_game_times = 0;//游戏中已调了多少次体力
        if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1]) {
            // "XX" is replaced first with the gold won; every "Y" left in the template then
            // becomes the remaining count.
            result_str = Z_Tools.ui_chars_get("minigamelongxueendstr").Replace("XX", Z_FightUI_Manager.xiaotou_get_gold_num.ToString());
            current_cangbao_game_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
            int longxue_canplay_times = cangbao_game_max_times - current_cangbao_game_times;
            result_str = result_str.Replace("Y", longxue_canplay_times.ToString());
            // Also stores the gold won in G_GameDataCentre.longxue_gold_num.
            G_GameDataCentre.longxue_gold_num = Z_FightUI_Manager.xiaotou_get_gold_num;
        }
        if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1]) {
            string itemName = string.Empty;
            Hashtable ht = TeamManager.getInstants().itemGetList;//获取的道具列表
            // Builds "name" + "X" + count + " " for each picked-up item with a count above 0. The
            // Hashtable's enumeration order decides the item order.
            foreach (DictionaryEntry d in ht) {
                int itemBaseId = (int)d.Key;
                int num = (int)d.Value;
                if (num > 0) {
                    string str = Z_Tools.GetGoodsNameByID(itemBaseId, true);
                    itemName += str + "X" + num + " ";
                }
            }
            // With no items collected, the text shows the "wu" string in place of a list.
            if (string.IsNullOrEmpty(itemName)) {
                itemName = Z_Tools.ui_chars_get("wu");
            }
            result_str = Z_Tools.ui_chars_get("minigamekuangdongendstr").Replace("XX", itemName);
            current_cangbao_game_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
            int kuangdong_canplay_times = cangbao_game_max_times - current_cangbao_game_times;
            result_str = result_str.Replace("Y", kuangdong_canplay_times.ToString());
        }
    }

    public void showMiniGameSuccessAnim() {
        Const.setGameActorControl(true);
        isSuc = true;
        for (int i = 0; i < wz_bg_sps.Length; i++) {
            wz_bg_sps[i].spriteName = "bg_guang01";
        }
        left_wz_sp.spriteName = "wz_tiaozhan";
        right_wz_sp.spriteName = "wz_jiesu01";
        result_str = Z_Tools.ui_chars_get("minigamegongxitiaozhanchenggong");
        SetKuangDongAndLongXueStr();
        result_label.text = result_str;
    }

    private void OnClick() {
        if (Z_FightUI_Manager.instance != null) {
            Z_FightUI_Manager.instance.isShowExitEffGo = true;
        }
        // The report is sent only when isSuc is set and the level id lies between KuangDong_ID[0]
        // and LongXue_ID[1].
        if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1] && isSuc) {
            BattleZoneManager.getInstants().sendPlayerClientInfoCount(Z_Player_Manager.getInstants().getU_id());
        }
        Destroy(gameObject);
    }
}
