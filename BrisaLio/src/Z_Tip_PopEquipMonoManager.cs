/*
 * Fills an NGUI equipment tooltip for one item and handles the buttons on it. show picks the item
 * from a numeric type code (0 to 5, plus 99) and decides which action buttons appear. It then
 * writes the name, stars, level, icon, profession, soul slots and attribute rows, each compared
 * with an optional second item, and the battle-score change from CalculateInfo. Last, it restacks
 * the visible right-hand buttons through SetBtnsPos. The sell, buy and equip handlers read io,
 * sell_io, sell_pid, sell_price and buy_basic_id as the latest show left them, so show must run
 * before any button is pressed. Update drives the star effect, the tao panel slide and the bonus
 * countdown each frame, and hide parks the tip off screen.
 */
using System.Collections;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// 装备类型的tips的管理类
/// 包含
/// 任务道具
/// 装备穿戴
/// 物品购买
/// 装备物品
/// 掉落物品
/// </summary>
public class Z_Tip_PopEquipMonoManager : MonoBehaviour {

    /// <summary>
    /// Cached in Start. fenjiebutton and jisongButton read its m_qianghuaAction and
    /// tippop_equip_id.
    /// </summary>
    private Z_Tip_Manager tip_manager;

    /// <summary>
    /// Cached transform. show and hide resolve it again when it is null, because they can run
    /// before Start has.
    /// </summary>
    private Transform myTransform;
    /// <summary>
    /// Right-hand action buttons. SetBtnsPos stacks the active ones upward starting from the last
    /// element, so array order sets the on-screen order.
    /// </summary>
    public Transform[] all_right_btns;

    public Z_Tip_EquipOther tip_equip_other;

    /// <summary>
    /// Star sprites. show disables all of them, then enables the first nStar.
    /// </summary>
    public UISprite[] stars;

    public GameObject price_go;

    /// <summary>
    /// Star row that TipEquipAuto moves vertically according to detail_panel_count.
    /// </summary>
    public Transform hun_star_tran;

    public Transform buttons_tran;//按钮背景框

    public Transform[] bg_trans;

    //基础属性背景
    public UITable detail_table;

    //附魂属性背景
    public UITable soul_table;

    public UILabel[] base_info_labels;

    public UILabel equip_name;

    public UILabel equip_price;

    /// <summary>
    /// 处理装备func
    /// </summary>
    public GameObject m_equipbtn;

    public GameObject m_fenjiebtn;

    public GameObject m_qianghuabtn;

    /// <summary>
    /// 处理购物func
    /// </summary>
    public GameObject m_sellbtn;

    public GameObject m_jisongbtn;

    public GameObject m_buybtn;

    public GameObject m_zhanshibtn;//展示按钮

    /// <summary>
    /// Label prefab cloned for each attribute row. It is loaded in Start and loaded again in show's
    /// first row loop if it is still null.
    /// </summary>
    private GameObject TipPopEquipLabelGo;

    private GameObject TipPopEquipSoulGo;

    public UILabel bangding_label;

    public UILabel m_rank;

    public UILabel m_uselv;

    public Z_Tip_UseLvNum use_lv;

    public UISprite m_ico;

    public UISprite m_ico_lv;

    /// <summary>
    /// Soul slot widgets. show passes over them four times (reset, open grooves, buy markers,
    /// filled souls) and sets this manager as their equip_mono_Manager.
    /// </summary>
    public Z_Tip_EquipSoul[] equip_souls;

    public UILabel atk_label;

    public UILabel strength_info_label;

    public UILabel add_score_label;

    /// <summary>
    /// The itemObject that show actually renders. It is this_io, a lookup by prop id, or a new
    /// object from createItemObject for types 0 and 5.
    /// </summary>
    private itemObject temp;

    /// <summary>
    /// Caller-supplied or looked-up item. For types 0 and 5 it stays null unless this_io was
    /// passed, which is why the binding and find-way steps check it.
    /// </summary>
    private itemObject io;

    private Z_Player_Manager player_manager;

    /// <summary>
    /// Prop id that SellSecondButton sends. show assigns it in the sellable branch of type 1.
    /// </summary>
    public string sell_pid;

    /// <summary>
    /// Item used by the sell and show-in-chat buttons. show sets it in the owned-item branches and
    /// in the isTwoOfMyZhanShi override.
    /// </summary>
    public itemObject sell_io;

    /// <summary>
    /// Taken from the item data's price on each show that passes the null check. SellSecondButton
    /// sends it together with the pid.
    /// </summary>
    public int sell_price;

    /// <summary>
    /// Basic id parsed from id for type 5. BuyButton uses it to find the shop entry.
    /// </summary>
    public int buy_basic_id;

    public GameObject effect_xing_go;

    public ParticleSystem[] effect_xing_ps;

    /// <summary>
    /// Static, so every instance of this class shares the star-effect flag and timer.
    /// ShowEffectXing starts the effect and Update counts it down.
    /// </summary>
    static bool isShowXingEffect = false;
    /// <summary>
    /// Length in seconds of one star-effect run. The timer is reset to this value both when the
    /// effect starts and when it runs out.
    /// </summary>
    private static float ShowXingEffect_MaxTime = 1.5f;
    static float isShowXingEffect_time = 1.5f;

    public UILabel zbjuese_label;

    public UILabel zbjuese_label01;

    public Transform UI_tran;

    private Animation ui_in_anim;

    //强化文字锚点
    public Transform strengthNum_tran;

    //位数强化数字显示
    public UISprite strength_num01;

    public UISprite strength_num02;

    //套装效果
    public GameObject taozhuang_eff_go;

    //套装背景
    public GameObject tao_ui_go;

    //套装ui的移动节点
    public Transform tao_move_tran;

    public UITable tao_label_table;

    public UILabel[] tao_labels;

    public UILabel tao_btn_label;

    public UISprite tao_bg_sp;

    //从背包栏中点击出的tip的三个左按钮的总节点
    public GameObject LeftBtns_go;
    //从背包栏中点击出的tip的三个左按钮的总节点下面的三个按钮
    public GameObject[] leftbtn_gos;

    // 装备更换的时候出现的升级图片标记
    public UISprite equip_up_jiantou;

    string[] equip = new string[9];
    public ArrayList Groove_io_list = new ArrayList();
    private int max_kong_num = 3;
    /// <summary>
    /// Optional. When it is set, show initialises it with the item's basic id.
    /// </summary>
    public Z_ItemRankEff item_rank_eff;

    /// <summary>
    /// When true, soul slots receive temp.propID; otherwise they get an empty string. show sets it
    /// true for type 1 and never clears it.
    /// </summary>
    public bool isMy;
    /// <summary>
    /// Number of souls set in grooves, recorded by show. SellButton asks for a second confirmation
    /// when it is above zero.
    /// </summary>
    private int soul_num = 0;
    /// <summary>
    /// Active rows under detail_table after the last show. TipEquipAuto maps this count to the star
    /// row height.
    /// </summary>
    private int detail_panel_count;
    private int soul_panel_count;
    /// <summary>
    /// Bonus read from the second field of GetMoTieInfo. When positive, attribute lines get an
    /// extra blue "+n" and Update runs the countdown.
    /// </summary>
    int motie_add_num = 0;
    /// <summary>
    /// Seconds left on that bonus. Update decrements it every frame.
    /// </summary>
    float motie_last_time = 0;

    public UILabel tie_pian_label;

    private string tiepian_str;

    /// <summary>
    /// Filled on the first show that supplies one. BackButton closes the tip through it.
    /// </summary>
    public Z_Tip_PopEquipMainManager main_manager;

    /// <summary>
    /// One-shot flag. A caller sets it before show, show applies the shown-as-other button set and
    /// then clears it.
    /// </summary>
    public bool isTwoOfMyZhanShi;//展示物品来源之一的我的物品

    /// <summary>
    /// Groove count used for the slot layout. It falls back to the data's soul_num when the equip
    /// reports 0 grooves.
    /// </summary>
    private int kong_num;
    /// <summary>
    /// Slots that can still be bought: soul max minus kong_num.
    /// </summary>
    private int kong_buy_num;

    public Z_Tip_AutoFindWay item_auto_find_way;

    /// <summary>
    /// Update slides the tao panel only while this is above zero.
    /// </summary>
    int tao_id = 0;

    /// <summary>
    /// Closed position of tao_move_tran. Update moves the panel here when isShowTaoInfo is false
    /// and to the origin when it is true.
    /// </summary>
    private Vector3 tao_move_tran_endPos = new Vector3(0, 170, 0);

    public Transform auto_find_way_tran;

    /// <summary>
    /// Battle score change written by CalculateInfo. In show, positive, negative and zero select
    /// green, red and white.
    /// </summary>
    private int add_score;

    /// <summary>
    /// Whole seconds last written to tie_pian_label, so Update rewrites the text once per second
    /// instead of every frame.
    /// </summary>
    private int temp_last_time;

    /// <summary>
    /// Starts the star effect for ShowXingEffect_MaxTime seconds. Calling it during a run resets
    /// the timer to the full duration.
    /// </summary>
    public void ShowEffectXing()
    {
        isShowXingEffect = true;
        isShowXingEffect_time = ShowXingEffect_MaxTime;
    }

    // Use this for initialization
    void Start () {

        // Caches the transform and both singletons, and preloads the two tip prefabs from
        // Resources.
        myTransform = transform;

        tip_manager = Z_Tip_Manager.getInstants();

        player_manager = Z_Player_Manager.getInstants();
		
		TipPopEquipLabelGo = Z_Tools.LoadResourcesPrefab("UI/Tip/TipPopEquipLabel");

        TipPopEquipSoulGo = Z_Tools.LoadResourcesPrefab("UI/Tip/TipPopEquipSoul");

    }

    /// <summary>
    /// type = 0 NPC展示
    /// type = 1 自己背包
    /// type = 2 穿戴装备
    /// type = 3 分解材料
    /// type = 4 副本掉落
    /// type = 5 购买物品
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="isCanSell"></param>
    public void show(int type, string id, bool isCanSell, bool isOnlyMy, itemObject this_io = null, itemObject other_io = null, Z_Tip_PopEquipMainManager m_main_manager = null)
    {
        // main_manager is taken from the argument only while it is still null, so a later call
        // cannot replace one that is already set.
        if (main_manager == null)
        {
            main_manager = m_main_manager;
        }
        //为了蛋疼的InitMyClothes在PopEquipMonoManager的Start里面加载prefab导致的刷新
        player_manager = Z_Player_Manager.getInstants();

        io = this_io;

        // Reset here and set again from the groove list further down.
        soul_num = 0;

        // Every action button starts hidden. Each type branch below turns on only its own set, and
        // the isTwoOfMyZhanShi and type 99 steps override that afterwards.
        price_go.SetActive(false);

        m_equipbtn.SetActive(false);

        m_fenjiebtn.SetActive(false);

        m_qianghuabtn.SetActive(false);

        m_sellbtn.SetActive(false);

        m_buybtn.SetActive(false);

        m_jisongbtn.SetActive(false);

        m_zhanshibtn.SetActive(false);

        if (LeftBtns_go != null)
        {
            LeftBtns_go.SetActive(false);
        }

        // Closes the tao panel at once by snapping it to its closed position instead of letting
        // Update slide it there.
        isShowTaoInfo = false;

		tao_move_tran_endPos = new Vector3(0, 170, 0);

        tao_move_tran.localPosition = tao_move_tran_endPos;

        // Types 0 and 5 can show items the player does not own. With no this_io, a fresh
        // itemObject is built from id, which must then parse as an integer.
        if (type == 0)//npc点击出来的
        {
            price_go.SetActive(false);

            if (io == null)
            {
                // Built with num 1 and Rank 4. Its pid becomes "dropitem" followed by id.
                temp = createItemObject(int.Parse(id),1,4);
            }
            else
            {
                temp = io;
            }
        }
        else if (type == 1)
        {
            // Owned item: looked up by prop id when the caller supplied no itemObject.
            if (io == null)
            {
                io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(id);
            }

            isMy = true;

            // isCanSell turns on the price, m_sellbtn and m_zhanshibtn. m_qianghuabtn is added
            // only when function_other_open[3] is positive.
            if (isCanSell) //玩家点击出来的
            {
                price_go.SetActive(true);

                sell_pid = io.propID;

                sell_io = io;

                //出售
                m_sellbtn.SetActive(true);

                m_zhanshibtn.SetActive(true);

                if (Z_Player_Function.getInstants().function_other_open[3] > 0)
                {
                    m_qianghuabtn.SetActive(true);

                    m_qianghuabtn.transform.localPosition = new Vector3(m_qianghuabtn.transform.localPosition.x,-15,m_qianghuabtn.transform.localPosition.z);
                }

                // Type 1 items only. The equip button needs a profession of 0 or the player's own,
                // and a BattleZoneManager state other than 6; otherwise it stays hidden.
                if (io.type == 1)
                {
                    Z_Equip_data eqd = (Z_Equip_data)io.Data;
                    if (eqd.getProfession() == 0 || eqd.getProfession() == Z_Player_Manager.getInstants().getPlayeInfo().getProfession())
                    {
                        if (BattleZoneManager.getInstants().state != 6)
                        {
                            //装备按钮
                            m_equipbtn.SetActive(true);

                            // Shifts the sell button when the equip button appears beside it, and
                            // raises the "14"/"equiptip" guide event.
                            m_sellbtn.transform.localPosition = new Vector3(m_sellbtn.transform.localPosition.x,
                                                                    -122,
                                                                    m_sellbtn.transform.localPosition.z);
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "equiptip");
                        }
                        else
                        {
                            m_equipbtn.SetActive(false);
                        }
                    }
                    else
                    {
                        m_equipbtn.SetActive(false);
                    }

                }

            }
            else //从背包栏打开的,不能装备不能出售
            {
                m_sellbtn.SetActive(false);
                m_equipbtn.SetActive(false);
            }

            // Opened with isOnlyMy and a left-button group present: the group, m_zhanshibtn and,
            // if function_other_open[3] is positive, a repositioned m_qianghuabtn appear.
            if (LeftBtns_go != null && isOnlyMy)
            {
                sell_io = io;
                //背包栏点出来的，有三个左按钮
                LeftBtns_go.SetActive(true);

                if (Z_Player_Function.getInstants().function_other_open[3] > 0)
                {
                    m_qianghuabtn.SetActive(true);

                    m_qianghuabtn.transform.localPosition = new Vector3(m_qianghuabtn.transform.localPosition.x,
                                                                            -91,
                                                                           m_qianghuabtn.transform.localPosition.z);
                }

                //展示
                m_zhanshibtn.SetActive(true);
            }

            temp = io;

        }
        else if (type == 2)
        {
            // Types 2, 3 and 4 share the same owned-item setup. They differ only in the extra
            // button they enable: m_qianghuabtn, m_fenjiebtn or m_jisongbtn.
            if (io == null)
            {
                io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(id);
            }

            if (LeftBtns_go != null && isOnlyMy)
            {
                //背包栏点出来的，有三个左按钮
                LeftBtns_go.SetActive(true);

                if (Z_Player_Function.getInstants().function_other_open[3] > 0)
                {
                    m_qianghuabtn.SetActive(true);

                    m_qianghuabtn.transform.localPosition = new Vector3(m_qianghuabtn.transform.localPosition.x,
                                                                 -78,
                                                       m_qianghuabtn.transform.localPosition.z);
                }

                //展示
                m_zhanshibtn.SetActive(true);
            }

			// Type 2 turns on m_qianghuabtn even when function_other_open[3] is not positive. The
			// part and type check further down can still turn it off.
			m_qianghuabtn.SetActive(true);

			sell_io = io;

			temp = io;
		}
        else if (type == 3)
        {
            if (io == null)
            {
                io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(id);
            }

            if (LeftBtns_go != null && isOnlyMy)
            {
                //背包栏点出来的，有三个左按钮
                LeftBtns_go.SetActive(true);

                if (Z_Player_Function.getInstants().function_other_open[3] > 0)
                {
                    m_qianghuabtn.SetActive(true);

                    m_qianghuabtn.transform.localPosition = new Vector3(m_qianghuabtn.transform.localPosition.x,
                                                                 -78,
                                                       m_qianghuabtn.transform.localPosition.z);
                }

                //展示
                m_zhanshibtn.SetActive(true);
            }

            m_fenjiebtn.SetActive(true);

            sell_io = io;

            temp = io;
        }
        else if (type == 4)
        {
            if (io == null)
            {
                io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(id);
            }

            if (LeftBtns_go != null && isOnlyMy)
            {
                //背包栏点出来的，有三个左按钮
                LeftBtns_go.SetActive(true);

                if (Z_Player_Function.getInstants().function_other_open[3] > 0)
                {
                    m_qianghuabtn.SetActive(true);

                    m_qianghuabtn.transform.localPosition = new Vector3(m_qianghuabtn.transform.localPosition.x,
                                                                 -78,
                                                       m_qianghuabtn.transform.localPosition.z);
                }

                //展示
                m_zhanshibtn.SetActive(true);
            }
            
            m_jisongbtn.SetActive(true);

            sell_io = io;

            temp = io;
        }
        else if (type == 5)
        {
            if (io == null)
            {
                temp = createItemObject(int.Parse(id),1,4);
            }
            else
            {
                temp = io;
            }

            // id must be numeric here even when this_io is supplied, because BuyButton later looks
            // up the shop entry with it.
            buy_basic_id = int.Parse(id);
            m_buybtn.SetActive(true);

            price_go.SetActive(false);
        }

        // Runs after the type branches, so it overrides them. All trade buttons are hidden,
        // m_zhanshibtn stays, and m_qianghuabtn comes back only if function_other_open[3] is
        // positive.
        if (isTwoOfMyZhanShi)//是我的item，但是需要当别人的item处理
        {
            LeftBtns_go.SetActive(true);
            price_go.SetActive(false);
            m_equipbtn.SetActive(false);
            m_fenjiebtn.SetActive(false);
            m_qianghuabtn.SetActive(false);
            m_sellbtn.SetActive(false);
            m_buybtn.SetActive(false);
            m_jisongbtn.SetActive(false);

            if (Z_Player_Function.getInstants().function_other_open[3] > 0)
            {
                m_qianghuabtn.SetActive(true);

                m_qianghuabtn.transform.localPosition = new Vector3(m_qianghuabtn.transform.localPosition.x,
                                                             -122,
                                                   m_qianghuabtn.transform.localPosition.z);
            }

            m_zhanshibtn.SetActive(true);

            sell_io = io;

            // Cleared so the next show behaves normally unless a caller sets it again.
            isTwoOfMyZhanShi = false;
        }

        // With nothing to render (for example an unknown prop id), the buttons keep the state set
        // above and the rest of the tip is not refreshed.
        if (temp == null)
        {
            return;
        }

        if (item_rank_eff != null)
        {
            item_rank_eff.Init(temp.basicID, 0);
        }

        // This guide event is raised before the part check below can hide the button again.
        if (m_qianghuabtn.activeSelf)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "qianghuatip");
        }

        Z_Equip _eq_other = null;

        // Comparison item. Its equip is initialised with its own stars and enchant rate so its
        // attribute tables are ready for the difference lines below.
        if (other_io != null)
        {
            _eq_other = (Z_Equip)other_io.Item;
            _eq_other.init(other_io.nStar, other_io.nEnchantRate, null);
        }

        //弹出装备tips上面的tips
        if (tip_equip_other)
        {
            tip_equip_other.Init(temp);
        }

        Z_Equip _eq = (Z_Equip)temp.Item;

        if (type == 0 || type == 5)//npc点的
        {
            _eq.InitBasicInfo();
        }

        _eq.init(temp.nStar, temp.nEnchantRate, null);

        // isAoYi decides whether the set effect object is shown. isAoYiJiHuo picks the activated
        // or plain color passed to Z_OnlyItem_TaoZhuangEff.
        bool isAoYi = temp.isAoYi();

        if (isAoYi)
        {
            Z_OnlyItem_TaoZhuangEff zotze = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();

            bool isAoYiJiHuo = temp.isAoYiJiHuo();

            if (zotze != null)
            {
                if (isAoYiJiHuo)
                {
                    zotze.Init(Const.equip_aoyi_jihuo_color);
                }
                else
                {
                    zotze.Init(Const.equip_aoyi_color);
                }
            }

            taozhuang_eff_go.SetActive(true);
        }
        else
        {
            taozhuang_eff_go.SetActive(false);
        }

        // All stars go off first so a previous item's extra stars do not linger; then the first
        // nStar are lit.
        for (int i = 0; i < stars.Length;i++)
        {
            stars[i].enabled = false;
        }

        for (int i = 0; i < temp.nStar;i++)
        {
            stars[i].enabled = true;
        }

        Z_Equip_data _eq_data = (Z_Equip_data)temp.Data;

        // Parts 11 and up (the "shizhuang" slots in GetTransByEquipPart) and data type 0 never
        // offer m_qianghuabtn.
        if (_eq_data.getPart() >= 11
            || _eq_data.getType() == 0)
        {
            m_qianghuabtn.SetActive(false);
        }

        // Ranks 0 to 6 take their color from Const.item_rank_colors. Any other rank keeps the
        // yellow default.
        int rank = temp.Rank;

        string rank_color = "[ffff00]";

        if (rank == 0)
        {
            rank_color = Const.item_rank_colors[0];
        }
        else if (rank == 1)
        {
            rank_color = Const.item_rank_colors[1];
        }
        else if (rank == 2)
        {
            rank_color = Const.item_rank_colors[2];
        }
        else if (rank == 3)
        {
            rank_color = Const.item_rank_colors[3];
        }
        else if (rank == 4)
        {
            rank_color = Const.item_rank_colors[4];
        }
        else if (rank == 5)
        {
            rank_color = Const.item_rank_colors[5];
        }
        else if (rank == 6)
        {
            rank_color = Const.item_rank_colors[6];
        }

        // With stars, the name gets a localized suffix keyed by the two-digit count; for example,
        // nStar 3 looks up "equip_star_03". "[-]" closes the NGUI color tag.
        if (temp.nStar>0)
        {
            equip_name.text = rank_color + _eq_data.getName(true) + "(" + Z_Tools.ui_chars_get("equip_star_" + temp.nStar.ToString("d2")) + ")" + "[-]";
        }
        else
        {
            equip_name.text = rank_color + _eq_data.getName(true) + "[-]";
        }

        //设置装备强化等级,如果装备强化等级大于0则显示，否则不显示
        if (_eq.EnhancedLevel > 0)
        {
            // One digit uses a single sprite; two digits are split into tens and units. Level 7
            // gives "Enhanced_7" at x -107, and level 12 gives "Enhanced_1" and "Enhanced_2" at x
            // -114.
            string levelText = _eq.EnhancedLevel.ToString();

            float tempx = 0;
            if (levelText.Length == 1)
            {
                tempx = -107f;
                strength_num01.spriteName = "Enhanced_" + _eq.EnhancedLevel;
                strength_num01.enabled = true;
                strength_num02.enabled = false;
            }
            else
            {
                tempx = -114f;
                strength_num01.spriteName = "Enhanced_" + _eq.EnhancedLevel / 10;
                strength_num02.spriteName = "Enhanced_" + _eq.EnhancedLevel % 10;
                strength_num01.enabled = true;
                strength_num02.enabled = true;
            }

            strengthNum_tran.localPosition = new Vector3(tempx,
                                                         strengthNum_tran.localPosition.y,
                                                         strengthNum_tran.localPosition.z);

            strengthNum_tran.gameObject.SetActive(true);
        }
        else
        {
            strengthNum_tran.gameObject.SetActive(false);
        }


        // Price cached for SellSecondButton and shown after the localized "shoujia" prefix.
        sell_price = _eq_data.getPrice();

        equip_price.text = Z_Tools.ui_chars_get("shoujia") + _eq_data.getPrice();

        string use_lv_color = "[ffffff]";

        // If the player's level is below the item's level, the equip button is hidden whatever the
        // type branch set.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < _eq_data.getLevel())
        {
            use_lv_color = "[ff0000]";
            m_equipbtn.SetActive(false);
        }

        use_lv.SetShow(true);
        use_lv.Init(2, _eq_data.getLevel());

        m_rank.text = rank_color + Z_Tools.ui_chars_get("rankname_" + rank) + "[-]";

        //各种图片
        string[] icos = Z_Tools.SplitStringToArray(_eq_data.getResource());
        // getResource splits into an atlas name and then a sprite name. The rank also selects the
        // "itemstate_" frame sprite.
        m_ico.atlas = Z_Tools.GetUIAtlasByName(icos[0]);
        m_ico.spriteName = icos[1];
        m_ico_lv.spriteName = "itemstate_" + rank;

        int current_profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        int item_profession = _eq_data.getProfession();

        // Profession 0 suits every class. A mismatch colors both role labels red.
        if (current_profession == item_profession || item_profession == 0)
        {
            zbjuese_label.color = Color.white;
            zbjuese_label01.color = Color.white;

        }
        else
        {
            zbjuese_label.color = Color.red;
            zbjuese_label01.color = Color.red;
        }

        // Profession values not listed below leave the label empty.
        string profession_str = string.Empty;

        if (item_profession == 0)
            profession_str = Z_Tools.ui_chars_get("tongyong");
        else if (item_profession == Const.PLAYER_KIND_CK)
            profession_str = Z_Tools.ui_chars_get("chikuang");
        else if (item_profession == Const.PLAYER_KIND_XSS)
            profession_str = Z_Tools.ui_chars_get("xingshushi");
        else if (item_profession == Const.PLAYER_KIND_WD)
            profession_str = Z_Tools.ui_chars_get("wudao");
        else if (item_profession == Const.PLAYER_KIND_MX)
            profession_str = Z_Tools.ui_chars_get("moxia");

        zbjuese_label01.text = profession_str;

        //我的装备
        for (int i = 0; i < equip_souls.Length;i++)
        {
            // First pass resets every slot: owned pid or empty string, no soul, flag true, no buy
            // marker, and no equip_io.
            string propid = string.Empty;
            if (isMy)
            {
                propid = temp.propID;
            }
            equip_souls[i].Init(propid,null,true);

            equip_souls[i].equip_mono_Manager = this;
            equip_souls[i].equip_io = null;

            equip_souls[i].SetKongBuy(false);
        }


        // Example: Groove_num 0, data soul_num 2 and soul max 3 give kong_num 2 and kong_buy_num
        // 1.
        kong_num = _eq.Groove_num;

        if (kong_num == 0)
        {
            kong_num = _eq_data.getsoul_num();
        }

        kong_buy_num = _eq_data.getsoul_max_num() - kong_num;

        // Second pass initialises the first kong_num slots again with the flag false.
        for (int i = 0; i < kong_num; i++)
        {
            string propid = string.Empty;
            if (isMy)
            {
                propid = temp.propID;
            }
            equip_souls[i].Init(propid,null, false);
        }

        // Third pass gives the buy marker to the first buy_num slots whose m_issuo is set. For
        // owned items, the slot also receives temp as equip_io. With kong_buy_num 1, only the
        // first such slot is marked.
        int buy_num = kong_buy_num;

        for (int i = 0; i<equip_souls.Length; i++)
        {
            if (equip_souls[i].m_issuo && buy_num > 0)
            {
                equip_souls[i].SetKongBuy(true);
                buy_num--;

                if (isMy)
                {
                    equip_souls[i].equip_io = temp;
                }
            }
        }
        
        // Fourth pass fills slots in groove order. Each soul pid is looked up in the player's
        // items, then through Const.GetOtherItemObjectByPid. If both fail an error is logged, but
        // the slot is still initialised with null.
        soul_num = _eq.GetGroove_Soul_List().Count;

        for (int i = 0; i < _eq.GetGroove_Soul_List().Count; i++)
        {
            string s = _eq.GetGroove_Soul_List()[i];
            itemObject new_io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(s);

            if (new_io == null)
            {
                new_io = Const.GetOtherItemObjectByPid(s);
            }

            if (new_io == null)
            {
                Z_Tools.DebugLogError("no this soul itemObject:" + s);
            }

            string propid = string.Empty;
            if (isMy)
            {
                propid = temp.propID;
            }

            equip_souls[i].Init(propid,new_io, false);
        }

        int binding = temp.binding;

        // Binding text comes from io when it exists. Otherwise, and always for type 5, id is
        // parsed, so it must be numeric.
        if (io != null && type != 5)
        {
            bangding_label.text = Z_Tools.GetGoodsBinddingByID(io.basicID, isMy, io);
        }
        else
        {
            int new_id = int.Parse(id);

            bangding_label.text = Z_Tools.GetGoodsBinddingByID(new_id, isMy, null);
        }

        // Every pooled row is hidden first. The loops below reactivate only the rows they fill, so
        // leftover rows from an item with more attributes stay hidden.
        for (int i = 0; i < detail_table.transform.childCount;i++)
        {
            detail_table.transform.GetChild(i).gameObject.SetActive(false);
        }

        soul_table.gameObject.SetActive(false);

        for (int i = 0; i < soul_table.transform.childCount; i++)
        {
            soul_table.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Both labels stay disabled unless their tables have entries.
        atk_label.enabled = false;
        strength_info_label.enabled = false;

        int num = 0;

        int child_num = 0;

        int nullXValue = 0;

        float _initY = 105;

        Hashtable table = _eq.GetBasePerpoty();

        Hashtable soul_eq_table = _eq.GetBaseOtherPerpoty();

        #region 附魔

        // Reset on each show. Only a non-zero motie_item_id with a two-field info string sets it.
        motie_add_num = 0;

        if (_eq.motie_item_id != 0)
        {
            int[] motie_nums = Z_Tools.SplitStringToIntArray(_eq.GetMoTieInfo());

            if (motie_nums.Length == 2)
            {
                motie_add_num = motie_nums[1];
            }
            
        }

        #endregion

        #region 魂装备

        Hashtable base_equip_table = null;

        Hashtable base_equip_soul_table = null;

        string up_jiantou = string.Empty;

        string down_jiantou = string.Empty;

        // The arrows and the other item's tables are fetched only when comparing. Otherwise the
        // arrows stay empty and the difference blocks below are skipped.
        if (_eq_other != null)
        {
            base_equip_table = _eq_other.GetBasePerpoty();

            base_equip_soul_table = _eq_other.GetBaseOtherPerpoty();

            up_jiantou = Z_Tools.ui_chars_get("shangjiantou");
            down_jiantou = Z_Tools.ui_chars_get("xiajiantou");
        }

        #endregion

        tie_pian_label.enabled = false;

        if (equip_up_jiantou)
        {
            equip_up_jiantou.enabled = false;
        }

        //基础属性
        foreach (int i in table.Keys)
        {
            // Each base entry shows "name: value". A green "(+n)" is added when the soul table has
            // the same key, and the blue bonus when motie_add_num is positive.
            string s = table[i].ToString();

            string other_s = string.Empty;

            bool soul_equip_b = false;

            if (soul_eq_table.Contains(i))
            {
                soul_equip_b = true;
                other_s = soul_eq_table[i].ToString();
            }

            string atk_color = "[ffffff]";

            string atk_name = Const.equipchars_text[i].ToString();

            atk_label.enabled = true;

            string temp_shuohun_info = string.Empty;
            
            if (other_s.Equals(string.Empty))
            {
                temp_shuohun_info = atk_color + atk_name + Const.ui_chars[":"].ToString() + "[-]" + s;
            }
            else
            {
                int other_num = int.Parse(other_s);

                temp_shuohun_info = atk_color + atk_name + Const.ui_chars[":"].ToString() + "[-]" + s + "[00ff00]" + "(+" + other_num + ")" + "[-]";
            }

            if (motie_add_num > 0)
            {
                temp_shuohun_info += "[53a0ff](+" + motie_add_num + ")[-]";
            }

            // Keys present on both items get a difference. Key 0 uses the attack average plus any
            // soul bonus. Example: 100 and 120 with soul 5 gives 115; against 90 and 110 with no
            // soul (100), s_int is 15 and a green up arrow with 15 is shown.
            if (_eq_other != null && base_equip_table.Contains(i))
            {
                int s_int = 0;

                if (i == 0)
                {
                    // The cast applies to the sum before the division, so this is integer
                    // division: 100 + 121 gives 110.
                    int now_atk = (int)(_eq.basic_equip_info.atk1 + _eq.basic_equip_info.atk2) / 2;

                    int now_soul_atk = 0;

                    if (soul_equip_b)
                    {
                        now_soul_atk = int.Parse(other_s);
                    }

                    int new_wan = now_atk + now_soul_atk;

                    bool base_add_b = false;
                    string base_add_s = string.Empty;
                    if (base_equip_soul_table.Contains(i))
                    {
                        base_add_b = true;
                        base_add_s = base_equip_soul_table[i].ToString();
                    }

                    int last_wan = (int)(_eq_other.basic_equip_info.atk1 + _eq_other.basic_equip_info.atk2) / 2;

                    int last_soul_atk = 0;
                    if (base_add_b)
                    {
                        last_soul_atk = int.Parse(base_add_s);
                    }

                    int new_last_wan = last_wan + last_soul_atk;

                    s_int = new_wan - new_last_wan;

                }
                else
                {
                    // Other keys compare value plus soul bonus on each side. Equal totals add no
                    // arrow.
                    int new_int = int.Parse(s);

                    int new_int_soul = 0;
                    if (soul_equip_b)
                    {
                        new_int_soul = int.Parse(other_s);
                    }

                    int new_int_all = new_int + new_int_soul;

                    //其他装备
                    bool base_add_b = false;
                    string base_add_s = string.Empty;
                    if (base_equip_soul_table.Contains(i))
                    {
                        base_add_b = true;
                        base_add_s = base_equip_soul_table[i].ToString();
                    }

                    int last_int = int.Parse(base_equip_table[i].ToString());

                    int last_int_add = 0;
                    if (base_add_b)
                    {
                        last_int_add = int.Parse(base_add_s);
                    }

                    int last_int_all = last_int + last_int_add;

                    s_int = new_int_all - last_int_all;

                }

                if (s_int < 0)
                {
                    temp_shuohun_info += "[ff0000]" + down_jiantou + Mathf.Abs(s_int) + "[-]";
                }
                else if (s_int > 0)
                {
                    temp_shuohun_info += "[00ff00]" + up_jiantou + Mathf.Abs(s_int) + "[-]";
                }

            }
            

            atk_label.text = temp_shuohun_info;

            // With a bonus, its remaining time is read and the label text is built with "XX"
            // replaced by the formatted time. Update keeps that text current.
            if (motie_add_num > 0)
            {
                motie_last_time = _eq.GetMoTieLastTime();

                tiepian_str = Z_Tools.ui_chars_get("tipzhutiexiaoguoxiaoshi");

                tie_pian_label.text = tiepian_str.Replace("XX",Z_Tools.GetTimeStrMin(motie_last_time));

                tie_pian_label.enabled = false;

                if (equip_up_jiantou)
                {
                    equip_up_jiantou.enabled = true;
                }
            }

        }

        #region 强化属性
        if (_eq.EnhancedLevel > 0)
        {
            // Enhancement bonuses replace soul_eq_table. Each entry is written as a green "+value"
            // line with the localized "qianghuajiacheng" suffix.
            soul_eq_table = _eq.GetEnhancedOtherPerporty();

            foreach (int i in soul_eq_table.Keys)
            {
                string other_s = soul_eq_table[i].ToString();

                string not_atk_color = "[00ff00]";

                string not_atk_name = Const.equipchars_text[i].ToString();

                strength_info_label.enabled = true;

                strength_info_label.text = not_atk_color + not_atk_name + Const.ui_chars[":"].ToString() + "[-]" + "[00ff00]" + "+" + other_s + "[-]" + Z_Tools.ui_chars_get("qianghuajiacheng");

            }
        }
        #endregion


        #region 司卫

        // The row counter restarts here and keeps counting through the next two regions, so row
        // names and positions continue from one region to the next.
        num = 0;

        _initY = -3.5f;

        // Siwei rows use white. Comparison uses the other item's siwei table when a second item
        // was given.
        table = _eq.GetSiweiPerporty();

        if (_eq_other != null)
        {
            base_equip_table = _eq_other.GetSiweiPerporty();
        }

        //基础属性
        foreach (int i in table.Keys)
        {
            string s = table[i].ToString();

            string atk_color = "[ffffff]";

            // Rows are pooled by the name "detail_info_NN". An existing child is reused; otherwise
            // the label prefab is cloned.
            Transform tempdetail = detail_table.transform.FindChild("detail_info_" + num.ToString("d2"));
            GameObject detailgo = null;

            if (tempdetail == null)
            {
                if (TipPopEquipLabelGo == null)
                {
                    TipPopEquipLabelGo = Z_Tools.LoadResourcesPrefab("UI/Tip/TipPopEquipLabel");
                }

                detailgo = Instantiate(TipPopEquipLabelGo) as GameObject;
            }
            else
            {
                detailgo = tempdetail.gameObject;
            }

            detailgo.SetActive(true);

            detailgo.transform.name = "detail_info_" + num.ToString("d2");

            detailgo.transform.parent = detail_table.transform;

            // Two columns, 21 units per line: num 0 at (30, -3.5), num 1 at (183, -3.5), num 2 at
            // (30, -24.5), num 3 at (183, -24.5).
            if (num % 2 == 0)
            {
                detailgo.transform.localPosition = new Vector3(30, _initY - (num / 2) * 21, -10);
            }
            else
            {
                detailgo.transform.localPosition = new Vector3(183, _initY - (num / 2) * 21, -10);
            }


            detailgo.transform.localScale = new Vector3(14, 14, 14);

            UILabel detail_label = detailgo.GetComponent<UILabel>();

            string value_s = Const.equipchars_text[i].ToString();

            string s_atk_name = atk_color + value_s + Const.ui_chars[":"].ToString() + "[-]" + s;

            //另一件装备
            if (_eq_other != null && base_equip_table.Contains(i))
            {
                // Plain difference of the two values. Negative gives a red down arrow, positive a
                // green up arrow, and zero adds nothing.
                int s_int = 0;

                    int new_int = int.Parse(s);

                    int last_int = int.Parse(base_equip_table[i].ToString());

                    s_int = new_int - last_int;
                
                if (s_int < 0)
                {
                    s_atk_name += "[ff0000]" + down_jiantou + Mathf.Abs(s_int) + "[-]";
                }
                else if (s_int > 0)
                {
                    s_atk_name += "[00ff00]" + up_jiantou + Mathf.Abs(s_int) + "[-]";
                }

            }

            detail_label.text = s_atk_name;

            num++;
        }

        #endregion

        #region 司卫
        int detail_info_num = 0;

        // Visible properties continue in the same table in magenta, numbered after the rows
        // already placed.
        table = _eq.GetVisablePerporty();

        if (_eq_other != null)
        {
            base_equip_table = _eq_other.GetVisablePerporty();
        }

        //基础属性
        foreach (int i in table.Keys)
        {
            string s = table[i].ToString();

            string atk_color = "[ff00ff]";

            Transform tempdetail2 = detail_table.transform.FindChild("detail_info_" + num.ToString("d2"));
            GameObject detail_info02_go = null;

            if (tempdetail2 == null)
            {
                detail_info02_go = Instantiate(TipPopEquipLabelGo) as GameObject;
            }
            else
            {
                detail_info02_go = tempdetail2.gameObject;
            }

            detail_info02_go.SetActive(true);

            detail_info02_go.transform.name = "detail_info_" + num.ToString("d2");

            detail_info02_go.transform.parent = detail_table.transform;

            if (num % 2 == 0)
            {
                detail_info02_go.transform.localPosition = new Vector3(30, _initY - (num / 2) * 21, -10);
            }
            else
            {
                detail_info02_go.transform.localPosition = new Vector3(183, _initY - (num / 2) * 21, -10);
            }


            detail_info02_go.transform.localScale = new Vector3(14, 14, 14);

            UILabel detail_label = detail_info02_go.GetComponent<UILabel>();

            string value_s = Const.equipchars_text[i].ToString();

            string s_atk_name = atk_color + value_s + Const.ui_chars[":"].ToString() + "[-]" + s;

            //另一件装备
            if (_eq_other != null && base_equip_table.Contains(i))
            {
                int s_int = 0;

                int new_int = int.Parse(s);

                int last_int = int.Parse(base_equip_table[i].ToString());

                s_int = new_int - last_int;

                if (s_int < 0)
                {
                    s_atk_name += "[ff0000]" + down_jiantou + Mathf.Abs(s_int) + "[-]";
                }
                else if (s_int > 0)
                {
                    s_atk_name += "[00ff00]" + up_jiantou + Mathf.Abs(s_int) + "[-]";
                }

            }

            detail_label.text = s_atk_name;

            num++;
        }
        #endregion

        #region 魂属性
        // Soul properties go to soul_table as "soul_info_NN", with num still counting from the
        // detail rows, and get no comparison.
        table = _eq.GetSoulPerporty();

        foreach (int i in table.Keys)
        {
            string s = table[i].ToString();
            string atk_color = "[ff0000]";
            Transform tempsoulgo = soul_table.transform.FindChild("soul_info_" + num.ToString("d2"));
            GameObject soulgo = null;
            if (tempsoulgo == null)
            {
                soulgo = Instantiate(TipPopEquipLabelGo) as GameObject;
            }
            else
            {
                soulgo = tempsoulgo.gameObject;
            }

            soulgo.SetActive(true);

            soulgo.transform.name = "soul_info_" + num.ToString("d2");

            soulgo.transform.parent = soul_table.transform;

            if (num % 2 == 0)
            {
                soulgo.transform.localPosition = new Vector3(30, _initY - (num / 2) * 21, -10);
            }
            else
            {
                soulgo.transform.localPosition = new Vector3(183, _initY - (num / 2) * 21, -10);
            }

            soulgo.transform.localScale = new Vector3(14, 14, 14);

            UILabel detail_label = soulgo.GetComponent<UILabel>();

            string value_s = Const.equipchars_text[i].ToString();

            string s_atk_name = value_s;

            detail_label.text = atk_color + s_atk_name + Const.ui_chars[":"].ToString() + "[-]" + s ;

            num++;
        }
        #endregion

        // Fills add_score by comparing the player's battle value with and without this item
        // equipped.
        CalculateInfo(player_manager, temp);

        string temp_add_color = string.Empty;
        if (add_score > 0)
        {
            temp_add_color = "[00ff00]";
        }
        else if (add_score < 0)
        {
            temp_add_color = "[ff0000]";
        }
        else
        {
            temp_add_color = "[ffffff]";
        }

        string add_score_str = Z_Tools.ui_chars_get("zhandoulitisheng") + temp_add_color + add_score + "[-]";

        add_score_label.text = add_score_str;

        soul_table.Reposition();

        // Active rows are counted for TipEquipAuto.
        detail_panel_count = 0;

        for (int i = 0; i < detail_table.transform.childCount; i++)
        {
            Transform temp = detail_table.transform.GetChild(i);

            if (temp.gameObject.activeSelf)
            {
                detail_panel_count++;
            }
        }

        soul_panel_count = 0;

        for (int i = 0; i < soul_table.transform.childCount; i++)
        {
            Transform temp = soul_table.transform.GetChild(i);

            if (temp.gameObject.activeSelf)
            {
                soul_panel_count++;
            }
        }

        #region 套装

        InitTaoInfo(temp);

        #endregion

        if (myTransform == null)
        {
            myTransform = transform;
        }

        // Restores y to 0. hide parks the tip at (10000, 10000) instead of deactivating it.
        myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);

        // Type 99 matches none of the branches above. Here every action button except m_zhanshibtn
        // is turned off.
        if (type == 99)
        {
            m_equipbtn.SetActive(false);
            m_fenjiebtn.SetActive(false);
            m_qianghuabtn.SetActive(false);
            m_sellbtn.SetActive(false);
            m_jisongbtn.SetActive(false);
            m_buybtn.SetActive(false);
        }

        // Restacks after all visibility changes, so this call must stay after the type 99 block.
        SetBtnsPos();

        // Find-way data needs a basic id, so this step is skipped when types 0 or 5 ran without
        // this_io.
        if (io != null)
        {   
            item_auto_find_way.ItemAutoFindWay(io.basicID);
        }
    }

    /// <summary>
    /// Walks from the last button to the first. Each active button goes 76 units above the previous
    /// one, starting at -166; three active buttons land at -166, -90 and -14. Inactive ones keep
    /// their positions.
    /// </summary>
    public void SetBtnsPos()
    {
        int index = 0;

        for (int i = all_right_btns.Length - 1; i >= 0; i--)
        {
            Transform tran = all_right_btns[i];

            if (tran.gameObject.activeSelf)
            {
                tran.localPosition = new Vector3(tran.localPosition.x, -166 + index * 76, tran.localPosition.z);

                index++;
            }
        }
    }

    public void InitTaoInfo(itemObject io)
    {
    }

    /// <summary>
    /// 根据属性条数调整魂星位置和属性标签的横向位置
    /// </summary>
    public void TipEquipAuto()
    {
        // Maps the row count to the star row height, 18 units lower per extra pair: 0 rows 138,
        // 1–2 rows 120, 5 rows 84, 10 rows 48. Counts above 10 leave it at 0.
        float hun_star_y = 0;

        if (detail_panel_count == 0)
        {
            hun_star_y = 138;
        }
        else if (detail_panel_count <= 2)
        {
            hun_star_y = 120;
        }
        else if (detail_panel_count <= 4)
        {
            hun_star_y = 102;
        }
        else if (detail_panel_count <= 6)
        {
            hun_star_y = 84;
        }
        else if (detail_panel_count <= 8)
        {
            hun_star_y = 66;
        }
        else if (detail_panel_count <= 10)
        {
            hun_star_y = 48;
        }

        hun_star_tran.localPosition = new Vector3(hun_star_tran.localPosition.x, hun_star_y, hun_star_tran.localPosition.z);

        // Column parity comes from the last character of each row name. "detail_info_03" ends in 3
        // and goes to x 133; "detail_info_04" goes to x 16.
        for (int i = 0; i < detail_table.transform.childCount; i++)
        {
            Transform child = detail_table.transform.GetChild(i);

            string child_name = child.name;

            int last_num = int.Parse(child_name.Substring(child_name.Length - 1, 1));

            if (last_num % 2 == 0)
            {
                child.localPosition = new Vector3(16, child.localPosition.y, child.localPosition.z);
            }
            else
            {
                child.localPosition = new Vector3(133, child.localPosition.y, child.localPosition.z);
            }
        }

        for (int i = 0; i < soul_table.transform.childCount; i++)
        {
            Transform child = soul_table.transform.GetChild(i);

            string child_name = child.name;

            int last_num = int.Parse(child_name.Substring(child_name.Length - 1, 1));

            if (last_num % 2 == 0)
            {
                child.localPosition = new Vector3(16, child.localPosition.y, child.localPosition.z);
            }
            else
            {
                child.localPosition = new Vector3(133, child.localPosition.y, child.localPosition.z);
            }
        }
    }

    /// <summary>
    /// Computes the score change from wearing io. The fight battle value is calculated for current
    /// gear; then io.propID is written into the player's equip slot for its part, the temp battle
    /// value is calculated with io, and the original pid is put back. The restore must stay
    /// directly after the temp calculation, otherwise the player info would keep io as worn.
    /// </summary>
    private void CalculateInfo(Z_Player_Manager player_manager,itemObject io)
    {
        Z_Equip_data eq_data = (Z_Equip_data)io.Data;

        if (player_manager == null)
        {
            player_manager = Z_Player_Manager.getInstants();
        }

        //先算总战力
        Player_BattleValue_Manager bm = player_manager.getPlayer_fight_battleValue();

        bm.isForceCalculate = true;

        bm.CalculateBattleValue(player_manager, 0, null);

        //临时替换总战力
        string temp = player_manager.getPlayeInfo().equip[eq_data.getPart()];//记录原来的装备pid

        player_manager.getPlayeInfo().equip[eq_data.getPart()] = io.propID;
        
        Player_BattleValue_Manager temp_bm = player_manager.getPlayer_temp_battleValue();

        temp_bm.isForceCalculate = true;

        temp_bm.CalculateBattleValue(player_manager, 0, io);

        player_manager.getPlayeInfo().equip[eq_data.getPart()] = temp;

        // Example: totals of 5000 now and 5200 with io give add_score 200, shown in green.
        add_score = temp_bm.total_score - bm.total_score;
    }


    /// <summary>
    /// Parks the tip off screen and clears the bag-item reference that OnClickEquip checks. It also
    /// sets s_bHasShowItemTips and stops the star effect at once instead of waiting for Update.
    /// </summary>
    public void hide()
    {
        // 装备强化刷新界面
        SL_StateDiagram_GongFangHeChengManager.s_bHasShowItemTips = true;
        Z_Tip_Manager.getInstants().m_transBaoGuoItem = null;

        if (myTransform == null)
        {
            myTransform = transform;
        }

        myTransform.localPosition = new Vector3(10000, 10000, myTransform.localPosition.z);

        isShowXingEffect = false;
        if (effect_xing_go.activeInHierarchy)
        {
            effect_xing_go.SetActive(false);

            for (int i = 0; i < effect_xing_ps.Length; i++)
            {
                effect_xing_ps[i].Stop();
            }
        }
    }

    /// <summary>
    /// Runs three independent per-frame tasks: the star-effect timer, the tao panel slide and the
    /// bonus countdown.
    /// </summary>
    private void Update()
    {
        // On the first frame with the flag set, the effect object is activated and every particle
        // system plays. Once the timer runs out the flag clears, and the next frame's else branch
        // deactivates the object and stops the particles.
        if (isShowXingEffect)
        {
            if (!effect_xing_go.activeInHierarchy)
            {
                effect_xing_go.SetActive(true);

                for (int i = 0; i < effect_xing_ps.Length; i++)
                {
                    effect_xing_ps[i].Play();
                }
            }

            isShowXingEffect_time -= Time.deltaTime;

            if (isShowXingEffect_time <= 0)
            {
                isShowXingEffect_time = ShowXingEffect_MaxTime;
                isShowXingEffect = false;
            }
        }
        else
        {
            if (effect_xing_go.activeInHierarchy)
            {
                effect_xing_go.SetActive(false);

                for (int i = 0; i < effect_xing_ps.Length; i++)
                {
                    effect_xing_ps[i].Stop();
                }
            }
        }

        // Slides the tao panel at 500 units per second, toward the origin when open and toward
        // tao_move_tran_endPos when closed, and swaps the button sprite. The 170-unit trip takes
        // about 0.34 s.
        if (tao_id > 0)
        {
            float speed = 500;

            if (isShowTaoInfo)
            {
                tao_bg_sp.spriteName = "new_tip_btn_taozhuang02";

                tao_move_tran.localPosition = Vector3.MoveTowards(tao_move_tran.localPosition,
                                                                           Vector3.zero,
                                                                           speed * Time.deltaTime);
            }
            else
            {
                tao_bg_sp.spriteName = "new_tip_btn_taozhuang01";

                tao_move_tran.localPosition = Vector3.MoveTowards(tao_move_tran.localPosition,
                                                                           tao_move_tran_endPos,
                                                                            speed * Time.deltaTime);
            }

        }

        //显示装备碎片效果倒计时
        if (motie_add_num > 0)
        {
            // Counts the bonus down. The label is rewritten only when the whole-second value
            // changes; 60.2 falling to 59.9 rewrites it once. Both values are pinned to 0 when the
            // count reaches zero.
            if (motie_last_time > 0)
            {
                motie_last_time -= Time.deltaTime;

                if (temp_last_time != (int)motie_last_time)
                {
                    temp_last_time = (int)motie_last_time;

                    tie_pian_label.text = tiepian_str.Replace("XX", Z_Tools.GetTimeStrMin(temp_last_time));

                    if (temp_last_time <= 0)
                    {
                        temp_last_time = 0;

                        motie_last_time = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes through the main manager when show received one; otherwise it does nothing.
    /// </summary>
    void BackButton()
    {
        if (main_manager != null)
        {
            main_manager.BackButton();
        }
    }

    /// <summary>
    /// Toggled by TaoButton and reset to false by show. Update reads it.
    /// </summary>
    bool isShowTaoInfo = false;

    bool isShowQiangHua = false;
    //强化回调
    public void QiangHuaButton()
    {
        // Closes the tip first, then asks the hall to run ShowQiangHua for io.
        BackButton();

        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ShowQiangHua(io);
        }
    }

    /// <summary>
    /// Wraps tip_manager.tippop_equip_id in a PackageBox with boxState 1 and stores the resulting
    /// pack data in C_ForgeMonoManager.g_clickdata. It then runs m_qianghuaAction, so the data is
    /// in place before the action. The tip closes either way.
    /// </summary>
    void fenjiebutton()
    {
        if (tip_manager.m_qianghuaAction != null)
        {
            PackageBox pb = new PackageBox();
            pb.propID =  tip_manager.tippop_equip_id;
            pb.boxState = 1;

            C_PackData pd = C_PacksManager.GetPackData(pb,Z_Player_Manager.getInstants());

            C_ForgeMonoManager.g_clickdata = pd;

            tip_manager.m_qianghuaAction();
        }

        BackButton();
    }

    /// <summary>
    /// First of up to three sell steps. Items of rank 2 or higher, or with souls set, go through
    /// Z_Tip_SellSecond first; others go straight to SellSecondButton02.
    /// </summary>
    void SellButton()
    {
        if (sell_io.Rank >= 2 || soul_num > 0)
        {
            Z_Tip_SellSecond.ShowSellSecond(new System.Action(SellSecondButton02), null, sell_io, sell_price, soul_num);
        }
        else
        {
            SellSecondButton02();
        }
    }

	/// <summary>
	/// Second step. If getDestroyEquipTipStr returns a warning for the enhance level, tao id and
	/// groove souls, Z_BaseTip01 asks again before SellSecondButton. An empty result sells at once.
	/// </summary>
	public void SellSecondButton02()
	{
		Z_Equip eq = (Z_Equip)sell_io.Item;
		string tipstr = string.Empty;
		bool b = false;
		tipstr = Z_Tools.getDestroyEquipTipStr (0, eq.EnhancedLevel, eq.aoyi_tao_id, eq.Groove_Soul_Array);
		if (string.IsNullOrEmpty (tipstr)) {
			b = false;
		} else {
			b = true;
		}
		if (b) {
			Z_BaseTip01.ShowBaseTip01 (new System.Action (SellSecondButton), null, tipstr, null, UIWidget.Pivot.Left);
		} else {
			SellSecondButton ();
		}
	}

    /// <summary>
    /// Hides hall actions, marks sell_io as the item to show through C_ChatManager's static fields,
    /// then opens chat. Without a hall instance nothing happens.
    /// </summary>
    void ZhanShiButton()
    {
        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.hideAllAction();
            C_ChatManager.g_showitem = true;
            C_ChatManager.g_showitemobj = sell_io;
            Z_Hall_MonoManager.Instance.ShowChat();
        }
    }

    void TaoButton()
    {
        isShowTaoInfo = !isShowTaoInfo;
    }

    /// <summary>
    /// Sends one entry "pid;1;price"; for example, sell_price 300 gives "&lt;pid&gt;;1;300". It
    /// then shows the waiting dialog and closes the tip.
    /// </summary>
    void SellSecondButton()
    {
        ArrayList ps = new ArrayList();
        string pstr = sell_pid + ";" + 1 + ";" + sell_price;
        ps.Add(pstr);

        NetworkManager.getInstants().sellGoodsShopEvent("sellGoods", ps);

        C_WaiteControl.ShowDialog();

        BackButton();
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    void BuyButton()
    {
        // Only with an open shop panel: the shop entry value for the current function id and
        // buy_basic_id is parsed as money type then price, and one unit is exchanged. The tip
        // closes in every case.
        if (G_ShopPanelManager.isExist())
        {
            SNpc_data snd = SNpc_control.getInstants().getSNpcDataByFunctionIdAndBasicId(G_ShopPanelManager.getInstance().currentFunctionID, buy_basic_id);

            System.Collections.ArrayList priceItem = Z_Tools.createIntListFromString(snd.getValue());

            int money_type = (int)priceItem[0];
            int price = (int)priceItem[1];

            G_ShopPanelManager.getInstance().exchangeGoods(0,buy_basic_id,money_type,price,1);

            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "buyclick");
        }


        BackButton();
    }
	//丢弃按钮事件
	public void jisongButton(){
		// Runs the same tip_manager.m_qianghuaAction as fenjiebutton, but without setting
		// g_clickdata first, then closes.
		if (tip_manager.m_qianghuaAction != null) {
                        tip_manager.m_qianghuaAction();
		}
		BackButton ();
	}

    /// <summary>
    /// 装备按钮被按下会触发
    /// </summary>
    public void OnClickEquip()
    {
        //装备强化更换新装备
        GameObject tempobj = GameObject.Find("MyRole");

        // Drag path, taken when a "MyRole" object exists and a bag item was recorded. It switches
        // to the page for the item's part (BASEEQUIP below 11, SHIZHUANG otherwise), finds the
        // slot and drops the bag item onto it.
        if (tempobj != null && Z_Tip_Manager.getInstants().m_transBaoGuoItem != null)
        {
            Transform tranbaoguo = null;

            Transform rightpanel = tempobj.transform.FindChild("UI/RightPanel");

            SL_RightPanelManager temppanel = rightpanel.GetComponent<SL_RightPanelManager>();
            SL_BaoguoGoodsItem temppack = Z_Tip_Manager.getInstants().m_transBaoGuoItem.GetComponent<SL_BaoguoGoodsItem>();
            int curpart = temppack.getItemPart();

            if (curpart < 11 && SL_RightPanelManager.s_enumCurEquipPage != SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
            {
                temppanel.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP);
            }
            else if (curpart >= 11 && SL_RightPanelManager.s_enumCurEquipPage != SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
            {
                temppanel.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG);
            }

            if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
            {
                tranbaoguo = rightpanel.FindChild("PlayerAndEquip/BaseEquip");
            }
            else if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
            {
                tranbaoguo = rightpanel.FindChild("PlayerAndEquip/ShiZhuangEquip");
            }

            Transform temptrans = GetTransByEquipPart(tranbaoguo, curpart);

            // If no slot matches, nothing is equipped and the tip stays open.
            if (temptrans != null)
            {
                // 换装备的时候。要判断下 这个装备是不是绑定过了的
                S_PackMessage spm = temppack.getPackMessage();
                Z_Equip_data eqd = (Z_Equip_data)spm.m_itemobj.Data;
                // Data binding "2" marks the item bound (binding 1) as it is put on.
                if (eqd.Binding.Equals("2"))
                {
                    spm.m_itemobj.binding = 1;
                }

                temppack.setDestTransform(temptrans);
                
                temppanel.PutDragGoodsItem(temppack);

                BackButton();
            }
        }
        else
        {
            // Direct path. The player's equip array is cached in the static s_strPlayerEquipInfo
            // the first time, and later equips update that cache.
            if (SL_RightPanelManager.s_strPlayerEquipInfo == null)
            {
                SL_RightPanelManager.s_strPlayerEquipInfo = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
            }
            //给装备道具设置ID
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(io.propID);

            // A slot holding an empty string or "0" counts as empty, and EquipItemFromPack is
            // sent. Otherwise the old item goes back to the package and ExchangeItemFromPackage
            // swaps the two.
            Z_Equip_data _eq_data = (Z_Equip_data)io.Data;
            //数据
            if (SL_RightPanelManager.s_strPlayerEquipInfo[_eq_data.getPart()] != string.Empty && SL_RightPanelManager.s_strPlayerEquipInfo[_eq_data.getPart()] != "0")
            {
                //把当前装备装备上
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(SL_RightPanelManager.s_strPlayerEquipInfo[_eq_data.getPart()]);
                NetworkManager.getInstants().ExchangeItemFromPackage(SL_RightPanelManager.s_strPlayerEquipInfo[_eq_data.getPart()], io.propID, _eq_data.getPart());
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(io.propID);
                NetworkManager.getInstants().EquipItemFromPack(io.propID, _eq_data.getPart());
            }
            /*
             * 功 能：领取套装称号
             * 描 述：获取以前价格装备的称号
             */
            Z_Player_Manager.getInstants().GetEquipTaoNum(io);
            // Cache updated immediately so the next equip through this path sees io in that slot.
            SL_RightPanelManager.s_strPlayerEquipInfo[_eq_data.getPart()] = io.propID;

            SL_PackageManager.s_bRefresh = true;

            //最终战力
            Player_BattleValue_Manager _fight_battleValue = player_manager.getPlayer_fight_battleValue();
            // After the package change, recalculates the fight battle value and refreshes worn
            // clothes, then closes.
            _fight_battleValue.CalculateBattleValue(player_manager, 0, null);
            //更切换模型可见性
            G_CityManager.getInstance().player_touch_controller.update_clothes.InitMyClothes(Z_Player_Manager.getInstants(), -1, false);

            BackButton();
        }
    }


    /// <summary>
    /// Linear scan for the child named after the part. Parts 0–7 map to base slot names and 11–18
    /// to their "shizhuang" versions; part 12 finds "shizhuangshangyi". Any other part, or a null
    /// parent, returns null.
    /// </summary>
    public Transform GetTransByEquipPart(Transform transRight, int part)
    {
        if (transRight != null)
        {
            for (int i = 0; i < transRight.GetChildCount(); i++)
            {
                Transform child = transRight.GetChild(i);

                if (
                    (part == 0 && child.name.Equals("wuqi"))
                    || (part == 1 && child.name.Equals("shangyi"))
                    || (part == 2 && child.name.Equals("shiwu"))
                    || (part == 3 && child.name.Equals("shouwan"))
                    || (part == 4 && child.name.Equals("xiayi"))
                    || (part == 5 && child.name.Equals("xiezi"))
                    || (part == 6 && child.name.Equals("xianglian"))
                    || (part == 7 && child.name.Equals("jiezhi"))

                    //时装
                    || (part == 11 && child.name.Equals("shizhuangwuqi"))
                    || (part == 12 && child.name.Equals("shizhuangshangyi"))
                    || (part == 13 && child.name.Equals("shizhuangshiwu"))
                    || (part == 14 && child.name.Equals("shizhuangshouwan"))
                    || (part == 15 && child.name.Equals("shizhuangxiayi"))
                    || (part == 16 && child.name.Equals("shizhuangxiezi"))
                    || (part == 17 && child.name.Equals("shizhuangxianglian"))
                    || (part == 18 && child.name.Equals("shizhuangjiezhi"))
                    )
                {
                    return child;
                }
            }
        }

        return null;
    }



    /// <summary>
    /// 创建物品的itemobject
    /// </summary>
    /// <param name="basicID"></param>
    /// <param name="num"></param>
    /// <param name="Rank"></param>
    /// <returns></returns>
    public static itemObject createItemObject(int basicID, int num, int Rank)
    {
        // Builds an itemObject not tied to a player. Basic id 1001 gets pid "dropitem1001", its
        // type comes from Player_ItemInfo.getItemType, base data is initialised, and type 1 items
        // go through allocEquipStatus.
        itemObject itemData = new itemObject();
        itemData.basicID = basicID;
        itemData.num = num;
        itemData.propID = allocPropID(null, "" + itemData.basicID);
        int type = Player_ItemInfo.getItemType(basicID);
        itemData.type = type;
        itemData.initBaseData();
        allocEquipStatus(itemData, Rank);
        return itemData;
    }

    /// <summary>
    /// 处理装备的相关属性
    /// </summary>
    /// <param name="io"></param>
    /// <param name="Rank"></param>
    public static void allocEquipStatus(itemObject io, int Rank)
    {
        // Only type 1 items reach MakerEquipment; Rank is passed along.
        if (io.type == 1)
        {
            MakerEquipment(io, Rank);
        }
    }

    /// <summary>
    /// 检查装备数据是否完整
    /// </summary>
    /// <param name="io"></param>
    /// <param name="Rank"></param>
    /// <returns></returns>
    public static bool MakerEquipment(itemObject io, int Rank)
    {
        // Returns false when Data or Item is null and true otherwise, without changing io.
        Z_Equip_data eqd = (Z_Equip_data)io.Data;
        Z_Equip eq = (Z_Equip)io.Item;

        if (eqd == null || eq == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 特殊道具的效果
    /// </summary>
    /// <param name="id"></param>
    /// <param name="eq"></param>
    /// <param name="data"></param>
    public static void getExtraValue(int id, Z_Equip eq, Z_Equip_data data)
    {
    }
    /// <summary>
    /// Makes sure a "PopEquipInfoMainManager" exists under the parent, which defaults to
    /// G_PanelRoot.instance.promptRoot. A missing one is cloned from the prefab at z -1100 with
    /// unit scale. When both G_LevelManager and the hall exist, the main manager's hide is added to
    /// the hall's hide-action list on every call.
    /// </summary>
    public static void CheckIsExited(Transform parent = null)
    {
        if (null == parent)
        {
            if (BattleZoneManager.getInstants().state != 6)
            {
                parent = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                parent = G_PanelRoot.instance.promptRoot;
            }
        }
        // Lookup by name is what prevents a second copy, so the clone's name must stay set below.
        Transform temp_tran = parent.FindChild("PopEquipInfoMainManager");
        Transform tempcell;
        if (temp_tran == null)
        {
            GameObject us = (GameObject)GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/PopEquipInfoMainManager"));
            tempcell = us.transform;
            tempcell.name = "PopEquipInfoMainManager";
            tempcell.parent = parent;
            tempcell.localScale = Vector3.one;
            tempcell.localPosition = new Vector3(0, 0, -1100);
        }
        else
        {
            tempcell = temp_tran;
        }
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {

            Z_Tip_PopEquipMainManager temppop_main_manager = tempcell.GetComponent<Z_Tip_PopEquipMainManager>();

            Z_Hall_MonoManager.Instance.AddHideActionToList(temppop_main_manager.hide);
        }
    }

    /// <summary>
    /// 生成一个装备的pid
    /// </summary>
    /// <param name="player"></param>
    /// <param name="basicID"></param>
    /// <returns></returns>
    public static string allocPropID(Z_Player_Manager player, string basicID)
    {
        string PID = null;
        // With no player, the pid is "dropitem" plus the basic id; otherwise the player's u_id is
        // the prefix. Basic id "1001" with no player gives "dropitem1001".
        if (player == null)
        {
            PID = "dropitem" + basicID;
        }
        else
        {
            PID = player.getU_id() + basicID;
        }

        return PID;
    }
}
