/*
 * Drives the in-battle HUD from one MonoBehaviour. Start scales the layout to the screen aspect
 * and shows or hides panels by battle mode, sub-state and level id. Update then polls game state
 * each frame and pushes it into the widgets. Update first waits for the player's actor control and
 * player manager to exist: it spends one frame fetching each and builds the skill buttons on the
 * frame the manager is cached, before the per-frame updaters for combo, skills, health, exp,
 * timers and AI control run. Much of the state is shared through static flags here and in Const,
 * which the updaters read and often reset after acting.
 */
using System.Collections;
using UnityEngine;

/**
  * 战斗界面管理器，控制战斗中所有的UI类
  * 
**/
public class Z_FightUI_Manager : MonoBehaviour
{
    /// <summary>
    /// Set by UpdatePaoKu and cleared by Start. While it is true, Update calls hideAllDownBtns
    /// every frame. Once it is false again, Update reactivates the skill group and the joystick's
    /// parent.
    /// </summary>
    public static bool ishideAllDownBtns = false;
    /// <summary>
    /// Set by UpdateExitGo. While it is true, UpdateGuideUIHide makes the skill group follow
    /// isHideAllSkillBtns. UpdateGuideUIHide clears it once all three hide flags below are false.
    /// </summary>
    public static bool isGuideHideUI = false;
    public static bool isHideNormalJoy = false;
    public static bool isHideMoveJoy = false;
    public static bool isHideAllSkillBtns = false;

    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public  static Z_FightUI_Manager instance;		    // 界面类单例
	private bool skills_goto_left;						// 技能是否向左移动
	private bool skills_goto_right;						// 技能是否向右移动
	public  GameObject Skill_Buttons_go;				// 技能按钮组GameObject
	public  Transform skill_btns_pos_tran;			    // 技能按钮组Transform
	public  Transform Skill_Buttons_tran;				// 技能按钮组Transform
	public  Z_FightUI_SkillButton[] skill_buttons;		// 技能按钮数组
	public GameObject skills_01_go;						// 技能按钮组01
	public GameObject skills_02_go;						// 技能按钮组02
    public Transform skill10_tran;
    private Z_Collider_Manager target_collider_manager; // 血条对应的碰撞管理器
    public Z_Player_Model_PressController press_controller;
    private Z_Player_Manager player_manager;	// 角色管理器
    public RENLETEC_ActorControl player_self_actor_control;
    public Z_FightUI_Combo fightui_combo;
    public Z_FightUI_State self_state;
    public Z_FightUI_State monster_state;
    public Z_FightUI_State[] team_state;
    public Transform Self_hp_parent_tran;
    public Transform self_hp_tran;
    private UISprite self_icon_sp;
    private UISprite self_hp_01;
    private UISprite self_jy_01;
    private Transform xing_tran;
    private UISprite self_mp_01;
    private UILabel self_lv_label;
    private UILabel self_hp_label;
    private UILabel self_sp_label;
    public Z_FightUI_ZhenHunUp zhenhun_up;
    public GameObject monster_hp_go;
    public Transform other_hp_tran;
    private UISprite other_icon_sp;
    private UISprite other_hp_01;
    private UISprite other_hp_02;
    private UISprite other_jy_01;
    private UISprite other_mp_01;
    private UILabel other_lv_label;
    private UILabel other_hp_label;
    private UILabel other_sp_label;
    private UILabel other_name_label;
    private string self_icon_name = string.Empty;
    private string other_icon_name = string.Empty;
    public Z_FightUI_ArenaManager arena_manager;
    public Z_FightUI_Team team_hp;
    public Transform FuncButtons_tran;
    public Transform[] func_buttons = null;
    private Animation FuncButtons_ani;
    public UISprite beibao_bg_sp;
    public UISprite beibao_man_wz;
    public UISprite func_btn_dir_sp;
    public Z_FightUI_EquipItem equip_item_manager;
    public GameObject changeButton_go;
    public GameObject joy_go;
    public Transform joy_pos_tran;
    public GameObject new_guide_go;
    public GameObject reborn_btn_go;
    /// <summary>
    /// Set in Start only in the branch for ratios of 58 or below or above 75. SkillButtonsPos is
    /// the only reader.
    /// </summary>
    private bool is169;
    public GameObject gua_go;
    public GameObject find_path_go;
    /// <summary>
    /// Grace period in seconds. While it is positive and a level is still loading, Update returns
    /// before touching any UI.
    /// </summary>
    private float wwwait_time = 1f;
    public C_Bowen bowen;
    /// <summary>
    /// Default per-star values. KuangDongFallItem replaces the array from ClientConst before
    /// indexing it by star count.
    /// </summary>
    public int[] kuangdong_fall_item_array = new int[] {5, 10, 15, 20, 30};
    public float kuangdong_refresh_time = ClientConst.getInstants().getKuangdong_fall_perTime();
    /// <summary>
    /// Negative means no timed level is running, so the timer widget stays hidden.
    /// SetJiShiGuanQiaTime stores seconds times 100 here.
    /// </summary>
    public float jishiguanqia_real_time = -1;
    public float paokuguanqi_real_time = -1;
    public Z_FightUI_LittleGameInfo little_game_info;		// 小游戏信息面板
    public GameObject Exit_go;								// 退出按钮
    public GameObject BeiBao_go;							// 背包按钮
    public GameObject Exit_eff_go;							// 退出动画GameObject
    public GameObject m_exitpanel;                          // 退出面板
    public GameObject m_yinpanel;                           // 隐藏
    public GameObject m_liaotianobj;                        // 聊天
    public GameObject m_renwuobj;                           // 任务
    public Z_FightUI_XiaoTou xiaotou;                       // 小偷副本
    public Z_FightUI_KuangDongS kuangdong;                  // 狂刀副本

    /// <summary>
    /// Together with the teach-level check, this gates UpdateSkill10Show. Start resets it to false
    /// for each battle.
    /// </summary>
    public static bool is1100005Create = false;             // 是否创建出1100005技能var
    /// <summary>
    /// Stage of the UpdateSkill10Show sequence: 0 appear and grow, 1 hold, 2 slide to the end
    /// position, 3 swell to 1.2, 4 settle back to 1, 5 finished.
    /// </summary>
    private int skill10Show_index = 0;						// skill10出现动画的标识
    private Vector3 skill_10_end_pos;						// skill10技能的出现动画位置End
    private Vector3 skill_10_start_pos;						// skill10技能的出现动画位置Start
    public BoxCollider skill_10_box;                        // skill10技能的碰撞容器
    public GameObject skill_10_showEff_go;                  // skill10技能的出现动画特效GameObject

    /// <summary>
    /// Static and not reset in Start, so the selected page carries into the next battle scene.
    /// UpdateSkillButtonsTran turns it into a layout.
    /// </summary>
    public static bool skills_show_01 = true;				// 是否显示第一个 技能按钮组
	public Transform Arena_VsPanel_tran;					// 竞技场战斗结果面板Transform
    public GameObject paoku_ui_go;							// 跑酷UIGameObject
    public GL_FightUI_JinDuTiao jindutiao;                  // 进度条
    public Z_FightUI_DiYuLabel diyu_label;                  // 地狱标识
	public Z_FightUI_HPSPAddLabel hp_add_label;				// 血量增加显示Label
	public Z_FightUI_HPSPAddLabel sp_add_label;				// 内力增加显示Label
	public GameObject vip_buff_go;							// VIPbuff图标
	public UISprite vip_buff_sp;							// VIPbuffSting
    public static bool isShowChat = true;					// 是否显示聊天按钮

	private int skill_total_count;							// 技能总数量
	private int open_skill_count;							// 开启技能总数量

	/// <summary>
	/// Consumed by UpdateHPSPAddLabel, which shows any positive value once and resets it to 0.
	/// Start also zeroes both counters.
	/// </summary>
	public static int add_hp_num;							// 血量增加显示的数值
	public static int add_sp_num;							// 内力增加显示的数值
    private bool isShowTalk = false;						// 是否开始战斗前对话（竞技场）
    /// <summary>
    /// Counted down by UpdateFightTalk after loading ends. It is never refilled, so the talk can
    /// show only once per instance.
    /// </summary>
    private float wait_to_show_talk = 0.5f;                 // 战斗前对话间隔
    private string show_talk_str = "100001_trailer11";      // 竞技场战斗前对话的话
    public UISprite black_sp;								// 小偷副本特效

    public GameObject skill10_wz_go;                        // skill10文字
    private float skill10_wait_time;                        // skill10达到时间
    public RENLETEC_ActorControl kuangdong_zhuzi_col;            // 狂刀副本柱子碰撞器

    public static int kuangdong_star_num = 0;               // 狂刀副本星级数量
    public static int xiaotou_get_gold_num = 0;             // 小偷副本得到的金币数目

    private int zhenhun_enemy_num;

    public bool isShowExitEffGo = false;

    /// <summary>
    /// The -1 sentinel cannot match a clamped health value, so the first UpdateSelfHp pass writes
    /// the bar and label.
    /// </summary>
    private float current_self_hp = -1;                     // 当前血量
    private string self_name = string.Empty;				// 自己主角名称
    private bool isSelfHpUpdateOnce = true;                 // 主角血条是否更新一次

    /// <summary>
    /// Filled by UpdateOtherHp in the three melee sub-states with each non-self player's manager.
    /// Contains keeps duplicates out.
    /// </summary>
    private ArrayList other_player_managers = new ArrayList();	// 竞技场队友主角管理器队列
    private ArrayList players_list;							// 角色队列
    private Z_Player_Manager other_player_manager;			// 竞技场对手主角管理器
    /// <summary>
    /// Side indices set by UpdateOtherHp from the opponent's x position: 1 means the left bar, 0
    /// the right bar, and -1 not yet known.
    /// </summary>
    private int current_other_pos = -1;						// 对手A位置
    private int current_self_pos = -1;						// 自己A位置
    /// <summary>
    /// Half-second delay used by UpdateEndLoading once the skill group's z rotation reaches 80
    /// degrees. It is not refilled.
    /// </summary>
    private float wait_time = 0.5f;							// 等待时间

    public G_TimeNumber back_city_number;					// 返回城镇倒计时
    /// <summary>
    /// Set by SetAutoBackCity and cleared when the countdown in UpdateAutoBackCity reaches zero. It
    /// also blocks repeat calls to SetAutoBackCity.
    /// </summary>
    private bool isUpateAutoBackCity;						// 是否更新回城倒计时
    private float auto_back_city_time;						// 返回城镇计时
    private int auto_back_city_type;						// 返回城镇类型 0城镇 1竞技场
    public UISprite back_city_wz_sp;						// 返回城镇提示字

    private float beibao_flash_time;						// 背包闪烁计时
    /// <summary>
    /// Becomes true at the end of UpdateGua's first pass outside the teach level, so its guide
    /// events can fire only on that first pass.
    /// </summary>
    private bool isShowGuajiGuide;							// 是否显示挂机CG

    public static bool end_gua;								// 结束挂机

    public Z_Hall_UPVipNum vip_num;							// VIP提升数目
    private float current_self_mp = -1;						// 当前内力
    private float current_self_jy = 0;                      // 当前经验
    private float current_self_lv = 1;                      // 当前等级
    private float exp_wait_time_music = 0;                  // 经验增加音效等待

    private float current_other_hp = -1;                    // 当前对手血量
    private float current_other_mp = -1;                    // 当前对手内力
    private float current_other_jy = 0;                     // 当前对手经验
    private float current_other_lv = 1;                     // 当前对手等级

	private float skill_button_speed;						// 技能按钮组移动速度

	private bool isStartRound;								// 是否开始格挡技能动画
	private bool isOpen;									// 功能菜单开关

	public UISprite gua_btn_sp;								// 托管按钮
	public GameObject gua_btn_eff;                          // 托管特效
	/// <summary>
	/// Units per second at which the displayed timer chases the real one. Both values are seconds
	/// times 100, so 1500 is 15 seconds of game time per real second.
	/// </summary>
	private float jishiguanqia_time_up_speed = 1500f;       // 计时关卡时分数数值增加速度

	public GameObject LuanDouDaCheng_go;                    // 乱斗要求面板
	public UISprite luandoudacheng_bg_sp;					// 乱斗要求面板背景
	public UILabel luandoudacheng_label;					// 乱斗要求面板文字
	private string luandoudacheng_str;						// 乱斗要求文字

	private int ld_skillCount;								// 使用技能个数
	private int ld_beijiCount;								// 命中次数
	private float ld_shijian;								// 战斗时间
	private int ld_lianji;									// 连击次数
	private float ld_xueliang;								// 血量

    public Z_TimeNumber time_number;						// 计时关卡时间
    /// <summary>
    /// Displayed value shared by the timed-level and parkour timers. It moves toward the real value
    /// in steps instead of jumping.
    /// </summary>
    private float jishiguanqia_liu_time;					// 流动数值
    public bool isInitGuanQiaTime = false;					// 计时关卡计时初始化
    public GameObject time_add_go;							// 计时关卡提升数值特效
    public GameObject time_jian_go;							// 计时关卡降低数值特效
    public UILabel jishiguanqia_timer_label;				// 计时关卡计时字
    private bool isHideJiShiTime;							// 是否在需要等待时间时隐藏计时时间
    /// <summary>
    /// Keeps ShowTimeOver from restarting the one-second countdown. Only HideTimeOver clears it.
    /// </summary>
    private bool isSShowTimeOver;							// 二次确认是否显示过时间结束面板
    public Z_FightUI_TimeOver time_over;                    // 时间结束面板
    private bool isShowTimeOver;                            // 是否显示时间结束面板
    private float show_time_over_time;						// 显示时间结束时间

	public GameObject chat_btn_go;							// 聊天按钮
	public GameObject task_btn_go;							// 任务按钮

    private ArrayList current_target_hp_bar_list = new ArrayList();
    
    /// <summary>
    /// Runs once. It stores the singleton, picks a layout from the screen aspect, caches the self
    /// HP widgets, and shows or hides panels by battle mode, sub-state and level before Update
    /// starts.
    /// </summary>
    void Start() { instance = this;

        // Height over width as a truncated percentage. For example, 1024x768 gives 75 and takes
        // the first branch, 1280x800 gives 62 and takes the second, and 1366x768 gives 56 and
        // falls to the last branch.
        int ratio = (int)(Screen.height / (float)Screen.width * 100f);
        if (ratio > 70 && ratio <= 75)
        {//1024 768
            this.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
            this.arena_manager.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            skill10_tran.localPosition = new Vector3(-460f, 68f, 0);
            skill_10_start_pos = new Vector3(-582f, 440f, 0);
        }
        else if(ratio > 58 && ratio <= 70)
        {
            this.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            this.arena_manager.transform.localScale = new Vector3(1.13f, 1.13f, 1.13f);
            skill10_tran.localPosition = new Vector3(-480f, 68f, 0);
            skill_10_start_pos = new Vector3(-651f, 440f, 0);
        }
        else
        {//1366 768
            this.transform.localScale = new Vector3(0.66f, 0.66f, 0.66f);
            this.arena_manager.transform.localScale = new Vector3(1.22f, 1.22f, 1.22f);
            skill10_tran.localPosition = new Vector3(-500f, 68f, 0);
            skill_10_start_pos = new Vector3(-642f, 440f, 0);
            this.is169 = true;
        }

        // Resets statics that outlive the scene. It also records the laid-out skill10 position as
        // the end point of its entry animation, before the teach-level branch below moves skill10
        // to the start point.
        is1100005Create = false;
        this.skill10Show_index = 0;
        this.skill_10_end_pos = this.skill10_tran.localPosition;
        this.Skill_Buttons_tran.transform.localScale = Vector3.one;

        SkillButtonsPos();

        // Each child path must exist under self_hp_tran. FindChild returns null for a missing
        // child, and the GetComponent call on it then throws.
        this.self_icon_sp = this.self_hp_tran.FindChild("icon_go/icon").GetComponent<UISprite>();
        this.self_hp_01 = this.self_hp_tran.FindChild("self_hp_01").GetComponent<UISprite>();
        this.self_jy_01 = this.self_hp_tran.FindChild("self_jy_01").GetComponent<UISprite>();
        this.xing_tran = this.self_hp_tran.FindChild("xing");
        this.self_mp_01 = this.self_hp_tran.FindChild("self_mp_01").GetComponent<UISprite>();
        this.self_lv_label = this.self_hp_tran.FindChild("lv_Label").GetComponent<UILabel>();
        this.self_hp_label = this.self_hp_tran.FindChild("hp_Label").GetComponent<UILabel>();
        this.self_sp_label = this.self_hp_tran.FindChild("sp_Label").GetComponent<UILabel>();

        Arena_VsPanel_tran.localScale = Vector3.one;

		// 战斗模式：竞技场
        if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_ARENA)
        {
			// Arena and the three melee sub-states show the arena panel for health and hide the
			// self and monster bars. Other local battles do the opposite. Modes outside arena and
			// local leave the panels as they are in the scene.
			this.arena_manager.gameObject.SetActive(true);
			this.Self_hp_parent_tran.gameObject.SetActive(false);
			this.monster_hp_go.SetActive(false);
			this.zhenhun_up.hide();
            skill10_tran.gameObject.SetActive(false);
		}
		// 战斗模式：本地
        else if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_LOCAL)
        {
			// 本地战斗模式：乱斗土地 无尽挑战 圣域争霸
			if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD ||
				BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL ||
                BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK) {
				this.arena_manager.gameObject.SetActive(true);
				this.Self_hp_parent_tran.gameObject.SetActive(false);
				this.monster_hp_go.SetActive(false);
				this.zhenhun_up.hide();

                if(BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD)
                    isShowTalk = true;// 乱斗土地战前对话
                skill10_tran.gameObject.SetActive(false);
			}
			// 本地战斗模式：其它
			else
            {
                this.arena_manager.gameObject.SetActive(false);
                this.Self_hp_parent_tran.gameObject.SetActive(true);
                this.monster_hp_go.SetActive(true);
			}
		}

        this.FuncButtons_ani = this.FuncButtons_tran.animation;// 功能菜单动画

        // The PK countdown is refilled every battle but runs only in the three melee sub-states.
        // Elsewhere it starts paused, so UpdatePKTime does not decrement it unless the pause is
        // lifted.
        Const.PK_TIME = Const.PK_TOTAL_TIME;// pk倒计时长
        if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD ||
            BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL ||
            BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK)
        {//乱斗土地 无尽挑战 圣域争霸
            Const.PK_TIME_PAUSE = false;	// pk倒计时暂停
        }
        else
        {
            Const.PK_TIME_PAUSE = true;	// pk倒计时暂停
        }

        Const.ChangeEpxToHall = true;
        // Mirrors the current AI-control flag in the widgets the same way SetAiControl does, but
        // without notifying the battle zone or the player manager.
        if (Const.isAiControl)
        {
            this.find_path_go.SetActive(true);
            bowen.SetStart();
            gua_btn_sp.spriteName = "ai_gua01";
            gua_btn_eff.SetActive(false);
        }
        else
        {
            this.find_path_go.SetActive(false);
            bowen.SetStop();
            gua_btn_sp.spriteName = "ai_gua02";
            gua_btn_eff.SetActive(true);
        }

        ishideAllDownBtns = false;

        // Only local battles with no APC count here. The level test parses as (KuangDong start
        // through LongXue end) or the endless-challenge id, so both special groups show the
        // little-game panel. Any other such level sets isOpen instead.
        if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_LOCAL &&
            RENLETEC_WorldManager.getInstance().getApcCount() == 0)
        {// 副本

            if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1] ||
                G_GameDataCentre.currentLevelID == Const.WuJinTiaoZhan_ID)
            {// 狂刀与小偷
                this.little_game_info.show();

                // 小偷副本
                if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
                {
                    this.xiaotou.gameObject.SetActive(true);
                    xiaotou_get_gold_num = 0;
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "longxuefinish");
                }
                // 狂刀副本
                if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
                {
                    this.kuangdong.gameObject.SetActive(true);
                    this.kuangdong.ShowStars(0);
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "kuangdongfinish");
                }
            }
            else
                isOpen = true;
        }

        // The teach level hides skill10 at its animation start point with near-zero scale so
        // UpdateSkill10Show can grow it in. It also hides exit, bag and chat.
        if(G_GameDataCentre.IsTeachLevel())
        {
            skill10_tran.localPosition = skill_10_start_pos;
            skill10_tran.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            this.skill10_tran.gameObject.SetActive(false);
			this.Exit_go.SetActive(false);
            this.BeiBao_go.SetActive(false);
            isShowChat = false;
        }
        else
        {
            this.Exit_go.SetActive(true);
            this.BeiBao_go.SetActive(true);
        }

        LuanDouDaCheng_go.SetActive(false);

		paoku_ui_go.SetActive(false);

		add_hp_num = 0;
		add_sp_num = 0;
    }

    public void SkillButtonsPos()
    {
        if (is169)
        {
        }
    }

    /// <summary>
    /// Per-frame driver whose early returns spread setup over frames. The first frame fetches the
    /// actor control and returns. The next caches the manager and builds the skill buttons. Later
    /// frames run the per-frame updaters. The trailing updaters run on every frame that gets past
    /// the first two returns, including the manager-setup frame.
    /// </summary>
    void Update() {
        wwwait_time -= Time.deltaTime;
        if (wwwait_time > 0 && G_LevelLoadingManager.isLoading)
        {
            return;
        }

        // A reload request drops the cached actor references so the null check below fetches them
        // again from Z_Player_Manager. The cached player_manager is kept, so skill buttons are not
        // rebuilt.
        if (Const.isReloadFightPlayer)
        {
            this.press_controller = null;
            this.player_self_actor_control = null;
            Const.isReloadFightPlayer = false;
        }

        if (this.player_self_actor_control == null)
        {
            this.player_self_actor_control = Z_Player_Manager.getInstants().actor_control;
            return;
        }

        if (this.player_manager == null) {
            this.player_manager = Z_Player_Manager.getInstants();

            if(G_GameDataCentre.IsTeachLevel())
                Z_Skill_Manager.OpenAllSkill();

            // The profession id is formatted as two digits, so profession 3 gives the sprite name
            // icon_03.
            self_icon_name = "icon_" + player_manager.getPlayeInfo().getProfession().ToString("d2");
            this.self_icon_sp.spriteName = self_icon_name;

            // Counts the non-null equipped skills. The total goes to each button's Init and to
            // UpdateEndLoading's "more than 5" test.
            skill_total_count = 0;
			foreach (Z_Skill_Main s in this.player_manager.getUseSkill().use_skill_list) {
				if(s != null)
					skill_total_count++;
			}

			// Counts learned skills from index 2 up to, but not including, the last entry. With 10
			// entries, indexes 2 to 8 are counted, and index 9 is checked separately without
			// adding to the count. The list needs at least one entry, or the last-entry lookup
			// throws.
			ArrayList mian = Z_Player_Manager.getInstants().getSkillManager().skill_main_list;
			int[] haveSkill = new int[mian.Count];
			open_skill_count = 0;
			for(int i = 2; i < mian.Count - 1; i++)
			{
				Z_Skill_Main skillmain = (Z_Skill_Main)mian[i];
				if(skillmain.GetCurrentLV() > 0)
				{
					haveSkill[i] = 1;
					open_skill_count++;
				}
			}

            if(G_GameDataCentre.IsTeachLevel())
                open_skill_count = 8;

			Z_Skill_Main skillmain_end = (Z_Skill_Main)mian[mian.Count - 1];
			if(skillmain_end.GetCurrentLV() > 0)
			{
				haveSkill[mian.Count - 1] = 1;
			}

			// More than four learned skills need the page-switch button. The teach level forces
			// the count to 8 and turns the button on regardless.
			if(open_skill_count <= 4)	// 隐藏切换按钮
			{
				this.changeButton_go.SetActive(false);
			}
			else
			{
				this.changeButton_go.SetActive(true);
			}

            if (G_GameDataCentre.IsTeachLevel())
                this.changeButton_go.SetActive(true);

			// Buttons from index 2 follow the equipped list entry by entry, so skill_buttons must
			// be at least as long as use_skill_list. Null slots hide their button.
			for (int i = 2; i < this.player_manager.getUseSkill().use_skill_list.Length; i++) {
				if(this.player_manager.getUseSkill().use_skill_list[i] != null)
                {
					this.skill_buttons[i].gameObject.SetActive(true);
					this.skill_buttons[i].Init(this, this.player_manager.getUseSkill().use_skill_list[i], skill_total_count);
				}
				else
                {
					skill_buttons[i].gameObject.SetActive(false);
				}
			}

            // skill10 stays hidden in the teach level, the arena and the melee sub-states. In the
            // teach level, UpdateSkill10Show is what reveals it.
            if(G_GameDataCentre.IsTeachLevel())
                this.skill10_tran.gameObject.SetActive(false);

            // 战斗模式：竞技场
            if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_ARENA)
            {
                this.skill10_tran.gameObject.SetActive(false);
            }
            // 战斗模式：本地
            else if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_LOCAL)
            {
                if(BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD ||
                    BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL ||
                    BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK)
                {
                    this.skill10_tran.gameObject.SetActive(false);
                }
            }
        }
        else
        {
			// The per-frame updaters below dereference the manager's actor control, so the frame
			// ends here until it exists, also skipping the shared updaters.
			if (this.player_manager.actor_control == null)
            {
				return;
			}

            UpdateCombo();
            UpdateSkillButtonsTran();
            UpdateEndLoading();
            this.UpdatePlayerState();
            this.UpdateTeamState();
            this.UpdateMonsterState();
            UpdateSelfHp();
            UpdateOtherHp();
            this.UpdatePKTime();
            this.UpdateGua();
        }

        // These run on the manager-setup frame too, as long as the earlier returns have been
        // passed.
        UpdateJoyGo();
        UpdateBeiBaoBtn();
        UpdateExitGo();
        UpdateZhenHunUp();
        UpdateSpecialLevel();

        // This test runs before UpdatePaoKu in the same frame, so a parkour level's hide takes
        // effect from the following frame.
        if (ishideAllDownBtns)
        {
            hideAllDownBtns();
        }
        else
        {
            // Re-shows only when the group is hidden, which avoids calling SetActive every frame.
            if (!Skill_Buttons_go.activeSelf)
            {
                Skill_Buttons_go.SetActive(true);
                joy_go.transform.parent.gameObject.SetActive(true);
            }
        }

        UpdateGuideUIHide();

        UpdateLuanDouDaCheng();

        UpdateTimerControl();

        UpdateFightTalk();

        UpdatePaoKu();

        UpdateChatHideShow();
        
        UpdateHPSPAddLabel();

        UpdateAutoBackCity();
	}

	/**
	 * 血量内力显示
	 */
	public void UpdateHPSPAddLabel()
	{
		// Each positive amount is shown once and zeroed. Zero or negative values are ignored and
		// left as they are.
		if(add_hp_num > 0)
		{
			this.hp_add_label.show(add_hp_num);
			add_hp_num = 0;
		}

		if(add_sp_num > 0)
		{
			this.sp_add_label.show(add_sp_num);
			add_sp_num = 0;
		}
	}

	/// <summary>
	/// Runs its body once per parkour level, because setting ishideAllDownBtns is both the hide
	/// request and the guard. It also clears the stored joystick axes, hides the equip items and
	/// the attack touch pad, and shows the parkour UI.
	/// </summary>
	public void UpdatePaoKu(){
        if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
		{
            if (ishideAllDownBtns == false)
			{
                Const.Normal_JoyStick_x = 0f;
                Const.Normal_JoyStick_y = 0f;
				ishideAllDownBtns = true;
				this.equip_item_manager.gameObject.SetActive(false);
                Const.InputBtns.IsShowAttackTouchPad = false;

				this.paoku_ui_go.SetActive(true);
			}
		}
	}

	/**
	 * 显示战斗开始前部分
	 */
	public void UpdateFightTalk()
	{
        // Waits until loading ends, then counts wait_to_show_talk down. isShowTalk is set true
        // only in Start, for the LDTD sub-state.
        if (!G_LevelLoadingManager.isLoading)
        {
            if (isShowTalk)
            {
                this.wait_to_show_talk -= Time.deltaTime;
                if (wait_to_show_talk < 0f)
                {
                    if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD)
                    {
                        isShowTalk = true;
                        // The player count picks the text. A count of 1 uses the second key with Y
                        // as 0. Counts of 2 and 3 fill X with the count and Y with 100 or 150. Any
                        // other count keeps the previous string, and only the Y replacement runs.
                        int count = Z_Luandou_type.getInstance().playerCount;
                        int jiangshi_hp_num = 0;
                        if (count == 1)
                        {
                            jiangshi_hp_num = 0;
                            show_talk_str = Z_Tools.ui_chars_get("luandoufighttalkstr02");
                        }
                        else if (count == 2)
                        {
                            jiangshi_hp_num = 100;
                            show_talk_str = Z_Tools.ui_chars_get("luandoufighttalkstr").Replace("X", count.ToString());
                        }
                        else if (count == 3)
                        {
                            jiangshi_hp_num = 150;
                            show_talk_str = Z_Tools.ui_chars_get("luandoufighttalkstr").Replace("X", count.ToString());
                        }

                        show_talk_str = show_talk_str.Replace("Y", jiangshi_hp_num.ToString());
                    }

                    // Control and UI stay off until finishTalk, the dialog callback, turns them
                    // back on. Clearing isShowTalk stops the talk from showing again.
                    G_TrailerDialogManager.getInstance().showStr(show_talk_str, new System.Action(this.finishTalk));
					
					Const.setGameActorControl(false);
					G_GameDataCentre.hideUI();
					
                    isShowTalk = false;
                }
            }
        }
	}

    /// <summary>
    /// Dialog callback. In LDTD it opens the tip window first, then restores player control and the
    /// UI that UpdateFightTalk hid.
    /// </summary>
    public void finishTalk()
    {
        // 开始乱斗土地
        if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD)
            G_LevelManager.instance.openUI(G_WindowID.WINDOWID_LDTDTISHI, 0f);
		
		Const.setGameActorControl(true);
		G_GameDataCentre.showUI();
    }

	/**
	 * 竞技场倒计时
	 */
	public void UpdatePKTime()
	{
		// 竞技场 与 乱斗场同时pk时间
		if (this.arena_manager != null) 
        {
            // Shows the value before subtracting the frame time. It counts only while the player
            // has control and the timer is not paused.
            if (Const.GameActorControl && !Const.PK_TIME_PAUSE) 
            {
                
                arena_manager.UpdateTime(Const.PK_TIME);
                Const.PK_TIME -= Time.deltaTime;
			}
			
			// This check is not gated by the pause flag, so the sub-state branch runs again on
			// every frame while PK_TIME stays at or below 1. The display is forced to 0 once a
			// second or less remains.
			if(Const.PK_TIME <= 1f)
            {
                arena_manager.UpdateTime(0f);
                
                // 乱斗土地
                if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD)
                {
                    RENLETEC_WorldManager.getInstance().setPauseAiOnOff(true);
                    LuandouInfo.getInstance().setEndPK(0);
                }
                else if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL)
                {
                    G_GameDataCentre.toCityCountDown = true;
                    Const.PK_TIME_PAUSE = true;
                }
                else if (BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK)
                {
                    // 走历练
                    TeamManager.Instants.ZhenwuAITimeOut();
                }
            }
		}
        
	}

    /// <summary>
    /// The hide flags apply only while no trailer has control. isGuideHideUI drops once the skill,
    /// move-joystick and normal-joystick hide flags are all false.
    /// </summary>
    public void UpdateGuideUIHide()
    {
        // 界面隐藏
        if (isGuideHideUI)
        {
			if(!G_GameDataCentre.Trailer_Data.IsControlingTrailer)
			{
				if (isHideAllSkillBtns)
				{
					this.Skill_Buttons_go.SetActive(false);
				}
				else
				{
					this.Skill_Buttons_go.SetActive(true);
				}
			}
        }
        // 界面显示
        if (!isHideAllSkillBtns &&
            !isHideMoveJoy &&
            !isHideNormalJoy)
        {
            isGuideHideUI = false;
        }
    }

    /**
	 * skill10出现动画
	 */
    public void UpdateSkill10Show()
    {
        // Stage machine advanced one step per call, from skill10Show_index 0 to 5. Stage 0 shows
        // the effect, text and black overlay as soon as time accrues. After one second it grows
        // the scale at 4 units per second, so from 0.01 to 1 (vector distance about 1.71) takes
        // about 0.43 s.
        if (G_GameDataCentre.IsTeachLevel() && is1100005Create)		// 教学关卡并且创建出1100005技能var
        {
            if (this.skill10Show_index == 0)
            {
                this.skill10_wait_time += Time.deltaTime;
                if (this.skill10_wait_time > 0f)
                {
					this.skill_10_showEff_go.gameObject.SetActive(true);			// 显示特效
                    this.skill10_tran.gameObject.SetActive(true);
					this.black_sp.enabled = true;
                    this.skill10_wz_go.SetActive(true);
                    if(this.skill10_wait_time >= 1f)
                    {
                        // MoveTowards returns the exact target once it is within one step, so the
                        // equality test below ends the stage. The collider stays off until the
                        // slide in stage 2 finishes.
                        this.skill10_tran.localScale = Vector3.MoveTowards(
                        this.skill10_tran.localScale, Vector3.one, 4f * Time.deltaTime);

                        if(this.skill10_tran.localScale == Vector3.one)
                        {
                            this.skill10_wait_time = 0f;
                            this.skill_10_box.enabled = false;
                            this.skill10Show_index = 1;
                        }
                    }
                }
            }
            else if(this.skill10Show_index == 1)
            {
                this.skill10_wait_time += Time.deltaTime;
                if (this.skill10_wait_time >= 1f)
                {
                    this.skill10_wait_time = 0f;
                    this.skill10Show_index = 2;
					this.skill10_wz_go.SetActive(false);
                }
            }
            else if (this.skill10Show_index == 2)
            {
                // Slides at 1200 units per second. For example, from (-582, 440) to (-460, 68) is
                // about 391 units, or roughly 0.33 s, after which the button's collider is
                // enabled.
                this.skill10_tran.localPosition = Vector3.MoveTowards(
                    this.skill10_tran.localPosition, this.skill_10_end_pos, 1200f * Time.deltaTime);

                if (this.skill10_tran.localPosition == this.skill_10_end_pos)
                {
                    this.skill10Show_index = 3;
                    this.skill_10_box.enabled = true;
                }
            }
            else if (this.skill10Show_index == 3)
            {
                // Stages 3 and 4 swell to 1.2 and settle back to 1. Then the guide event fires,
                // the black overlay goes, and index 5 stops further work.
                Vector3 max_vec = new Vector3(1.2f, 1.2f, 1.2f);
                this.skill10_tran.localScale = Vector3.MoveTowards(
                this.skill10_tran.localScale, max_vec, 4f * Time.deltaTime);

                if (this.skill10_tran.localScale == max_vec)
                {
                    this.skill10Show_index = 4;
                }
            }
            else if (this.skill10Show_index == 4)
            {
                Vector3 max_vec = new Vector3(1f, 1f, 1f);
                this.skill10_tran.localScale = Vector3.MoveTowards(
                    this.skill10_tran.localScale, max_vec, 4f * Time.deltaTime);

                if (this.skill10_tran.localScale == max_vec)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "candazhao");

                    this.black_sp.enabled = false;
                    this.skill10Show_index = 5;
                }
            }
        }
    }
    
	/**
	 * 特殊副本显示
	 */
	public void UpdateSpecialLevel()
	{
        // Tested in order: the endless-challenge id first, with nothing to do, then the LongXue
        // range, then the KuangDong range. So a level in both ranges gets only the LongXue update.
        if (G_GameDataCentre.currentLevelID == Const.WuJinTiaoZhan_ID)
        {

		}
		// 偷经
		else if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
		{
			this.xiaotou.UpdateGetGoldNum(xiaotou_get_gold_num);
		}
		// 狂刀副本
		else if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
		{
			this.kuangdong.ShowStars(G_GameDataCentre.kuangdong_killshizhu_count);
		}
	}

    /**
	 * 狂刀副本柱子掉落物品
	 */
    public void KuangDongFallItem()
    {
        // Does nothing until at least one star is earned. A star count of N reads entry N-1 of the
        // reloaded array, so the config string must hold at least as many numbers as the highest
        // star count.
        if (kuangdong_star_num == 0)
        {
            return;
        }

        int size = RENLETEC_WorldManager.getInstance().GetEnemyList().Count;
        float self_wait_time = 0;
        int id = 0;
        for (int i = 0; i < size; i++)
        {
            RENLETEC_ActorBasic enemy = RENLETEC_WorldManager.getInstance().GetEnemyList()[i] as RENLETEC_ActorBasic;
            if (enemy != null)
            {
                id = enemy.enemy_InfoData.getID();
            }
        }

        // Reloads the per-star values from ClientConst each call, replacing the defaults set in
        // the field initializer.
        this.kuangdong_fall_item_array = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getKuangdong_fall_itemTimes());

        int per_num = this.kuangdong_fall_item_array[kuangdong_star_num - 1];
    }

    /**
	 * 狂刀副本柱子掉落物品
	 */
    public void KuangDongFallStone()
    {
        // Puts every non-null enemy in the world list into the attack01 state.
        int size = RENLETEC_WorldManager.getInstance().GetEnemyList().Count;
        float self_wait_time = 0;
        int id = 0;
        for (int i = 0; i < size; i++)
        {
            RENLETEC_ActorBasic enemy = RENLETEC_WorldManager.getInstance().GetEnemyList()[i] as RENLETEC_ActorBasic;
            if (enemy != null)
            {
                id = enemy.enemy_InfoData.getID();
                enemy.changeState("attack01");
            }
        }
    }

    /**
	 * 血量计量
	 */
    public void UpdateZhenHunUp()
    {
        // Runs only in the ZhenHun level. While the monster bar sits left of x 1000, the wave
        // panel is hidden. Otherwise it is re-initialised each time the district wave count
        // changes, for example from 2 to 3.
        if (G_GameDataCentre.isZhenHunFuBen)
        {
            if (this.monster_hp_go.transform.localPosition.x < 1000f)
            {
                this.zhenhun_up.hide();
            }
            else
            {
                if (this.zhenhun_enemy_num != G_GameDataCentre.createEnemyWaveAtDistrict)
                {
                    this.zhenhun_enemy_num = G_GameDataCentre.createEnemyWaveAtDistrict;
                    this.zhenhun_up.Init(this.zhenhun_enemy_num);
                }
            }
        }
    }

	/**
	 * 退出按钮显示 动画按钮显示 true
	 */
    public void UpdateExitGo()
    {
        // Whether the exit effect is already active is the once-guard. The first frame of the
        // back-to-city countdown raises the hide flags read by UpdateGuideUIHide, slides three
        // panels to y 500 over 0.5 s, and starts the type 0 auto-return.
        if (G_GameDataCentre.toCityCountDown)
        {
            if (!this.Exit_eff_go.activeSelf)
            {
                this.Exit_eff_go.SetActive(true);
                this.m_exitpanel.SetActive(true);

                isGuideHideUI = true;
                isHideAllSkillBtns = true;
                isHideNormalJoy = true;

                // Each panel is optional; a null reference simply skips its slide.
                if (m_yinpanel != null)
                    Z_Tools.playPositionAnim(m_yinpanel, 0.5f, m_yinpanel.transform.localPosition,
                        new Vector3(m_yinpanel.transform.localPosition.x, 500, m_yinpanel.transform.localPosition.z), 0);

                if (m_liaotianobj != null)
                    Z_Tools.playPositionAnim(m_liaotianobj, 0.5f, m_liaotianobj.transform.localPosition,
                        new Vector3(m_liaotianobj.transform.localPosition.x, 500, m_liaotianobj.transform.localPosition.z), 0);

                if (m_renwuobj != null)
                    Z_Tools.playPositionAnim(m_renwuobj, 0.5f, m_renwuobj.transform.localPosition,
                        new Vector3(m_renwuobj.transform.localPosition.x, 500, m_renwuobj.transform.localPosition.z), 0);

				SetAutoBackCity();
            }
        }

        // Independent switch that forces the exit effect on without starting the countdown.
        if (isShowExitEffGo)
        {
            if (!Exit_eff_go.activeSelf)
            {
                Exit_eff_go.SetActive(true);
            }
        }
    }

	/**
	 * 设置自动返回城镇倒计时
	 * type=0 副本回城
	 * type=1 竞技场回城
	 */
	public void SetAutoBackCity(int type=0)
	{
		// 已经更新不重复调用
		if(isUpateAutoBackCity)
		{
			return;
		}

		// Ten-second countdown. Type 0 and type 1 pick their own sprite and label size. Any other
		// type keeps whatever sprite was there.
		isUpateAutoBackCity = true;
		this.auto_back_city_time = 10f;
		this.auto_back_city_type = type;

		if(type == 0)
		{
			this.back_city_wz_sp.spriteName = "fanhuicengzhen";
            this.back_city_wz_sp.transform.localScale = new Vector3(184, 50, 1);
		}
		else if(type == 1)
		{
			this.back_city_wz_sp.spriteName = "fanhuijingjichang";
            this.back_city_wz_sp.transform.localScale = new Vector3(220, 50, 1);
		}

        this.back_city_number.gameObject.SetActive(true);
		this.zhenhun_up.hide();
        // Hides the attack touch pad and the wave panel while the countdown runs.
        Const.InputBtns.IsShowAttackTouchPad = false;
	}

	/**
	 * 回城倒计时
	 */
	public void UpdateAutoBackCity()
	{
		if(this.isUpateAutoBackCity)
		{
			// Hides the timed-level timer for the rest of the battle, since nothing here clears
			// isHideJiShiTime.
			this.isHideJiShiTime = true;
			
			this.auto_back_city_time -= Time.deltaTime;
			this.back_city_number.isShowAnim = true;
			// Passes hundredths of a second, so 3.456 s left shows as 345. At zero or below it
			// exits through nowtuichu once and clears the flag.
			this.back_city_number.showTime((int)(this.auto_back_city_time * 100f));

			if(this.auto_back_city_time <= 0f)
			{
				this.nowtuichu();
				this.isUpateAutoBackCity = false;
			}
		}
	}

	/**
	 * 背包按钮闪烁
	 * */
	public void UpdateBeiBaoBtn(){
	}

	/**
	 * 隐藏所有Down按钮 有按钮按下就不会调此方法
	 * */
    public void hideAllDownBtns()
	{
		// Deactivates the skill group and the joystick's parent. Update reactivates both once
		// ishideAllDownBtns is false.
		this.Skill_Buttons_go.SetActive(false);
		this.joy_go.transform.parent.gameObject.SetActive(false);
	}
    
	/**
	 * 显示GUA
	 */
    public void UpdateGua()
    {		
		// The teach level always hides the button and equip items. Otherwise the first matching
		// rule wins: parkour and escort hide it, the KuangDong-to-LongXue range or the
		// endless-challenge level shows it, and non-local modes show it when the LIANYU function
		// is open.
		if(G_GameDataCentre.IsTeachLevel())      // 教学关
		{
			this.gua_go.SetActive(false);
            this.equip_item_manager.gameObject.SetActive(false);
		}
		else
		{
			if(G_GameDataCentre.currentStatusLevelType == Const.LEVEL_STATUS_TYPE_PAOKU)
			{
				this.gua_go.SetActive(false);
			}
			else if (G_GameDataCentre.currentStatusLevelType == Const.LEVEL_STATUS_TYPE_HUSONG)
			{
				this.gua_go.SetActive(false);
			}
			// 狂刀偷经副本
			else if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1] ||
                G_GameDataCentre.currentLevelID == Const.WuJinTiaoZhan_ID)
			{
				this.gua_go.SetActive(true);
			}
			else if(BattleZoneManager.getInstants().isServerMode != BattleZoneManager.BattleModel_LOCAL)
			{            // 炼狱功能是否开放
				if(Z_Player_Function.getInstants().function_other_open[Z_Function_Type.TYP_LIANYU] > 0)
				{
					gua_go.SetActive(true);
					if(!this.isShowGuajiGuide)
					{
						Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canguaji");
					}
				}
			}
			else if(BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD ||
				BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL ||
                BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK)
			{
				this.gua_go.SetActive(false);
			}
			else if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
			{
				this.gua_go.SetActive(false);
			}
            else if (Z_Player_Function.getInstants().function_other_open[Z_Function_Type.TYP_LIANYU] > 0)
			{
				if(!this.gua_go.activeSelf)
				{
					this.gua_go.SetActive(true);
					if(!this.isShowGuajiGuide)
					{
						Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canguaji");
					}
				}
			}

			// Set after every pass outside the teach level, so later passes never fire the guide
			// event.
			this.isShowGuajiGuide = true;
		}
		
        // 挂机结束
        if (end_gua) {
            // end_gua is a one-shot request that turns AI control off and is then cleared.
            SetAiControl(false);
            end_gua = false;
        }
    }

	/**
	 * 显示虚拟摇杆
	 */
    public void UpdateJoyGo()
    {
		// Returns early when no fight manager exists.
		if(G_FightManager.getInstance() == null)
		{
			return ;
		}

        // While AI control is on, the joystick slides to x -250 at 500 units per second and the
        // skill buttons to x 700 at 1000 units per second, stopping once the buttons pass x 695.
        // Both arrive together: 250/500 and 700/1000 take under a second.
        if(Const.isAiControl)   // Ai控制中...
        {
			this.new_guide_go.SetActive(false);
        }

        if (Const.isAiControl)
        {
            if (this.skill_btns_pos_tran.localPosition.x < 695f)
            {
                this.joy_pos_tran.localPosition = Vector3.MoveTowards(
                    this.joy_pos_tran.localPosition, new Vector3(-250f, 0, 0), 500f * Time.deltaTime);

                this.skill_btns_pos_tran.localPosition = Vector3.MoveTowards(
                    this.skill_btns_pos_tran.localPosition, new Vector3(700f, 0f, 0), 1000f * Time.deltaTime);
            }
        }
        else
        {
            // Once AI is off, both slide back to the origin. new_guide_go reappears only after the
            // skill buttons are back within 1 unit of x 0.
            if (this.skill_btns_pos_tran.localPosition.x > 1f)
            {
                this.joy_pos_tran.localPosition = Vector3.MoveTowards(
                    this.joy_pos_tran.localPosition, new Vector3(0f, 0, 0), 500f * Time.deltaTime);

                this.skill_btns_pos_tran.localPosition = Vector3.MoveTowards(
                    this.skill_btns_pos_tran.localPosition, new Vector3(0f, 0f, 0), 1000f * Time.deltaTime);
            }
            else
            {
                this.new_guide_go.SetActive(true);
            }
        }
    }

    /**
	 * 更新自己头像血条内力
	 * 
	 * */
    public void UpdateSelfHp() {
		// Arena health goes to the arena panel on the side UpdateOtherHp assigned. Until the
		// opponent is found, current_self_pos is -1 and neither side updates. UpdateSelfHp runs
		// before UpdateOtherHp, so the side takes effect a frame later.
		if(BattleZoneManager.getInstants() != null
			&& BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_ARENA)	// 竞技场模式
		{
			if(this.arena_manager != null)
			{
				if(this.current_self_pos == 1)
				{
					this.arena_manager.UpdateLeftHp(this.player_manager);                
				}
				else if(this.current_self_pos == 0)
				{
					this.arena_manager.UpdateRightHp(this.player_manager);
				}

				float cur_hp = this.player_manager.GetCurrentHp();
				// Flashes red below one tenth of max health but not at exactly 0. For example, 90
				// of 1000 is 0.09 and flashes, while 0 does not.
				float per = 1f / 10f;

				float offset = (float)(cur_hp / this.player_manager.GetMaxHp());

                if (offset < per && offset != 0f)
                {
					Z_HongFlash.StartFlash();
                }
			}
		}
		else if(BattleZoneManager.getInstants() != null
			&& (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_LOCAL
			|| BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_SERVER))	// 其它模式
		{
			// 本地模式 乱斗土地战斗/圣域争霸 时不现实Hp Mp
			if(BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD ||
				BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL ||
                BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK)
			{
				// In the melee sub-states, health goes to the arena panel's left bar, and mana,
				// exp and level are skipped.
				this.arena_manager.UpdateLeftHp(this.player_manager);
			}
			else
			{
				float s_hp = this.player_manager.GetCurrentHp();
				float m_hp = player_manager.GetMaxHp();
				float s_mp = this.player_manager.GetCurrentSp();
				float m_mp = player_manager.GetMaxSp();
				
				if (s_hp <= 0) {
					s_hp = 0;
				}
				
				if (s_mp <= 0) {
					s_mp = 0;
				}
				
				// Writes the bar and label only when the value changes. Labels round by adding
				// 0.5, so 123.6 of 999.5 reads 124/1000.
				if (this.current_self_hp != s_hp) {
					this.current_self_hp = s_hp;
					this.self_hp_01.fillAmount = s_hp / m_hp;
					this.self_hp_label.text = (int)(this.current_self_hp + 0.5f) + "/" + (int)(m_hp + 0.5f);
				}

				float per = 1f / 10f;

				float offset = (float)(this.self_hp_01.fillAmount);

				if (offset < per && offset != 0f)
				{
					Z_HongFlash.StartFlash();
				}

				if (this.current_self_mp != s_mp) {
					this.current_self_mp = s_mp;
					this.self_mp_01.fillAmount = s_mp / m_mp;
					this.self_sp_label.text = (int)(this.current_self_mp + 0.5f) + "/" + (int)(m_mp + 0.5f);					
				}
				
				// In the teach level, the level shown is the size of the level table rather than
				// the player's own level.
				this.current_self_jy = this.player_manager.getPlayeInfo().getActorexp();
				int lv = this.player_manager.getPlayeInfo().getActorlv();
                if (G_GameDataCentre.IsTeachLevel())			// 加载教学关卡 玩家等级修改
                {
					lv = Z_Actorlv_data_Control.getInstants().actorlv_data_list.Count;
				}
				this.current_self_lv = lv;
				
				this.UpdateExpLv();

                // The reborn button is hidden by moving it to y 100000 rather than deactivating
                // it. It is shown when the player is dead and either the confirm UI was closed or
                // the actor UI asks for the button.
                if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_SERVER)
                {
                    if (this.player_self_actor_control.isDead() &&
                        (C_RebornQueRen.isCloseRebornUI ||
                        this.player_self_actor_control.actor_control_ui.isShowRebornBtn))
                    {
                        this.reborn_btn_go.SetActive(true);
                        this.reborn_btn_go.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    else
                    {
						// 隐藏复活按钮
                        this.reborn_btn_go.transform.localPosition = new Vector3(0, 100000, 0);
                    }
                }

				// Runs once per instance. The first number of the VIP's mingxing string picks the
				// buff icon, so 3 gives vip_buff_03, and 0 or no VIP hides it.
				if(this.isSelfHpUpdateOnce)
				{
					Vip vip = VipControl.getInstance().getVipByVipNum(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());

					// 药店VIP图标显示
					if(vip != null)
					{
						int[] mingxing = Z_Tools.SplitStringToIntArray(vip.getMingxing());
						if(mingxing[0] > 0)
						{
							this.vip_buff_sp.spriteName = "vip_buff_" + mingxing[0].ToString("d2");
							this.vip_buff_sp.enabled = true;
							this.vip_buff_go.SetActive(true);
						}
						else
						{
							this.vip_buff_sp.enabled = false;
							this.vip_buff_go.SetActive(false);
						}
					}
					else
					{
						this.vip_buff_sp.enabled = false;
						this.vip_buff_go.SetActive(false);
					}

					this.isSelfHpUpdateOnce = false;
				}
			}
		}
    }
	
	/**
	 * 等级 经验更新
	 */
	public void UpdateExpLv()
	{
		// The teach level shows the maximum level with a full bar. Otherwise, while
		// ChangeEpxToHall (set in Start) is true, the bar animates.
		if(G_GameDataCentre.IsTeachLevel())            // 加载教学关卡 经验满
		{
            this.self_lv_label.text = Z_Actorlv_data_Control.getInstants().getMaxLv().ToString();
            this.self_jy_01.fillAmount = 1f;
		}
		else if(Const.ChangeEpxToHall)
		{
			// Plays one bar fill per pending level-up at 2 per second, so each fill takes 0.5 s.
			// For example, at current level 12 with 2 pending, the label shows 11 after the first
			// fill and 12 after the second.
			if(Const.ChangeEpxToHall_UpLvNum > 0)
			{
				this.self_jy_01.fillAmount += 2f * Time.deltaTime;
				
				if(this.self_jy_01.fillAmount >= 1)
				{
					this.self_jy_01.fillAmount = 0f;
					Const.ChangeEpxToHall_UpLvNum -= 1;
					this.self_lv_label.text = (this.current_self_lv - Const.ChangeEpxToHall_UpLvNum).ToString();
				}
			}
			else
			{
				// The final stretch fills at 1 per second up to exp over the exp needed for the
				// next level, then clamps and clears the flag. If the bar starts above that
				// fraction, the first frame snaps it down.
				int lv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
				float jy = Z_Player_Manager.getInstants().getPlayeInfo().getActorexp();
				
				float up_jy = Z_Actorlv_data_Control.getInstants().getUpLvExp(lv);
				
				float per = jy / up_jy;   
				
				this.self_jy_01.fillAmount += 1f * Time.deltaTime;
				
				if(this.self_jy_01.fillAmount >= per)
				{
					this.self_jy_01.fillAmount = per;
					Const.ChangeEpxToHall = false;
					this.self_lv_label.text = lv.ToString();					
				}
			}
			
			// Plays the exp sound every half second while the animation runs.
			this.exp_wait_time_music += Time.deltaTime;
			if(this.exp_wait_time_music > 0.5f)
			{
				this.exp_wait_time_music = 0;
                G_MusicManager.playEffectMusic("sys111", true, false, 0, 0);
			}
		}	
		
		// Positions the star marker along the 180-unit bar, so a fill of 0.5 puts it at x 90.
		this.xing_tran.transform.localPosition = new Vector3(180f * self_jy_01.fillAmount, this.xing_tran.transform.localPosition.y, this.xing_tran.transform.localPosition.z);
	}

    /**
	 * 角色复活按钮
	 */
    public void RebornBtn() {
		// Asks the actor UI to show the reborn flow and clears the button request that
		// UpdateSelfHp reads.
		if(player_self_actor_control != null)
		{
            player_self_actor_control.actor_control_ui.ShowReborn();
            player_self_actor_control.actor_control_ui.isShowRebornBtn = false;
		}			
	}
	
	/**
	 * 更新所有角色
	 * 每一个角色都独立一个Hp条
	 * 
	 */
	public void UpdateOtherHp() {
        // Caches the world's actor list once. Every actor whose p_id differs from the player's uid
        // is assigned in turn, so with several others the last one becomes the opponent.
        if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_ARENA)
        {
			// 查找对手
			if (this.players_list == null) {
				players_list = RENLETEC_WorldManager.getInstance().ActorList;
			}

			if(this.other_player_manager == null)
			{
				foreach (RENLETEC_ActorBasic player_actor in players_list)
                {
					if(!player_actor.p_id.Equals(Z_Player_Manager.getInstants().getU_id()))
                    {
						this.other_player_manager = player_actor.getPlayerManager();
											
						Transform part = this.other_player_manager.actor_control.myTransform;
						
						this.other_icon_name = "icon_" + this.other_player_manager.getPlayeInfo().getProfession().ToString("d2");
						
						if(part != null)
						{
							Vector3 coordinate = part.localPosition;
							
							// An opponent right of the configured face-left x takes the right bar
							// (0) and puts the player on the left (1), and the reverse otherwise.
							// A guide marker is attached to the opponent's transform.
							if (coordinate.x > ClientConst.getInstants().getFace_left_coordinate()) {
								this.current_other_pos = 0;
								this.current_self_pos = 1;
							} else {
								this.current_other_pos = 1;
								this.current_self_pos = 0;
							}

                            // 引导点头像
                            G_guideManager.createPlayerGuide(part, this.other_player_manager.getPlayeInfo().getName(true), this.current_other_pos);
						}
					}
				}
			}
			else
			{
				// Once the opponent is cached, later frames only refresh its bar on its assigned
				// side.
				if(this.arena_manager != null)
				{
					if(this.current_other_pos == 1)
					{
						this.arena_manager.UpdateLeftHp(other_player_manager);                
					}
					else if(this.current_other_pos == 0)
					{
						this.arena_manager.UpdateRightHp(other_player_manager);
					}
				}
			}
		}
		else if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_LOCAL)
		{
			if(BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD ||
				BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDJXL ||
                BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDSOK)
			{
				// The scan repeats every frame while the list is empty, for example when no other
				// player has spawned yet. LuandouInfo.oppPlayer ends up as the last manager added.
				if(this.other_player_managers == null || this.other_player_managers.Count == 0) 
                {
	                // 查找对手
	                if (this.players_list == null) { players_list = RENLETEC_WorldManager.getInstance().ActorList; }
					
					foreach (RENLETEC_ActorBasic player_actor in players_list) 
	                {
						if(!player_actor.p_id.Equals(Z_Player_Manager.getInstants().getU_id()))
	                    {
							Z_Player_Manager manager = player_actor.getPlayerManager();
							if(!this.other_player_managers.Contains(manager))
							{
								this.other_player_managers.Add(manager);
								LuandouInfo.getInstance().oppPlayer = manager;
							}
						}
					}
				}
				
				// All collected managers go to the arena panel every frame.
				if(this.other_player_managers != null) 
                {
                    arena_manager.UpdateOtherPlayersHP(this.other_player_managers);
				}
			}
		}
    }

    /**
	 * 更新状态
	 */
    public void UpdatePlayerState()
    {   // 显示角色状态
        // One-shot refresh: the flag is consumed after the self state icons are rebuilt from the
        // player's temp info list.
        if (Const.UpdateSelfStateIcon)
        {
			this.self_state.isSelfState = true;
            this.self_state.SetMyStete(this.player_manager.getTempInfoList(), false);

            Const.UpdateSelfStateIcon = false;
        }
    }
	
	/**
	 * 更新组队状态
	 */
	public void UpdateTeamState() {}
	
	/**
	 * 刷新Boss状态图标
	 */
    public void UpdateMonsterState() {
        // One-shot refresh of the boss icons from Const.monster_state_list, consuming the flag.
        if (Const.UpdateMonsterStateIcon) {
            this.monster_state.SetMyStete(Const.monster_state_list, true);
           
            Const.UpdateMonsterStateIcon = false;
        }
    }
	
	/**
	 * 进入场景后隐藏技能按钮
	 */
    public void UpdateEndLoading() {

        // Runs only after scene entry, when the previous level was not a fight and more than five
        // skills are equipped. After the group's z rotation reaches 80 degrees and wait_time
        // expires, it switches direction and sets isStartRound and LastLevelIsFight, so it does
        // not run again.
        if (G_GameDataCentre.isCompleteEnterScene && 
			!Const.LastLevelIsFight &&
			this.skill_total_count > 5 &&
			!isStartRound){

            skills_goto_left = true;

            skill_button_speed = 300;

            if(this.Skill_Buttons_tran.localEulerAngles.z >= 80f)
            {
                this.wait_time -= Time.deltaTime;

                if(this.wait_time < 0f)
                {
                    skills_goto_left = false;
                    skills_goto_right = true;

                    isStartRound = true;
                    Const.LastLevelIsFight = true;
                }
            }
        }
    }

    public void UpdateCombo() {
        // The combo counter shows only from two hits up; one hit or none hides it.
        if (player_self_actor_control.colliderBox.count_my_combo > 1) {
            this.fightui_combo.SetComboNum(player_self_actor_control.colliderBox.count_my_combo);
        } else {
            this.fightui_combo.hide();
        }
    }

    /**
	 * 更新要显示怪物血量的 碰撞管理器
	 * 
	 * */
    public void UpdateTargetColliderManager() {
        // Keeps the previous target when the collider manager reports none.
        Z_Collider_Manager temp = press_controller.collider_manager.GetTargetColliderManager();
        float cut_hp = press_controller.collider_manager.target_cut_hp;
		
        if (temp != null) {
            this.target_collider_manager = temp;
        }
    }

    /**
	 * 设置按钮组向左goto
	 * 
	 * */
    public void SetSkillButtonsLeft() {
        // Sets the direction flags and the speed shared with UpdateEndLoading.
        this.skills_goto_left = true;
        this.skills_goto_right = false;

        this.skill_button_speed = 300;
    }

	/**
	 * 设置按钮组向右goto
	 * 
	 * */
	public void SetSkillButtonsRight() {
		this.skills_goto_left = false;
		this.skills_goto_right = true;
		
		this.skill_button_speed = 300;
	}
    
	/**
	 * 更新按钮的坐标
	 * 隐藏
	 * */
	private void UpdateSkillButtonsTran()
    {
		// Pages are switched by parking the other page at (10000, 10000) rather than deactivating
		// it. The x != 0 test makes the move happen only on the frame after a toggle.
		// IOSControllerManager's page index follows the same flag.
		if(Const.isHideRightFightUI)
		{
			Skill_Buttons_tran.gameObject.SetActive(false);
		}
		else
		{
			Skill_Buttons_tran.gameObject.SetActive(true);
		}

        if (skills_show_01)
        {
            IOSControllerManager.skill_page_index = 0;
            if (skills_01_go.transform.localPosition.x != 0)
            {
                skills_01_go.transform.localPosition = Vector3.zero;
                skills_02_go.transform.localPosition = new Vector3(10000f, 10000f, 0f);
            }
        }
        else {
            IOSControllerManager.skill_page_index = 1;
            if (skills_02_go.transform.localPosition.x != 0)
            {
                skills_01_go.transform.localPosition = new Vector3(10000f, 10000f, 0f);
                skills_02_go.transform.localPosition = Vector3.zero;
            }
        }

        // Without actor control, the whole skill group is parked off screen the same way and is
        // brought back to the origin when control returns.
        if (Const.GameActorControl)
        {
            // 显示技能按钮
            if (Skill_Buttons_go.transform.localPosition.x != 0)
            {
                Skill_Buttons_go.transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            // 隐藏技能按钮
            if (Skill_Buttons_go.transform.localPosition.x == 0)
            {
                Skill_Buttons_go.transform.localPosition = new Vector3(10000f, 10000f, 0f);
            }
        }
    }

	/**
	 * 触发技能切换按钮
	 */
	public void ChangeSkillButton()
    {
		// Only flips the static flag. UpdateSkillButtonsTran applies the new page on the next
		// frame.
		skills_show_01 = !skills_show_01;

        LogSender.getInstants().sendLog("click;ChangeSkillButton");
	}

	public void FuncButtonClick() {
		// Ignores clicks while the menu animation is still playing; otherwise it toggles isOpen
		// and plays the click sound.
		if(this.FuncButtons_ani.isPlaying)
		{
			return;
		}

            isOpen = !isOpen;
            G_MusicManager.playEffectMusic(SoundID.UI03, true, false, 0, 0);
	}

    public void FuncButton01() {
    }

    public void FuncButton03()
    {
		// The teach level cannot be left this way. In the Fututa level, the hall is told to show
		// its DiYu view before the confirm prompt opens.
		if(G_GameDataCentre.IsTeachLevel())
		{
			return;
		}

		if(G_GameDataCentre.isFututa)
		{
			Z_Hall_MonoManager.isShowDiYu = true;
		}

        // 确认退出界面
        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifoutuichuyouxi"), new System.Action(this.TuiChuYES), new System.Action(this.TuiChuNO), string.Empty, string.Empty, true);

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "gtuichu");

    }

	/**
	 * 地狱退出方法
	 */
	public void tuiChuFututa()
	{
		// Opens the hall layout and calls changeEnemyAndApcAIState with true.
		G_LevelManager.instance.openUI(G_WindowID.WINDOWID_LAYOUT_HALL, 0f);
		G_GameDataCentre.changeEnemyAndApcAIState(true);
	}

    /// <summary>
    /// Completes guide 111 if it is showing, then leaves the fight.
    /// </summary>
    public void TuiChuYES()
    {
        // 退出战斗
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(111))
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(111);

        G_SceneManager.leaveFight();
    }

	public void TuiChuNO()
    {
		// Cancel path of the exit prompt, which hands control back to the player.
		Const.setGameActorControl(true);
	}

    /// <summary>
    /// 直接退出
    /// </summary>
    public void nowtuichu()
    {
		// In the Fututa level, an unsent end goes back to the hall and a finished one leaves the
		// fight. A sent but unfinished end does nothing. Other levels always leave the fight.
		if(G_GameDataCentre.isFututa)
		{
			if(!G_GameDataCentre.isSendFututaEnd)
			{
				this.tuiChuFututa();
			}
			else if(G_GameDataCentre.isFututaEnd)
			{
				this.TuiChuYES();
			}
		}
		else
        {
			this.TuiChuYES();
		}
    }

	/**
	 * 托管按钮
	 */
	public void GuaBtn()
	{
        // The cost prompts apply only before AI has been used in this level and when
        // autofight_num(0) is not 999. Free uses are offered first; otherwise the cost is level
        // times the configured gold, for example 30 x 100 = 3000.
        if (!Const.isGuajiThisLevel && Z_Player_Manager.getInstants().GetVIPManager().getAutofight_num(0) != 999)
        {
            int guajiNum = Z_Player_Manager.getInstants().getPlayeInfo().getGuajiNum();
            if (guajiNum > 0)
            {
				string n_str = Z_Tools.ui_chars_get("guajimianfei01").Replace("X", guajiNum.ToString());
                Z_BaseTip01.ShowBaseTip01(new System.Action(this.GuaOKBtn), null, n_str, null);
            }
            else
            {
                int gold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
                int actorLv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
                // When gold is short, the tip shows and the method returns before the guide hide
                // event.
                int need_gold = actorLv * ClientConst.getInstants().getGuajiGoldNum();
                if (gold < need_gold)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"));
                    return;
                }

				string n_str = Z_Tools.ui_chars_get("guajimianfei02").Replace("XX", need_gold.ToString());
                Z_BaseTip01.ShowBaseTip01(new System.Action(this.GuaOKBtn), null, n_str, null);
            }
        }
        else {
            this.GuaOKBtn();
        }
		
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "guaclick");
    }

    public void GuaOKBtn()
    {
        // Repeats the gold check, so confirming the prompt still fails if gold is short at that
        // moment. Then it toggles AI and hides or shows the UI to match.
        if (!Const.isGuajiThisLevel && Z_Player_Manager.getInstants().GetVIPManager().getAutofight_num(0) != 999)
        {
            int guajiNum = Z_Player_Manager.getInstants().getPlayeInfo().getGuajiNum();
            if (guajiNum <= 0)
            {
                int gold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
                int actorLv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
                int need_gold = actorLv * ClientConst.getInstants().getGuajiGoldNum();
                if (gold < need_gold)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"));
                    return;
                }
            }
        }

		// 设置AI状态
        SetAiControl(!Const.isAiControl);
		
		if(Const.isAiControl)
			G_GameDataCentre.hideUI();
		else
			G_GameDataCentre.showUI();
    }

    public void SetAiControl(bool isAiControl)
    {
        // Turning AI on marks it as used in this level, so later toggles skip GuaBtn's cost
        // prompts. Both directions update the widgets, notify the battle zone and tell the player
        // manager.
        Const.isAiControl = isAiControl;

        if (Const.isAiControl) {
			Const.isGuajiThisLevel = true; 
            this.find_path_go.SetActive(true);
			bowen.SetStart();
			gua_btn_sp.spriteName = "ai_gua01";
            // 发送ai开启
            BattleZoneManager.getInstants().sendAiSwitch(true);
			gua_btn_eff.SetActive(false);
        } else {
            this.find_path_go.SetActive(false);
			bowen.SetStop();
			gua_btn_sp.spriteName = "ai_gua02";
            BattleZoneManager.getInstants().sendAiSwitch(false);
			gua_btn_eff.SetActive(true);
        }

		Z_Player_Manager.getInstants().SetAI(isAiControl);
    }

	/**
	 * 乱斗大乘倒计时
	 */	
	public void UpdateLuanDouDaCheng()			// 乱斗大乘倒计时
	{
        // Local LDTD only. Returns once the PK has ended, and type 1 hides the panel entirely. The
        // index from LuandouInfo, 1 to 5, picks which target is tracked.
        if (BattleZoneManager.getInstants().isServerMode == BattleZoneManager.BattleModel_LOCAL &&
            BattleZoneManager.getInstants().subState == BattleZoneManager.BattleSubModel_LOCALLDTD)
        {
            Z_Hall_MonoManager.isShowLuanDou = true;
			if(LuandouInfo.getInstance().isEndPK)
			{ // 结束战斗
				return;
			}            
			// 乱斗土地
			if(Z_Luandou_type.getInstance().type == 1)
			{
				this.LuanDouDaCheng_go.SetActive(false);
				return;
			}
			
			int index = LuandouInfo.getInstance().luandou_dacheng_index;
			
			// While control is off, loading or the pre-fight talk is pending, only the index 3
			// label is refreshed, with the stored time and two decimals.
			if(!Const.GameActorControl || G_LevelLoadingManager.isLoading || this.isShowTalk)
			{
				if(index == 3)
				{
					if(luandoudacheng_str != null)
					{
						luandoudacheng_str = luandoudacheng_str.Replace("XX", LuandouInfo.getInstance().shijian.ToString());
						this.luandoudacheng_label.text = luandoudacheng_str + " " + LuandouInfo.getInstance().shijian.ToString("f2");
					}
				}

				return;
			}
			
			// On first activation, the text for the index is fetched and XX is filled with that
			// target value. Later frames reuse this string.
			if(!LuanDouDaCheng_go.activeSelf)
			{
				LuanDouDaCheng_go.SetActive(true);

				luandoudacheng_str = Z_Tools.ui_chars_get("darenmubiao" + index.ToString("d2"));
				if(index == 1)
				{
					ld_skillCount = LuandouInfo.getInstance().skillCount;
					luandoudacheng_str = luandoudacheng_str.Replace("XX", ld_skillCount.ToString());
				}
				else if(index == 2)
				{
					ld_beijiCount = LuandouInfo.getInstance().beijiCount;
					luandoudacheng_str = luandoudacheng_str.Replace("XX", ld_beijiCount.ToString());
				}
				else if(index == 3)
				{
					ld_shijian = LuandouInfo.getInstance().shijian;
					luandoudacheng_str = luandoudacheng_str.Replace("XX", ld_shijian.ToString());
				}
				else if(index == 4)
				{
					ld_lianji = LuandouInfo.getInstance().lianji;
					luandoudacheng_str = luandoudacheng_str.Replace("XX", ld_lianji.ToString());
				}
				else if(index == 5)
				{
					ld_xueliang = LuandouInfo.getInstance().xueliang;
					int hpPercent = (int)(ld_xueliang * 100f);
					luandoudacheng_str = luandoudacheng_str.Replace("XX", hpPercent.ToString());
				}
			}

			// Each index writes the live value to LuandouInfo's result field and shows it against
			// the target, for example "4/6" for skills used.
			if(index == 1)
			{
				LuandouInfo.getInstance().result_skillCount = this.player_manager.actor_control.skillController.use_skill_id_count.Count;
				this.luandoudacheng_label.text = luandoudacheng_str + " " + this.player_manager.actor_control.skillController.use_skill_id_count.Count + "/" + ld_skillCount;
			}
			else if(index == 2)
			{
				LuandouInfo.getInstance().result_beijiCount = this.player_manager.actor_control.colliderBox.count_my_hitted_num;
				this.luandoudacheng_label.text = luandoudacheng_str + " " + this.player_manager.actor_control.colliderBox.count_my_hitted_num + "/" + ld_beijiCount;
			}
			else if(index == 3)
			{
				// Index 3 counts its own copy of the time down to 0 and reports it truncated to
				// whole seconds.
				ld_shijian -= Time.deltaTime;
				if(ld_shijian <= 0)
				{
					ld_shijian = 0;
				}
				LuandouInfo.getInstance().result_shijian = (int)ld_shijian;
				this.luandoudacheng_label.text = luandoudacheng_str + " " + ld_shijian.ToString("f2");
			}
			else if(index == 4)
			{
				LuandouInfo.getInstance().result_lianji = this.player_manager.actor_control.colliderBox.count_my_max_combo;
				this.luandoudacheng_label.text = luandoudacheng_str + " " + this.player_manager.actor_control.colliderBox.count_my_max_combo + "/" + ld_lianji;
			}
			else if(index == 5)
			{
				// Health rounds to whole numbers before the ratio, so 350 of 1000 gives 0.35 and
				// displays 35%. Current health below 0 is clamped to 0.
				int m_hp = (int)(this.player_manager.GetMaxHp() + 0.5f);
				int s_hp = (int)(this.player_manager.GetCurrentHp() + 0.5f);
				if(s_hp <= 0)
				{
					s_hp = 0;
				}
				float offset = (float)s_hp / (float)m_hp;
				LuandouInfo.getInstance().result_xueliang = offset;
				this.luandoudacheng_label.text = luandoudacheng_str + " " + (int)(offset * 100f) + "%";
			}
		}
	}

	/**
	 * 计时关卡时间显示
	 */
	public void SetJiShiGuanQiaTime(float ti)
	{
		// Stores seconds times 100. The first call snaps the displayed value. Later calls move it
		// 1500 units per second toward the real one, so it changes only while this is called each
		// frame. A gap over 1000 shows the rise or fall effect.
		this.jishiguanqia_real_time = ti * 100f;
		
		if(!isInitGuanQiaTime)
		{
			this.jishiguanqia_liu_time = this.jishiguanqia_real_time;
			this.isInitGuanQiaTime = true;
		}
		else if (this.jishiguanqia_liu_time < this.jishiguanqia_real_time)
		{
			// For example, a real value of 5000 against a shown 3000 is a gap of 2000, so the rise
			// effect shows. At 60 fps each call adds about 25, closing the gap in about 1.3 s.
			if(this.jishiguanqia_real_time - this.jishiguanqia_liu_time > 1000f)
			{
				this.time_add_go.SetActive(true);
			}
			else
			{
				this.time_add_go.SetActive(false);
			}
			
			this.time_jian_go.SetActive(false);
			
			this.jishiguanqia_liu_time += this.jishiguanqia_time_up_speed * Time.deltaTime;
			
			if(this.jishiguanqia_liu_time >= this.jishiguanqia_real_time)
			{
				this.jishiguanqia_liu_time = this.jishiguanqia_real_time;
			}
		}
		else if (this.jishiguanqia_liu_time > this.jishiguanqia_real_time)
		{
			if(this.jishiguanqia_liu_time - this.jishiguanqia_real_time > 1000f)
			{
				this.time_jian_go.SetActive(true);
			}
			else
			{
				this.time_jian_go.SetActive(false);
			}
			
			this.time_add_go.SetActive(false);
			
			this.jishiguanqia_liu_time -= this.jishiguanqia_time_up_speed * Time.deltaTime;
			
			if(this.jishiguanqia_liu_time <= this.jishiguanqia_real_time)
			{
				this.jishiguanqia_liu_time = this.jishiguanqia_real_time;
			}
		}
	}

	/// <summary>
	/// Same chase as SetJiShiGuanQiaTime, but targeting the parkour value. It shares the displayed
	/// value and the init flag.
	/// </summary>
	public void SetPaoKuGuanQiaTime(float fTime)
	{
		this.paokuguanqi_real_time = fTime * 100f;

		if(!isInitGuanQiaTime)
		{
			this.jishiguanqia_liu_time = this.paokuguanqi_real_time;
			this.isInitGuanQiaTime = true;
		}
		else if (this.jishiguanqia_liu_time < this.paokuguanqi_real_time)
		{
			if(this.paokuguanqi_real_time - this.jishiguanqia_liu_time > 1000f)
			{
				this.time_add_go.SetActive(true);
			}
			else
			{
				this.time_add_go.SetActive(false);
			}
			
			this.time_jian_go.SetActive(false);
			
			this.jishiguanqia_liu_time += this.jishiguanqia_time_up_speed * Time.deltaTime;
			
			if(this.jishiguanqia_liu_time >= this.paokuguanqi_real_time)
			{
				this.jishiguanqia_liu_time = this.paokuguanqi_real_time;
			}
		}
		else if (this.jishiguanqia_liu_time > this.paokuguanqi_real_time)
		{
			if(this.jishiguanqia_liu_time - this.paokuguanqi_real_time > 1000f)
			{
				this.time_jian_go.SetActive(true);
			}
			else
			{
				this.time_jian_go.SetActive(false);
			}
			
			this.time_add_go.SetActive(false);
			
			this.jishiguanqia_liu_time -= this.jishiguanqia_time_up_speed * Time.deltaTime;
			
			if(this.jishiguanqia_liu_time <= this.paokuguanqi_real_time)
			{
				this.jishiguanqia_liu_time = this.paokuguanqi_real_time;
			}
		}
	}

	/// <summary>
	/// Only one timer shows at a time: each timer updater returns when the other timer's real value
	/// is positive.
	/// </summary>
	public void UpdateTimerControl()
	{
		this.UpdateJiShiGuanQiaTimer();
		this.UpdateTimeOver();
		this.UpdatePaoKuGuanQiaTimer();
	}

    private void UpdatePaoKuGuanQiaTimer()
    {
        // Shows the real parkour value directly rather than the chased one. A negative value hides
        // the widget.
        if (this.jishiguanqia_real_time > 0)
        {
            return;
        }

        if (this.paokuguanqi_real_time < 0)
        {
            this.time_number.hide();
        }
        else
        {
            this.time_number.showPaoKuTime((int)(this.paokuguanqi_real_time));
        }
    }

	/**
	 * 更新计时关卡计时器
	 */
	public void UpdateJiShiGuanQiaTimer()
	{
        // Hidden while a trailer plays or the back-to-city countdown runs. Otherwise it shows the
        // chased value, or hides when no timed level is active.
        if(this.paokuguanqi_real_time > 0)
        {
            return;
        }

		if(G_GameDataCentre.Trailer_Data.IsPlaying || this.isHideJiShiTime)
		{
			this.time_number.hide();
			return ;
		}
		
		if(this.jishiguanqia_real_time < 0)
		{
			this.time_number.hide();
		}
		else
		{
			this.time_number.showTime((int)(this.jishiguanqia_liu_time));
		}
	}
	
	/**
	 * 显示时间到结束界面
	 */
	public void ShowTimeOver()
	{
		// Starts a one-second countdown and takes control away. A second call before HideTimeOver
		// is ignored.
		if(!isSShowTimeOver)
		{
			this.isShowTimeOver = true;
			this.isSShowTimeOver = true;
			this.show_time_over_time = 1f;
			
			Const.setGameActorControl(false);
		}
	}

	/**
	 * 隐藏时间到结束界面 
	 */
	public void HideTimeOver()
	{
		// Resets both flags so ShowTimeOver can run again, and restores control.
		this.time_over.hide();
		this.isShowTimeOver = false;
		this.isSShowTimeOver = false;
		
		Const.setGameActorControl(true);
	}
	
	public void UpdateTimeOver()
	{
		if(this.isShowTimeOver)
		{
			this.time_over.show();
			
			// After the second elapses, it calls SetPlayerDead(1) once and stops. The panel itself
			// stays until HideTimeOver.
			this.show_time_over_time -= Time.deltaTime;
			if(this.show_time_over_time < 0)
			{				
				RENLETEC_WorldManager.getInstance().SetPlayerDead(1);
				this.isShowTimeOver = false;
			}
		}
	}
	
	private void UpdateChatHideShow()
	{
		// Hides the chat and task buttons together once isShowChat is false. Nothing here shows
		// them again.
		if(!isShowChat && chat_btn_go.activeSelf)
		{
			chat_btn_go.SetActive(false);
			task_btn_go.SetActive(false);
		}
	}

    public void ShowMyHp(bool isShow)
    {
        this.m_yinpanel.gameObject.SetActive(isShow);
    }

    public void SetShow(bool isShow)
    {
        // Toggles this whole HUD object.
        if (base.gameObject != null)
            base.gameObject.SetActive(isShow);
    }
}
