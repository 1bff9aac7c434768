/*
 * Defines the integer codes an incident uses: condition type codes that decide when it fires,
 * sub-condition values that refine some of those conditions, function codes for the action it
 * performs, and sub-function values that refine some actions. Condition and function codes reuse
 * the same numbers, both starting at 1000 and stepping in tens, so a value only means something
 * together with the field it belongs to. The small sub-values reuse 0 and 1 across unrelated
 * groups in the same way. Every member is a compile-time constant, so changing a value changes
 * every place that refers to it.
 */
using UnityEngine;

/// <summary>
/// 事件的条件判断
/// </summary>
public class G_IncidentConst
{
    //-------------------------------
    // 条件检查常量

    public const int CONDITION_TYPE_NONE = 1000;                       // 无条件
    /// <summary>
    /// In the timer, item and equipment pairs the even code is the greater-or-equal test and the
    /// next odd code the less-or-equal one, so 1010 and 1011 check the same timer from opposite
    /// sides.
    /// </summary>
    public const int CONDITION_TYPE_TIMER_GREATER = 1010;              // 一个定时器的时间大于等于(秒数)
    public const int CONDITION_TYPE_TIMER_LESS = 1011;                 // 一个定时器(为0表示时间到)
    public const int CONDITION_TYPE_HAVE_ITEM_GREATER = 1020;          // 拥有道具大于等于
    public const int CONDITION_TYPE_HAVE_ITEM_LESS = 1021;             // 拥有道具小于等于
    public const int CONDITION_TYPE_HAVE_EQUIP_GREATER = 1022;         // 拥有装备大于等于
    public const int CONDITION_TYPE_HAVE_EQUIP_LESS = 1023;            // 拥有装备小于等于
    /// <summary>
    /// Compared through Z_Tools.IsZStateSameRENLETECState against the actor that owns the incident, and
    /// false when that actor is null.
    /// </summary>
    public const int CONDITION_TYPE_BELONG_STATE = 1030;               // 触发此事件的精灵处于某个状态（状态见G_StateConst）
    /// <summary>
    /// Whether this applies to the main character or to all characters is chosen by the
    /// SUB_CONDITION_MAIN_PLAYER or SUB_CONDITION_ALL_PLAYER value; the area check at 1041 takes
    /// the same choice.
    /// </summary>
    public const int CONDITION_TYPE_PLAYER_STATE = 1031;               // 主角/所有角色处于某个状态
    public const int CONDITION_TYPE_SPRITE_STATE = 1032;               // 某个精灵处于某个状态
    public const int CONDITION_TYPE_BELONG_START_DEAD = 1033;          // 自己死了
    public const int CONDITION_TYPE_ALL_BOSS_DEAD = 1034;              // 所有BOSS都死了
    public const int CONDITION_TYPE_BELONG_HP = 1035;                  // 自己hp
    public const int CONDITION_TYPE_BELONG_AT_ARER = 1040;             // 触发此事件的精灵处于某个判定区内
    public const int CONDITION_TYPE_PLAYER_AT_ARER = 1041;             // 主角/所有角色处于某个判定区内
    public const int CONDITION_TYPE_SPRITE_AT_ARER = 1042;             // 某个精灵处于某个判定区内
    /// <summary>
    /// Unlike the item pairs, the even code here is the less-than test and the odd one the
    /// greater-than test.
    /// </summary>
    public const int CONDITION_TYPE_SPRITE_LESS_NUMBER = 1050;         // 存活的某个种类的精灵少于N个
    public const int CONDITION_TYPE_SPRITE_CREATER_NUMBER = 1051;      // 存活的某个种类的精灵大于N个
    public const int CONDITION_TYPE_ENEMY_LESS_NUMBER = 1052;          // 存活的企图精灵少于N个
    public const int CONDITION_TYPE_MISSION_STATE = 1060;              // 某个任务处于某个状态
    public const int CONDITION_TYPE_INCIDENT_STATE = 1070;             // 某个事件处于某个状态
    public const int CONDITION_TYPE_PLAYER_ATTRIBUTE = 1080;           // 某个角色的属性处于某个条件（条件沿用事件条件的定义）
    public const int CONDITION_TYPE_ENEMY_ATTRIBUTE = 1081;            // 某个企图的属性处于某个条件（条件沿用事件条件的定义）
    /// <summary>
    /// 1090 and 1091 differ only in how the enemy left the map: killed, or vanished.
    /// </summary>
    public const int CONDITION_TYPE_ENEMY_NUM_LESS = 1090;             // 【新】企图死亡次数
    public const int CONDITION_TYPE_ENEMY_NUM_LESS_VANISH = 1091;      // 【新】企图消失次数（过图片消失）
    public const int CONDITION_TYPE_STATISTICS_NUM_GREATER = 1100;     // 杀死小怪总数大于
    public const int CONDITION_TYPE_STATISTICS_NUM_LESS = 1101;        // 杀死小怪总数小于
    public const int CONDITION_TYPE_LEVEL_STATE = 1110;                // 任务关卡状态
    public const int CONDITION_TYPE_PLAYER_LV = 1200;                  // 角色级别
    public const int CONDITION_TYPE_PLAYER_REBORN = 1302;              // 角色重生
    /// <summary>
    /// Kept well apart from the other condition codes, which all lie between 1000 and 1302.
    /// </summary>
    public const int CONDITION_TYPE_NETWORK = 9999;                   // 网络数据获取

    //--------------------------------
    // （用于事件条件类型中的某些条件的子变量）

    public const int SUB_CONDITION_MAIN_PLAYER = 1;           // 主角色
    /// <summary>
    /// SUB_CONDITION_ALL_PLAYER and SUB_CONDITION_START_DEAD share 0, so which meaning applies
    /// depends on the condition type this value comes with.
    /// </summary>
    public const int SUB_CONDITION_ALL_PLAYER = 0;           // 全部角色
    public const int SUB_CONDITION_START_DEAD = 0;           // 此次生成死亡

    /// <summary>
    /// Comparison direction for sub-valued conditions such as the attribute checks: 0 is
    /// greater-or-equal and 1 less-or-equal, the same numbers as the player-selection values above.
    /// </summary>
    public const int SUB_CONDITION_LARGE = 0;               // 大于等于
    public const int SUB_CONDITION_LESS = 1;                // 小于等于

    //---------------------------------
    // 事件处理常量

    public const int FUNCTION_NONE = 1000;                         // 无事件
    /// <summary>
    /// Function codes overlap condition codes, so 1010 here is the same number as
    /// CONDITION_TYPE_TIMER_GREATER; the two can only be told apart by the field they sit in.
    /// </summary>
    public const int FUNCTION_MISSION_STATE = 1010;                // 设置任务的状态
    public const int FUNCTION_SPRITE_ACTIVE_STATE = 1020;          // 设置某个精灵的显示状态
    public const int FUNCTION_SPRITE_STATE = 1021;                 // 设置某个精灵的状态
    public const int FUNCTION_OPEN_UI = 1030;                      // 设置UI展现
    public const int FUNCTION_CLOSE_UI = 1031;                     // 设置UI消失
    /// <summary>
    /// 1040 to 1044 cover one timer's whole lifecycle: create, delete, pause, resume and reset.
    /// </summary>
    public const int FUNCTION_CREATE_TIMER = 1040;                 // 创建定时器
    public const int FUNCTION_DESTROY_TIMER = 1041;                // 删除定时器
    public const int FUNCTION_PUASE_TIMER = 1042;                  // 暂停定时器
    public const int FUNCTION_RESTART_TIMER = 1043;                // 取消暂停定时器
    public const int FUNCTION_RESET_TIMER = 1044;                  // 重置定时器(清空计数，目前只有倒计时类型定时器可重置)
    public const int FUNCTION_USED_AI = 1050;                      // 启动精灵AI
    public const int FUNCTION_STOP_AI = 1051;                      // 停止精灵AI
    public const int FUNCTION_STOP_ALL_AI = 1052;                  // 停止所有精灵AI
    public const int FUNCTION_STATISTICS = 1060;                   // 开启统计数量UI
    public const int FUNCTION_SLOW_CAMERA = 1070;                  // 激活慢镜头
    public const int FUNCTION_CAMERA_FOLLOW_PLAYER = 1071;         // 镜头跟随主角
    public const int FUNCTION_CAMERA_FOLLOW_SPRITE = 1072;         // 镜头跟随精灵
    public const int FUNCTION_CAMERA_BLANCE_MOVE = 1073;           // 镜头平滑移动
    public const int FUNCTION_CAMERA_MOVE_TO_POSITION = 1074;      // 镜头移动到指定位置
    public const int FUNCTION_CAMERA_SPEED_SETTING = 1075;         // 镜头移动速度设置
    /// <summary>
    /// 1076 and 1077 are an on/off pair for the same camera follow behaviour.
    /// </summary>
    public const int FUNCTION_CAMERA_START_LIMIT_MOVE = 1076;      // 开启镜头跟随
    public const int FUNCTION_CAMERA_STOP_LIMIT_MOVE = 1077;       // 关闭镜头跟随
    public const int FUNCTION_CHANGE_PORTAL_STATE = 1080;          // 修改门的开关状态
    public const int FUNCTION_CREATE_ENEMY = 1090;                 // 创建企图
    public const int FUNCTION_ENEMY_DROP = 1091;                   // 打死企图继续掉落
    public const int FUNCTION_CHANGE_NPC_STATE = 1100;             // 改变NPC种类
    public const int FUNCTION_CREATE_EFFECT = 1110;                // 创建全屏特效
    /// <summary>
    /// 1120 and 1121 kill every enemy on the map and differ only in whether the kills drop
    /// anything.
    /// </summary>
    public const int FUNCTION_SECKILL_ENEMY = 1120;                // 将地图上的企图秒杀并掉落
    public const int FUNCTION_SECKILL_ENEMY_NODROP = 1121;          // 将地图上的企图秒杀不掉落
    public const int FUNCTION_FUTUTA_COUNT_DOWN = 1130;            // 副本使用道具倒计时
    public const int FUNCTION_SET_CAMERA_TRANSFORM = 1140;         // 镜头设置位置和角度
    public const int FUNCTION_RESET_CAMERA_TRANSFORM = 1141;       // 镜头回复原位置
    /// <summary>
    /// 1200 to 1202 set the border line for a district, for the main character and for a dynamic
    /// area respectively.
    /// </summary>
    public const int FUNCTION_SET_DISTRICT_BORDER = 1200;          // 设置区域判定线
    public const int FUNCTION_SET_PLAYER_BORDER = 1201;            // 设置主角色判定线
    public const int FUNCTION_SET_DYNAMIC_BORDER = 1202;           // 设置动态区域判定线
    public const int FUNCTION_SET_PLAYER_DEAD = 1301;              // 设置玩家角色立即死亡
    public const int FUNCTION_HUSONG_MACHE_MOVE = 1400;            // 设置护送马车移动
    public const int FUNCTION_CHANGE_ENEMY_SPEED = 1410;            // 设置企图移动速度
    public const int FUNCTION_PLAYCG = 1501;                       // 播放cg
    public const int FUNCTION_CREATE_BY_PATH = 1502;               // 通过路径路线创建出一个物体
    public const int FUNCTION_TRAILER = 2000;                      // 播放巡场对话


    //--------------------------------
    // （用于处理事件类型中的某些处理的子变量）
    public const int SUB_FUNCTION_DISPLAY_HIDE = 0;               // 显示隐藏
    /// <summary>
    /// Sub-function values 0 to 3 pick hide, show, delete or create; 0 and 1 are reused below by
    /// groups with other meanings.
    /// </summary>
    public const int SUB_FUNCTION_DISPLAY_SHOW = 1;               // 显示出来
    public const int SUB_FUNCTION_DESTROY = 2;                   // 删除
    public const int SUB_FUNCTION_CREATE = 3;                    // 创建

    /// <summary>
    /// Chooses what the statistics UI shows, reusing 0 and 1: a dead-enemy count or a countdown.
    /// </summary>
    public const int STATISTICS_DEAD_ENEMY = 0;                    // 桀死小怪的数量
    public const int COUNT_DOWN = 1;                               // 倒计时

    /// <summary>
    /// 0 keeps the camera following the main character and 1 stops it.
    /// </summary>
    public const int SUB_FUNCTION_FOLLOW_PLAYER = 0;               // 镜头持续跟随主角
    public const int SUB_FUNCTION_UNFOLLOW_PLAYER = 1;             // 镜头不再跟随主角

    /// <summary>
    /// 0 applies to every spawn node and 1 to the current node only.
    /// </summary>
    public const int SUB_FUNCTION_ALL_WAVE = 0;                    // 全部刷怪节点
    public const int SUB_FUNCTION_LAST_WAVE = 1;                   // 仅本刷怪节点

    /// <summary>
    /// 0 makes enemies disappear and 1 makes them appear.
    /// </summary>
    public const int SUB_FUNCTION_DELETE = 0;                      // 企图消失
    public const int SUB_FUNCTION_ADD = 1;                      // 企图出现

    /// <summary>
    /// Scale baselines start at 1 rather than 0, so a 0 in this field matches neither.
    /// </summary>
    public const int SCALE_DISTRICT = 1;                          // 区缩放基准
    public const int SCALE_LEVEL = 2;                             // 关卡缩放基准
}
