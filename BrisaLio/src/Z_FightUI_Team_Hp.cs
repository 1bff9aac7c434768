/*
 * Drives one portrait bar for a team member or a monster: icon, level, name, health and energy
 * fills, and leave, city or death overlays. One of the Reset methods fills the bar and sets
 * hp_type. Each frame, Update uses hp_type to choose between polling a player's manager and
 * polling an enemy's battle values. Fills are redrawn only when the whole-number health differs
 * from this_hp. The portrait is swapped for an overlay sprite as the actor leaves, dies or
 * returns, and the grey colours applied on leaving are not undone by any Reset method.
 */
using UnityEngine;

// 单个血条
public class Z_FightUI_Team_Hp : MonoBehaviour
{
    public UISprite team_head_icon_bg;
    public UISprite team_leave_sp;
    public UISprite icon;
    public UISprite monster_icon;
    public UISprite hp_sp;
    public UISprite sp_sp;
    public UILabel lv_label;
    public UILabel name_label;
    public UISprite leader_sp;
    /// <summary>
    /// Set by ResetAPCPlayerHp and ResetHp and polled by Update for player bars; ResetAPCEnemyHp
    /// leaves it as it was, which is harmless because Update then takes the enemy branch.
    /// </summary>
    private Z_Player_Manager player_manager;
    private RENLETEC_ActorControl enemy_control;
    /// <summary>
    /// Set only by ResetHp, so the leave and death checks in Update run only for bars filled that
    /// way; ResetAPCPlayerHp keeps any earlier value.
    /// </summary>
    private RENLETEC_ActorControl team_player;
    private C_Player_showInfo player_showInfo;
    private Z_Collider_Manager collider_manager;
    public HP_TYPE hp_type = HP_TYPE.TEAM_PLAYER;


    void Start()
    {

    }

    // 本服地图边缘试炼_野怪
    public void ResetAPCEnemyHp(RENLETEC_ActorControl enemy_control)
    {
        hp_type = HP_TYPE.APC_ENEMY;
        isLeaveToCity = false;
        // Stored for Update, which polls it because hp_type is now APC_ENEMY.
        this.enemy_control = enemy_control;
        collider_manager = enemy_control.collider_manager;
        leader_sp.enabled = false;
        team_head_icon_bg.spriteName = "team_head_icon_bg";
        // Enemies show their own monster icon in place of the profession icon.
        monster_icon.spriteName = enemy_control.enemy_InfoData.getIcon_name();
        monster_icon.enabled = true;
        icon.enabled = false;

        // Fill is current health divided by max health.
        hp_sp.fillAmount = enemy_control.battleInfo.battleValue.Current_hp / enemy_control.battleInfo.battleValue.getActormax_hp();
        // Energy is drawn full for enemies and never updated afterwards.
        sp_sp.fillAmount = 1;
        // For enemies, level and name come from the collider manager rather than from player info.
        lv_label.text = collider_manager.my_lv.ToString();
        lv_label.enabled = true;

        name_label.text = collider_manager.my_name;
    }

    //血条初始化仅仅在移动服阶段使用 设置玩家队伍的血量
    private int this_hp = 0;
    public void ResetAPCPlayerHp(RENLETEC_ActorControl actor_control)
    {
        hp_type = HP_TYPE.TEAM_PLAYER;

        monster_icon.enabled = false;
        icon.enabled = true;

        isLeaveToCity = false;
        player_manager = actor_control.getPlayerManager();
        collider_manager = actor_control.collider_manager;
        leader_sp.enabled = false;
        team_head_icon_bg.spriteName = "team_head_icon_bg";
        int act_profession = player_manager.getPlayeInfo().getProfession();
        // The d2 format pads to two digits, so profession 3 gives "icon_03".
        icon.spriteName = "icon_" + act_profession.ToString("d2");
        // The values are used as read; if they are integers, this division rounds down to 0 or 1.
        hp_sp.fillAmount = player_manager.GetCurrentHp() / player_manager.GetMaxHp();
        sp_sp.fillAmount = player_manager.GetCurrentSp() / player_manager.GetMaxSp();
        lv_label.text = player_manager.getPlayeInfo().getActorlv().ToString();
        lv_label.enabled = true;

        name_label.text = player_manager.getPlayeInfo().getName(true);
    }

    /// <summary>
    /// 初始化其他人的血条，由点击队伍iocn进入
    /// </summary>
    /// <param name="m_team_player"></param>
    /// <param name="m_player_showInfo"></param>
    public void ResetHp(RENLETEC_ActorControl m_team_player, C_Player_showInfo m_player_showInfo)
    {
        hp_type = HP_TYPE.TEAM_PLAYER;

        monster_icon.enabled = false;
        icon.enabled = true;

        isLeaveToCity = false;
        team_player = m_team_player;
        player_showInfo = m_player_showInfo;
        player_manager = team_player.getPlayerManager();
        leader_sp.enabled = false;
        team_head_icon_bg.spriteName = "team_head_icon_bg";
        int act_profession = player_manager.getPlayeInfo().getProfession();
        icon.spriteName = "icon_" + act_profession.ToString("d2");
        hp_sp.fillAmount = player_manager.GetCurrentHp() / player_manager.GetMaxHp();
        sp_sp.fillAmount = player_manager.GetCurrentSp() / player_manager.GetMaxSp();
        // Unlike ResetAPCPlayerHp, the level label is not enabled here; it comes back on when the
        // last branch of Update turns the icon back on.
        lv_label.text = player_manager.getPlayeInfo().getActorlv().ToString();

        name_label.text = player_manager.getPlayeInfo().getName(true);
    }

    /// <summary>
    /// No Reset method shown sets APC_PLAYER; Update treats it the same way as TEAM_PLAYER.
    /// </summary>
    public enum HP_TYPE
    {
        TEAM_PLAYER,
        APC_PLAYER,
        APC_ENEMY,
    }



    /// <summary>
    /// Chooses between the city and leave sprites once the player has left, and each Reset method
    /// clears it.
    /// </summary>
    private bool isLeaveToCity = false;
    /// <summary>
    /// Set the first time the else branch runs for a player who left. No Reset method clears it, so
    /// that branch sets it only once per bar.
    /// </summary>
    private bool showTip = false;
    void Update()
    {
        if (hp_type == HP_TYPE.APC_PLAYER || hp_type == HP_TYPE.TEAM_PLAYER)
        {
            if (player_manager != null)
            {
                // Energy and level are refreshed only when health changes, so a change in energy
                // alone is not shown.
                if (this_hp != (int)player_manager.GetCurrentHp())
                {
                    this_hp = (int)player_manager.GetCurrentHp();
                    hp_sp.fillAmount = player_manager.GetCurrentHp() / player_manager.GetMaxHp();
                    sp_sp.fillAmount = player_manager.GetCurrentSp() / player_manager.GetMaxSp();
                    lv_label.text = player_manager.getPlayeInfo().getActorlv().ToString();
                }

                // A player who left is greyed out. The icon shows "team_city" if they are still
                // listed in the current team, and "team_leave" otherwise.
                if (team_player != null && team_player.isLeave)
                {
                    //自己是否处于组队状态
                    if (ChatManager.getInstance().isInTeam())
                    {
                        //组队状态并且刚创建过房间的玩家没有离开过队伍
                        if (!isLeaveToCity && ChatManager.getInstance().m_teamCurrent.isHavePlayerByUid(player_manager.getU_id()))
                        {
                            // The test needs this flag to be false, so a later frame with the
                            // player still listed falls into the else branch and clears it. The
                            // sprite is picked on the first frame, while the icon is still
                            // enabled, so the value from that frame decides it.
                            isLeaveToCity = true;
                        }
                        else
                        {
                            isLeaveToCity = false;
                            if (!showTip)
                            {
                                string tempStr = player_manager.getPlayeInfo().getName(true);
                                showTip = true;
                            }
                        }
                    }
                    // The grey styling runs once, because it turns the icon off. Afterwards the
                    // last branch can turn the icon back on, but the colours stay grey.
                    if (icon.enabled)
                    {
                        if (isLeaveToCity)
                        {
                            team_leave_sp.spriteName = "team_city";
                        }
                        else
                        {
                            team_leave_sp.spriteName = "team_leave";
                        }
                        team_head_icon_bg.color = Color.gray;
                        team_leave_sp.color = Color.gray;
                        icon.color = Color.gray;
                        hp_sp.color = Color.gray;
                        sp_sp.color = Color.gray;
                        lv_label.color = Color.gray;
                        team_leave_sp.enabled = true;
                        icon.enabled = false;
                        lv_label.enabled = false;
                    }
                }
                else if (team_player != null && team_player.isDead())
                {
                    // The death overlay does not grey the bar and is set again on every frame in
                    // which the player is dead.
                    team_leave_sp.spriteName = "team_death";
                    team_leave_sp.enabled = true;
                    icon.enabled = false;
                    lv_label.enabled = false;
                }
                else if (!icon.enabled)
                {
                    // Restores the portrait once the player is neither gone nor dead, but any grey
                    // colours set on leaving stay.
                    team_leave_sp.enabled = false;
                    icon.enabled = true;
                    lv_label.enabled = true;
                }
            }
        }
        else
        {
            // Covers APC_ENEMY bars, which ResetAPCEnemyHp fills.
            if (enemy_control != null)
            {
                if (this_hp != (int)enemy_control.battleInfo.battleValue.Current_hp)
                {
                    this_hp = (int)enemy_control.battleInfo.battleValue.Current_hp;

                    // As for players, the fill is recalculated only when the whole-number health
                    // changes.
                    hp_sp.fillAmount = enemy_control.battleInfo.battleValue.Current_hp / enemy_control.battleInfo.battleValue.getActormax_hp();
                }

                // A dying enemy shows the death sprite in place of its monster icon.
                if (collider_manager != null && collider_manager.isStartDead)
                {
                    team_leave_sp.spriteName = "team_death";
                    team_leave_sp.enabled = true;
                    monster_icon.enabled = false;
                }
                else if (!monster_icon.enabled)
                {
                    // Brings the monster icon back once isStartDead is no longer set.
                    team_leave_sp.enabled = false;
                    monster_icon.enabled = true;
                }
            }
        }
    }
}
