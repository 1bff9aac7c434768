/*
 * A fight-screen skill button that binds to one skill slot, turns clicks into a controller key
 * code, and redraws its cooldown overlay, countdown number and affordability tint every frame.
 * Start caches child widgets found by fixed paths under "skill_go/scale_go" and reads the slot
 * index from the object name. Init, called by the fight UI manager, then supplies the skill data,
 * the SP cost and the key code. OnClick and Update both compare the player's current SP with
 * skill_cost_01 and read the skill's current_cd, so the cost worked out in Init decides both
 * whether a click fires and whether the icon is greyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Newbie;

//每个技能按钮需要的数据打包
public class Z_FightUI_SkillButton : MonoBehaviour
{
    /// <summary>
    /// Copied each frame from the bound skill's cooldown truncated to whole seconds, e.g. 2.7
    /// becomes 2, and only updated while a skill is bound.
    /// </summary>
    public int my_cd = 0;//显示cd值，供外部程序查询
    private Transform Skill_Button_BR_tran;
    private BoxCollider collider;
    private UISprite cool_sp;
    private UISprite icon_sp;
    private UISprite bg_sp;
    private UILabel cd_num_label;
    private UISpriteAnimation cd_sp_ani;
    private Transform myTransform;
    private Z_FightUI_Manager fight_manager;
    private Z_Skill_Main skill_main;
    private int my_skill_index;
    private Transform skill_go_tran;//技能按钮，显示技能外观
    private Transform scale_go_tran;//技能是否启动缩放的子节点
    private Animation button_ani;
    private Vector3 my_pos;
    private int skill_total_count;

    /// <summary>
    /// Entries 0 and 1 of the skill's cost list. Only skill_cost_01, after the SP reduction in
    /// Init, is compared against the player's SP.
    /// </summary>
    private int skill_cost_00 = 0;
    private int skill_cost_01 = 0;

    private Z_Skill_Main player_skill_main;//当前玩家的技能数据
    private int renletec_skill_lv = 1;
    private int renletec_skill_keycode = 0;
    /// <summary>
    /// Counts consecutive Update frames with no cooldown left. The countdown label is hidden once
    /// it passes 10, and any frame with cooldown resets it to 0.
    /// </summary>
    private int count_cd_0_num = 0;

    public void OnEnable()
    {
        // While enabled, this button is in the shared skill-button list. OnDisable removes it
        // again, so the list holds only enabled buttons.
        Const.InputBtns.skillBtns.Add(gameObject);
    }

    public void OnDisable()
    {
        Const.InputBtns.skillBtns.Remove(gameObject);
    }

    private void Start()
    {
        myTransform = transform;
        Skill_Button_BR_tran = myTransform.parent;
        skill_go_tran = transform.FindChild("skill_go");
        scale_go_tran = skill_go_tran.FindChild("scale_go");
        collider = myTransform.GetComponent<BoxCollider>();
        cool_sp = scale_go_tran.FindChild("cool").GetComponent<UISprite>();
        icon_sp = scale_go_tran.FindChild("icon").GetComponent<UISprite>();
        bg_sp = scale_go_tran.FindChild("Background").GetComponent<UISprite>();
        cd_num_label = scale_go_tran.FindChild("cd_num").GetComponent<UILabel>();
        cd_sp_ani = scale_go_tran.FindChild("cd_sp/cd_sp_ani").GetComponent<UISpriteAnimation>();

        icon_sp.color = new Color(1f, 1f, 1f, 0.78f);
        bg_sp.color = new Color(1f, 1f, 1f, 0.78f);

        if (fight_manager == null)
        {
            fight_manager = GameObject.Find("FightUI").GetComponent<Z_FightUI_Manager>();
        }

        button_ani = skill_go_tran.GetComponent<Animation>();
        // Characters 5 and 6 of the object name must be the two-digit slot index, or Substring or
        // int.Parse throws. Slot 10 gets special handling in OnClick and Update.
        my_skill_index = int.Parse(gameObject.name.Substring(5, 2));
        
        if (my_skill_index == 10)
        {
            my_pos = myTransform.localPosition;
        }
    }

    /// <summary>
    /// 技能按钮的初始化
    /// </summary>
    /// <param name="fight_ui_manager"></param>
    /// <param name="m_skill_main"></param>
    /// <param name="skill_count"></param>
    public void Init(Z_FightUI_Manager fight_ui_manager, Z_Skill_Main m_skill_main, int skill_count)
    {
        // Init looks up the transform, collider, nodes and icon itself. It does not look up the
        // cooldown sprite, label or animation, which only Start sets.
        myTransform = transform;
        my_skill_index = int.Parse(gameObject.name.Substring(5, 2));
        fight_manager = fight_ui_manager;
        skill_main = m_skill_main;
        skill_total_count = skill_count;
        collider = myTransform.GetComponent<BoxCollider>();
        skill_go_tran = myTransform.FindChild("skill_go");
        scale_go_tran = skill_go_tran.FindChild("scale_go");
        icon_sp = scale_go_tran.FindChild("icon").GetComponent<UISprite>();

        if (skill_main != null)
        {
            // The cost list is cast to int per entry and must hold at least two entries.
            skill_cost_00 = (int)skill_main.Skill_cost_list[0];
            skill_cost_01 = (int)skill_main.Skill_cost_list[1];

            // The reduction is a percentage looked up from the player's Zhuanzhi number. For
            // example, cost 50 with reduction 20 gives 50 * 80 / 100 = 40 in integer division. A
            // reduction of 100 or more drives the cost to zero or below, which is clamped to 0.
            int jsSPReduceData = Tupo_Data_Control.getInstance().getCutSPNumByID(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
            if(jsSPReduceData>0)
            {
                skill_cost_01 = skill_cost_01 * (100 - jsSPReduceData) / 100;
                if (skill_cost_01 <= 0)
                {
                    skill_cost_01 = 0;
                }
            }

            // With a skill, the collider is enabled so clicks reach OnClick. With none, it is
            // disabled and the icon hidden, leaving an empty slot.
            if (!collider.enabled)
            {
                collider.enabled = true;
            }

            icon_sp.enabled = true;
            icon_sp.spriteName = skill_main.data.getSkillicon();
        }
        else
        {
            if (collider.enabled)
            {
                collider.enabled = false;
            }

            icon_sp.enabled = false;
        }

        // An x scale above 1 is reset to Vector3.one before the button is shown.
        if (skill_go_tran.localScale.x > 1)
        {
            skill_go_tran.localScale = Vector3.one;
        }

        myTransform.gameObject.SetActive(true);

        // Only slots with a positive entry in current_use_skill_ids set a key code. Otherwise
        // renletec_skill_keycode keeps its previous value, which starts at 0.
        if (Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[my_skill_index] > 0)
        {
            // The last three digits of the acteditor value pick the key. 101 to 110 map to
            // successive powers of two from 512 to 262144, 198 to 1048576 and 199 to 524288; e.g.
            // 2103 % 1000 = 103 gives 2048. Any other value leaves the key code unchanged.
            int act_skill = skill_main.data.getActeditor() % 1000;
            renletec_skill_lv = skill_main.GetCurrentLV();
            if (act_skill == 101)
            {
                renletec_skill_keycode = 512;
            }
            else if (act_skill == 102)
            {
                renletec_skill_keycode = 1024;
            }
            else if (act_skill == 103)
            {
                renletec_skill_keycode = 2048;
            }
            else if (act_skill == 104)
            {
                renletec_skill_keycode = 4096;
            }
            else if (act_skill == 105)
            {
                renletec_skill_keycode = 8192;
            }
            else if (act_skill == 106)
            {
                renletec_skill_keycode = 16384;
            }
            else if (act_skill == 107)
            {
                renletec_skill_keycode = 32768;
            }
            else if (act_skill == 108)
            {
                renletec_skill_keycode = 65536;
            }
            else if (act_skill == 109)
            {
                renletec_skill_keycode = 131072;
            }
            else if (act_skill == 110)
            {
                renletec_skill_keycode = 262144;
            }
            else if (act_skill == 198)
            {
                renletec_skill_keycode = 1048576;
            }
            else if (act_skill == 199)
            {
                renletec_skill_keycode = 524288;
            }
        }
    }

    /// <summary>
    /// 按下按钮发送对应按键keycode
    /// </summary>
    public void OnClick()
    {
        // 自动战斗的时候 不进行操作
        if (Const.isAiControl)
        {
            return;
        }

        if (Const.InputBtns.onClickSkill != null)
        {
            // The click hook receives the object's name, not the parsed slot index.
            string name = gameObject.name;
            Const.InputBtns.onClickSkill(name);
            NewBieManager newbie = FindObjectOfType<NewBieManager>();
        }

        // 星路关卡第一个许愿池创建时点击大招必须要停顿
        if (G_GameDataCentre.IsTeachLevel() && Z_FightUI_Manager.is1100005Create &&
            my_skill_index == 10)
        {
            // On the teaching level, while is1100005Create is set, tapping slot 10 pauses the
            // world with mode 2 and updates the guide's hide flags and guide event. Execution then
            // falls through to the normal click handling below.
            Const.SetPauseGameWorld(2);
            Z_FightUI_Manager.isGuideHideUI = true;
            Z_FightUI_Manager.isHideNormalJoy = false;
            Z_FightUI_Manager.isHideMoveJoy = false;
            Z_FightUI_Manager.isHideAllSkillBtns = false;

            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "dazhao");
        }

        if (skill_main != null)
        {
            // A ready skill fires only on a fight level with a level manager present. The key code
            // goes to the game controller if SP covers skill_cost_01; otherwise an SP-shortage tip
            // shows. A click during cooldown instead reports this slot's cooldown to the actor's
            // UI.
            if (skill_main.current_cd <= 0)
            {
                if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && null != G_LevelManager.instance)
                {
                    //NCG主交互
                    if (Z_Player_Manager.getInstants().GetCurrentSp() >= skill_cost_01)
                    {
                        RENLETEC_GameController.getInstance().recivedControlkey(renletec_skill_keycode);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("spbuzu"), 0, false);
                    }
                }
            }
            else
            {
                if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && null != G_LevelManager.instance)
                {
                    Z_Player_Manager.getInstants().actor_control.actor_control_ui.SkillCoolDown(my_skill_index);
                }
            }
        }
    }

    private void Update()
    {
        if (skill_main != null)
        {
            if (Const.Pause_Game_World == 1)
            {
                // While Pause_Game_World equals 1, the bound skill's cooldown is forced to 0 every
                // frame.
                skill_main.current_cd = 0f;
            }

            //隐藏0号位技能
            if ((G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1]) || G_GameDataCentre.currentLevelID == 2090303)
            {
                // Between KuangDong_ID[0] and LongXue_ID[1] inclusive, and on level 2090303, slot
                // 10 is deactivated.
                if (my_skill_index == 10 && gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }

            cd_num_label.enabled = true;

            if (skill_main.current_cd > 0)
            {
                cool_sp.enabled = true;
                cd_num_label.enabled = true;
                // Example: a 10-second cooldown with current_cd 2.3 gives fill 0.23 and label "3",
                // because the truncated value plus one is shown.
                float cd_pinfen = skill_main.current_cd / skill_main.data.getSkillcd(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
                cd_num_label.text = ((int)skill_main.current_cd + 1) + "";
                cool_sp.fillAmount = cd_pinfen;
                count_cd_0_num = 0;
                if (cd_sp_ani != null && cd_sp_ani.gameObject.activeInHierarchy)
                {
                    cd_sp_ani.gameObject.SetActive(false);
                }
            }
            else
            {
                // cool_sp.enabled marks that a cooldown was running. The first zero-cooldown frame
                // after one turns it off, writes "0" and restarts the ready animation. Later
                // frames hide the animation once it stops playing.
                if (cool_sp.enabled)
                {
                    cool_sp.enabled = false;
                    cd_num_label.text = "0";

                    //cd倒计时结束
                    if (cd_sp_ani != null)
                    {
                        cd_sp_ani.gameObject.SetActive(true);
                        cd_sp_ani.Reset();
                    }
                }

                if (cd_sp_ani != null && !cd_sp_ani.isPlaying && cd_sp_ani.gameObject.activeInHierarchy)
                {
                    cd_sp_ani.gameObject.SetActive(false);
                }

                count_cd_0_num++;
                if (count_cd_0_num > 10)
                {
                    cd_num_label.enabled = false;
                }
            }

            //对外数据
            my_cd = (int)skill_main.current_cd;

            // The icon is drawn at half brightness when current SP is below skill_cost_01; the
            // alpha stays 0.78 either way.
            if (Z_Player_Manager.getInstants().GetCurrentSp() >= skill_cost_01)
            {
                icon_sp.color = new Color(1f, 1f, 1f, 0.78f);
            }
            else
            {
                icon_sp.color = new Color(0.5f, 0.5f, 0.5f, 0.78f);
            }
        }
        else
        {
            // With no bound skill, the countdown label stays hidden.
            cd_num_label.enabled = false;
        }
    }
}
