// The host's part of Unity: what the fight and arena scenes holds, in the form of a prefab's view (see PrefabView): the objects
// that the game's code reaches there and that no code creates or loads.
namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        /// <summary>A stage's fight: the fight HUD (self and target bars, skill buttons skill00-skill11 of the player's
        /// skill slots, move stick and attack pad, quick items, function buttons), the camera, the battle system's frame
        /// driver and the scene's manager.</summary>
        static readonly string Fight = @"
  Camera
    Anchor
      FightUI: Z_FightUI_Manager(joy_go=@Camera/Anchor/FightUI/joystick/joy_go, paoku_ui_go=@Camera/Anchor/FightUI/PaoKu_DataPanle, gua_btn_sp=@Camera/Anchor/FightUI/Anchor_TL/Self_Hp/Guaji/gua_btn, skill_buttons=[" + SkillSlots("@Camera/Anchor/FightUI/Skill_Buttons_go/skill") + @"])
        Skill_Buttons_go" + SkillButtons("          ") + @"
        joystick                                  // joy_go's parent, hidden with the skill buttons
          joy_go
        // the move stick and the attack pad (Const.InputBtns' MoveJoystick and AttackTouchPad, each shown by its flag): the
        // stick walks the hero (Const.JoyStick_x, y); a press on the pad attacks, a swipe up or down plays a skill (its
        // arrows shown while one can)
        move_joystick: NGUIJoystick(tr_center=@./center, tr_touchPoint=@./center/touchPoint, tr_bg=@./center/bg) UI_Control_CharacterMove(joystick=@Camera/Anchor/FightUI/move_joystick, isLevel=false) UI_ControlTool(type=MoveJoystick) BoxCollider
          center
            bg
            touchPoint
        attack_pad: NGUITouchPad UI_ControlTool(type=TouchPad) BoxCollider
          upArrow
          downArrow
        self_hp_tran
          icon_go
            icon: UISprite
          self_hp_01: UISprite
          self_jy_01: UISprite
          xing
          self_mp_01: UISprite
          lv_Label: UILabel
          hp_Label: UILabel
          sp_Label: UILabel
        fightui_combo: Z_FightUI_Combo(combo_num_sps=*4, combo_wz_sizes=*7)
        self_state: Z_FightUI_State UITable
        monster_state: Z_FightUI_State UITable
        zhenhun_up: Z_FightUI_ZhenHunUp
        arena_manager: Z_FightUI_ArenaManager   // a duel's two sides: their states and their win/loss marks
          left_state: Z_FightUI_State UITable
          right_state: Z_FightUI_State UITable
          left_result: Z_FightUI_AreanResult
          right_result: Z_FightUI_AreanResult
        team_hp: Z_FightUI_Team(persons=*4)   // the bars of the team or the hired helpers (a hired helper: its name, level, hp)
        jindutiao: GL_FightUI_JinDuTiao(own=*2)   // an escort's road progress (GL_HuSong_Manger)
        !PaoKu_DataPanle: GL_FightUI_PaoKuData   // a runner stage's gold and stones picked up, shown in that stage (UpdatePaoKu)
        FuncButtons_tran: Animation
        equip_item_manager: Z_FightUI_EquipItem
          button_item_01: Z_FightUI_EquipItemButton" + ItemSlot("            ") + @"
          button_item_02: Z_FightUI_EquipItemButton" + ItemSlot("            ") + @"
          button_item_03: Z_FightUI_EquipItemButton" + ItemSlot("            ") + @"
        bowen: C_Bowen(m_bowendian=*6)
        little_game_info: Z_FightUI_LittleGameInfo
        xiaotou: Z_FightUI_XiaoTou
        kuangdong: Z_FightUI_KuangDongS
        hp_add_label: Z_FightUI_HPSPAddLabel
        sp_add_label: Z_FightUI_HPSPAddLabel
        !back_city_number: G_TimeNumber(numIcons=*9)   // the return to the city's countdown, shown once the stage is over
        !Exit_eff_go                      // the leave button's glow and panel, shown with that countdown
        !m_exitpanel
        time_number: Z_TimeNumber(numIcons=*9)   // a timed stage's clock: minutes, seconds, hundredths, two digits each (0-1, 3-4, 6-7), a third minutes' digit (8)
        time_over: Z_FightUI_TimeOver
        Exit_go: UIButtonMessage(target=@Camera/Anchor/FightUI, functionName=FuncButton03)
        // the auto-battle button by the paths that the guides find (C_MiddleGuide: GuaJiGuide, GuankaGuide 144)
        Anchor_TL
          moveobj
            Btns
              Guaji
                guaji: UIButtonMessage(target=@Camera/Anchor/FightUI, functionName=GuaBtn)
          Self_Hp
            Guaji
              gua_btn: UISprite UIButtonMessage(target=@Camera/Anchor/FightUI, functionName=GuaBtn)
        item_manager: Z_FightUI_ItemManager(fightUI_manager=@Camera/Anchor/FightUI)   // the drops of the fight (UI/Fight/Item)
Main Camera#MainCamera: Camera G_CameraController
RENLETEC: RENLETEC_Main
sceneManager: G_FightManager(item_manager=@/MainUI/Camera/Anchor/FightUI/item_manager) Transform(localScale=[0.01, 0.01, 0.01])   // its actors move in hundredths of the world's units (a runner's portal, GL_PaoKu_Manager)
  !statisticsNumber: G_StatisticsNumber(numIcons=*4)   // the level's kill count, shown by its incidents
  !timeNumber: G_TimeNumber(numIcons=*9)   // the level's timer, shown by its incidents (showTimer, setTimerShowZero)
  !trailerAnimSprite: UISprite   // a trailer's black mask (G_LevelManager.startTrailer, its skip)";

        /// <summary>The fight HUD's skill slots as references: prefix00, .., prefix11.</summary>
        static string SkillSlots(string prefix)
        {
            string r = "";
            // Builds the comma list for Fight's skill_buttons=[...]: twelve references, each
            // formatted with "d2" so the numbers are two digits wide, and the ", " goes before
            // every entry but the first. With the prefix Fight passes, i = 0 gives
            // @Camera/Anchor/FightUI/Skill_Buttons_go/skill00, i = 7 gives ...skill07 and i = 11
            // gives ...skill11. The count of 12 and the "d2" format must stay the same as in
            // SkillButtons, or a reference would name a button the tree does not hold.
            for (int i = 0; i < 12; i++) r += (i > 0 ? ", " : "") + prefix + i.ToString("d2");
            // Returns the list with no separator at either end, so it sits directly between the
            // square brackets that Fight writes around it.
            return r;
        }

        /// <summary>The skill buttons (Z_FightUI_SkillButton, its slot in its name), hidden until the HUD shows the
        /// slots the player has skills in.</summary>
        static string SkillButtons(string indent)
        {
            // The text is built up one button at a time; each button starts with "\n", so the
            // first one begins on its own line right after "Skill_Buttons_go" in Fight.
            string r = "";
            // Emits twelve buttons, named !skill00 to !skill11 with the same "d2" numbering as
            // SkillSlots. The leading "!" is the same mark the other hidden entries in these views
            // carry. Depth in the view is set by indentation in steps of two spaces. Fight passes
            // ten spaces and Skill_Buttons_go sits at eight, so each button is its child: skill_go
            // is at 12, scale_go at 14, cool/icon/Background/cd_num/cd_sp at 16 and cd_sp_ani at
            // 18.
            for (int i = 0; i < 12; i++)
                r += "\n" + indent + "!skill" + i.ToString("d2") + @": Z_FightUI_SkillButton BoxCollider
" + indent + @"  skill_go: Animation
" + indent + @"    scale_go
" + indent + @"      cool: UISprite
" + indent + @"      icon: UISprite
" + indent + @"      Background: UISprite
" + indent + @"      cd_num: UILabel
" + indent + @"      cd_sp
" + indent + @"        cd_sp_ani: UISpriteAnimation";
            // The result is 12 blocks of nine lines each, 108 lines in all, with no trailing
            // newline. The verbatim text that follows in Fight starts with a line break, so
            // "joystick" still begins on its own line.
            return r;
        }

        /// <summary>A quick-item slot's widgets (Z_FightUI_EquipItemButton).</summary>
        static string ItemSlot(string indent)
        {
            // Starts with "\n" so the slot's widgets come after the button's own line. Fight
            // passes twelve spaces under a button_item_0N at ten, which makes cd_ani_go that
            // button's child, scale_go sit at fourteen and its four widgets at sixteen. All three
            // calls emit the same names, and only the parent button tells their paths apart.
            return "\n" + indent + @"cd_ani_go: Animation
" + indent + @"  scale_go
" + indent + @"    item_icon: UISprite
" + indent + @"    Label: UILabel
" + indent + @"    cd_num: UILabel
" + indent + @"    cool: UISprite";
        }

        /// <summary>The arena: the fight HUD, the camera, the scene's manager and the arena's panels.</summary>
        static readonly string Arena = Fight.Replace("sceneManager: G_FightManager(item_manager=@/MainUI/Camera/Anchor/FightUI/item_manager)", "sceneManager: G_ArenaManager") + ArenaPanels;

        /// <summary>The arena's panels (C_ArenaMonoManager): the ZhenWu duel's info (points, rank, wins, daily task, the
        /// search), the Sword Pavilion's opening and its screen (C_JianGeMonomanager: ranks, opponent search, revive), the
        /// search's found-opponent prompt (C_PiPeiManager).</summary>
        const string ArenaPanels = @"
ArenaUI: C_ArenaMonoManager(m_zhenwuinfo=@anchor_right/baseinfo/zhenwu)
  // the ZhenWu info, named as its guide finds the search button (C_MiddleGuide step 84: anchor_right/baseinfo/zhenwu/xunzhaobtn)
  anchor_right
    baseinfo
      zhenwu: C_ZhenwuInfo
        m_paiming: G_Number(numIcons=*4)
        !m_xunzhaoing
        m_strengthing: C_Strengthing(m_dians=*3)
        xunzhaobtn: UIButtonMessage(target=@anchor_right/baseinfo/zhenwu, functionName=xunzhaobtn)
        rcjiangliBtn: UIButtonMessage(target=@anchor_right/baseinfo/zhenwu, functionName=rcjiangli)
  m_jiangeinfo: C_JiangeInfo(m_kaiqishijian=*6, m_daojishijian=*6, m_jiangemanager=@m_jiangemanager)
    jiangeBtn: UIButtonMessage(target=@m_jiangeinfo, functionName=jiangebtn)
  !m_jiangemanager: C_JianGeMonomanager
    !m_findmanager: C_FindJiangePerson
    m_jiangerankmanager: C_JianGe_RankManager(m_touxiang=*5, m_detail=*5, m_jifen=*5, m_wuzhandou=*5)
      m_jiangepacks: C_Jiange_packs
    !m_dontcontrol
    startBtn: UIButtonMessage(target=@m_jiangemanager, functionName=start)
    fuhuoBtn: UIButtonMessage(target=@m_jiangemanager, functionName=fuhuo)
    closeBtn: UIButtonMessage(target=@m_jiangemanager, functionName=hide)
  // the ZhenWu search's found-opponent prompt (accept, go on, withdraw); the city's queue badge and status are not here
  pipei: C_PiPeiManager(m_citybtn=null, m_statusobj=null, m_querenbtn=@./m_pipeiobj/m_querenbtn, m_jixubtn=@./m_pipeiobj/m_jixubtn, m_quxiaobtn=@./m_pipeiobj/m_quxiaobtn, m_selftime=@./m_pipeiobj/m_selftime, m_othertime=@./m_pipeiobj/m_othertime, m_otherlabel=@./m_pipeiobj/m_otherlabel, m_otherstatus=@./m_pipeiobj/m_otherstatus)
    !m_pipeiobj
      m_querenbtn: UIButtonMessage(target=@pipei, functionName=queren)
      m_jixubtn: UIButtonMessage(target=@pipei, functionName=jixu)
      m_quxiaobtn: UIButtonMessage(target=@pipei, functionName=quxiaobaoming)
      m_selftime: UILabel
      m_othertime: UILabel
      m_otherlabel: UILabel
      m_otherstatus: UILabel";
    }
}
