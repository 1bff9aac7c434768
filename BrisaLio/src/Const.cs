/*
 * Gathers the game's shared constants and global run-time state in one class. It holds numeric
 * codes for player, enemy, task, item, UI and message kinds, and bit masks for key input, opening
 * conditions, costs and status effects. It also holds data-table names, colours, layers and many
 * mutable flags that any code can read and write by name. Static fields are set during type
 * initialization, including several text tables loaded through Z_Read_Txt, so the first read of
 * any static field triggers those loads. The few methods combine these values with outside
 * managers: limits add a VIP figure to a base value, SetEffectLevel applies stored preferences,
 * and the setters update a flag together with its UI.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every member is either const or static, so the class is used by name and no instance holds
/// state. A const is copied into calling code at compile time, so changing one needs the callers
/// rebuilt. A static field is read at run time, so any write to it is seen by every later reader.
/// </summary>
public class Const
{
	public const int ZERO = 0;
	// The endless-challenge level: the fight UI treats it with the mini-game levels, as 2090303 elsewhere.
	public const int WuJinTiaoZhan_ID = 2090303;
	// Professions (PLAYER_KIND_CK / _XSS / _WD / _MX).
	public enum PROFESSION { PF_CHIKUANG = 1, PF_XINGSHUSHI = 2, PF_WUDAO = 3, PF_MOXIA = 4 }
	// itemObject.type: 1 equipment.
	public enum item_type { EQUIP = 1 }
	// Hall update type for setUpdateHallUpInfo; nothing reads the type back: first value.
	public class HallUpdateType { public const int HUT_LEFT_DOWN_BOTTOM = 0; }
	public const int TYPE_GM = 1;//gm权限标志
	
	public const  bool isDebugLogin = false;
	
	/// <summary>
	/// The field starts true. setGameActorControl writes it and shows or hides the UI to match,
	/// while a direct assignment changes only the flag and leaves the UI as it was.
	/// </summary>
	public static bool GameActorControl = true;
	
	//----------------------------
	// 屏蔽特殊等级
	//--------------------------
	public const int LOW_EFFECT_TOWNHIDENPC_DIS = 2000;
	
	//------2014--------
	// 禁止充值
	public const bool isChongZhi = true;
	// 禁止套时装
	public const bool isTaoShiZhuang = true;
	
	// 任务bug修改调试
	public const bool Z_TASK_DEBUG = true;
	
	public static bool Touch_Control = false;
	public static string TouchTagStr = string.Empty;
	
	public const float NORMAL_WEIGHT = 100;
	//元宝兑换真气比例，元宝 * xuanshi_to_zhenqi = 真气
	public const float xuanshi_to_zhenqi = 2;
	//真气兑换铜币比例，铜币 = 真气 * xuanshi_to_tongbi
	public const float xuanshi_to_tongbi = 1f/350f;
	
	public const int tao_bullet_xishu = 3;//桃子动态子弹太小，所以这里给一个放大系数在配置文件里改吧
	
	//z单位乘以此系数等于真实游戏世界坐标
	public const int z_multi = 1;
	//y速度乘以此系数等于真实游戏世界坐标
	public const float y_speed_multi = 0.5f;
	
	/// <summary>
	/// The three-argument Unity Color constructor sets alpha to 1, so this is an opaque mid-grey
	/// with each channel at 0.5 on the 0 to 1 scale.
	/// </summary>
	public static UnityEngine.Color clothes_base_color = new UnityEngine.Color(0.5f,0.5f,0.5f);
	
	
	//副图情况
	public static bool UpdateHallUpInfo = false;
	public static int UpdateHallUpInfoType = 0;
	
	
	
	public static bool ShowFightMap = false;

	public static bool isUpdateMyName = false;
	public static bool isUpdateTouchPlayerName = false;
	public static bool isUpdateHallFuncBtnNum = false;
	
	public static int isStopAllAi = 0;
	
	//商城首页
	public static Z_Store_Manager.STORE_PAGE_STATE STORE_FIRST_PAGE = Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
	
	//宝箱状态
	public static int Cube_State_No_Open = 0;
	/// <summary>
	/// The box states are static fields, not const, so they cannot be used as case labels in a
	/// switch, and any code may reassign them. The values run 0, 1, 3, 4, and no box state is named
	/// for 2.
	/// </summary>
	public static int Cube_State_Can_Open = 1;
	public static int Cube_State_Openned = 3;
	public static int Cube_State_FirstCube = 4;
	
	public static bool isDebug = false;
	
	//当前接受的任务
	public static int Task_Current_Accept_ID = 0;
	
	//对话
	public static bool TALK_START = false;
	public static string TALK_TOTAL_TALK = string.Empty;
	public static int TALK_TYPE = 0;
	
	//文本配置
	public static System.Collections.ArrayList base_equip_tex_list = Z_Read_Txt.LoadBaseEquipList();
	/// <summary>
	/// Each Hashtable stores keys and values as object, so a reader casts what it takes out. The
	/// form of the keys is whatever the matching Z_Read_Txt loader puts in, and a missing key reads
	/// back as null rather than throwing.
	/// </summary>
	public static System.Collections.Hashtable ui_chars = Z_Read_Txt.LoadUICharsInfo();
	public static System.Collections.Hashtable wenhao_text = Z_Read_Txt.LoadWenHaoTextInfo();
	public static System.Collections.Hashtable jingjieziyuan_text = Z_Read_Txt.LoadJingjieziyuanTextInfo();
	public static System.Collections.Hashtable equipchars_text = Z_Read_Txt.LoadEquipCharsTextInfo();
	public static System.Collections.Hashtable channelchars_index_text = Z_Read_Txt.LoadChannelCharsInfo();
	public static System.Collections.Hashtable name_chars = Z_Read_Txt.LoadNameCharsInfo();
	public static System.Collections.Hashtable loading_prompt = Z_Read_Txt.LoadLoadingPromptInfo();
	public static System.Collections.Hashtable loading_progress_text = Z_Read_Txt.LoadLoadingProgressTextInfo();
	public static System.Collections.Hashtable loading_baseData_progress_text = Z_Read_Txt.LoadLoadingBaseDataProgressTextInfo();
	/// <summary>
	/// The music configuration is loaded in the same pass as the text tables above it, so it also
	/// exists before any code reads a static field of Const.
	/// </summary>
	public static System.Collections.Hashtable musicConfig = Z_Read_Txt.loadMusicConfig();
	public static System.Collections.Hashtable talkingdataChars = Z_Read_Txt.LoadTalkingdataCharsInfo();
	
	//行动用键码定义
	// 按键队列长度，该长度同时也是游戏可同时接受的最大帧按键数量
	public const int KEYQUEUE_LENGHT = 30;
	//主键盘掩码，用于清除没有用的按键状态
	public const int ALLKEY_MASK = 0x7FFFFFFF;
	
	//行动指令来自客户端,为发送给服务器使用
	public const int CONTROL_STATE_KEYUP = 0x00000001;
	/// <summary>
	/// Each control state is one bit. KEYUP is bit 0, KEYDOWN bit 1, LEFT bit 2, RIGHT bit 3 and A
	/// to D bits 4 to 7, so keys held together OR into one int: up plus A is 0x1 | 0x10 = 0x11.
	/// Every bit used here lies below bit 31, so masking with ALLKEY_MASK (0x7FFFFFFF) keeps all of
	/// them and clears only the sign bit.
	/// </summary>
	public const int CONTROL_STATE_KEYDOWN = 0x00000002;
	public const int CONTROL_STATE_KEYLEFT = 0x00000004;
	public const int CONTROL_STATE_KEYRIGHT = 0x00000008;
	/// <summary>
	/// CONTROL_STATE_DIRKEYMASK (0xF) covers exactly the four direction bits. A state ANDed with it
	/// loses A to D and all skill bits: 0x15 (up, left and A) becomes 0x5, which is up and left.
	/// </summary>
	public const int CONTROL_STATE_KEY_A = 0x00000010;
	public const int CONTROL_STATE_KEY_B = 0x00000020;
	public const int CONTROL_STATE_KEY_C = 0x00000040;
	public const int CONTROL_STATE_KEY_D = 0x00000080;
	/// <summary>
	/// The double-press flag takes bit 8, straight after the eight key bits. The skill inputs then
	/// continue without a gap from bit 9 (SKILL_A, 0x200) to bit 21 (SKILL_M, 0x200000), so the
	/// next free input bit is 0x400000.
	/// </summary>
	public const int CONTROL_STATE_DOUBLEKEY_PRESSED = 0x00000100;
	//技能输入
	public const int CONTROL_STATE_INPUT_SKILL_A = 0x00000200;
	public const int CONTROL_STATE_INPUT_SKILL_B = 0x00000400;
	public const int CONTROL_STATE_INPUT_SKILL_C = 0x00000800;
	public const int CONTROL_STATE_INPUT_SKILL_D = 0x00001000;
	public const int CONTROL_STATE_INPUT_SKILL_E = 0x00002000;
	public const int CONTROL_STATE_INPUT_SKILL_F = 0x00004000;
	public const int CONTROL_STATE_INPUT_SKILL_G = 0x00008000;
	public const int CONTROL_STATE_INPUT_SKILL_H = 0x00010000;
	public const int CONTROL_STATE_INPUT_SKILL_I = 0x00020000;
	public const int CONTROL_STATE_INPUT_SKILL_J = 0x00040000;
	public const int CONTROL_STATE_INPUT_SKILL_K = 0x00080000;
	public const int CONTROL_STATE_INPUT_SKILL_L = 0x00100000;
	public const int CONTROL_STATE_INPUT_SKILL_M = 0x00200000;
	//键盘掩码
	public const int CONTROL_STATE_DIRKEYMASK = 0xF;
	//在发送的按键队列中的包含元素个数
	public const int SENDKEY_COUNT = 4;
	//按键在数组SENDKEY[]中的索引位置
	public const int SENDKEY_UP = 0;		//上键
	/// <summary>
	/// The four direction indexes 0 to 3 equal SENDKEY_MOVECOUNT in number and follow the same up,
	/// down, left, right order as the control bits. A and B continue at indexes 4 and 5.
	/// </summary>
	public const int SENDKEY_DOWN = 1;		//下键
	public const int SENDKEY_LEFT = 2;		//左
	public const int SENDKEY_RIGHT = 3;		//右
	public const int SENDKEY_A = 4;			//A键
	public const int SENDKEY_B = 5;			//B键
	//方向键数量(不包括没有方向的状态)
	public const int SENDKEY_MOVECOUNT = 4;
	
	
	//任务
	//1.未接
	public const int TASK_STATE_UNACCEPT = 0;
	//2.已接，未完成
	public const int TASK_STATE_ACCEPT_UNCOMPLETE = 1;
	//3.已接，完成，未提交
	public const int TASK_STATE_ACCEPT_COMPLETE_UNSUBMIT = 2;
	//4.已接，完成，已提交
	public const int TASK_STATE_ACCEPT_COMPLETE_SUBMIT = 3;
	//5.已接，失败 
	public const int TASK_STATE_ACCEPT_FAIL = 4;
	//6.锁定 不可接受
	public const int TASK_STATE_LOCK = 5;
	
	//6.任务类型
	public const int TASK_TYPE_MAIN = 1;//主线任务
	/// <summary>
	/// Task types run from 1 to 6 with no type at 0, so a type value of 0 matches none of these.
	/// </summary>
	public const int TASK_TYPE_FEEDER = 2;//支线任务
	public const int TASK_TYPE_LINK = 3;//任务链
	public const int TASK_TYPE_ZHENHUN = 4;//阵魂任务
	public const int TASK_TYPE_WORLD = 5;//世界任务
	public const int TASK_TYPE_LIMIT = 6;//限时任务
	/// <summary>
	/// The reset hours are 24, 8 and 16. Hour 24 stands for midnight at the end of the day and does
	/// not fall within a 0 to 23 hour range.
	/// </summary>
	public const int Daily_Task_ResetTime1 = 24;
	public const int Daily_Task_ResetTime2 = 08;
	public const int Daily_Task_ResetTime3 = 16;
	public const int Daily_Point1 = 15;
	public const int Daily_Point2 = 25;
	public const int Daily_Point3 = 40;
	
	//7.NPC对话类型
	public const int TALK_TYPE_TALK = 0;//普通NPC对话
	/// <summary>
	/// The TALK_TYPE_ and NPC_TALK_TYPE_ sets both use the numbers 0 to 3. A value from one set
	/// compares equal to the same-numbered member of the other, so the name of the constant is the
	/// only guide to which set a value came from.
	/// </summary>
	public const int TALK_TYPE_ACCEPT_TASK = 1;//接任务对白
	public const int TALK_TYPE_COMPLETE_TASK = 2;//已完成提交任务状态
	public const int TALK_TYPE_UNCOMPLETE_TASK = 3;//任务未完成状态
	
	//NPC对话类型
	public const int NPC_TALK_TYPE_CHAT = 0;//普通NPC对话
	public const int NPC_TALK_TYPE_ACCEPT_TASK_CHAT = 1;//接任务对白
	public const int NPC_TALK_TYPE_ACCEPT_UNCOMPLETE_TASK_CHAT = 2;//已完成提交任务状态
	public const int NPC_TALK_TYPE_ACCEPT_COMPLETE_TASK_CHAT = 3;//任务未完成状态
	
	//状态机的状态-基本状态
	public const int PLAYER_STATE_STAND = 0;			//站立
	/// <summary>
	/// The basic player states run from 0 to 18 without gaps. Any new basic state added at 19 or
	/// above must stay clear of 76 and of the skill range that starts at 101.
	/// </summary>
	public const int PLAYER_STATE_WALK = 1;			//行走
	public const int PLAYER_STATE_WALK_TALK = 2;		//说话
	public const int PLAYER_STATE_TALK = 3;			//站立说话
	public const int PLAYER_STATE_RUN= 4;				//跑步
	public const int PLAYER_STATE_NORMALATTACK = 5;	//攻击
	public const int PLAYER_STATE_HIT = 6;				//被击打
	public const int PLAYER_STATE_DEAD = 7;			//死亡
	public const int PLAYER_STATE_DESTORY = 8;			//销毁
	public const int PLAYER_STATE_JUMP_UP  =9;		    //起跳
	public const int PLAYER_STATE_JUMP_DOWN= 10;		//跳落
	public const int PLAYER_STATE_JUMP_DownEnd1  =11;		    //跳落落地动画1
	public const int PLAYER_STATE_JUMP_DownEnd2  =12;		    //跳落落地动画2
	public const int PLAYER_STATE_JUMP_DownEnd3  =13;		    //跳落落地动画3
	public const int PLAYER_STATE_WALK_SHOP= 14;		//商城走路
	public const int PLAYER_STATE_JUMP_UP_HIT  =15;		    //起跳被攻击
	public const int PLAYER_STATE_JUMP_DOWN_HIT= 16;		//跳落被攻击
	public const int PLAYER_STATE_PICK_UP= 17;	//拾取
	public const int PLAYER_STATE_WALK_PORTAL= 18;		//走进传送门
	
	/// <summary>
	/// These five states use the same numbers, 76 to 80, as ENEMY_STATE_STUN through
	/// ENEMY_STATE_GETUP. A value in that range therefore names the same condition whether it came
	/// from a player or an enemy.
	/// </summary>
	public const int PLAYER_STATE_STUN = 76;		//眩晕
	public const int PLAYER_STATE_LYING = 77;		//倒地
	public const int PLAYER_STATE_GEDANG = 78;		//格挡
	public const int PLAYER_STATE_FANJI = 79;		//反击
	public const int PLAYER_STATE_GETUP = 80;		//起身
	
	//状态机的状态-技能状态
	public const int PLAYER_STATE_SKILL01 = 101;	//技能1
	/// <summary>
	/// A skill state is 100 plus the skill number: SKILL02 is 102 and SKILL20 is 120. A state value
	/// v from 101 to 120 therefore gives skill v − 100.
	/// </summary>
	public const int PLAYER_STATE_SKILL02 = 102;	//技能2
	public const int PLAYER_STATE_SKILL03 = 103;	//技能3
	public const int PLAYER_STATE_SKILL04 = 104;	//技能4
	public const int PLAYER_STATE_SKILL05 = 105;	//技能5
	public const int PLAYER_STATE_SKILL06 = 106;	//技能6
	public const int PLAYER_STATE_SKILL07 = 107;	//技能7
	public const int PLAYER_STATE_SKILL08 = 108;	//技能8
	public const int PLAYER_STATE_SKILL09 = 109;	//技能9
	public const int PLAYER_STATE_SKILL10 = 110;	//技能10
	public const int PLAYER_STATE_SKILL11 = 111;	//技能11
	public const int PLAYER_STATE_SKILL12 = 112;	//技能12
	public const int PLAYER_STATE_SKILL13 = 113;	//技能13
	public const int PLAYER_STATE_SKILL14 = 114;	//技能14
	public const int PLAYER_STATE_SKILL15 = 115;	//技能15
	public const int PLAYER_STATE_SKILL16 = 116;	//技能16
	public const int PLAYER_STATE_SKILL17 = 117;	//技能17
	public const int PLAYER_STATE_SKILL18 = 118;	//技能18
	public const int PLAYER_STATE_SKILL19 = 119;	//技能19
	public const int PLAYER_STATE_SKILL20 = 120;	//技能20
	
	/// <summary>
	/// The two NPC skill states follow the same rule as the player skill states, so 198 and 199 are
	/// skills 98 and 99. This leaves 121 to 197 free between the two blocks.
	/// </summary>
	public const int PLAYER_STATE_SKILL98 = 198;	//技能98（Npc对应的技能状态）
	public const int PLAYER_STATE_SKILL99 = 199;	//技能99（Npc对应的技能状态）
	
	/// <summary>
	/// These three are plain numbers from 0 to 2, not bits. They are separate from the long
	/// SPECIAL_STATE_ flags further down, even where the names match:
	/// PLAYER_SPECIAL_STATE_ZHUANQUAN is 1, while SPECIAL_STATE_ZHUANQUAN is 0x10000.
	/// </summary>
	public const int PLAYER_SPECIAL_STATE_NONE = 0;			//无特殊状态
	public const int PLAYER_SPECIAL_STATE_ZHUANQUAN  =1;
	public const int PLAYER_SPECIAL_STATE_XSS_WALK02  =2;
	
	/// <summary>
	/// These are bit flags, not state numbers. They share values with PLAYER_STATE_WALK (1),
	/// PLAYER_STATE_WALK_TALK (2) and others, so they only make sense in their own mask word. The
	/// four movement bits match CONTROL_STATE_KEYUP through KEYRIGHT bit for bit, and the two
	/// facing bits follow at 0x10 and 0x20.
	/// </summary>
	public const int PLAYER_STATE_WALK_UP = 0x00000001;
	public const int PLAYER_STATE_WALK_DOWN = 0x00000002;
	public const int PLAYER_STATE_WALK_LEFT = 0x00000004;
	public const int PLAYER_STATE_WALK_RIGHT = 0x00000008;
	public const int PLAYER_STATE_WALK_FACE_LEFT = 0x00000010;
	public const int PLAYER_STATE_WALK_FACE_RIGHT = 0x00000020;
	
	
	//战斗值计算类型
	public const int PLAYER_BATTLE_VALUE_TYPE_BASIC = 0;		//基础
	public const int PLAYER_BATTLE_VALUE_TYPE_FIGHT = 1;		//普通战斗
	public const int PLAYER_BATTLE_VALUE_TYPE_FIGHT_INIT = 2;	//初始化战斗
	
	
	//场景状态
	public const int SCENE_STATE_NONE = 0;						//场景空状态
	
	//Player事件类型
	public const int PLAYER_EVENT_CONTACT_NPC = 1;						//靠近NPC
	
	//场景类型
	public const int SCENE_TYPE_TOWN1 = 0;						//城镇1
	
	public const int SCENE_NPC_INIT = 1;						//场景内NPC，初始化为显示
	
	//物品类型
	public const int GOODS_TYPE_ALL = -1;						//-1表示显示全部类型物品
	/// <summary>
	/// Goods types run 1 to 11, then jump to 23 for unlocking. The value −1 sits outside every real
	/// type, so a filter set to it can stand for "all" without clashing with a real type.
	/// </summary>
	public const int GOODS_TYPE_EQUIP = 1;						//装备类
	public const int GOODS_TYPE_ITEM = 2;						//材料
	public const int GOODS_TYPE_SOUL = 3;						//魂魄类
	public const int GOODS_TYPE_QUEST = 4;						//任务类
	public const int GOODS_TYPE_PROPS = 5;						//其他道具
	public const int GOODS_TYPE_NULL = 6;						//空
	public const int GOODS_TYPE_EXP = 7;						//经验
	public const int GOODS_TYPE_GOLD = 8;						//金币
	public const int GOODS_TYPE_BONDS = 9;						//绑定钻强
	public const int GOODS_TYPE_DIAMOND = 10;					//非绑定钻石
	public const int GOODS_TYPE_TOTALCHARGERMB = 11;
	public const int GOODS_TYPE_UNLOCK = 23;					//物品解锁
	
	//背包 
	public const int PACKAGE_EMPTY = 0;					//空
	/// <summary>
	/// The sign of a slot value separates the three cases: −1 locked, 0 empty and 1 occupied. A
	/// test such as value &gt; 0 finds occupied slots only.
	/// </summary>
	public const int PACKAGE_LOCKED = -1;					//锁住
	public const int PACKAGE_HASITEM = 1;					//占用
	
	
	/// <summary>
	/// The Pack_ numbering differs from GOODS_TYPE_: souls are Pack_SOUL 4 but GOODS_TYPE_SOUL 3,
	/// and GOODS_TYPE 4 is the quest type. Converting between the two needs an explicit mapping
	/// rather than reusing the number. Pack_ALL is 0 here, while the "all" goods type is −1.
	/// </summary>
	public const int Pack_ALL = 0;					//all 物品
	public const int Pack_EQUIP = 1;					//装备
	public const int Pack_ITEM= 2;					//物品
	public const int Pack_PROP = 3;					//道具
	public const int Pack_SOUL = 4;					//魂契
	
	public const string Status_Transparent = "Transparent";
	public const string Status_Hui = "Hui";
	public const string Status_Suo = "box_suo";
	
	public const string Atlas_equip = "Atlas_equipment_1";
	public const string Atlas_item = "Atlas_items_1";
	public const string Atlas_soul = "Atlas_soul_1";
	
	
	//城镇世界事件
	public static int World_Event_State = 0;	//0表示什么都没有
	public const int WORLD_EVENT_TASK1 = 1;
	public const int WORLD_EVENT_TASK2 = 2;
	public const int WORLD_EVENT_TASK3 = 3;
	public const int WORLD_EVENT_TASK4 = 4;
	public const int WORLD_EVENT_TASK5 = 5;
	public const int WORLD_EVENT_TASK6 = 6;
	public const int WORLD_EVENT_TASK7 = 7;
	public const int WORLD_EVENT_TASK8 = 8;
	public const int WORLD_EVENT_TASK9 = 9;
	public const int WORLD_EVENT_TASK10 = 10;
	public const int WORLD_EVENT_TASK11 = 11;
	public const int WORLD_EVENT_TASK12 = 12;
	public const int WORLD_EVENT_TASK13 = 13;
	public const int WORLD_EVENT_TASK14 = 14;
	public const int WORLD_EVENT_TASK15 = 15;
	public const int WORLD_EVENT_TASK16 = 16;
	/// <summary>
	/// The event numbers jump from 16 straight to 20, and no constant names 17, 18 or 19.
	/// </summary>
	public const int WORLD_EVENT_TASK20 = 20;
	
	public static bool HALL_LEFT_RW_UPDATE = false;
	
	//玩家经脉大厅开启状态了解
	public static bool PLAYER_JINGJIE_EFFECT_UPDATE = true;
	public static bool PLAYER_JINGJIE_UI_EFFECT_UPDATE = true;
	public static bool PLAYER_PULSE_EFFECT_UPDATE = true;
	
	//玩家默认职业
	public static int PLAYER_KIND = 1;
	
	//轮电是否开启
	public static bool IS_OPEN_PULSE = true;
	
	//冲穴
	public static int Random_ChongXue = -1;
	public static int Random_ChongXue_Critically_probability = -1;
	public static bool JINGMAI_Use_Item = false;
	public static long JINGMAI_TotalTime = 0L;
	
	//摇杆
	public static float JoyStick_x = 0f;
	public static float JoyStick_y = 0f;
	public static bool isShowMoveJoyStick = false;
	public static float TouchJoyStick_x = 0f;
	public static float TouchJoyStick_y = 0f;
	/// <summary>
	/// The touch stick's dead zone of 0.4 is twice the normal stick's 0.2. The two sticks keep
	/// separate axis fields and separate counters, so one can be tuned without touching the other.
	/// </summary>
	public static float Touch_JoyStick_DeadZone = 0.4f;
	public static float Count_Touch_Stick = 0f;
	public static float Normal_JoyStick_x = 0f;
	public static float Normal_JoyStick_y = 0f;
	public static float Normal_JoyStick_DeadZone = 0.2f;
	public static float Count_Normal_Stick = 0f;
	
	//战斗中的角色
	public static System.Collections.ArrayList Fight_Actors = new System.Collections.ArrayList();
	
	
	//进行中循环次数
	public const int jinxing_qianghua = 1;
	/// <summary>
	/// The in-progress loop codes run from 1 to 21 with no gaps, one per activity, so the highest
	/// code is also the number of activities.
	/// </summary>
	public const int jinxing_wangchengzhengba = 2;
	public const int jinxing_zhenwujingji = 3;
	public const int jinxing_shihun = 4;
	public const int jinxing_chongxue = 5;
	public const int jinxing_cuihuo_aoyi = 6;
	public const int jinxing_cuihuo_zhutie = 7;
	public const int jinxing_yunlingkuangdong = 8;
	public const int jinxing_longxuetanbao = 9;
	public const int jinxing_shenmu = 10;
	public const int jinxing_shenmofusu = 11;
	public const int jinxing_shangguxuanjie = 12;
	public const int jinxing_kaiqipingjiabaoxiang = 13;
	public const int jinxing_saodang = 14;
	public const int jinxing_guyongtongguan = 15;
	public const int jinxing_tongbixuyuan = 16;
	public const int jinxing_xuanshixuyuan = 17;
	public const int jinxing_tilian = 18;
	public const int jinxing_duihuan = 19;
	public const int jinxing_aoyi = 20;
	public const int jinxing_shenqi = 21;
	
	//淬魂部分
	public const int HUN_BUTTON_IN_1 = 1;
	/// <summary>
	/// The inner buttons use 1 to 6 and the outer buttons start at 100, so a value of 100 or more
	/// marks an outer button. Outer button n is 99 + n: OUT_3 is 102 and OUT_12 is 111.
	/// </summary>
	public const int HUN_BUTTON_IN_2 = 2;
	public const int HUN_BUTTON_IN_3 = 3;
	public const int HUN_BUTTON_IN_4 = 4;
	public const int HUN_BUTTON_IN_5 = 5;
	public const int HUN_BUTTON_IN_6 = 6;
	public const int HUN_BUTTON_OUT_1 = 100;
	public const int HUN_BUTTON_OUT_2 = 101;
	public const int HUN_BUTTON_OUT_3 = 102;
	public const int HUN_BUTTON_OUT_4 = 103;
	public const int HUN_BUTTON_OUT_5 = 104;
	public const int HUN_BUTTON_OUT_6 = 105;
	public const int HUN_BUTTON_OUT_7 = 106;
	public const int HUN_BUTTON_OUT_8 = 107;
	public const int HUN_BUTTON_OUT_9 = 108;	//无该属性
	public const int HUN_BUTTON_OUT_10 = 109;	//无该属性
	public const int HUN_BUTTON_OUT_11 = 110;	//无该属性
	public const int HUN_BUTTON_OUT_12 = 111;	//无该属性
	
	
	//玩家职业 现在用来决定UI导入
	public const int PLAYER_KIND_NONE = 0;
	/// <summary>
	/// These kinds carry the same numbers as the PROFESSION enum at the top (CK 1, XSS 2, WD 3, MX
	/// 4), so an (int) cast of a PROFESSION value yields the matching PLAYER_KIND_ constant. NONE
	/// at 0 has no enum member.
	/// </summary>
	public const int PLAYER_KIND_CK = 1;
	public const int PLAYER_KIND_XSS = 2;
	public const int PLAYER_KIND_WD = 3;
	public const int PLAYER_KIND_MX = 4;
	
	//角色类别
	public const int ACTOR_KIND_BULLET = 9;
	/// <summary>
	/// Actor kinds 9 and 10 sit well above the player kinds 0 to 4, so the two kinds of value
	/// cannot be confused by number.
	/// </summary>
	public const int ACTOR_KIND_ENEMY = 10;
	
	
	//动画关键字
	// Animator 基本状态层(策划维护)
	public const int Base_Layer_Index = 0;
	// 待机（没有这个状态）
	public const string animator_stand01 = "stand01"; //待机动作 01
	/// <summary>
	/// The idle and movement names are plain state names with no group prefix. Unlike the hit,
	/// attack and skill names further down, they contain no dot.
	/// </summary>
	public const string animator_stand02 = "stand02"; //待机动作 02
	public const string animator_LiangxiangBreath = "LiangxiangBreath"; //坐姿调息
	public const string animator_dazuo = "Dazuo"; //打坐
	public const string animator_tiaoxin = "tiaoxin"; //调息
	// 行走
	public const string animator_walk01 = "walk01"; //行走动作 01
	public const string animator_stand_to_walk = "stand_to_walk"; //待机到行走
	public const string animator_walk02 = "walk02"; //行走动作 02
	public const string animator_walkback = "walkback"; //向后走
	// 被击打
	public const string animator_stun = "stun"; //眩晕
	// 死亡
	public const string animator_dead = "dead"; //死亡动作
	// 空中连击
	public const string animator_AerialUp = "AerialUp"; //起跳
	public const string animator_AerialUpHit = "AerialUpHit"; //起跳硬直
	public const string animator_AerialDown = "AerialDown"; //跳落
	public const string animator_AerialDownHit = "AerialDownHit"; //跳落硬直
	public const string animator_AerialDown02 = "AerialDown02"; //空中硬直后
	public const string animator_beDown = "beDown"; //倒地
	public const string animator_GetUp = "GetUp"; //起身
	public const string animator_Lying = "Lying"; //卧倒
	public const string animator_LyingHit = "LyingHit"; //卧倒硬直
	public const string animator_gedang = "gedang"; //格挡
	public const string animator_fanji = "fanji"; //反击
	public const string animator_zhuanquan = "zhuanquan"; //原地打转
	// 被击硬直
	public const string animator_hit01 = "hit.hit01";
	/// <summary>
	/// The hit, attack and skill names have the form group.state, with the part before the dot
	/// naming the group (hit, AttackStates or SkillStates). Those group names are part of each
	/// string, so renaming a group means changing every string in it.
	/// </summary>
	public const string animator_hit02 = "hit.hit02";
	public const string animator_hit03 = "hit.hit03";
	public const string animator_hit04 = "hit.hit04";
	// 普通攻击系列1
	public const string animator_attack01 = "AttackStates.attack01";
	/// <summary>
	/// The attack names run attack01 to attack10 with two-digit numbers. Attack n is
	/// "AttackStates.attack" followed by n padded to two digits, so attack 7 is
	/// "AttackStates.attack07".
	/// </summary>
	public const string animator_attack02 = "AttackStates.attack02";
	public const string animator_attack03 = "AttackStates.attack03";
	public const string animator_attack04 = "AttackStates.attack04";
	public const string animator_attack05 = "AttackStates.attack05";
	public const string animator_attack06 = "AttackStates.attack06";
	public const string animator_attack07 = "AttackStates.attack07";
	public const string animator_attack08 = "AttackStates.attack08";
	public const string animator_attack09 = "AttackStates.attack09";
	public const string animator_attack10 = "AttackStates.attack10";
	// 技能系列1（策划维护）
	public const string animator_skill01 = "SkillStates.skill01"; //第1招
	/// <summary>
	/// Skill names use the same two-digit pattern from 01 to 12. These are separate from the
	/// PLAYER_STATE_SKILL numbers, which go up to 20.
	/// </summary>
	public const string animator_skill02 = "SkillStates.skill02"; //第2招
	public const string animator_skill03 = "SkillStates.skill03"; //第3招
	public const string animator_skill04 = "SkillStates.skill04"; //第4招
	public const string animator_skill05 = "SkillStates.skill05"; //第5招
	public const string animator_skill06 = "SkillStates.skill06"; //第6招
	public const string animator_skill07 = "SkillStates.skill07"; //第7招
	public const string animator_skill08 = "SkillStates.skill08"; //第8招
	public const string animator_skill09 = "SkillStates.skill09"; //第9招
	public const string animator_skill10 = "SkillStates.skill10"; //第10招
	public const string animator_skill11 = "SkillStates.skill11"; //第11招
	public const string animator_skill12 = "SkillStates.skill12"; //第12招
	/// <summary>
	/// The sitting, standing, entrance and victory names are plain state names again, with no group
	/// prefix.
	/// </summary>
	public const string animator_zuo = "zuo"; //坐下
	public const string animator_qi = "qi"; //起立
	public const string animator_chuchang = "chuchang"; //出场
	public const string animator_shengli01 = "shengli01"; //胜利动作01
	public const string animator_shengli02 = "shengli02"; //胜利动作02
	
	#region 聊天相关
	//聊天类型
	public const int Chat_All = 0;
	/// <summary>
	/// The chat types run from 0 to 8 with no gaps, and 0 stands for all channels.
	/// </summary>
	public const int Chat_System_Message = 1;
	public const int Chat_System_Notice = 2;
	public const int Chat_Comm = 3;
	public const int Chat_Private = 4;
	public const int Chat_Team = 5;
	public const int Chat_Arena = 6;
	public const int Chat_Arena_System_Message = 7;
	public const int Chat_GongHui = 8;
	//超链接类型
	public const int Hyperlink_User = 1;
	/// <summary>
	/// The hyperlink kinds start at 1, so 0 matches neither a user link nor an item link.
	/// </summary>
	public const int Hyperlink_Item = 2;
	#endregion
	
	#region 好友相关
	//好友分组
	public const int Friend_Friend = 1;
	/// <summary>
	/// The friend groups are numbered 1 to 6 with no gaps.
	/// </summary>
	public const int Friend_Temp = 2;
	public const int Friend_Enemy = 3;
	public const int Friend_Sign = 4;
	public const int Friend_Mail = 5;
	public const int Friend_Tuijian = 6;
	
	#endregion	
	
	#region 动态跳起
	// 空中连击Action
    public const int FORCE_JUMP_STATE_Start = 1; //开始
    /// <summary>
    /// The jump phases are numbered in the order they were listed, not in the order they happen.
    /// FlyStart2 is 9, after the landing states 6 to 8, so a test such as phase &lt;
    /// FORCE_JUMP_STATE_Down does not mean "before the descent" for FlyStart2.
    /// </summary>
    public const int FORCE_JUMP_STATE_FlyStart1 = 2; //飞行开始
    public const int FORCE_JUMP_STATE_Up = 3; //上升
    public const int FORCE_JUMP_STATE_V0 = 4; //峰顶
    public const int FORCE_JUMP_STATE_Down = 5; //下降
    public const int FORCE_JUMP_STATE_DownEnd1 = 6; //落地瞬间1
    public const int FORCE_JUMP_STATE_DownEnd2 = 7; //落地瞬间2
    public const int FORCE_JUMP_STATE_DownEnd3 = 8; //落地瞬间3
    public const int FORCE_JUMP_STATE_FlyStart2 = 9; //飞行开始
	
	public static bool isGuajiThisLevel = false;
	#endregion
	
	#region 子弹状态
	// 子弹状态枚举
    public const int BULLET_STATE_ALIVE = 1; //存活
    /// <summary>
    /// Live and dead bullets are 1 and 20, which leaves 2 to 19 unnamed.
    /// </summary>
    public const int BULLET_STATE_DEAD = 20; //死亡
	#endregion
    
    #region 特殊状态
    // 状态部分
    public const long SPECIAL_STATE_LIUXUE = 0x0000000000000001;	//流血
    /// <summary>
    /// Each SPECIAL_STATE_ value in this first group is a single bit of a long, running from bit 0
    /// up to bit 30 (ADDALLBASE). States therefore stack by OR and are tested by AND: bleeding plus
    /// poison is 0x1 | 0x2 = 0x3, and (mask &amp; SPECIAL_STATE_ZHONGDU) != 0 detects the poison.
    /// </summary>
    public const long SPECIAL_STATE_ZHONGDU = 0x0000000000000002;	//中毒
    public const long SPECIAL_STATE_DIANRAN = 0x0000000000000004;	//点燃
    public const long SPECIAL_STATE_HUIXUE = 0x0000000000000008;	//回血
    public const long SPECIAL_STATE_HUILAN = 0x0000000000000010;	//回蓝
    public const long SPECIAL_STATE_ADDHIT = 0x0000000000000020;	//加命中
    public const long SPECIAL_STATE_ADDCRIT = 0x0000000000000040;	//加暴击
    public const long SPECIAL_STATE_ADDFLEE = 0x0000000000000080;	//加闪避
    public const long SPECIAL_STATE_ADDATK = 0x0000000000000100;	//加攻击
    public const long SPECIAL_STATE_ADDDEF = 0x0000000000000200;	//加物防
    public const long SPECIAL_STATE_ADDMDEF = 0x0000000000000400;	//加魔防
    public const long SPECIAL_STATE_ADDSPEED2 = 0x0000000000000800;	//加速
    public const long SPECIAL_STATE_ADDSPEED1 = 0x0000000000001000;	//加速
    public const long SPECIAL_STATE_ADDSPA2 = 0x0000000000002000;	//加攻速
    public const long SPECIAL_STATE_ADDSPEED3 = 0x0000000000004000;	//加速（BUFF）
    
    /// <summary>
    /// The debuff-style states continue at bit 15 (0x8000), straight after the last buff at bit 14,
    /// and run on to bit 29 (NOANI) without a gap.
    /// </summary>
    public const long SPECIAL_STATE_CUTHIT = 0x0000000000008000;	//降命中
    public const long SPECIAL_STATE_ZUZHOU = 0x0000000000010000;	//诅咒
    public const long SPECIAL_STATE_CUTSPEED3 = 0x0000000000020000;	//降速（BUFF）
    public const long SPECIAL_STATE_CUTSPEED2 = 0x0000000000040000;	//降速
    public const long SPECIAL_STATE_CUTSPEED1 = 0x0000000000080000;	//降速
    public const long SPECIAL_STATE_NOSKILL = 0x0000000000100000;	//沉默
    public const long SPECIAL_STATE_NONORMAL = 0x0000000000200000;	//致盲
    public const long SPECIAL_STATE_NOMOVE = 0x0000000000400000;	//定身
    public const long SPECIAL_STATE_NOMOVENORMAL = 0x0000000000800000;	//禁锢
    public const long SPECIAL_STATE_CHANGEMOVE = 0x0000000001000000;	//逆转
    public const long SPECIAL_STATE_HURTHEAVY = 0x0000000002000000;	//重伤
    public const long SPECIAL_STATE_BLACKSCREEN = 0x0000000004000000;	//暗幕
    public const long SPECIAL_STATE_SUPER = 0x0000000008000000;	//霸体
    public const long SPECIAL_STATE_8TI = 0x0000000010000000;	//8体技能被击符（BUFF）
    public const long SPECIAL_STATE_NOANI = 0x0000000020000000;	//此状态下动画不会受到任何影响
    //COUNT72自由生成属性START-------------------------------
	public const long SPECIAL_STATE_ADDALLBASE = 0x0000000040000000;//同时增加四基础值
	/// <summary>
	/// The literal is negated, so this constant is the negative long -2147483648 and not a positive
	/// single bit.
	/// </summary>
	public const long SPECIAL_STATE_ADDSTR = -0x0000000080000000;//加力量
	/// <summary>
	/// From here the values start again at bit 0 and repeat the bits of the states above. These
	/// flags must be held in a separate mask word and never combined with the first group.
	/// </summary>
	public const long SPECIAL_STATE_ADDINTT = 0x0000000000000001;//加智力
	public const long SPECIAL_STATE_ADDMIND = 0x0000000000000002;//加精神
	public const long SPECIAL_STATE_ADDVIT = 0x0000000000000004;//加体力
	public const long SPECIAL_STATE_ADDCRT1 = 0x0000000000000008;//加暴击伤害
	public const long SPECIAL_STATE_ADDHPADD = 0x0000000000000010;//加生命值
	public const long SPECIAL_STATE_ADDTUREDAMAGE = 0x0000000000000020;//加最后附加伤害
	public const long SPECIAL_STATE_ADDWSDEF = 0x0000000000000040;//加武器防御
	public const long SPECIAL_STATE_ADDTUREDEF = 0x0000000000000080;//加最后附加防御
	//COUNT72自由生成属性END---------------------------------
	//COUNT73被动技能属性START-------------------------------
	public const long SPECIAL_STATE_GEDANG = 0x0000000000000100;//格挡		
	public const long SPECIAL_STATE_XIXUE = 0x0000000000000200;//吸血
	public const long SPECIAL_STATE_FANTAN = 0x0000000000000400;//反弹
	public const long SPECIAL_STATE_JYDK = 0x0000000000000800;//近远程抵抗（加近远程免伤）
	public const long SPECIAL_STATE_DSDK = 0x0000000000001000;//单双击抵抗（加单双击免伤）
	public const long SPECIAL_STATE_FMDK = 0x0000000000002000;//魔法物免（加魔法免伤7物理免伤）
	public const long SPECIAL_STATE_BJDK = 0x0000000000004000;//暴击抵抗（加暴击率免伤）
	
	//COUNT73被动技能属性END---------------------------------
	//COUNT73其他技能效果START-------------------------------
	public const long SPECIAL_STATE_BIANSHEN = 0x0000000000008000;//变身
	public const long SPECIAL_STATE_ZHUANQUAN = 0x0000000000010000;//转圈
	public const long SPECIAL_STATE_ADDDEFDAMAGE = 0x0000000000020000;//增加防御力伤害 
	
	/// <summary>
	/// The last three states take bits 18 to 20 of the second word. The next free bit there is
	/// 0x200000 (bit 21).
	/// </summary>
	public const long SPECIAL_STATE_LITTLE8TI = 0x0000000000040000; //有此状态表示你处于小怪8体状态
    public const long SPECIAL_STATE_MOVE8TI = 0x0000000000080000;	//动8体状态 
    public const long SPECIAL_STATE_8TIWITHHURTANIM = 0x0000000000100000; //有这个状态表明8体技能会将目标硬直播放一次
	
	//划分枚举类型
	public const int DIRECTION_LEFT = 1; //朝左
    /// <summary>
    /// Right is 0 and left is 1, so a direction can act as a 0/1 flag.
    /// </summary>
    public const int DIRECTION_RIGHT = 0; //朝右
	//Enemy状态
	public const int ENEMY_STATE_STAND1 = 0;			//等待1
	/// <summary>
	/// The enemy states leave gaps between groups. For example, 5 is skipped before the walking
	/// states at 6 to 9, and 10, 11, 14 and 15 are skipped before stopping and turning, so a
	/// group's first value cannot be worked out from the previous group. The death states are 57 to
	/// 60 and the appearance states 63 to 65.
	/// </summary>
	public const int ENEMY_STATE_STAND2 = 1;			//等待2
	public const int ENEMY_STATE_STAND3 = 2;			//等待3
	public const int ENEMY_STATE_STAND4 = 3;			//等待4
	public const int ENEMY_STATE_STAND5 = 4;			//等待5
	public const int ENEMY_STATE_WALK02 = 6;			//行走1
	public const int ENEMY_STATE_WALK = 7;			//行走2
	public const int ENEMY_STATE_BACK = 8;			//后退
	public const int ENEMY_STATE_RUN = 9;			//奔跑
	public const int ENEMY_STATE_WALKCEASE = 12;		//行走停止
	public const int ENEMY_STATE_RUNCEASE = 13;		//奔跑停止
	public const int ENEMY_STATE_TURNROUND = 16;		//转身
	public const int ENEMY_STATE_AERIALUP = 19;		//迎击起跳
	public const int ENEMY_STATE_AERIAL = 20;		//迎击中
	public const int ENEMY_STATE_AERIALDOWN = 21;	//迎击落下
	public const int ENEMY_STATE_BEDOWN = 22;		//倒下
	public const int ENEMY_STATE_HIT1 = 24;			//被击1	
	public const int ENEMY_STATE_HIT2 = 25;			//被击2
	public const int ENEMY_STATE_HIT3 = 26;			//被击3
	public const int ENEMY_STATE_HIT4 = 27;			//被击4
	public const int ENEMY_STATE_HIT5 = 28;			//被击5
	public const int ENEMY_STATE_HITBACK = 31;		//击退
	public const int ENEMY_STATE_AERIALHIT = 32;		//空中被击
	public const int ENEMY_STATE_AERIALUPHIT = 33;	//飞行中被击
	public const int ENEMY_STATE_AERIALDOWNHIT = 34;	//落下中被被击
	public const int ENEMY_STATE_LYINGHIT = 35;		//倒地被击
	public const int ENEMY_STATE_HITFLY = 38;		//飞行
	public const int ENEMY_STATE_AERIALHITFLY = 39;	//空中击飞
	public const int ENEMY_STATE_LYINGHITFLY = 40;	//倒地后飞行
	public const int ENEMY_STATE_GETUP1 = 43;		//起身1
	public const int ENEMY_STATE_GETUP2 = 44;		//起身2
	public const int ENEMY_STATE_DROPGROUND1 = 47;	//着地1
	public const int ENEMY_STATE_DROPGROUND2 = 48;	//着地2
	public const int ENEMY_STATE_DROPGROUND3 = 49;	//着地3
	public const int ENEMY_STATE_BEDOWN1 = 52;		//下倒1
	public const int ENEMY_STATE_BEDOWN2 = 53;		//下倒2
	public const int ENEMY_STATE_BEDOWN3 = 54;		//下倒3
	public const int ENEMY_STATE_DEAD1 = 57;			//死亡1
	public const int ENEMY_STATE_DEAD2 = 58;			//死亡2
	public const int ENEMY_STATE_DEAD3 = 59;			//死亡3
	public const int ENEMY_STATE_DEAD4 = 60;			//死亡4
	public const int ENEMY_STATE_APPEARANCE1 = 63;	//出现1
	public const int ENEMY_STATE_APPEARANCE2 = 64;	//出现2
	public const int ENEMY_STATE_APPEARANCE3 = 65;	//出现3
	public const int ENEMY_STATE_PROVOKE1 = 68;		//挑衅1
	public const int ENEMY_STATE_PROVOKE2 = 69;		//挑衅2
	public const int ENEMY_STATE_SHOWWEAKNESS1 = 72;	//示弱1
	public const int ENEMY_STATE_SHOWWEAKNESS2 = 73;	//示弱2
	/// <summary>
	/// These five use the same 76 to 80 as PLAYER_STATE_STUN through PLAYER_STATE_GETUP, so the
	/// shared states keep one numbering for players and enemies.
	/// </summary>
	public const int ENEMY_STATE_STUN = 76;			//眩晕
	public const int ENEMY_STATE_LYING = 77;			//倒地
	public const int ENEMY_STATE_GEDANG = 78;		//格挡
	public const int ENEMY_STATE_FANJI = 79;			//反击
	public const int ENEMY_STATE_GETUP = 80;			//起身	
	
	//攻击系列一
	public const int ENEMY_STATE_ATTACK_1_1 = 100;
	/// <summary>
	/// Attack step n of series 1 is 99 + n: ATTACK_1_2 is 101 and ATTACK_1_10 is 109. The series
	/// starts at 100, above every enemy state listed before it.
	/// </summary>
	public const int ENEMY_STATE_ATTACK_1_2 = 101;
	public const int ENEMY_STATE_ATTACK_1_3 = 102;
	public const int ENEMY_STATE_ATTACK_1_4 = 103;
	public const int ENEMY_STATE_ATTACK_1_5 = 104;
	public const int ENEMY_STATE_ATTACK_1_6 = 105;
	public const int ENEMY_STATE_ATTACK_1_7 = 106;
	public const int ENEMY_STATE_ATTACK_1_8 = 107;
	public const int ENEMY_STATE_ATTACK_1_9 = 108;
	public const int ENEMY_STATE_ATTACK_1_10 = 109;
	
	public const int FIGHT_TYPE_PVE = 1;
	/// <summary>
	/// The four fight types run 1 to 4, so 0 is not a fight type.
	/// </summary>
	public const int FIGHT_TYPE_PVP = 2;
	public const int FIGHT_TYPE_TPVE = 3;
	public const int FIGHT_TYPE_TPVTP = 4;
	
	/// <summary>
	/// FIGHT_TYPE is a static field initialised from a const, so it starts as PVE (1) and can be
	/// changed at run time. Reading it always gives the last value written.
	/// </summary>
	public static int FIGHT_TYPE = FIGHT_TYPE_PVE; //默认是PVE
	
	/// <summary>
	/// This value is static, not const, so other code can change it at run time.
	/// </summary>
	public static float BASE_HP = 500f; //基础血量为一半
	
	#endregion
	
	#region 等待时间
	// 等待的时间
	public const float Waite_Max_Time = 35f;
	#endregion
	
	#region 默认路径
	
	/// <summary>
	/// The path is built once, when the class is first used, from Unity's persistent data path.
	/// </summary>
	public static string FILE_PATH = UnityEngine.Application.persistentDataPath + "/dnf/data/";
	
	#endregion
	
	#region PK
	/// <summary>
	/// PK_TOTAL_TIME is static, not const, so 180 is only its starting value. PK_TIME starts at 0,
	/// and PK_TIME_PAUSE sits beside these two as a separate flag.
	/// </summary>
	public static bool LastLevelIsFight = false;
	public static float PK_TOTAL_TIME = 180f;
	public static float PK_TIME = 0f;
	public static bool PK_TIME_PAUSE = false;
	#endregion
	
	#region 奥义颜色
	/// <summary>
	/// Color32 channels run from 0 to 255. The plain aoyi colour is opaque white, and the activated
	/// colour is opaque yellow, with blue set to 0.
	/// </summary>
	public static UnityEngine.Color32 equip_aoyi_color = new UnityEngine.Color32(255,255,255,255);
	public static UnityEngine.Color32 equip_aoyi_jihuo_color = new UnityEngine.Color32(255,255,0,255);
	#endregion
	
	#region 数据表格名
	/// <summary>
	/// Each file name is the table name of the same entry with ".txt" added. For example,
	/// actor_info is "actor_info.txt" and actor_info_table is "actor_info". There are 61 entries in
	/// each list. The mixed case, as in Job_info and Map_level, is part of each name.
	/// </summary>
	public const string actor_info = "actor_info.txt";
	public const string actorlv = "actorlv.txt";
	public const string AI_actorTeam = "AI_actorTeam.txt";
	public const string channel = "channel.txt";
	public const string channel_energy = "channel_energy.txt";
	public const string channelHalo = "channelHalo.txt";
	public const string decompose = "decompose.txt";
	public const string districtbaseinfo = "districtbaseinfo.txt";
	public const string districtinfo = "districtinfo.txt";
	public const string districttimeinfo = "districttimeinfo.txt";
	public const string districtTimeSetting = "districtTimeSetting.txt";
	public const string enemyAI_behaviour = "enemyAI_behaviour.txt";
	public const string enemyAI_model = "enemyAI_model.txt";
	public const string enemyAI_state = "enemyAI_state.txt";
	public const string equipment = "equipment.txt";
	public const string goal = "goal.txt";
	public const string hunchengzhang = "hunchengzhang.txt";
	public const string hunjinhua = "hunjinhua.txt";
	public const string hunshuxing = "hunshuxing.txt";
	public const string hunxiangsheng = "hunxiangsheng.txt";
	public const string improved_properties = "improved_properties.txt";
	public const string item = "item.txt";
	public const string jingjielv = "jingjielv.txt";
	public const string jingyuanexp = "jingyuanexp.txt";
	public const string jingyuanshengcheng = "jingyuanshengcheng.txt";
	public const string Job_info = "Job_info.txt";
	public const string Job_production = "Job_production.txt";
	public const string Job_skill = "Job_skill.txt";
	public const string level_incident = "level_incident.txt";
	public const string level_information = "level_information.txt";
	public const string level_monster = "level_monster.txt";
	public const string level_score = "level_score.txt";
	public const string level_status = "level_status.txt";
	public const string leveldistrictinfo = "leveldistrictinfo.txt";
	public const string Map_level = "Map_level.txt";
	public const string Map_monster = "Map_monster.txt";
	public const string Map_monster_level = "Map_monster_level.txt";
	public const string Map_monster_skill = "Map_monster_skill.txt";
	public const string Monster_Attribute = "Monster_Attribute.txt";
	public const string Monster_Info = "Monster_Info.txt";
	public const string moving = "moving.txt";
	public const string npc = "npc.txt";
	public const string PlayerLevelExp = "PlayerLevelExp.txt";
	public const string Questlist = "Questlist.txt";
	public const string shop = "shop.txt";
	public const string skillact = "skillact.txt";
	public const string skillbullet = "skillbullet.txt";
	public const string skillmain = "skillmain.txt";
	public const string state = "state.txt";
	public const string strengthen = "strengthen.txt";
	public const string version = "version.txt";
	public const string wenhao = "wenhao.txt";
	public const string level_UIInformation = "level_UIInformation.txt";
	public const string output_common = "output_common.txt";
	public const string output_individuality = "output_individuality.txt";
	public const string output_world = "output_world.txt";
	public const string guide = "guide.txt";
	public const string func = "func.txt";
	public const string levelnpcinfo = "levelnpcinfo.txt";
	public const string zone = "zone.txt";
	public const string enemyAi = "enemyAi.txt";

	/// <summary>
	/// The table names keep exactly the text of the file names without the extension, but are
	/// listed in a different order: func and guide come earlier here. A new table therefore needs
	/// one entry in each list, with matching text.
	/// </summary>
	public const string actor_info_table = "actor_info";
	public const string actorlv_table = "actorlv";
	public const string AI_actorTeam_table = "AI_actorTeam";
	public const string channel_table = "channel";
	public const string channel_energy_table = "channel_energy";
	public const string channelHalo_table = "channelHalo";
	public const string decompose_table = "decompose";
	public const string districtbaseinfo_table = "districtbaseinfo";
	public const string districtinfo_table = "districtinfo";
	public const string districttimeinfo_table = "districttimeinfo";
	public const string districtTimeSetting_table = "districtTimeSetting";
	public const string enemyAI_behaviour_table = "enemyAI_behaviour";
	public const string enemyAI_model_table = "enemyAI_model";
	public const string enemyAI_state_table = "enemyAI_state";
	public const string equipment_table = "equipment";
	public const string func_table = "func";
	public const string goal_table = "goal";
	public const string guide_table = "guide";
	public const string hunchengzhang_table = "hunchengzhang";
	public const string hunjinhua_table = "hunjinhua";
	public const string hunshuxing_table = "hunshuxing";
	public const string hunxiangsheng_table = "hunxiangsheng";
	public const string improved_properties_table = "improved_properties";
	public const string item_table = "item";
	public const string jingjielv_table = "jingjielv";
	public const string jingyuanexp_table = "jingyuanexp";
	public const string jingyuanshengcheng_table = "jingyuanshengcheng";
	public const string Job_info_table = "Job_info";
	public const string Job_production_table = "Job_production";
	public const string Job_skill_table = "Job_skill";
	public const string level_incident_table = "level_incident";
	public const string level_information_table = "level_information";
	public const string level_monster_table = "level_monster";
	public const string level_score_table = "level_score";
	public const string level_status_table = "level_status";
	public const string level_UIInformation_table = "level_UIInformation";
	public const string leveldistrictinfo_table = "leveldistrictinfo";
	public const string levelnpcinfo_table = "levelnpcinfo";
	public const string Map_level_table = "Map_level";
	public const string Map_monster_table = "Map_monster";
	public const string Map_monster_level_table = "Map_monster_level";
	public const string Map_monster_skill_table = "Map_monster_skill";
	public const string Monster_Attribute_table = "Monster_Attribute";
	public const string Monster_Info_table = "Monster_Info";
	public const string moving_table = "moving";
	public const string npc_table = "npc";
	public const string output_common_table = "output_common";
	public const string output_individuality_table = "output_individuality";
	public const string output_world_table = "output_world";
	public const string PlayerLevelExp_table = "PlayerLevelExp";
	public const string Questlist_table = "Questlist";
	public const string shop_table = "shop";
	public const string skillact_table = "skillact";
	public const string skillbullet_table = "skillbullet";
	public const string skillmain_table = "skillmain";
	public const string state_table = "state";
	public const string strengthen_table = "strengthen";
	public const string version_table = "version";
	public const string wenhao_table = "wenhao";
	public const string zone_table = "zone";
	public const string enemyAi_table = "enemyAi";


	#endregion
	#region guide_type
	/// <summary>
	/// The guide types are strings "1" to "14", not ints. They compare with other strings by text,
	/// so "10" equals guide_type10 but not the number 10.
	/// </summary>
	public const string guide_type1 = "1";
	public const string guide_type2 = "2";
	public const string guide_type3 = "3";
	public const string guide_type4 = "4";
	public const string guide_type5 = "5";
	public const string guide_type6 = "6";
	public const string guide_type7 = "7";
	public const string guide_type8 = "8";
	public const string guide_type9 = "9";
	public const string guide_type10 = "10";
	public const string guide_type11 = "11";
	public const string guide_type12 = "12";
	public const string guide_type13 = "13";
	public const string guide_type14 = "14";

	#endregion
    #region 基础速度
    // 模拟器基础速度
    public const int BASE_SPEED = 500;
    #endregion

    #region function类型编号
    /// <summary>
    /// The hall function ids are listed from 17 down to 0. No constant here names 9, 10, 11 or 14.
    /// </summary>
    public const int hall_function_shejiao = 17;//社交
    public const int hall_function_zudui = 16;//组队
    public const int hall_function_paihang = 15;//排行
    public const int hall_function_paimai = 13;//拍卖
    public const int hall_function_jingji = 12;//竞技
    public const int hall_function_juese = 8;//女神
    public const int hall_function_beibao = 7;//背包
    public const int hall_function_renwu = 6;//任务
    public const int hall_function_jineng = 5;//技能
    public const int hall_function_jiagong = 4;//加工
    public const int hall_function_shihun = 3;//拾魂
    public const int hall_function_shejiling = 2;//设计灵
    public const int hall_function_jingmai = 1;//经脉
    public const int hall_function_jingjie = 0;//经界
    #endregion

    #region 渠道标示
	/// <summary>
	/// Channel tags are compared as plain strings, so the spelling of each value matters. Every iOS
	/// tag ends in "_ios", and most Android tags end in "_android".
	/// </summary>
	public const string CANAL_IOS_APPLE = "apple_ios";
	public const string CANAL_IOS_91 = "91_ios";
    public const string CANAL_IOS_PPASSISTOR = "ppassistor_ios";
    public const string CANAL_IOS_TBPUSH = "tbpush_ios";
    public const string CANAL_IOS_KY = "ky_ios";
    public const string CANAL_IOS_ITOOLS = "itools_ios";
    public const string CANAL_IOS_CMGEPIRACY = "cmgepiracy_ios";
    public const string CANAL_IOS_CMGEGENUINE = "cmgegenuine_ios";
    public const string CANAL_IOS_HAIMA = "haima_ios";
    public const string CANAL_IOS_DANGLE = "dangle_ios";
    public const string CANAL_IOS_XX = "xx_ios";
    public const string CANAL_IOS_XY = "xyassistor_ios";
    public const string CANAL_IOS_AISI = "aisi_ios";
    public const string CANAL_IOS_IPINGGUO = "ipingguo_ios";
    public const string CANAL_IOS_LE8 = "le8_ios";
    public const string CANAL_IOS_9377 = "9377_ios";
	public const string CANAL_IOS_LEHAIHAI = "lehaihai_ios";

    /// <summary>
    /// The debug channel tag is the only one with no platform suffix.
    /// </summary>
    public const string CANAL_PC_DEBUG = "debug";

    public const string CANAL_ANDROID_RONGHE = "ronghe_android";
	public const string CANAL_ANDROID_HR = "hr_android";
    public const string CANAL_ANDROID_HRPC = "hrpc_android";
    public const string CANAL_UC_ANDROID = "uc_android";
    public const string CANAL_360_ANDROID = "m360_android";
    public const string CANAL_ANZHI_ANDROID = "anzhi_android";
	public const string CANAL_BAIDU_ANDROID = "baidu_android";
    public const string CANAL_DOWNJOY_ANDROID = "downjoy_android";
    public const string CANAL_PPS_ANDROID = "pps_android";
    public const string CANAL_XIAOMI_ANDROID = "xiaomi_android";
    public const string CANAL_WDJ_ANDROID = "wdj_android";
    public const string CANAL_AMIGO_ANDROID = "amigo_android";
    public const string CANAL_YOUKU_ANDROID = "youku_android";
    public const string CANAL_VIVO_ANDROID = "vivo_android";
    public const string CANAL_4399_ANDORID = "m4399_android";
    public const string CANAL_COOLPAD_ANDROID = "coolpad_android";
    public const string CANAL_HUAWEI_ANDROID = "huawei_android";
    public const string CANAL_TENCENT_ANDROID = "tencent_android";
    public const string CANAL_MEIZU_ANDROID = "meizu_android";
    public const string CANAL_KUGOO_ANDROID = "kugoo_android";
    public const string CANAL_LENOVO_ANDROID = "lenovo_android";
    public const string CANAL_ICCGAME_ANDROID = "iccgame_android";
    
    public const string CANAL_OPPO_ANDROID = "{164B940D-82A0EC42}";
    #endregion
    
    public const string defineForWinGS = "win_gs";
    public const string defineForWinGS2 = "win_gs2";
    
    #region 网络状态
    /// <summary>
    /// The three network states run from 0 to 2, and currentNetState starts at the wifi value, 1.
    /// </summary>
    public const int NET_WORK_STATE_NONE = 0; //无网络
    public const int NET_WORK_STATE_WIFI = 1; //wifi
    public const int NET_WORK_STATE_3G = 2; //3G
    #endregion

    #region 昵称
    public const string KEY_FIRST_NAME = "firstName";
    public const string KEY_MIDDLE_NAME = "middleName";
    public const string KEY_LAST_NAME = "lastName";
    #endregion
    
    #region 特效设定
    /// <summary>
    /// The fight and scene effect levels both run from 1 (low) to 3 (high). SetEffectLevel switches
    /// on the literal numbers 1, 2 and 3, not on these constants, so renumbering the constants does
    /// not change its behaviour.
    /// </summary>
    public const int FIGHT_EFFECT_LOW = 1; //战斗低
    public const int FIGHT_EFFECT_CENTER = 2; //战斗中
    public const int FIGHT_EFFECT_HIGH = 3; //战斗高
    
    public const int SCENE_EFFECT_LOW = 1; //场景 低
    public const int SCENE_EFFECT_CENTER = 2; //场景 中
    public const int SCENE_EFFECT_HIGH = 3; //场景 高
    #endregion
    public static int Effect_Level_Fight = 0;//1-低， 2-中， 3-高
    public static int Effect_Level_Scene = 0;
    /// <summary>
    /// SetEffectLevel sets Effect_Level_Particle to one less than the fight setting: 0, 1 or 2 for
    /// settings 1, 2 or 3.
    /// </summary>
    public static int Effect_Level_Particle = 0;
    public static int QualitySetting_Fasntastic = 0;
    public static int QualitySetting_Good = 1;
    public static int QualitySetting_Fastest = 2;
    #region 设置状态
    /// <summary>
    /// The PK setting uses 1 for open and 2 for closed, so a value of 0 is neither.
    /// </summary>
    public const int PK_SETTING_OPEN = 1; //开启
    public const int PK_SETTING_CLOSE = 2; //关闭
    #endregion
    
    #region NPC小店
    /// <summary>
    /// The NPC shop types run from 1 to 11 without gaps.
    /// </summary>
    public const int NPC_SHOP_TYPE_DUI_HUA = 1; //兑换类型
    public const int NPC_SHOP_TYPE_ZA_HUO = 2; //杂货类型
    public const int NPC_SHOP_TYPE_ZENTAREN_WU = 3; //药物类型
    public const int NPC_SHOP_TYPE_SHEN_YUAN = 4; //神源商店
    public const int NPC_SHOP_TYPE_XUAN_YUAN = 5; //玄元商店
    public const int NPC_SHOP_TYPE_HUN_DUN = 6; //魂盾
    public const int NPC_SHOP_TYPE_SHI_SHI = 7; //拾石类型
    public const int NPC_SHOP_TYPE_CHUAN_SHUO = 8; //传说
    public const int NPC_SHOP_TYPE_EQUIP_STORE = 9; //装备店
    public const int NPC_SHOP_TYPE_HIRE = 10; //佣兵店
    public const int NPC_SHOP_TYPE_HUSONG = 11; //押镖

    #endregion
    
    #region 服务器等级进度条
	public const int SERVER_LOADING_MAXCOUNT = 4; //总共四个(1、画面的贴图 2、AB下载 3、dat下载 4、最后进入游戏【战斗UI+场景的地图】)
	/// <summary>
	/// There are four loading steps of 25 each, so the full bar reaches 4 × 25 = 100. If the step
	/// count changes, this ratio must change with it.
	/// </summary>
	public const float SERVER_LOADING_RATIO_PER_ONE = 25f; // 每一步进度
	#endregion
	
	#region 浮图塔
	/// <summary>
	/// Tower types step by 10 (10, 20 and 30). The two tower difficulties reuse the numbers of
	/// DIFFICULTY_PU_TONG (1) and DIFFICULTY_KU_NAN (2).
	/// </summary>
	public const int FUTUTA_TYPE_ZHU_QUE = 10;
	public const int FUTUTA_TYPE_XUAN_WU = 20;
	public const int FUTUTA_TYPE_BAI_HU = 30;
	public const int FUTUTA_DIFFICULTY_PU_TONG = 1;
	public const int FUTUTA_DIFFICULTY_KUN_NAN = 2;
	/// <summary>
	/// All three tower types share level ID 2800000, the same as FUTUTA_LEVELID. The tower type and
	/// difficulty must therefore be passed along with the level ID.
	/// </summary>
	public const int FUTUTA_ZHU_QUE_LEVEL_ID = 2800000;
	public const int FUTUTA_XUAN_WU_LEVEL_ID = 2800000;
	public const int FUTUTA_BAI_HU_LEVEL_ID = 2800000;
	/// <summary>
	/// Each tower opens 10 levels after the previous one: 30, 40 and then 50.
	/// </summary>
	public const int FUTUTA_ZHU_QUE_OPEN_LEVEL = 30;
	public const int FUTUTA_XUAN_WU_OPEN_LEVEL = 40;
	public const int FUTUTA_BAI_HU_OPEN_LEVEL = 50;
	public const int FUTUTA_PORTAL_ID = 10020105;
	public const int FUTUTA_USE_ITEM_ID = 950007;
	#endregion
	
	#region 剑阁
	public const int ARENA_JIAN_GE_CITY_LEVEL_ID = 3999998;
	public const int ARENA_JIAN_GE_CITY_DISTRICT_ID = 399998;
	#endregion
	
	#region 关卡类型
	//副本类型：杀人、功能、副本、活动（暂不考虑）
	public const string cityName = "Level";
	public const string fightName = "Fight";
	public const string arenaName = "Arena";
	
	/// <summary>
	/// The level types run from 0 (none) to 4, and the city, fight and arena types take 1 to 3.
	/// </summary>
	public const int LEVEL_TYPE_NONE = 0;									//无
	public const int LEVEL_TYPE_CITY = 1;									//城镇
	public const int LEVEL_TYPE_FIGHT = 2;									//副本
	public const int LEVEL_TYPE_ARENA = 3;									//竞技场
	public const int LEVEL_TYPE_STORE = 4;									//神源小店
	
	/// <summary>
	/// Every dungeon type string ends in "guanqia". Only the prefix tells the types apart.
	/// </summary>
	public const string FUBEN_TYPE_PUTONG = "putongguanqia";				//副本关卡
	public const string FUBEN_TYPE_XIANSHI = "xianshiguanqia";				//限时副本关卡
	public const string FUBEN_TYPE_XIANJING = "xianjingguanqia";			//小怪甸关卡
	public const string FUBEN_TYPE_FUTUTA = "fututaguanqia";				//浮图塔关卡
	public const string FUBEN_TYPE_SHOUHU = "shouhuguanqia";				//守护矿石关卡
	public const string FUBEN_TYPE_HUSONG = "husongguanqia";				//护送玛丽关卡
	public const string FUBEN_TYPE_POHUAI = "pohuaiguanqia";				//破坏魔晶关卡
	public const string FUBEN_TYPE_TUMO = "tumoguanqia";					//荒漠屠魔关卡
	public const string FUBEN_TYPE_YUANGU = "yuanguguanqia";				//渊骨采集关卡
	public const string FUBEN_TYPE_ZHENHUN = "zhenhunguanqia";				//阵魂关卡（装备本）
	#endregion
	public static string LoadName = string.Empty;
	
	#region 传送门类型
	public const int PORTAL_TYPE_CONVEY = 0;			// 城镇传送
	/// <summary>
	/// This value is 110, set well apart from the small portal type codes 0, 2 and 3.
	/// </summary>
	public const int PORTAL_TYPE_OPEN_MAP = 110;		// 切换到大地图 此时需要开启UI 不触发关卡加载流程
	public const int PORTAL_TYPE_FINISH_LEVEL = 2;		// 完成该关卡 触发结算流程 主要处理关卡加载
	public const int PORTAL_TYPE_SELECT_LEVEL = 3;		// 触发关卡选择界面 切换场景只有在选择完关卡后进行
	public const int PORTAL_TYPE_SHOW_FUTUTA = 99998;	// 显示浮图塔选择难度界面
	#endregion
	
	#region 关卡状态
	/// <summary>
	/// The level states run 1 to 5 in order, from closed to passed.
	/// </summary>
	public const int LEVEL_STATE_CLOSE = 1;									//1关闭
	public const int LEVEL_STATE_PREPARE_OPEN = 2;							//3到达设定时间，准备开放
	public const int LEVEL_STATE_OPEN = 3;									//4已开放
	public const int LEVEL_STATE_ENTER = 4;									//5玩家进入
	public const int LEVEL_STATE_PASS = 5;									//6通关
	#endregion
	
	#region 开放条件
	/// <summary>
	/// Each opening condition is its own bit, so one int can hold several. For example, a day
	/// window plus a role level is 0x0001 | 0x0004 = 0x0005, and (value &amp;
	/// OPEN_CONDITION_TARGET_LEVEL) != 0 finds the level check.
	/// </summary>
	public const int OPEN_CONDITION_DAY = 0x0001;							//1按天固定时间段开
	public const int OPEN_CONDITION_TIME = 0x0002;							//2按随机时间段开,服务器开，不显示，玩家进入才显
	public const int OPEN_CONDITION_TARGET_LEVEL = 0x0004;					//4角色等级达到
	public const int OPEN_CONDITION_MISSION = 0x0008;						//8解锁关卡，需通过关卡任务表联合配置
	public const int OPEN_CONDITION_PLAYER = 0x0010;						//16玩家身上道具
	public const int OPEN_CONDITION_TAKE_ITEM = 0x0020;						//32需提交物品
	public const int OPEN_CONDITION_VIP_LEVEL = 0x0040;						//64需VIP等级
	public const int OPEN_CONDITION_TEAM_NUMBER = 0x0080;					//128需组队数量
	
	/// <summary>
	/// OPEN_CONDITION is the union of the first six flags, so the VIP level and team number flags
	/// fall outside it. Its value is 0x003F, which is 63.
	/// </summary>
	public const int OPEN_CONDITION = OPEN_CONDITION_DAY | OPEN_CONDITION_TIME | OPEN_CONDITION_TARGET_LEVEL |  OPEN_CONDITION_MISSION | 
									  OPEN_CONDITION_PLAYER | OPEN_CONDITION_TAKE_ITEM;
	#endregion
	
	#region 消耗条件
	//消耗条件
	public const int EXPEND_GOLD = 0x0001;									//1消耗金币
	/// <summary>
	/// Cost kinds are bits in the same way as the opening conditions. For example, diamonds plus an
	/// item is 0x0010 | 0x0020 = 0x0030. The challenge cost takes bit 8 (0x0100), above the two
	/// team bits.
	/// </summary>
	public const int EXPEND_POWER = 0x0002;									//2消耗体力值
	public const int EXPEND_FRIENDLY = 0x0004;								//4消耗友情点
	public const int EXPEND_PVP_NUMBER = 0x0008;							//8消耗竞技次数
	public const int EXPEND_DIAMOND = 0x0010;								//16消耗钻石
	public const int EXPEND_ITEM = 0x0020;									//32消耗物品
	public const int EXPEND_TEAM_TOTAL_ITEM = 0x0040;						//64组队会消耗总道具
	public const int EXPEND_TEAM_PERSON_ITEM = 0x0080;						//128组队会消耗个别道具
	public const int EXPEND_CHALLENGE = 0x0100;								//256消耗次数
	
	/// <summary>
	/// EXPEND_TOTAL combines gold, power, diamond, item and challenge, for
	/// 0x0001|0x0002|0x0010|0x0020|0x0100 = 0x0133. Friendship points, PVP counts and the team
	/// flags are left out.
	/// </summary>
	public const int EXPEND_TOTAL = EXPEND_GOLD | EXPEND_POWER | EXPEND_DIAMOND | EXPEND_ITEM | EXPEND_CHALLENGE;
	#endregion
	
	#region 副本难度
	//副本难度
	public const int DIFFICULTY_NONE = 0;									//无难度
	/// <summary>
	/// The difficulties rise from 0 (none) to 4. The tower difficulty constants use the same
	/// numbers for 1 and 2.
	/// </summary>
	public const int DIFFICULTY_PU_TONG = 1;								//普通
	public const int DIFFICULTY_KU_NAN = 2;									//困难
	public const int DIFFICULTY_JING_YING = 3;								//精英
	public const int DIFFICULTY_LING_ZHU = 4;								//领主
	#endregion
	
	#region 结算界面评价
	
	/// <summary>
	/// Each grade's "+" form is the next number up, so odd values are plain grades and even values
	/// are "+" grades. For example, 5 and 6 are the plain and "+" forms of one grade. The plain
	/// grade of any value v is v − (v + 1) % 2.
	/// </summary>
	public const int EVALUATE_DING = 1;										//仅一个评价（1-鼎）
	public const int EVALUATE_DING_SHANG = 2;								//仅一个评价+（2-鼎+）
	public const int EVALUATE_BING = 3;										//丙（3-丙）
	public const int EVALUATE_BING_SHANG = 4;								//丙+（4-丙+）
	public const int EVALUATE_YI = 5;										//乙（5-乙）
	public const int EVALUATE_YI_SHANG = 6;									//乙+（6-乙+）
	public const int EVALUATE_JIA = 7;										//甲（7-甲）
	public const int EVALUATE_JIA_SHANG = 8;								//甲（8-甲+）
	
	#endregion
	
	#region 幸运房
	/// <summary>
	/// The lucky-draw results run from 0 (nothing) to 3.
	/// </summary>
	public const int LUCKY_DRAW_NULL = 0;									//什么也没有
	public const int LUCKY_DRAW_GOLD = 1;									//获取金币
	public const int LUCKY_DRAW_EXP = 2;									//获取经验
	public const int LUCKY_DRAW_EQUIP = 3;									//获取装备
	#endregion
	
	#region prom -ui提示界面
	/// <summary>
	/// The prompt screens run from 0 to 4. UI_PROM_SHOW_FUTUTA is 4 here, while the portal type for
	/// the same screen is 99998, so the two kinds of code are not interchangeable.
	/// </summary>
	public const int UI_PROM_LEVEL_MAP = 0;									//大地图ui（从城镇进入）
	public const int UI_PROM_CHANGE_CITY = 1;								//从关卡传出去
	public const int UI_PROM_NPC_DIALOG = 2;								//npc对话框
	public const int UI_PROM_NPC_BUY = 3;										//npc买东西
	public const int UI_PROM_SHOW_FUTUTA = 4;				//浮图塔选择难度界面

	#endregion
	
	#region effect -ui提示界面
	public const int EFFECT_VECTORY = 0;										//胜利特效
	
	
	#endregion


	#region UIType -战斗UI类型
    // 战斗界面 UI 类型
    public const int UI_VECTORY = 0; //逆袭成功过
    /// <summary>
    /// The fight UI types skip 2, 3 and 20. The activity-preparation screen sits apart at 99, above
    /// UI_Wenzi_Tios at 21.
    /// </summary>
    public const int UI_DEFEATED = 1; //光荣挂掉
    public const int UI_PK_QIECUO_FAIL = 4; //切磋 失败
    public const int UI_PK_QIECUO_SUC = 5; //切磋 成功
    public const int UI_VECTORY02 = 6; //切磋 中间弹出胜利字样
    public const int UI_PK_QIECUO_START = 7; //切磋 开始
	public const int UI_SHOW_LEVEL_NAME = 8;	//显示关卡名称
	
	public const int UI_SHOW_GOGOGO_ANIM_RIGHT = 9; //完成 Go img 动画
	public const int UI_CHALLENGE_BALANCE = 10; //挑战模式结算通关
	public const int UI_CHALLENGE_BALANCE_ALL = 11; //挑战模式全部通关
	public const int UI_SHOW_GOGOGO_ANIM_LEFT = 12; //完成 Go img 动画 向左动的
	public const int UI_SHOW_GOGOGO_ANIM_UP = 13; //完成 Go img 动画 向上动的
	public const int UI_SHOW_MINI_GAME_FAILURE = 14;		//显示 小游戏失败界面
	public const int UI_SHOW_MINI_GAME_SUCCESS = 15;		//显示 小游戏成功界面
	public const int UI_SHOW_KILL_BOSS_EFFECT = 16;		//显示 成功杀死boss动画
	public const int UI_SHOW_SETTLE_ACCOUNTS_HUSONG = 17;//显示 护送玛丽关卡结算界面
	public const int UI_HUSONG_START = 18;//显示 护送玛丽关卡开始TIPS界面
	public const int UI_TIAOZHAN_SUC = 19;
	public const int UI_HuodongFuben_Zhunbei = 99;//活动副本准备 出现界面
    public const int UI_Wenzi_Tios = 21;
	#endregion
	
	#region 普通普通关卡预制体后缀
	
	public const string COMMON_LEVEL_PREFAB_NAME_COMMON = "commonLevel";
	public const string COMMON_LEVEL_PREFAB_NAME_BOSS = "BossLevel";
	public const string COMMON_LEVEL_PREFAB_NAME_ZHEN_HUN = "ZhenhunLevel";
	
	#endregion
	
	#region Enemy类别
	/// <summary>
	/// The enemy type filter uses −1 for all types, in the same way as GOODS_TYPE_ALL.
	/// </summary>
	public const int ENEMY_TYPE_ALL = -1;								//-1表示全部类型
	public const int ENEMY_TYPE_DEFENSE_DOOR = 3;						//守门怪
	#endregion
	
	#region 传送门状态
	/// <summary>
	/// Portal states use 0 for "not set", so a default int counts as not set rather than as shown
	/// or hidden.
	/// </summary>
	public const int PORTAL_STATE_DONT_SET = 0;
	public const int PORTAL_STATE_SHOW = 1;
	public const int PORTAL_STATE_HIDE = 2;
	#endregion
	
	#region 服务器
	/// <summary>
	/// The charge states run from 0 to 3 and the server states from 0 to 1. Both start at 0, so the
	/// values only make sense together with the field they came from.
	/// </summary>
	public const int SERVER_CHARGE_LC = 0;
	public const int SERVER_CHARGE_BM = 1;
	public const int SERVER_CHARGE_YJ = 2;
	public const int SERVER_CHARGE_WH = 3;
	public const int SERVER_STATE_XK = 0;
	public const int SERVER_STATE_TJ = 1;
	#endregion
	
	#region 登录天数
	/// <summary>
	/// Each login-day value equals its day count, from 1 to 7.
	/// </summary>
	public const int LOGIN_DAY_ONE = 1;
	public const int LOGIN_DAY_TWO = 2;
	public const int LOGIN_DAY_THREE = 3;
	public const int LOGIN_DAY_FOUR = 4;
	public const int LOGIN_DAY_FIVE = 5;
	public const int LOGIN_DAY_SIX = 6;
	public const int LOGIN_DAY_SEVEN = 7;
	#endregion
	
	#region 分享选择
	/// <summary>
	/// The share targets run from 0 (default) to 3.
	/// </summary>
	public const int SELECT_DEFAULT = 0;
	public const int SELECT_WEIBO = 1;
	public const int SELECT_MOMO = 2;
	public const int SELECT_WEIXIN = 3;
	#endregion
	
	#region 性别
	/// <summary>
	/// Female is 0 and male is 1, so a default int reads as female.
	/// </summary>
	public const int SEX_FEMALE = 0;
	public const int SEX_MALE = 1;
	#endregion
	
	#region 排行
	/// <summary>
	/// Ranking pages hold 10 entries each, so page n covers entries 10n to 10n+9 when pages are
	/// counted from 0.
	/// </summary>
	public const int countPerPage = 10;
	/// <summary>
	/// The ranking message codes sit in the 0x2xxxx block, beside arena 0x1xxxx, chat 0x3xxxx and
	/// FS_ 0x4xxxx. Shifting a code right by 16 gives its block: 0x20002 &gt;&gt; 16 = 2.
	/// </summary>
	public const int GET_OWN_RANK = 0x20001;
	public const int GET_PAGE_RANK = 0x20002;
	#endregion
	
	/// <summary>
	/// The IDs are joined by commas with no spaces, so a reader that splits on ',' gets clean ID
	/// strings.
	/// </summary>
	public const string specailEnemyIDs = "1100006,2001003,2000403,291001,291002,291003,291004";
	
	#region 每日活跃
	/// <summary>
	/// The daily-activity codes start at 1001 with gaps at 1006–1007, 1020–1021, 1028 and
	/// 1032–1039. They cannot be used as a dense index from 1001.
	/// </summary>
	public const int DailyActive_MeiRiDengLu = 1001;
	public const int DailyActive_ChaKanShangCheng = 1002;
	public const int DailyActive_JinXingLiaoTian = 1003;
	public const int DailyActive_WanChengHuanRenWu = 1004;
	public const int DailyActive_JiShaGuaiWu = 1005;
	public const int DailyActive_TongGuanFuBen = 1008;
	public const int DailyActive_TongGuanKunNan = 1009;
	public const int DailyActive_TongGuanZhenHun = 1010;
	public const int DailyActive_TongGuanJingYing = 1011;
	public const int DailyActive_TongGuanLingZhu = 1012;
	public const int DailyActive_YunLingKuangDong = 1013;
	public const int DailyActive_CangBaoDiGong = 1014;
	public const int DailyActive_DiHuoRongLu = 1015;
	public const int DailyActive_ZuDuiTongGuan = 1016;
	public const int DailyActive_TiQi = 1017;
	public const int DailyActive_ShiHun = 1018;
	public const int DailyActive_QiangHua = 1019;
	public const int DailyActive_TiaoZhanFuTuTa = 1022;
	public const int DailyActive_ChongXue = 1023;
	public const int DailyActive_PK = 1024;
	public const int DailyActive_JianGePK = 1025;
	public const int DailyActive_JingJiChangPK = 1026;
	public const int DailyActive_XiaoFeiZhuanShi = 1027;
	public const int DailyActive_ChongZhi = 1029;
	public const int DailyActive_GouMaiTiLi = 1030;
	public const int DailyActive_GouMaiFuHuo = 1031;
	public const int DailyActive_UseXingDongli = 1040;
	public const int DailyActive_Luandou = 1041;
	public const int DailyActive_duanzaoZhuTie = 1042;
	public const int DailyActive_WorldBoss = 1043;
	public const int DailyActive_lianqige = 1044;
	public const int DailyActive_goldQifu = 1045;
	public const int DailyActive_diamondQifu = 1046;
	public const int DailyActive_levelUpSkill = 1047;
	#endregion
	
	#region 设备型号
	/// <summary>
	/// The device codes are grouped in bands: the first model family takes 1 to 10, the second 20
	/// to 25 and the third 30 to 37. MODEL_SIMULATOR is 50 and MODEL_NONE is 0, so a code's band
	/// identifies its family.
	/// </summary>
	public const int MODEL_NONE = 0;
	public const int MODEL_IPHONE2G = 1;
	public const int MODEL_IPHONE3G = 2;
	public const int MODEL_IPHONE3GS = 3;
	public const int MODEL_IPHONE4 = 4;
	public const int MODEL_IPHONE4S = 5;
	public const int MODEL_IPHONE5 = 6;
	public const int MODEL_IPHONE5S = 7;
	public const int MODEL_IPHONE5C = 8;
	public const int MODEL_IPHONE6 = 9;
	public const int MODEL_IPHONE6PLUS = 10;
	public const int MODEL_IPOD1 = 20;
	public const int MODEL_IPOD2 = 21;
	public const int MODEL_IPOD3 = 22;
	public const int MODEL_IPOD4 = 23;
	public const int MODEL_IPOD5 = 24;
	public const int MODEL_IPOD6 = 25;
	public const int MODEL_IPAD1 = 30;
	public const int MODEL_IPAD3G = 31;
	public const int MODEL_IPAD2 = 32;
	public const int MODEL_IPAD_MINI1 = 33;
	public const int MODEL_IPAD3 = 34;
	public const int MODEL_IPAD4 = 35;
	public const int MODEL_IPAD_AIR = 36;
	public const int MODEL_IPAD_MINI2 = 37;
	public const int MODEL_SIMULATOR = 50;
	#endregion
	
	#region 自动打开界面
	/// <summary>
	/// The auto-open codes run 1 to 25, then 30 to 33 and 35 to 40. No constant names 26 to 29 or
	/// 34.
	/// </summary>
	public const int AUTO_OPEN_UI_SHI_HUN = 1;
	public const int AUTO_OPEN_UI_JING_MAI = 2;
	public const int AUTO_OPEN_UI_JING_JIE = 3;
	public const int AUTO_OPEN_UI_NPC_SHOP = 4;
	public const int AUTO_OPEN_UI_FU_TU_TA = 5;
	public const int AUTO_OPEN_UI_QIANG_HUA = 6;
	public const int AUTO_OPEN_UI_SHE_JI_LING = 7;
	public const int AUTO_OPEN_UI_JUE_SE = 8;
	public const int AUTO_OPEN_UI_BEI_BAO = 9;
	public const int AUTO_OPEN_UI_SHI_JIE_REN_WU = 10;
	public const int AUTO_OPEN_UI_LEVEL_MAP = 11;
	public const int AUTO_OPEN_UI_ZHEN_HUN = 12;
	public const int AUTO_OPEN_UI_BUY_POWER = 13;
	public const int AUTO_OPEN_UI_RI_CHANG_REN_WU = 14;
	public const int AUTO_OPEN_UI_HAO_YOU = 15;
	public const int AUTO_OPEN_UI_STORE = 16;
	public const int AUTO_OPEN_UI_LIAO_TIAN = 17;
	public const int AUTO_OPEN_UI_STORE_TE_JIA = 18;
	public const int AUTO_OPEN_UI_CHONG_ZHI = 19;
	public const int AUTO_OPEN_UI_HUAN_TASK = 20;
	public const int AUTO_OPEN_UI_YUN_LING_KUANG_DONG = 21;
	public const int AUTO_OPEN_UI_CANG_BAO_DI_GONG = 22;
	public const int AUTO_OPEN_UI_LI_HUO_RONG_LU = 23;
	public const int AUTO_OPEN_UI_JING_JI_CHANG = 24;
	public const int AUTO_OPEN_UI_JIAN_GE = 25;
	public const int AUTO_OPEN_UI_DUANZAO = 30;
	public const int AUTO_OPEN_UI_JINENG = 31;
	public const int AUTO_OPEN_UI_LUANDOU = 32;
	public const int AUTO_OPEN_UI_ZHUTIE = 33;
	public const int AUTO_OPEN_UI_BOSS = 35;
	public const int AUTO_OPEN_UI_DIYU = 36;
	public const int AUTO_OPEN_UI_SHANGGUXUANJIE = 37;
	public const int AUTO_OPEN_UI_LIANQIGE = 38;
	public const int AUTO_OPEN_UI_QIFU = 39;
	public const int AUTO_OPEN_UI_BIANQIANG = 40;
	#endregion
	
	#region 统计类型
	/// <summary>
	/// The statistic types run from 0 to 94 but skip 14 and 20.
	/// </summary>
	public const int COUNT_TYPE_PLAYER_SCORE = 0;
	public const int COUNT_TYPE_PLAYER_EQUIP_SAMERANK_NUM = 1;
	public const int COUNT_TYPE_PLAYER_EQUIP_ENHANCEDLEVEL_NUM = 2;
	public const int COUNT_TYPE_PLAYER_GET_SOUL_NUM = 3;
	public const int COUNT_TYPE_PLAYER_GROOVE_NUM = 4;
	public const int COUNT_TYPE_PLAYER_KILL_MONSTER_NUM = 5;
	public const int COUNT_TYPE_PLAYER_SETTLEACOUNT = 6;
	public const int COUNT_TYPE_PLAYER_ZHENHUN_FINISH = 7;
	public const int COUNT_TYPE_PLAYER_HUNDUNTA_FINISH = 8;
	public const int COUNT_TYPE_PLAYER_LEVEL = 9;
	public const int COUNT_TYPE_PLAYER_FUNCTION_UNLOCK = 10;
	public const int COUNT_TYPE_PLAYER_JINGJIE_LEVEL = 11;
	public const int COUNT_TYPE_PLAYER_USE_ITEM = 12;
	public const int COUNT_TYPE_PLAYER_PULSE_LEVEL = 13;
	public const int COUNT_TYPE_PLAYER_DUANZAO_STAR_NUM = 15;
	public const int COUNT_TYPE_PLAYER_DUANZAO_PINZHI_NUM = 16;
	public const int COUNT_TYPE_PLAYER_DUANZAO_LEVEL = 17;
	public const int COUNT_TYPE_PLAYER_ARENA_ZHENWU_LEVEL = 18;
	public const int COUNT_TYPE_PLAYER_ARENA_ZHENWU_FIGHT_NUM = 19;
	public const int COUNT_TYPE_PLAYER_ARENA_YUNYOU_FIGHT_NUM = 21;
	public const int COUNT_TYPE_PLAYER_ARENA_HUIZHANG_LEVEL = 22;
	public const int COUNT_TYPE_PLAYER_ARENA_JIANGE_WIN_TIMES = 23;
	public const int COUNT_TYPE_PLAYER_QIECUO_NUM = 24;
	public const int COUNT_TYPE_PLAYER_FRIENDS_MAX_NUM = 25;
	public const int COUNT_TYPE_PLAYER_FRIENDS_ONLINE_NUM = 26;
	public const int COUNT_TYPE_PLAYER_YU_SONG_NUM = 27;
	public const int COUNT_TYPE_PLAYER_YU_TOU_NUM = 28;
	public const int COUNT_TYPE_PLAYER_FRIENDS_ADD_REAL_NUM = 29;
	public const int COUNT_TYPE_PLAYER_PAIMAI_TRADE_NUM = 30;
	public const int COUNT_TYPE_PLAYER_KILL_MONSTER_KIND_NUM = 31;
	public const int COUNT_TYPE_PLAYER_EQUIP_ENHANCED_NUM = 32;
	public const int COUNT_TYPE_PLAYER_DEAD_NUM = 33;
	public const int COUNT_TYPE_PLAYER_VIP_NUM = 34;
	public const int COUNT_TYPE_PLAYER_CHONGZHI_RMB = 35;
	public const int COUNT_TYPE_PLAYER_ENHANCED_MAX_LEVEL = 36;
	public const int COUNT_TYPE_PLAYER_FUTUTA_UP_NUM = 37;
	public const int COUNT_TYPE_PLAYER_ONLINE_TIME = 38;
	public const int COUNT_TYPE_PLAYER_MAX_COMBO = 39;
	public const int COUNT_TYPE_PLAYER_EQUIP_AOYI_ALL_JIHUO = 40;
	public const int COUNT_TYPE_PLAYER_EQUIP_AOYI_TDR = 41;
	public const int COUNT_TYPE_PLAYER_TUPO_NUM = 42;
	public const int COUNT_TYPE_PLAYER_SHENMU_DIANLIANG_NUM = 43;
	public const int COUNT_TYPE_PLAYER_XUYUAN_NUM = 44;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_COST_HP_PER = 45;
	public const int COUNT_TYPE_PLAYER_WORLD_BOSS_LAST_ATT_NUM = 46;
	public const int COUNT_TYPE_PLAYER_KILL_BOSS_BY_DU_NUN = 47;
	public const int COUNT_TYPE_PLAYER_DEAD_WITH_BOSS = 48;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_JIA_NUM = 49;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_LONGXUE_NO_ATT = 50;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_REBORN_NUM = 51;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_WITH_DU_CENG = 52;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_WITH_HUNLUAN = 53;
	public const int COUNT_TYPE_PLAYER_HUSONG_MACHE_FULL_HP = 54;
	public const int COUNT_TYPE_PLAYER_PAOKU_EAT_ALL_GOLD = 55;
	public const int COUNT_TYPE_PLAYER_KUANGDONG_KILL_ZHUZI_NUM = 56;
	public const int COUNT_TYPE_PLAYER_KILL_BOSS_BY_GUYONG = 57;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_NO_EQUIP = 58;
	public const int COUNT_TYPE_PLAYER_LUANDOU_DAREN_NUM = 59;
	public const int COUNT_TYPE_PLAYER_LUANDOU_WIN_NUM = 60;
	public const int COUNT_TYPE_PLAYER_PKWIN_PROFESSION = 61;
	public const int COUNT_TYPE_PLAYER_ARENA_ZHENWU_LIAN_WIN_NUM = 62;
	public const int COUNT_TYPE_PLAYER_ARENA_JIANGE_IN_NUM = 63;
	public const int COUNT_TYPE_PLAYER_CHAT_XUANYAO_NUM = 64;
	public const int COUNT_TYPE_PLAYER_CHAT_BIAOQING_NUM = 65;
	public const int COUNT_TYPE_PLAYER_CHAT_YUYIN_NUM = 66;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL_ZUDUI_NUM = 67;
	public const int COUNT_TYPE_PLAYER_LONGXUE_GET_GOLD = 68;
	public const int COUNT_TYPE_PLAYER_ARENA_JIANGE_FIGHT_NUM = 69;
	public const int COUNT_TYPE_PLAYER_THROUGH_LEVEL = 70;
	public const int COUNT_TYPE_PLAYER_GUYONG_NUM = 71;
	public const int COUNT_TYPE_PLAYER_SKILL_LV = 72;
	public const int COUNT_TYPE_PLAYER_UNLOCK_PACKAGE = 73;
	public const int COUNT_TYPE_PLAYER_FENGSHENG_SING = 74;
	public const int COUNT_TYPE_PLAYER_SHIZHUANG_NUM = 75;
	public const int COUNT_TYPE_PLAYER_EQUIP_PART_ENHANCED_MAXNUM = 76;
	public const int COUNT_TYPE_PLAYER_SHENMU_DIANLIANG_TOTAL_NUM = 77;
	public const int COUNT_TYPE_PLAYER_DUIHUAN_EQUIP = 78;
	public const int COUNT_TYPE_PLAYER_OPEN_SKILL_NUM = 79;
	public const int COUNT_TYPE_PLAYER_CHIBANG_NUM = 80;
	public const int COUNT_TYPE_PLAYER_HEISHI_BUY_NUM = 81;
	public const int COUNT_TYPE_PLAYER_GOIN_GONGHUI_NUM = 82;
	public const int COUNT_TYPE_PLAYER_DUANZAO_ITEM_NUM = 83;
	public const int COUNT_TYPE_PLAYER_FENJIE_NUM = 84;
	public const int COUNT_TYPE_PLAYER_GETSOUL_NUM = 85;
	public const int COUNT_TYPE_PLAYER_FUHUN_NUM = 86;
	public const int COUNT_TYPE_PLAYER_ZHUFU_PANGU_NUM = 87;
	public const int COUNT_TYPE_PLAYER_FUHUN_EQUIP_NUM = 88;
	public const int COUNT_TYPE_PLAYER_DUANZAO_SHENQI_NUM = 89;
	public const int COUNT_TYPE_PLAYER_FENGSHENG_PAIHANG_NUM = 90;
	public const int COUNT_TYPE_PLAYER_GETSOUL_RANK_NUM = 91;
	public const int COUNT_TYPE_PLAYER_WORLDBOSS_IN_NUM = 92;
	public const int COUNT_TYPE_PLAYER_EQUIP_CHENGHAO_NUM = 93;
	public const int COUNT_TYPE_PLAYER_GET_SHOULING_SOUL_NUM = 94;
	
	/// <summary>
	/// The two update modes are 0 and 1. The names suggest an added amount and a stored value, and
	/// nothing here checks which one a caller passes.
	/// </summary>
	public const int COUNT_UPDATETYPE_ADD = 0;
	public const int COUNT_UPDATETYPE_VALUE = 1;
	#endregion
	
	#region 套装效果类型
	/// <summary>
	/// The set-effect types run from 1 to 10 without gaps.
	/// </summary>
	public const int TAO_INFO_ADD_BASE = 1;
	public const int TAO_INFO_ADD_BUFF_HITTED = 2;
	public const int TAO_INFO_ADD_BUFF_ARRACK = 3;
	public const int TAO_INFO_ADD_DEBUFF_ATTACKTO_ENEMY = 4;
	public const int TAO_INFO_OTHER_HITTED = 5;
	public const int TAO_INFO_OTHER_ATTACK = 6;
	public const int TAO_INFO_ADD_BASE_PERCENT = 7;
	public const int TAO_INFO_ADD_SKILL_LV = 8;
	public const int TAO_INFO_ADD_DAMAGE_TO_ENEMY = 9;
	public const int TAO_INFO_ADD_BULLET_BUFF = 10;
	#endregion
	
	#region 竞技场消息
	/// <summary>
	/// Arena message codes run from 0x10001 to 0x10011 but skip 0x10004 and 0x1000C, so they do not
	/// form a dense range.
	/// </summary>
	public const int ARENA_JOIN_MAP = 0x10001;
	public const int ARENA_JOIN_ROOM = 0x10002;
	public const int ARENA_BEGIN_MATCH = 0x10003;
	public const int ARENA_MATCH_SUCCESS = 0x10005;
	public const int ARENA_MATCH_FAIL = 0x10006;
	public const int ARENA_END = 0x10007;
	public const int ARENA_SEE_RANK = 0x10008;
	public const int ARENA_GET_AWARD = 0x10009;
	public const int ARENA_QUIT = 0x1000A;
	public const int ARENA_FIGHT = 0x1000B;
	public const int ARENA_TIMEOUT = 0x1000D;
	public const int ARENA_TIME_BEGIN = 0x1000E;
	public const int ARENA_GET_BAOXIANG = 0x1000F;
	public const int ARENA_BAOMING = 0x10010;
	public const int ARENA_RANK = 0x10011;
	#endregion
	
	#region 聊天消息
	/// <summary>
	/// The chat send and receive codes are the first two values of the 0x3xxxx block.
	/// </summary>
	public const int MESSAGE_SEND = 0x30001;
	public const int MESSAGE_RECIVE = 0x30002;
	#endregion
	
	#region 封神消息
	/// <summary>
	/// The FS_ codes fill 0x40001 to 0x4000B without gaps.
	/// </summary>
	public const int FS_GROUP_INFO = 0x40001;
	public const int FS_EVENTS_BEGIN = 0x40002;
	public const int FS_EVENTS_END = 0x40003;
	public const int FS_VS_BEGIN = 0x40004;
	public const int FS_VS_END = 0x40005;
	public const int FS_WEED_BEGIN = 0x40006;
	public const int FS_WEED_END = 0x40007;
	public const int FS_TIME = 0x40008;
	public const int FS_ZHUNBEI = 0x40009;
	public const int FS_ZISHEN = 0x4000A;
	public const int FS_DIAOXIANG = 0x4000B;
	#endregion
	
	#region 组队返回
	/// <summary>
	/// The team replies are listed from 7 down to 1. No name is given to 0, so a reply of 0 matches
	/// none of these codes.
	/// </summary>
	public const int TEAM_USER_ISDROP = 7;
	public const int TEAM_ISIN_BATTLE = 6;
	public const int TEAM_NOT_EXSIT = 5;
	public const int REQUEST_BE_REFUSE = 4;
	public const int TEAM_PLAYER_ALREADY_INTEAM = 3;
	public const int TEAMLEADER_REFUSE = 2;
	public const int TEAM_FULL = 1;
	#endregion
	
	#region 胜利类型
	/// <summary>
	/// The win types run from 0 to 2, and 0 is the plain win.
	/// </summary>
	public const int WIN_NORMAL = 0;
	public const int WIN_WANSHENG = 1;
	public const int WIN_XIANSHENG = 2;
	#endregion
	
	public const int HEIDONG_X_ADJ = 75;
	public const int HEIDONG_Z_ADJ = 100;
	
	/// <summary>
	/// The foreground and background codes are 1 and 2, so 0 is neither.
	/// </summary>
	public const int GAME_ENTER_FOREGROUND = 1;
	public const int GAME_ENTER_BACKGROUND = 2;
	
	public const int Strength_Zhufu_statrid = 299101;
	public const int Strength_Xingyun_statrid = 620001;
	
	#region 称号
	/// <summary>
	/// The title codes leave gaps at 2, 4, 5, 7, 10, 11 and 19.
	/// </summary>
	public const int CH_KILL_ENEMY = 1;
	public const int CH_PK_RANKLIST = 3;
	public const int CH_PK_WIN_NUM = 6;
	public const int CH_FUTUTA = 8;
	public const int CH_FIGHT_STORE_RANKLIST = 9;
	public const int CH_ALL_EQUIP_QH = 12;
	public const int CH_QH_15 = 13;
	public const int CH_JINGJIE = 14;
	public const int CH_PULSE = 15;
	public const int CH_USE_ITEM = 16;
	public const int CH_CHONGZHI = 17;
	public const int CH_VIP_NUM = 18;
	public const int CH_QH_FAIL = 20;
	public const int CH_DEAH_TIME = 21;
	public const int CH_ONLINE_TIME = 22;
	public const int CH_COMBO_NUM = 23;
	public const int CH_ZHANDOULI = 24;
	#endregion
	
	public const int FUTUTA_LEVELID = 2800000;
	public const int SAO_DANG_JUAN_ID = 980016;
	
	#region 限时活动
	/// <summary>
	/// The limited-time activity codes run from 1 to 7 without gaps.
	/// </summary>
	public const int XS_HD_SHUANGBEI_EXP = 1;
	public const int XS_HD_LONGXUE = 2;
	public const int XS_HD_KUANGDONG = 3;
	public const int XS_HD_ZHENWU = 4;
	public const int XS_HD_PAOKU = 5;
	public const int XS_HD_XUANJIE = 6;
	public const int XS_HD_HEISHI = 7;
	#endregion
	
    #region 物品模型关键字
	/// <summary>
	/// The hide position lies 100000 units off on x and y and 10000 on z, far from the show
	/// position at the origin. Both are mutable statics, so a write to either changes it for every
	/// later reader.
	/// </summary>
	public static UnityEngine.Vector3 COMMON_SHOW_POSITION = UnityEngine.Vector3.zero;
	public static UnityEngine.Vector3 COMMON_HIDE_POSITION = new UnityEngine.Vector3(-100000f,-100000f,10000f);
	
	#endregion
	#region ui train 
	public static bool isActivedFightMoveJoy = false;
    /// <summary>
    /// ai小摇杆控制
    /// </summary>
    public static bool isAiControl = false;
    #endregion
    #region hall task zhu zhi 是否展开
	public static bool hall_task_zhu_zhankai = true;
	public static bool hall_task_zhi_zhankai = true;
	public static bool hall_zhankai_zhu = false; //当前选择的是主展开界面
    #endregion

    #region guide
    public static bool guide_hall_is_show = true;
    #endregion

    #region 经界经脉事件
	public static bool update_hall_head_num = true;
	#endregion
	
	#region 聊天气泡链接
    //普通任务链接显示
    public static bool talk_link = false;

    //解锁任务链接显示
    public static bool jiesuo_link = false;
    //是否提示开启功能
    public static bool updata_function = false;
    #endregion
	//经验，主界面像素飘
	public static bool ChangeEpxToHall = true;
	//金钱，人物信息像素飘
	public static bool ChangeMoneyHall = true;
	//体力，主界面像素飘
	public static bool ChangeXingdongliHall = true;
	//修炼，人物信息的主界面像素飘
	public static bool ChangeXiuweiHall = true;
	//真气，
	public static bool ChangeZhenqiHall = true;
	//成就，
	public static bool ChangeChengjiuHall = true;

	public static int ChangeEpxToHall_UpLvNum = 0;

    //刷新行动力
    public static float RefreshXingdongliTime = 10;

    #region 部分系数对比
    // 部分系数对比
    public const float aoyi_ren_add_score_per = 2;
    public const float aoyi_di_add_score_per = 5;
    public const float aoyi_tian_add_score_per = 7;
    #endregion


    //模拟输入接口选择入口
    private static Const_InputBtns _inputBtns;
    /// <summary>
    /// 配置输入绑定
    /// </summary>
    /// <value>The input btns.</value>
    public static Const_InputBtns InputBtns {
        // _inputBtns is assigned only here, on the first read, so every caller after that gets the
        // same Const_InputBtns object and shares its bindings.
        get {
            if (_inputBtns == null) {
                _inputBtns = new Const_InputBtns();
            }
            return _inputBtns;
        }
    }

	public static bool UpdateSelfStateIcon = false;
	public static bool UpdateMonsterStateIcon = false;
	public static bool UpdateTeamStateIcon = false;
	public static System.Collections.ArrayList monster_state_list = new System.Collections.ArrayList();
	
	public static bool isShowEff_SJ = false;
	public static bool isShowEff_RW = false;
	public static bool isShowEff_CJ = false;
	public static bool isShowEff_CH = false;
	
	public static bool isShowWorldRW = false;

	public static UnityEngine.Vector3 touch_hall_pos = UnityEngine.Vector3.zero;
	public static bool is_touch_hall = false;
	
	/// <summary>
	/// These use Unity's float Color, where each channel runs from 0 to 1 and the three-argument
	/// form sets alpha to 1. They are not on the 0–255 scale of the Color32 fields.
	/// </summary>
	public static UnityEngine.Color btn_white_label_color =new UnityEngine.Color(0.8f,0.76f,0.72f);
	public static UnityEngine.Color btn_yellow_label_color =new UnityEngine.Color(1f,0.8f,0.22f);

	public static UnityEngine.Vector3 btn_select_label_position = new UnityEngine.Vector3(0f,-1f,-2f);
	public static UnityEngine.Vector3 btn_hui_label_position = new UnityEngine.Vector3(0f,-4f,-2f);
	
	/// <summary>
	/// The selected label scale is 20 on x and y, against 16.5 for the grey label. Both keep z at
	/// 20, so only the on-screen size changes.
	/// </summary>
	public static UnityEngine.Vector3 btn_select_label_scal = new UnityEngine.Vector3(20f,20f,20f);
	public static UnityEngine.Vector3 btn_hui_label_scal = new UnityEngine.Vector3(16.5f,16.5f,20f);
	
	public static UnityEngine.Vector3 btn_xiao_select_label_position = new UnityEngine.Vector3(0f,10f,-2f);
	public static UnityEngine.Vector3 btn_xiao_hui_label_position = new UnityEngine.Vector3(-3f,10f,-2f);
	public static UnityEngine.Vector3 btn_xiao_hui_label_scal = new UnityEngine.Vector3(14f,14f,14f);
	public static UnityEngine.Vector3 btn_xiao_select_label_scal = new UnityEngine.Vector3(16f,16f,16f);

	public static float btn_select_suo = 0.72f;
	public static float btn_noselect_suo = 0.67f;
	
	public static System.Collections.ArrayList store_tejia_item_list = new System.Collections.ArrayList();

	//伤害系数
	public static float fight_damage_xishu01 = 0.0001f;
	public static float fight_damage_xishu02 = 0.001f;
	public static float fight_damage_xishu03 = 0.0003f;
	public static float fight_damage_xishu04 = 0.0002f;
	/// <summary>
	/// This value equals 1/6500 as a float.
	/// </summary>
	public static float fight_damage_xishu05 = 0.00015384615f;
	public static float fight_damage_xishu06 = 0.0001f;
	//暴击伤害系数
	public static float fight_damage_xishu11 = 0.015f;
	/// <summary>
	/// This value equals 2/3 as a float.
	/// </summary>
	public static float fight_damage_xishu12 = 0.6666667f;
	public static float fight_damage_xishuSiwei = 10f;
	
	//装备强化附加
	//强化level每增加一级/攻击倍数
	public static float fight_equip_enhancedLevel_def_xishu = 1.07f;

	public static int equipItem_Effect08_basicID = 0;
	public static int equipItem_Effect09_basicID = 0;
	public static int equipItem_Effect07_basicID = 0;
	
	public static string equipItem_Effect07_pid = string.Empty;
	public static string equipItem_Effect08_pid = string.Empty;
	public static string equipItem_Effect09_pid = string.Empty;

	public static bool isNormalUpCD = true;
	public static bool isNormalUpNoLan = true;
	public static bool isNormalDownCD = true;
	public static bool isNormalDownNoLan = true;
	
	public static int Setting_Particles = 0;
    #region g_refresh_
    public static bool g_refresh_mailBtn = false;
    public static bool g_refresh_addFriendBtn = false;
    #endregion
    
	/// <summary>
	/// These vectors hold 0 to 255 channel values and are not normalised colour components.
	/// </summary>
	public static UnityEngine.Vector4[] pulse_mai_color = new UnityEngine.Vector4[]{
															  new UnityEngine.Vector4(54f,33f,26f,255f),
															  new UnityEngine.Vector4(244f,11f,25f,255f),
															  new UnityEngine.Vector4(184f,0f,225f,255f),
															  new UnityEngine.Vector4(14f,207f,246f,255f),
															  new UnityEngine.Vector4(221f,160f,0f,255f),
															  new UnityEngine.Vector4(0f,96f,225f,255f),
															  new UnityEngine.Vector4(221f,87f,0f,255f),
															  new UnityEngine.Vector4(61f,195f,9f,255f),
															  new UnityEngine.Vector4(255f,255f,255f,255f)
														  };
	
    #region 道具物品3大编码
    // 装备，材料，魂魄
    public static string[] item_rank_colors = new string[]{
														 "[ffffff]","[3caefe]","[f36cff]","[ff3c3c]","[ffc936]","[45fe45]","[ffff00]","[ffff00]"
													     };
    /// <summary>
    /// The rank colour arrays are indexed by rank. From index 4 on, the entries repeat one gold
    /// colour.
    /// </summary>
    public static UnityEngine.Color32[] item_effect_rank_colors = new UnityEngine.Color32[]{
																							  new UnityEngine.Color32(255, 255,255,255),
																							  new UnityEngine.Color32(36,110,255,255),
																							  new UnityEngine.Color32(180,80,255,255),
																							  new UnityEngine.Color32(255,13,39,255),
																							  new UnityEngine.Color32(255,186,13,255),
																							  new UnityEngine.Color32(255,186,13,255),
																							  new UnityEngine.Color32(255,186,13,255),
																							  new UnityEngine.Color32(255,186,13,255)
																						  };
    /// <summary>
    /// This array is item_effect_rank_colors shifted up by one place, with an extra white at index
    /// 0: entry n equals effect entry n − 1 for n from 1 to 8, so entry 2 is the blue (36, 110,
    /// 255) that the effect array holds at index 1. There are nine entries, indexes 0 to 8.
    /// </summary>
    public static UnityEngine.Color32[] item_soul_kind1_colors = new UnityEngine.Color32[]{
															 new UnityEngine.Color32(255, 255,255,255),
															 new UnityEngine.Color32(255, 255,255,255),
															 new UnityEngine.Color32(36,110,255,255),
															 new UnityEngine.Color32(180,80,255,255),
															 new UnityEngine.Color32(255,13,39,255),
															 new UnityEngine.Color32(255,186,13,255),
															 new UnityEngine.Color32(255,186,13,255),
															 new UnityEngine.Color32(255,186,13,255),
															 new UnityEngine.Color32(255,186,13,255)
														 };
    // big btn
    public static UnityEngine.Color32[] item_soul_lv_colors = new UnityEngine.Color32[]{
																								 new UnityEngine.Color32(255,255,255,255),
																								 new UnityEngine.Color32(255,172,45,168),
																								 new UnityEngine.Color32(255,45,223,168)
																							 };  
																							 
    //同item_rank_colors 使用方法等魂段颜色，
    public static UnityEngine.Color32[] item_soul_kind_colors = new UnityEngine.Color32[]{
																							  new UnityEngine.Color32(255, 255,255,255),
																							  new UnityEngine.Color32(255, 255,255,255),
																							  new UnityEngine.Color32(255,172,45,168),
																							  new UnityEngine.Color32(255,45,223,168)
																						  };
	/// <summary>
	/// The hall info colours are five opaque Color32 values, indexes 0 to 4, with white at index 0.
	/// </summary>
	public static UnityEngine.Color32[] hall_up_info_colors = new UnityEngine.Color32[]{new UnityEngine.Color32(255,255,255,255),
			new UnityEngine.Color32(255,132,0,255),
			new UnityEngine.Color32(17,224,232,255),
			new UnityEngine.Color32(232,57,17,255),
			new UnityEngine.Color32(194,116,251,255)};
	#endregion

	/// <summary>
	/// There are five entries, indexes 0 to 4, so every PLAYER_KIND_ value from NONE to MX would
	/// index inside the array. Entries 1 and 4 hold the same colour, and like pulse_mai_color the
	/// channels are on a 0 to 255 scale.
	/// </summary>
	public static UnityEngine.Vector4[] player_profession_color = new UnityEngine.Vector4[]{
																		new UnityEngine.Vector4(255,255,255,255),
																		new UnityEngine.Vector4(171,0,171,255),
																		new UnityEngine.Vector4(0,0,171,255),
																		new UnityEngine.Vector4(171,171,0,255),
																		new UnityEngine.Vector4(171,0,171,255)
																	};
	public static UnityEngine.Color32 Color_8Ti = new UnityEngine.Color32(231,185,86,255);
	public static UnityEngine.Color32 Color_wudi = new UnityEngine.Color32(197,193,66,255);
																	
	//为其他玩家保存数据
	public static string other_pid = string.Empty;
	public static bool other_info_open = false;

	//怪物速度数据
	public static float ENEMY_BASE_SPEED = 100f;//(1000/ 10);
	
    #region 层标记1-层
    // 默认的标记是 0
    public static int Tag_Default = 0;
    #endregion

    #region 层标记1-层
    // 三个区域
    public static int layer_default = 0;
    /// <summary>
    /// Unity has layers 0 to 31, and a mask for one layer is 1 &lt;&lt; index. For example, the
    /// player layer 15 gives 1 &lt;&lt; 15 = 32768. These numbers must match the project's layer
    /// setup.
    /// </summary>
    public static int layer_scenelevelMid = 10;
    public static int layer_scenelevelLow = 11;
    public static int layer_Item = 12;
    public static int layer_floor = 13;
    public static int layer_Monster = 14;
    public static int layer_player = 15;
    public static int layer_headcamera = 16;
    #endregion
    #region 层标记1-Name
    // 层名称
    public static string layerName_floor = "floor";
    /// <summary>
    /// The names match the numbered layers above: floor 13, monster 14, player 15 and headcamera
    /// 16. A layer looked up by name and a layer used by number only agree while both are kept in
    /// step.
    /// </summary>
    public static string layerName_player = "player";
    public static string layerName_monster = "monster";
    public static string layerName_headcamera = "headcamera";
    #endregion

    #region  网络状态
    // 0:无网络 1：wifi 2：3G
    public static int currentNetState = NET_WORK_STATE_WIFI;
    #endregion
    #region 体力 VIP
    // 最大体力是社
    public static int POWER_MAX_VALUE = 50;

    /// <summary>
    /// Maximum stamina is the base of 50 plus a VIP bonus that the VIP manager computes from that
    /// base, so a change to POWER_MAX_VALUE feeds through to both parts of the sum.
    /// </summary>
    public static int getPowerMax() {
        // The base is passed into the VIP lookup and also added outright. For example, if
        // getTili_num(50) returned 10, the maximum would be 60.
        return POWER_MAX_VALUE + Z_Player_Manager.getInstants().GetVIPManager().getTili_num(POWER_MAX_VALUE);
    }
    #endregion

    #region 购买次数
    /// <summary>
    /// The activity limit is read twice, once as the base and once as the argument to the VIP
    /// lookup, and the two results are added. Both reads must see the same value, or the base and
    /// the bonus will disagree.
    /// </summary>
    public static int getPowerBuyLimitCount() {
        return  ClientConst.getInstants().getActivityBuyLimitCount() + Z_Player_Manager.getInstants().GetVIPManager().getTili_buy_num(ClientConst.getInstants().getActivityBuyLimitCount());
    }

    /// <summary>
    /// The VIP bonus here is looked up with a fixed argument of 0, not with the client base limit.
    /// Only the challenge base count changes with server configuration.
    /// </summary>
    public static int getChallengeNumBuyLimitCount() {
        return ClientConst.getInstants().getChallengeNumBuyLimitCount() + Z_Player_Manager.getInstants().GetVIPManager().getFututa_fight_num(0);
    }
    #endregion

    #region SetAiControl
    /// <summary>
    /// The static flag is updated even when no fight UI exists, so a fight UI created later can
    /// read the current AI state from isAiControl.
    /// </summary>
    public static void SetAiControl(bool m_isAiControl)
	{
        isAiControl = m_isAiControl;
		if (Z_FightUI_Manager.instance != null) {
			Z_FightUI_Manager.instance.SetAiControl(m_isAiControl);
		}
	}
    #endregion

    #region SetGameActorControl
    // 是否可以控制角色
    public static void setGameActorControl(bool game_actor_control) {
        // The flag is written before the UI call, so anything that reads GameActorControl while
        // showUI or hideUI runs already sees the new value.
        GameActorControl = game_actor_control;
        if (GameActorControl) {
            G_GameDataCentre.showUI();
        }
        else {
            G_GameDataCentre.hideUI();
        }
    }
    #endregion

    #region SetUpdateHallUpInfo
    /// <summary>
    /// Both fields are written together so that a reader who sees UpdateHallUpInfo set also finds
    /// the matching type.
    /// </summary>
    public static void setUpdateHallUpInfo(bool mUpdateHallUpInfo, int updata_type = 0) {
        UpdateHallUpInfo = mUpdateHallUpInfo;
        // The type parameter defaults to 0, so a call that passes only the bool resets the type to
        // 0 rather than keeping the previous type.
        UpdateHallUpInfoType = updata_type;
    }
    #endregion

    #region 物品类型
    // size
    public static int[] LongXue_ID = new int[]{2600007,2600012};
    /// <summary>
    /// Each array holds two IDs. Read as inclusive bounds, KuangDong_ID's 2600001–2600006 and
    /// LongXue_ID's 2600007–2600012 sit next to each other without overlapping.
    /// </summary>
    public static int[] KuangDong_ID = new int[]{2600001,2600006};
	/// <summary>
	/// The item type and effect numbers are static fields, not const, so they cannot be case labels
	/// in a switch, and any code may change them.
	/// </summary>
	public static int ITEM_TYPE_JINBIDUI = 5;
	public static int ITEM_TYPE_SHALOU = 7;
    public static int ITEM_TYPE_ADDBUF = 9;
    public static int ITEM_EFFECT_SHIWU = 21;
    #endregion

    #region 长按获取物品信息item
    /// <summary>
    /// Returns null for a null pid or for an unknown pid, and callers must handle both. The null
    /// check must stay first, because a Hashtable throws when asked for a null key.
    /// </summary>
    public static itemObject GetOtherItemObjectByPid(string p_id) {
        if (p_id == null)
        {
            return null;
        }
        if (Other_ItemObject.ContainsKey(p_id))
        {
            // A key stored with a null value still passes ContainsKey, and casting null yields
            // null. In that case callers get the same null they would get for a missing pid.
            itemObject mItem = (itemObject)Other_ItemObject[p_id];
            return mItem;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// The table is keyed by pid string and holds itemObject values. GetOtherItemObjectByPid casts
    /// each entry, so anything else stored here would throw there.
    /// </summary>
    public static System.Collections.Hashtable Other_ItemObject = new System.Collections.Hashtable();
    #endregion

    #region 重新加载角色
    public static bool isReloadFightPlayer = false;
    #endregion

    #region 设置游戏中的Effect
    /// <summary>
    /// The fight setting maps 1, 2 and 3 to particle levels 0, 1 and 2 and to the quality levels
    /// Fastest, Good and Fantastic. Any other value, including the default 0, leaves both the
    /// particle level and the quality level as they were.
    /// </summary>
    public static void SetEffectLevel() {
        //UI战斗特效选择
        Effect_Level_Fight = G_PlayerPrefsHandler.getInstance().getFightEffectSetting();
        // The stored preference is kept in Effect_Level_Fight even when it matches no case below,
        // so later readers see the raw setting and not a mapped level.
        switch (Effect_Level_Fight) {
            case 1:
                Effect_Level_Particle = 0;
                // The QualitySetting_* fields are used as indexes into the project quality levels,
                // with 0 the highest and 2 the lowest. They must match the order set up in the
                // project.
                UnityEngine.QualitySettings.SetQualityLevel(QualitySetting_Fastest);
                break;
            case 2:
                Effect_Level_Particle = 1;
                UnityEngine.QualitySettings.SetQualityLevel(QualitySetting_Good);
                break;
            case 3:
                Effect_Level_Particle = 2;
                UnityEngine.QualitySettings.SetQualityLevel(QualitySetting_Fasntastic);
                break;
        }
        //UI场景特效选择
        Effect_Level_Scene = G_PlayerPrefsHandler.getInstance().getSceneEffectSetting();
        // A lower scene setting means longer creation delays. For example, setting 1 gives 4 and
        // 2, while setting 3 gives 2 and 0.5. Any other value leaves the CreateManager delays
        // unchanged.
        switch (Effect_Level_Scene) {
            case 1:
                CreateManager.CREATE_DELAY = 4;
                CreateManager.CREATE_TEMP_DELAY = 2;
                break;
            // Scene setting 2 gives delays of 2.5 and 0.75, between the values for settings 1 and
            // 3.
            case 2:
                CreateManager.CREATE_DELAY = 2.5f;
                CreateManager.CREATE_TEMP_DELAY = 0.75f;
                break;
            case 3:
                CreateManager.CREATE_DELAY = 2;
                CreateManager.CREATE_TEMP_DELAY = 0.5f;
                break;
        }
    }


    #endregion

    #region BOSS关卡死亡时暂停
    public static int Pause_Game_World = 0;
    /// <summary>
    /// The index argument is ignored, and this call always resets Pause_Game_World to 0.
    /// </summary>
    public static void SetPauseGameWorld(int index) {
        Pause_Game_World = 0;
    }
    #endregion
    
    public static bool isHideRightFightUI = false;

    public static int Trade_Complete_BuyNum = 0;
    public static int Trade_Complete_SellNum = 0;
    /// <summary>
    /// The total adds the two completed counters to the sizes of the pending sale and buy lists.
    /// Each list counts as zero while it is null.
    /// </summary>
    public static int Trade_Complete_TotalNum() {
        // The counters and the two list sizes are summed. For example, 2 bought and 1 sold, plus 3
        // pending sales and a null buy list, gives 2 + 1 + 3 + 0 = 6.
        int num = Trade_Complete_BuyNum + Trade_Complete_SellNum;
        if (Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo != null) {
            num += Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo.Count;
        }
        if (Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listBuyTradeInfo != null) {
            num += Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listBuyTradeInfo.Count;
        }
        return num;
    }

    public static float Helper_Time = 1;

    #region Debug Version
    public static bool isFightNew_Debug = true;
    #endregion

    public static string ch_indexstr_pk_ranklist = "pk_ranklist";
    public static string ch_indexstr_fight_store_ranklist = "fight_store_ranklist";

    // 关卡类型
    public static int LEVEL_STATUS_TYPE_PUTONG = 2;
    /// <summary>
    /// These level status types are static ints with values 2, 4, 5 and 6. No type here is named 3.
    /// </summary>
    public static int LEVEL_STATUS_TYPE_WORLDBOSS = 4;
    public static int LEVEL_STATUS_TYPE_PAOKU = 5;
    public static int LEVEL_STATUS_TYPE_HUSONG = 6;

    /// <summary>
    /// The left and right PK spawn x positions are 600 and 2050, which puts them 1450 apart, and
    /// both sides share y 1000.
    /// </summary>
    public static int PK_BIRTH_POSITION_X_LEFT = 600;
    public static int PK_BIRTH_POSITION_X_RIGHT = 2050;
    public static int PK_BIRTH_POSITION_Y = 1000;

	#region 字体颜色
	
	/// <summary>
	/// These are the hex digits of item_rank_colors without the brackets: white is index 0, violet
	/// index 2, red index 3 and green index 5. The blue and yellow here differ from the rank
	/// entries.
	/// </summary>
	public static string Color_White = "ffffff";//白色  无效果
	public static string Color_Green = "45fe45";//绿色 精英
	public static string Color_Ren = "ff3c3c";//红色 领主
	public static string Color_Blue = "338eff";//蓝色 无效果
	public static string Color_Yellow = "ffca3b";//黄色  无效果
	public static string Color_Violet = "f36cff";//紫色 无效果
	

	#endregion
}
