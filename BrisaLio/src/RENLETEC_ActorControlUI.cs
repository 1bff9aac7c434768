using UnityEngine;
using System;

/// <summary>
/// What a RENLETEC actor shows over and on its model: the name above it, the floating numbers of hp
/// changes, the tint and shake of a hit, the body and death effects (through the model's
/// Z_Collider_Manager), and for the player the reborn dialog, as Z_Player_Model_PressController does
/// for the older fighters. Hp itself is changed by the battle values, not here.
/// </summary>
public class RENLETEC_ActorControlUI
{
    public RENLETEC_ActorControl actor_control;
    public Transform myTransform;
    public Z_Player_UpName up_name;

    public bool isShakeBody;            //受击抖动中
    public bool isShowDeadEff;          //死亡特效已显示
    public bool isShowRebornBtn;        //显示复活按钮（不复活时）
    public bool isCanRebornUI = true;   //死后可以弹复活界面
    public int aliveTime;               //复活次数（复活价格翻倍）

    private float shake_time;
    private float flash_time;
    private int flash_count;
    private float show_cool_time;
    private int cool_down_index = -1;
    private int diamond_price;

    public RENLETEC_ActorControlUI()
    {
    }

    Z_Collider_Manager Collider()
    {
        return actor_control != null ? actor_control.collider_manager : null;
    }

    public void InitCommon(RENLETEC_ActorControl actor)
    {
        actor_control = actor;
        myTransform = actor.myTransform;
        isShakeBody = false;
        isShowDeadEff = false;
        isShowRebornBtn = false;
        isCanRebornUI = true;
        flash_count = 0;
        flash_time = 0;
    }

    /// <summary>
    /// A player shows its name (with title, guild and vip) above the model.
    /// </summary>
    public void InitPlayer()
    {
        if (myTransform == null)
        {
            return;
        }
        up_name = myTransform.GetComponent<Z_Player_UpName>();
        if (up_name != null && actor_control.getPlayerManager() != null)
        {
            up_name.UpdateName(actor_control.getPlayerManager());
        }
    }

    public void InitEnemy()
    {
        if (myTransform == null)
        {
            return;
        }
        up_name = myTransform.GetComponent<Z_Player_UpName>();
    }

    public void UpdateLogic()
    {
        if (shake_time > 0)
        {
            shake_time -= Time.deltaTime;
            if (shake_time <= 0)
            {
                isShakeBody = false;
            }
        }
    }

    //======================== 数字 ========================

    /// <summary>
    /// The number of a hit: a damage number, or for a negative value (reflected damage) a heal.
    /// </summary>
    public void CutHp(RENLETEC_ActorBasic attacker, float value, bool isCrt, int dir, int special_hit_tx, int type, bool isSelf)
    {
        Z_Collider_Manager cm = Collider();
        if (cm == null)
        {
            return;
        }
        if (value < 0)
        {
            cm.SetMyActorLabel("addhp;+" + (int)(-value));
            return;
        }
        cm.SetMyActorLabel((isCrt ? "crt;-" : "cuthp;-") + (int)value);
        if (value > 0)
        {
            cm.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.hit);
        }
    }

    /// <summary>
    /// Kind 2-4: damage over time, 5: hp back, 6: sp back.
    /// </summary>
    public void HPLogic(RENLETEC_ActorBasic attacker, float num, int kind, int dir, int special_hit_tx, bool isCrt)
    {
        Z_Collider_Manager cm = Collider();
        if (cm == null || num == 0)
        {
            return;
        }
        if (kind == 6)
        {
            cm.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.ADDSP);
            cm.SetMyActorLabel("addsp;+" + (int)num);
        }
        else if (num > 0)
        {
            cm.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.ADDHP);
            cm.SetMyActorLabel("addhp;+" + (int)num);
        }
        else
        {
            CutHp(attacker, -num, isCrt, dir, special_hit_tx, kind, actor_control.isSelf());
        }
    }

    /// <summary>
    /// 吸血
    /// </summary>
    public void SetXiXue(float hp)
    {
        if (hp > 0 && Collider() != null)
        {
            Collider().SetMyActorLabel("addhp;+" + (int)hp);
        }
    }

    /// <summary>
    /// Skill still cooling down: for slots 0 and 1 pressed again, the label repeats only after
    /// 0.5 s; other slots show it on every press.
    /// </summary>
    public void SkillCoolDown(int index)
    {
        show_cool_time += Time.deltaTime;
        if (cool_down_index != index || index > 1)
        {
            cool_down_index = index;
        }
        else if (show_cool_time <= 0.5f)
        {
            return;
        }
        show_cool_time = 0;
        if (Collider() != null)
        {
            Collider().SetMyActorLabel("skillcd;" + Z_Tools.ui_chars_get("jinenglengquezhong"));
        }
    }

    //======================== 模型 ========================

    public void SetMyColor(Color color, float time)
    {
        if (Collider() != null)
        {
            Collider().SetMyColor(color, time);
        }
    }

    public void SetShakeBody(int type)
    {
        isShakeBody = true;
        shake_time = 0.2f;
        if (Collider() != null)
        {
            Collider().SetShakeBody(type);
        }
    }

    public void ShowAllMyBody()
    {
        if (Collider() != null)
        {
            Collider().ShowAllMyBody();
        }
    }

    public void HideAllMyBody()
    {
        if (Collider() != null)
        {
            Collider().HideAllMyBody();
        }
    }

    public void BianShen(int profession)
    {
        if (Collider() != null)
        {
            Collider().BianShen(profession);
        }
    }

    public void HideNameAndShadow()
    {
        if (up_name != null)
        {
            up_name.HideName();
        }
        if (Collider() != null)
        {
            Collider().SetMyShadow(false);
        }
    }

    public void ShowDeathEffect()
    {
        if (Collider() != null)
        {
            Collider().ShowDeathEffect();
        }
    }

    /// <summary>
    /// The body blinks every 0.2 s while the dead monster lies there.
    /// </summary>
    public void UpdateDeadFlash()
    {
        flash_time += Time.deltaTime;
        if (flash_time < 0.2f)
        {
            return;
        }
        flash_time = 0;
        flash_count++;
        if (flash_count % 2 == 0)
        {
            ShowAllMyBody();
        }
        else
        {
            HideAllMyBody();
        }
    }

    //======================== 复活 ========================

    /// <summary>
    /// The reborn dialog: free with a relive coin, otherwise for diamonds, the price doubling with
    /// each earlier reborn. All AI stops while it is open.
    /// </summary>
    public void ShowReborn()
    {
        Z_Player_Manager player_manager = actor_control.getPlayerManager();
        if (player_manager == null)
        {
            return;
        }
        diamond_price = player_manager.getPlayeInfo().data.getReborn_price();
        for (int i = 0; i < aliveTime; i++)
        {
            diamond_price *= 2;
        }
        int relive_coin = player_manager.getPlayeInfo().getRealReliveCoin(player_manager);
        if (relive_coin > 0)
        {
            string text = Z_Tools.ui_chars_get("shifouquerenhuafeiyimeihuanhufujinxingfuhuo").Replace("X", relive_coin.ToString());
            C_RebornQueRen.ShowReborn(text, new Action(RebornOK), new Action(RebornCancel), 30, null,
                "999999", relive_coin, player_manager, 0, 0);
        }
        else
        {
            bool enough = player_manager.getPlayeInfo().getActordiamond() >= diamond_price;
            string color = enough ? "[23f4f6]" : "[ff0000]";
            string text = Z_Tools.ui_chars_get(enough ? "huanhufubuzunishifouquerenhuafeiliangmeizuanshigoumaiyimeihuanhufujinxingfuhuo" : "xuanshibuzufuhuochongzhi");
            text = text.Replace("XX", color + diamond_price + "[-]");
            C_RebornQueRen.ShowReborn(text, new Action(RebornOK), new Action(RebornCancel), 30, null,
                "icon_diamond", player_manager.getPlayeInfo().getActordiamond(), player_manager, diamond_price, 0);
        }
        Const.isStopAllAi = 1;
        G_GameDataCentre.changeEnemyAndApcAIState(true);
        isCanRebornUI = false;
    }

    /// <summary>
    /// Confirmed: the server is asked (it answers with Reborn); without coin or diamonds the shop
    /// opens instead.
    /// </summary>
    public void RebornOK()
    {
        Z_Player_Manager player_manager = actor_control.getPlayerManager();
        if (player_manager.getPlayeInfo().getRealReliveCoin(player_manager) <= 0
            && player_manager.getPlayeInfo().getActordiamond() < diamond_price)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzuwuffh"), 0f, false);
            G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
            return;
        }
        BattleZoneManager.getInstants().playerReborn();
    }

    /// <summary>
    /// Not reborn: a single player fight shows its failure screen, and the reborn button stays.
    /// </summary>
    public void RebornCancel()
    {
        if (BattleZoneManager.getInstants().isServerMode == 0)
        {
            G_LevelManager.instance.openUI(1, 0f, false);
        }
        isShowRebornBtn = true;
        isCanRebornUI = false;
    }

    /// <summary>
    /// The server let the actor live again.
    /// </summary>
    public void Reborn(Z_Player_Manager player_manager)
    {
        C_WaiteControl.HideDialog();
        actor_control.reborn();
        isShowRebornBtn = false;
        isCanRebornUI = true;
        isShowDeadEff = false;
        flash_count = 0;
        ShowAllMyBody();
        if (Collider() != null)
        {
            Collider().SetMyShadow(true);
        }
        Const.isStopAllAi = 0;
        G_GameDataCentre.changeEnemyAndApcAIState(false);
    }
}
