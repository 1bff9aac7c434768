/*
 * Drives a horizontally scrolling hub panel of activity entries and three mini-game widgets.
 * show() runs Init(0), optionally flips the dungeon or mine game to its second state according to
 * the static show_ui_type, disables actor control and moves the panel to the origin. hide()
 * reverses this and parks the panel at (10000, 10000). Init marks each entry open or locked from
 * the function_other_open flags, puts the first entry with an unfinished guide at the front of the
 * open list, lays entries out 200 units apart and then scrolls to scroll_bar_index. Update
 * re-applies a pending scroll value, toggles the end arrows, reruns Init(5) when isUpdateCangBao
 * is raised, and refreshes the count badges about once a second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Z_CangBao_UIManager : MonoBehaviour {

    /// <summary>
    /// Values for show_ui_type; show() compares against them to pick which game gets TurnToTwo, and
    /// any other non-zero value is simply cleared.
    /// </summary>
    public const int ui_type_digong_tip = 1;//  地宫      提示间隔
    public const int ui_type_kuangdong_tip = 2;//  矿洞      提示间隔

    /// <summary>
    /// Init types 0 and 5 re-initialise the three game widgets, hide() resets them and
    /// TurnBackALlButOne turns them back.
    /// </summary>
    public Z_CangBao_Game kuangdong_game;//打宝
    public Z_CangBao_Game digong_game;//打宝
    public Z_CangBao_Game honglu_game;//打宝

    /// <summary>
    /// Each entry's isOpen gates its GoIn* handler; Init sets open or locked state only for
    /// luandou, digong, worldboss, kuangdong, fututa and zhenhun.
    /// </summary>
    public Z_CangBao_Other other_meirihuoyue;
    public Z_CangBao_Other other_richangrenwu;
    public Z_CangBao_Other other_zhenhun;
    public Z_CangBao_Other other_tanbao;
    public Z_CangBao_Other other_kuangdong;
    public Z_CangBao_Other other_digong;
    public Z_CangBao_Other other_honglu;
    public Z_CangBao_Other other_fututa;
    public Z_CangBao_Other other_chengjiu;
    public Z_CangBao_Other other_lianqige;
    public Z_CangBao_Other other_luandou;
    public Z_CangBao_Other other_worldboss;

    /// <summary>
    /// UpdateNumTips and UpdateXS refresh these badges; refreshNumber(0, false) is the call used
    /// while a feature is locked.
    /// </summary>
    public G_NumberTipsPanelManager tanbaoNumberTips;
    public G_NumberTipsPanelManager richangNumberTips;
    public G_NumberTipsPanelManager zhenhunNumberTips;
    public G_NumberTipsPanelManager fututaNumberTips;
    public G_NumberTipsPanelManager gamedigongNumberTips;
    public G_NumberTipsPanelManager gamekuangdongNumberTips;
    public G_NumberTipsPanelManager gamehongluNumberTips;
    public G_NumberTipsPanelManager meirihuoyueNumberTips;
    public G_NumberTipsPanelManager chengjiuNumberTips;
    public G_NumberTipsPanelManager lianqigeNumberTips;
    public G_NumberTipsPanelManager luandouNumberTips;
    public G_NumberTipsPanelManager worldbossNumberTips;

    /// <summary>
    /// UpdateXS shows each marker only when its server event switch is on and its feature flag is
    /// non-zero.
    /// </summary>
    public GameObject kuangdong_xs_wz_go;//开启关闭 标记
    public GameObject longxue_xs_wz_go;
    public GameObject xuanjie_xs_wz_go;

    /// <summary>
    /// Parent of the entry objects; SetScrollBar scans its children by name to find an entry's x
    /// position.
    /// </summary>
    public Transform table_tran;

    public UIPanel game_panel;
    public UIScrollBar scroll_bar;
    public float scroll_bar_v;
    /// <summary>
    /// Working value handed to each SetOpen call; it is reset to 0 before every entry and set to 2
    /// only for the entry that shows a guide.
    /// </summary>
    public int guide_show = 0;

    /// <summary>
    /// Entry number that the next Init(0) scrolls to; 0 means the left end. hide() resets it to 0.
    /// </summary>
    public static int scroll_bar_index = 0;

    public UISprite jiantou_left_sp;
    public UISprite jiantou_right_sp;

    /// <summary>
    /// Rebuilt on every Init(0); SortChildTran places the open entries first, in list order, and
    /// the locked ones after them.
    /// </summary>
    private List<Transform> child_tran_open = new List<Transform>();
    private List<Transform> child_tran_close = new List<Transform>();

    /// <summary>
    /// Raised from outside; Update consumes it once by running Init(5) and then clearing it.
    /// </summary>
    public static bool isUpdateCangBao = false;

    /// <summary>
    /// Read once by show() and reset to 0 there, so it affects only the next opening.
    /// </summary>
    public static int show_ui_type = 0;

    private void Start() {

    }

    /// <summary>
    /// Static so a caller can choose the target entry before show(); Init(0) passes it on to
    /// SetScrollBar.
    /// </summary>
    public static void StartUIIndex(int index) {
        scroll_bar_index = index;
    }

    public static bool isShow = false;

    /// <summary>
    /// Lets at most one entry per Init get the guide highlight; the blocks run in the order
    /// luandou, digong, worldboss, kuangdong, fututa, zhenhun, so the first unfinished guide in
    /// that order wins.
    /// </summary>
    bool isHaveGuide = false;

    /// <summary>
    /// Init runs before TurnToTwo so the games are freshly initialised before one of them is
    /// flipped.
    /// </summary>
    public void show() {
        isShow = true;
        Init(0);
        if (show_ui_type != 0) {
            if (show_ui_type == ui_type_digong_tip) {
                digong_game.TurnToTwo();
            }
            else if (show_ui_type == ui_type_kuangdong_tip) {
                kuangdong_game.TurnToTwo();
            }
            show_ui_type = 0;
        }
        Const.setGameActorControl(false);
        this.transform.localPosition = new Vector3(0, 0, this.transform.localPosition.z);
        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("cangbao"), string.Empty);
    }

    /// <summary>
    /// init_type 0 does a full rebuild: games, entry states, layout and scroll. init_type 5
    /// refreshes the tip and the games, then clears the entry lists without refilling them, so
    /// entry positions keep their last layout. Other values only reset the guide state and clear
    /// the lists.
    /// </summary>
    public void Init(int init_type) {
        if (init_type == 0 || init_type == 5) {
            if (init_type == 5) {
                Z_CangBao_Tip.getInstance().UpdateShow();
            }
            kuangdong_game.Init(Z_CangBao_Game.Game_Type.KuangDong, this, false);
            digong_game.Init(Z_CangBao_Game.Game_Type.DiGong, this, false);
            honglu_game.Init(Z_CangBao_Game.Game_Type.HongLu, this, false);
        }

        guide_show = 0;
        isHaveGuide = false;

        child_tran_open.Clear();
        child_tran_close.Clear();
        // Each of the six blocks below follows the same pattern. A zero flag means locked: the
        // unlock config comes from the Func record and the entry is appended to the closed list.
        // Otherwise the entry is checked for a pending guide and added to the open list.
        if (init_type == 0) {

            guide_show = 0;

            if (Z_Player_Function.getInstants().function_other_open[18] == 0) {
                Func func = FuncControl.getInstance().GetFuncByFunc(8);
                // Indexes 0 and 1 of the split config are read, so the config must hold at least
                // two values. For example, [2, 30] gives open_type 2, level 30 and a label of "30"
                // followed by the localized jikaiqi text.
                int[] functerm_value = Z_Tools.SplitStringToIntArray(func.getFunciterm());

                int type = functerm_value[0];
                other_luandou.open_type = type;
                int open_lv = functerm_value[1];
                string value = open_lv + Z_Tools.ui_chars_get("jikaiqi");
                other_luandou.SetOpen(false, open_lv, 1, guide_show, value);
                child_tran_close.Add(other_luandou.transform);
            }
            else {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(29) && !isHaveGuide)
                {
                    // guide_show 2 reaches SetOpen, and because it is above 0 the entry is
                    // inserted at index 0 of the open list and is laid out leftmost.
                    guide_show = 2;
                    isHaveGuide = true;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canluandou");
                }
                
                other_luandou.SetOpen(true, 0, 1, guide_show, string.Empty);
                if (guide_show > 0) {
                    child_tran_open.Insert(0, other_luandou.transform);
                }
                else {
                    child_tran_open.Add(other_luandou.transform);
                }
                
            }



            // Reset so the previous entry's guide value does not carry over into this one.
            guide_show = 0;
            if (Z_Player_Function.getInstants().function_other_open[5] == 0) {
                Func func = FuncControl.getInstance().GetFuncByFunc(985);
                int[] functerm_value = Z_Tools.SplitStringToIntArray(func.getFunciterm());

                int type = functerm_value[0];
                other_digong.open_type = type;
                int open_lv = functerm_value[1];
                string value = open_lv + Z_Tools.ui_chars_get("jikaiqi");
                other_digong.SetOpen(false, open_lv, 2, guide_show, value);
                child_tran_close.Add(other_digong.transform);
            }
            else {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(44) && !isHaveGuide)
                {
                    guide_show = 2;
                    isHaveGuide = true;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canlongxue");
                }
                other_digong.SetOpen(true, 0, 2, guide_show, string.Empty);
                if (guide_show > 0) {
                    child_tran_open.Insert(0, other_digong.transform);
                }
                else {
                    child_tran_open.Add(other_digong.transform);
                }
            }

            guide_show = 0;
            if (Z_Player_Function.getInstants().function_other_open[19] == 0) {
                Func func = FuncControl.getInstance().GetFuncByFunc(981);
                int[] functerm_value = Z_Tools.SplitStringToIntArray(func.getFunciterm());

                int type = functerm_value[0];
                other_worldboss.open_type = type;
                int open_lv = functerm_value[1];
                string value = open_lv + Z_Tools.ui_chars_get("jikaiqi");
                other_worldboss.SetOpen(false, open_lv, 3, guide_show, value);
                child_tran_close.Add(other_worldboss.transform);
            }
            else {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(77) && !isHaveGuide)
                {
                    guide_show = 2;
                    isHaveGuide = true;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canshenmo");
                }
                other_worldboss.SetOpen(true, 0, 3, guide_show, string.Empty);
                if (guide_show > 0) {
                    child_tran_open.Insert(0, other_worldboss.transform);
                }
                else {
                    child_tran_open.Add(other_worldboss.transform);
                }
            }


            guide_show = 0;
            if (Z_Player_Function.getInstants().function_other_open[6] == 0) {
                Func func = FuncControl.getInstance().GetFuncByFunc(19);
                int[] functerm_value = Z_Tools.SplitStringToIntArray(func.getFunciterm());

                int type = functerm_value[0];
                other_kuangdong.open_type = type;
                int open_lv = functerm_value[1];
                string value = open_lv + Z_Tools.ui_chars_get("jikaiqi");
                other_kuangdong.SetOpen(false, open_lv, 4, guide_show, value);
                child_tran_close.Add(other_kuangdong.transform);
            }
            else {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(87) && !isHaveGuide)
                {
                    guide_show = 2;
                    isHaveGuide = true;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cankuangdong");
                }
                other_kuangdong.SetOpen(true, 0, 4, guide_show, string.Empty);
                if (guide_show > 0) {
                    child_tran_open.Insert(0, other_kuangdong.transform);
                }
                else {
                    child_tran_open.Add(other_kuangdong.transform);
                }
            }

            guide_show = 0;
            if (Z_Player_Function.getInstants().function_other_open[2] == 0) {
                Func func = FuncControl.getInstance().GetFuncByFunc(17);
                int[] functerm_value = Z_Tools.SplitStringToIntArray(func.getFunciterm());

                int type = functerm_value[0];
                other_fututa.open_type = type;
                int open_lv = functerm_value[1];
                string value = open_lv + Z_Tools.ui_chars_get("jikaiqi");
                other_fututa.SetOpen(false, open_lv, 5, guide_show, value);
                child_tran_close.Add(other_fututa.transform);
            }
            else {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(116) && !isHaveGuide)
                {
                    guide_show = 2;
                    isHaveGuide = true;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canfututa");
                }
                other_fututa.SetOpen(true, 0, 5, guide_show, string.Empty);
                if (guide_show > 0) {
                    child_tran_open.Insert(0, other_fututa.transform);
                }
                else {
                    child_tran_open.Add(other_fututa.transform);
                }
            }

            guide_show = 0;
            // This check uses <= 0 where the others use == 0, so a negative flag also counts as
            // locked.
            if (Z_Player_Function.getInstants().function_other_open[13] <= 0) {
                Func func = FuncControl.getInstance().GetFuncByFunc(10);
                int[] functerm_value = Z_Tools.SplitStringToIntArray(func.getFunciterm());

                int type = functerm_value[0];
                other_zhenhun.open_type = type;
                int open_lv = functerm_value[1];

                // The label text uses the level-state zhenhun level, while the config's open_lv is
                // still passed as the level argument.
                string value = Z_Player_Manager.getInstants().getLevelStateData().getZhenHunOpenLv() + Z_Tools.ui_chars_get("jikaiqi");
                other_zhenhun.SetOpen(false, open_lv, 6, guide_show, value);
                child_tran_close.Add(other_zhenhun.transform);
            }
            else {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(92) && !isHaveGuide)
                {
                    guide_show = 2;
                    isHaveGuide = true;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canzhenhun");
                }
                other_zhenhun.SetOpen(true, 0, 6, guide_show, string.Empty);
                if (guide_show > 0) {
                    child_tran_open.Insert(0, other_zhenhun.transform);
                }
                else {
                    child_tran_open.Add(other_zhenhun.transform);
                }
            }

            // Layout must come before the scroll so that SetScrollBar reads the new x positions.
            SortChildTran();
            SetScrollBar(scroll_bar_index);
        }
    }

    /// <summary>
    /// Positions are consecutive across both lists. For example, 2 open and 3 locked entries land
    /// at x = 0 and 200, then 400, 600 and 800.
    /// </summary>
    public void SortChildTran() {
        int index = 0;
        for (int i = 0; i < child_tran_open.Count; i++) {
            child_tran_open[i].localPosition = new Vector3(index * 200, 0, 0);
            index++;
        }
        for (int i = 0; i < child_tran_close.Count; i++) {
            child_tran_close[i].localPosition = new Vector3(index * 200, 0, 0);
            index++;
        }
    }

    /// <summary>
    /// Target scroll value, kept so Update can re-apply it.
    /// </summary>
    float s_b_v;
    /// <summary>
    /// Non-zero indexes search table_tran for a child whose name parses to ui_index, with names
    /// above 90 reduced by 90 (so "93" matches 3); the last match wins. The scroll value is 0 when
    /// x ≤ 360, 0.7 when x ≤ 900 and 1 beyond that. For example, x = 400 gives 0.7. If no child
    /// matches, x stays 0 and the bar scrolls to 0.
    /// </summary>
    public void SetScrollBar(int ui_index) {
        if (ui_index == 0)
        {
            scroll_bar.scrollValue = 0;
        }
        else
        {
            float x = 0;
            for (int i = 0; i < table_tran.transform.childCount; i++)
            {
                Transform tran = table_tran.transform.GetChild(i);
                int index = 0;
                if (int.TryParse(tran.name, out index))
                {
                    if (index > 90)
                    {
                        index -= 90;
                    }

                    if (index == ui_index)
                    {
                        x = tran.localPosition.x;
                    }
                }
            }

            if (x <= 360.0f)
            {
                s_b_v = 0;
            }
            else if (x <= 900)
            {
                s_b_v = 0.7f;
            }
            else
            {
                s_b_v = 1;
            }

            // Arms Update to re-apply s_b_v on the next frame where the bar's value differs from
            // it.
            isSetBarV = true;
            count_index = 0;
            scroll_bar.scrollValue = s_b_v;

        }
    }

    bool isSetBarV = false;
    int count_index = 0;

    void OnClick() {
        BackButton();
    }

    void Update() {
        // count_index reaches 1 on the first differing frame, so the value is re-applied at once.
        // Clearing isSetBarV stops later user scrolling from being overridden.
        if (scroll_bar.scrollValue != s_b_v && isSetBarV) {
            count_index++;
            if (count_index >= 1) {
                scroll_bar.scrollValue = s_b_v;
                isSetBarV = false;
            }
        }

        // Each arrow is hidden only when the bar sits exactly at its end, 0 or 1.
        if (scroll_bar.scrollValue == 0) {
            jiantou_left_sp.enabled = false;
        }
        else {
            jiantou_left_sp.enabled = true;
        }

        if (scroll_bar.scrollValue == 1) {
            jiantou_right_sp.enabled = false;
        }
        else {
            jiantou_right_sp.enabled = true;
        }

        if (isUpdateCangBao) {
            Init(5);
            isUpdateCangBao = false;
        }

        // Called every frame, but it throttles itself with its own timer.
        UpdateNumTips();
    }

    /// <summary>
    /// When a marker is shown, the matching count badge is set to (0, false). Because UpdateNumTips
    /// calls this last, that overrides the count it just computed.
    /// </summary>
    public void UpdateXS()
    {
        if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(2)) {
            if (Z_Player_Function.getInstants().function_other_open[5] == 0) {
                longxue_xs_wz_go.SetActive(false);
            }
            else {
                longxue_xs_wz_go.SetActive(true);
                gamedigongNumberTips.refreshNumber(0, false);
            }
        }
        else {
            longxue_xs_wz_go.SetActive(false);
        }

        if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(3)) {
            if (Z_Player_Function.getInstants().function_other_open[6] == 0) {
                kuangdong_xs_wz_go.SetActive(false);
            }
            else {
                kuangdong_xs_wz_go.SetActive(true);
                gamekuangdongNumberTips.refreshNumber(0, false);
            }
        }
        else {
            kuangdong_xs_wz_go.SetActive(false);
        }

        if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(6)) {
            // The xuanjie marker follows the zhenhun feature flag at index 13.
            if (Z_Player_Function.getInstants().function_other_open[13] == 0) {
                xuanjie_xs_wz_go.SetActive(false);
            }
            else {
                xuanjie_xs_wz_go.SetActive(true);
                zhenhunNumberTips.refreshNumber(0, false);
            }
        }
        else {
            xuanjie_xs_wz_go.SetActive(false);
        }
    }

    float update_num_tips_time = 0;

    /// <summary>
    /// The timer starts at 0, so the first call with a positive deltaTime refreshes at once. After
    /// that it resets to 1 second, so refreshes run about once a second.
    /// </summary>
    public void UpdateNumTips() {
        update_num_tips_time -= Time.deltaTime;
        if (update_num_tips_time < 0) {

            if (Z_Player_Function.getInstants().function_other_open[18] == 0) {
                luandouNumberTips.refreshNumber(0, false);
            } else {
                // Remaining = base max + VIP bonus − used. For example, 5 + 2 − 3 = 4. Unlike the
                // two game badges, this value is not clamped at 0.
                int maxCount = ClientConst.getInstants().getLuandou_max_fight_num() + Z_Player_Manager.getInstants().GetVIPManager().Getluandou_dou_num();
                int leftNum = (maxCount - Z_Luandou.getInstants().getTiaozhan_num());
                luandouNumberTips.refreshNumber(leftNum, true);
            }

            if (Z_Player_Function.getInstants().function_other_open[13] != 0) {
                int maxCount = ClientConst.getInstants().getEveryDayZhenHunEnterTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getzhenhun_da_num();
                int leftNum = (maxCount - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayZhenHunTimes());
                zhenhunNumberTips.refreshNumber(leftNum, true);
            }
            else {
                zhenhunNumberTips.refreshNumber(0, false);
            }

            if (Z_Player_Function.getInstants().function_other_open[2] == 0) {
                fututaNumberTips.refreshNumber(0, false);
            }
            else {
                // The badge is 1 only when challenges remain and the package holds at least one
                // item 950007. For example, with a max of 3 and 3 used, count is 0 and the badge
                // is 0 even with the item.
                int num = 0;
                int total_value = ClientConst.getInstants().getChallengeNumMaxValue();
                int count = total_value - G_FuTuTaBaseData.getInstants().getChallengeNumForDay();//  浮图塔  挑战

                //道具 免费扫荡卷
                int item_id = 950007;
                bool hasItem = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(item_id, 1, Z_Player_Manager.getInstants());
                if (hasItem && count > 0) {
                    num = 1;
                }
                else {
                    num = 0;
                }
                fututaNumberTips.refreshNumber(num, true);
            }


            if (Z_Player_Function.getInstants().function_other_open[5] == 0) {
                gamedigongNumberTips.refreshNumber(0, false);
            }
            else {
                int maxCount = ClientConst.getInstants().getCangbao_game_max_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdaxiaotou_da_num();
                int leftNum = (maxCount - Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times());
                // A closed game forces 0, and a negative result is clamped. For example, a max of
                // 3 with 5 used gives −2, which becomes 0.
                if (!digong_game.isOpen)
                {
                    leftNum = 0;
                }
                if (leftNum < 0) {
                    leftNum = 0;
                }
                gamedigongNumberTips.refreshNumber(leftNum, true);
            }


            if (Z_Player_Function.getInstants().function_other_open[6] == 0) {
                gamekuangdongNumberTips.refreshNumber(0, false);
            }
            else {
                // Same rule as the digong badge, using the cangbao01 count and the datie VIP
                // bonus.
                int maxCount = ClientConst.getInstants().getCangbao_game_max_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdatie_da_num();
                int leftNum = (maxCount - Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times());
                if (!kuangdong_game.isOpen)
                {
                    leftNum = 0;
                }
                if (leftNum < 0) {
                    leftNum = 0;
                }
                gamekuangdongNumberTips.refreshNumber(leftNum, true);
            }


            //是否开启
            if (!other_meirihuoyue.isOpen) {
                meirihuoyueNumberTips.refreshNumber(0, false);
            }
            else {
                meirihuoyueNumberTips.refreshNumber(G_GameDataCentre.getEveryDayAwardNumberTips(), true);
            }

            // Each refresh forces the panel's clip-range y back to 0 and keeps the other three
            // components.
            if (game_panel.clipRange.y != 0) {
                game_panel.clipRange = new Vector4(game_panel.clipRange.x, 0, game_panel.clipRange.z, game_panel.clipRange.w);
            }


            // The world boss badge is only shown or hidden from the static flag; its number is not
            // refreshed here.
            if (Z_Hall_MeiRiAdd.isWorldBossOpen) {
                worldbossNumberTips.gameObject.SetActive(true);
            }
            else {
                worldbossNumberTips.gameObject.SetActive(false);
            }

            update_num_tips_time = 1.0f;

            UpdateXS();
        }
    }

    /// <summary>
    /// The panel is moved off screen rather than deactivated. Resetting scroll_bar_index makes the
    /// next show() start at the left end.
    /// </summary>
    public void hide() {
        isShow = false;
        Const.setGameActorControl(true);
        scroll_bar_index = 0;
        kuangdong_game.ResetGameUI();
        digong_game.ResetGameUI();
        honglu_game.ResetGameUI();

        this.transform.localPosition = new Vector3(10000, 10000, this.transform.localPosition.z);

        // The hide callback is cleared from the hall manager only when both singletons exist.
        if (G_LevelManager.instance != null && Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

    /// <summary>
    /// Turns all three games back and then re-allows TurnToOne on each.
    /// </summary>
    public void TurnBackALlButOne() {
        kuangdong_game.TurnToOne();
        digong_game.TurnToOne();
        honglu_game.TurnToOne();

        //打宝
        kuangdong_game.isCanTurnToOne = true;
        digong_game.isCanTurnToOne = true;
        honglu_game.isCanTurnToOne = true;
    }

    void BackButton() {
        hide();
    }
    // "规则"按钮响应
    void HelpButton() {

    }

    //每日活跃
    public void GoInMeiRiHuoYue() {
        if (!other_meirihuoyue.isOpen) {
            return;
        }
        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.HuoYueButton();
            return;
        }
    }

    public void GoInRiChangRenWu() {
        if (!other_richangrenwu.isOpen) {
            return;
        }
        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.Hall_Func_Btn06();
            return;
        }
    }

    //寻宝
    public void GoInTanBao() {
        if (!other_tanbao.isOpen) {
            return;
        }
        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.ShowTanBao();
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "xingdonglienter");
            return;
        }
    }

    //成就
    public void GoInChengJiu() {
        if (!other_chengjiu.isOpen) {
            return;
        }
        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.ShowChengJiu();
            return;
        }
    }

    //浮图塔
    public void GoInFuTuTa() {

        if (!other_fututa.isOpen) {
            return;
        }

        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.ShowDiYu(0);
            return;
        }
    }

    //战魂
    public void GoInZhenHun() {
        if (!other_zhenhun.isOpen) {
            return;
        }

        // A non-empty message from the check blocks entry and is shown as a tip, and the panel
        // stays open.
        string msg = G_SceneManager.showZhenHunCheck();
        if (string.IsNullOrEmpty(msg)) {
            hide();
            G_ZhenHunManager.getInstance().show(0);
        }
        else {
            Z_Tip_Manager.getInstants().StartTipLabel(msg, 0, false);
        }
    }

    //炼骑阁
    public void GoInLianQiGe() {
        if (!other_lianqige.isOpen) {
            return;
        }
        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.ShowLianQiGe();
            return;
        }
    }

    //乱斗
    public void GoInLuanDou() {
        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.ShowLuanDou();
            return;
        }
    }

    //世界BOSS
    public void GoInWorldBoss() {
        if (!other_worldboss.isOpen) {
            return;
        }

        if (Z_Hall_MonoManager.Instance != null) {
            hide();
            Z_Hall_MonoManager.Instance.ShowWorldBoss();
            return;
        }
    }



    /// <summary>
    /// True when today's dayOfWeek equals any value in the configured list, and false for an empty
    /// list. For example, the list [1, 3, 5] on day 3 gives true.
    /// </summary>
    public static bool isCangBaoGame01Open() {

        bool return_value = false;
        int dayOfWeek = TimeManager.mainZoneInstance.dayOfWeek;
        int[] weeks = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_cangbao01_open_time());
        string debug_str = string.Empty;
        for (int i = 0; i < weeks.Length; i++) {
            if (dayOfWeek == weeks[i]) {
                return_value = true;
            }
        }

        return return_value;
    }
    /// <summary>
    /// Same day-of-week test against the cangbao02 open-day list.
    /// </summary>
    public static bool isCangBaoGame02Open() {

        bool return_value = false;
        int dayOfWeek = TimeManager.mainZoneInstance.dayOfWeek;
        int[] weeks = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_cangbao02_open_time());
        string debug_str = string.Empty;
        for (int i = 0; i < weeks.Length; i++) {
            if (dayOfWeek == weeks[i]) {
                return_value = true;
            }
        }

        return return_value;
    }
    /// <summary>
    /// Same day-of-week test against the cangbao03 open-day list.
    /// </summary>
    public static bool isCangBaoGame03Open() {
        bool return_value = false;
        int dayOfWeek = TimeManager.mainZoneInstance.dayOfWeek;
        int[] weeks = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_cangbao03_open_time());
        string debug_str = string.Empty;
        for (int i = 0; i < weeks.Length; i++) {
            if (dayOfWeek == weeks[i]) {
                return_value = true;
            }
        }

        return return_value;
    }

    /// <summary>
    /// Shows the activity template's description in an OK-only tip; nothing is shown when no
    /// template exists for the id.
    /// </summary>
    public void XianShi_ZhenHunTip()
    {
        ActivityTemplate data = ActivityTemplateControl.getInstants().GetDataByID(104);
        if (data != null)
        {
            string content = data.getDesc();
            Z_XianShiTip01.ShowBaseTipOnlyOKBtn(null, content, null);
        }
    }

    public void XianShi_LongXueTip()
    {
        ActivityTemplate data = ActivityTemplateControl.getInstants().GetDataByID(100);
        if (data != null)
        {
            string content = data.getDesc();
            Z_XianShiTip01.ShowBaseTipOnlyOKBtn(null, content, null);
        }
    }

    public void XianShi_KuangDongTip()
    {
        ActivityTemplate data = ActivityTemplateControl.getInstants().GetDataByID(101);
        if (data != null)
        {
            string content = data.getDesc();
            Z_XianShiTip01.ShowBaseTipOnlyOKBtn(null, content, null);
        }
    }
}
