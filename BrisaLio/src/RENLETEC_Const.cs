/// <summary>
/// Shared integer and float constants for sound types, actor types, control modes, actor state
/// codes, state flag bits, attack types, timings and buff ids. The direction values are single
/// bits, so DIR_MOVE is 1|2|4|8 = 15. The command values are also single bits:
/// COM_NORMAL_ATTACK_DOWN is 0x0400, and the skill bits run upward from 0x0800, skipping to
/// 0x20000000 and 0x40000000 for skills 98 and 99. COM_NORMAL_SKILL_MASK ORs every skill bit but
/// not the attack bit, so one AND against it tests for any skill. MOVE_TOPOINT equals int.MinValue,
/// the sign bit, which matches no other command bit. The STATE_FLAG bits can be combined, and
/// RENLETEC_Common.clearFlag removes them.
/// </summary>
public class RENLETEC_Const
{

     public const int SOUND_TYPE_SYS = 0;
     public const int SOUND_TYPE_BEHIT = 1;
     public const int SOUND_TYPE_ATTACK = 2;
 
     public const int ACTOR_TYPE_PLAYER 		= 0; //玩家角色
     public const int ACTOR_TYPE_ENEMY 			= 1; //怪物角色
     public const int ACTOR_TYPE_BULLET 		= 2; //子弹
     public const int ACTOR_TYPE_APC			= 3; //可攻击NPC（没用过）
     public const int ACTOR_TYPE_OPP			= 5; //对手
     public const int ACTOR_TYPE_NPC			= 4; //友军
	 
     //敌方角色ai消息列表 RENLETEC_ActorAISys
     public const int DIR_UP 			= 1;
     public const int DIR_DOWN 			= 2;
     public const int DIR_LEFT 			= 4;
     public const int DIR_RIGHT 		= 8;
     public const int DIR_MOVE 			= DIR_UP | DIR_DOWN | DIR_LEFT | DIR_RIGHT;
     //普通指令位
     //b1 开始攻击 1024
     public const int COM_NORMAL_ATTACK_DOWN	= 0x0400;  
     // 发招
     //b2 施放技能 2048
     public const int COM_NORMAL_SKILL01_DOWN 	= 0x0800;
     //b3 施放技能 4096
     public const int COM_NORMAL_SKILL02_DOWN 	= 0x1000;
     //b4 施放技能 8192
     public const int COM_NORMAL_SKILL03_DOWN 	= 0x2000;
     //b5 施放技能 16384
     public const int COM_NORMAL_SKILL04_DOWN 	= 0x4000;
     //b6 施放技能 32768
     public const int COM_NORMAL_SKILL05_DOWN 	= 0x8000;
     //b7 施放技能 65536
     public const int COM_NORMAL_SKILL06_DOWN 	= 0x10000;
     //b8 施放技能 131072
     public const int COM_NORMAL_SKILL07_DOWN 	= 0x20000;
     //b9 施放技能 262144
     public const int COM_NORMAL_SKILL08_DOWN 	= 0x40000;
     //b10施放技能 524288
     public const int COM_NORMAL_SKILL09_DOWN 	= 0x80000;
     //b11施放技能 1048576
     public const int COM_NORMAL_SKILL10_DOWN 	= 0x100000;

     //b12施放技能 2097152
     public const int COM_NORMAL_SKILL11_DOWN 	= 0x200000;
     //b13施放技能 4194304
     public const int COM_NORMAL_SKILL12_DOWN 	= 0x400000;
     //b14施放技能 8388608
     public const int COM_NORMAL_SKILL13_DOWN 	= 0x800000;
     //b15施放技能 16777216
     public const int COM_NORMAL_SKILL14_DOWN 	= 0x1000000;

     //b16施放技能 33554432
     public const int COM_NORMAL_SKILL15_DOWN 	= 0x2000000;
     //b17施放技能 67108864
     public const int COM_NORMAL_SKILL16_DOWN 	= 0x4000000;
    //b28施放技能 536870912
    public const int COM_NORMAL_SKILL98_DOWN = 0x20000000;
    //b29施放技能 1073741824
    public const int COM_NORMAL_SKILL99_DOWN 	= 0x40000000;


     public const int COM_NORMAL_SKILL_MASK
        =COM_NORMAL_SKILL01_DOWN
        |COM_NORMAL_SKILL02_DOWN
        |COM_NORMAL_SKILL03_DOWN
        |COM_NORMAL_SKILL04_DOWN
        |COM_NORMAL_SKILL05_DOWN
        |COM_NORMAL_SKILL06_DOWN
        |COM_NORMAL_SKILL07_DOWN
        |COM_NORMAL_SKILL08_DOWN
        |COM_NORMAL_SKILL09_DOWN
        |COM_NORMAL_SKILL10_DOWN
        |COM_NORMAL_SKILL11_DOWN 
        |COM_NORMAL_SKILL12_DOWN
        |COM_NORMAL_SKILL13_DOWN
        |COM_NORMAL_SKILL14_DOWN
        |COM_NORMAL_SKILL15_DOWN
        |COM_NORMAL_SKILL16_DOWN
        |COM_NORMAL_SKILL98_DOWN
        |COM_NORMAL_SKILL99_DOWN;
    
    public const int COM_ATTACK = COM_NORMAL_ATTACK_DOWN;

    
    public const int MOVE_TOPOINT = (-2147483647 - 1);
 
    //角色操作控制模式
    public const int CONTROL_BY_USER        = 1;//本地用户控制
    public const int CONTROL_BY_AI          = 2;//计算机 控制
    public const int CONTROL_BY_NETWORKUSER = 3;//网络真实用户控制
    public const int CONTROL_BY_NETWORKSELF = 4;//网络本角色控制
    public const int CONTROL_BY_NETWORKAI   = 5;//网络计算机控制
	public const int CONTROL_BY_TRAILER  	= 6;//抢夺镜头控制，不处理（有镜头中途播放完结束？？）
    
    public const int ACTOR_STATE_SHJS_ZUO = -1;
    public const int ACTOR_STATE_STAND 				= 0;//空闲
    public const int ACTOR_STATE_WALK  				= 10;//行走
    public const int ACTOR_STATE_NORMALATTACK 		= 20;//普通攻击
    public const int ACTOR_STATE_NORMALSKILL 		= 100;//技能
    public const int ACTOR_STATE_GEDANG 			= 110;
    public const int ACTOR_STATE_ZHUANQUAN 			= 111;
    public const int ACTOR_STATE_DOUDONG 	        = 112;
    public const int ACTOR_STATE_TELEPORT 	        = 113;
    public const int ACTOR_STATE_BEHIT_CONTINUE 	= 200;//硬直
    public const int ACTOR_STATE_BEHIT_LYING		= 210;//倒地 被击倒
    public const int ACTOR_STATE_FREEZE				= 220;//冰属性技能特有的冻结状态
    public const int ACTOR_STATE_STUN				= 230;
    
    public const int ACTOR_STATE_PAOKU_ZOU 			= 300;
    public const int ACTOR_STATE_PAOKU_BEIJI 		= 310;
    public const int ACTOR_STATE_PAOKU_SHANGMA 		= 320;
    public const int ACTOR_STATE_PAOKU_XIAMA 		= 321;
    
    public const int ACTOR_STATE_ALIVE = 400;
    public const int ACTOR_STATE_STARTDEAD 			= 500;//开始死亡
    public const int ACTOR_STATE_DEAD 				= 510;//	已经死亡
    
    

    public const int ACTOR_STATE_DEANSHARK 			= 515;
    public const int ACTOR_STATE_DESTORYED 			= 520;//摧毁
    
    public const int ACTOR_STATE_DEANWAIT 			= 525;
	
	public const int ACTOR_STATE_REBORN				= 540;
	
    //状态标记位
    public const int STATE_FLAG_CANATTACKLYING = 0x0001;//趴下后还能被攻击击中
    public const int STATE_FLAG_AUTOATTACK = 0x0004;//没找到用途
    public const int STATE_FLAG_CANBECHANGETOWALK = 0x0008;//可切换到行走到状态
    public const int STATE_FLAG_CANBECHANGETONEXTACTION = 0x0010;//可切换到普通攻击状态流连技
	
	//攻击类型
	public const int ATTACK_TYPE_NORMAL = 1;
	public const int ATTACK_TYPE_SKILL = 2;
    
    public const float LAST_ATTACK_PASSTIME			= 0.5f;//多段攻击伤害间隔
    public const float HURTER_FLY_SPATIME			= 0f;//飞行持续时间
	public const float FLOAT_PROTECT_TIME			= 7f;	
	public const float MOVE_GRIVITY_SPEED			= 980f;
	public const float MOVEPUSH_AYSPEED				= MOVE_GRIVITY_SPEED;
	
	public const int FLOAT_BUFF_ID 					= 29;	
	public const int GETUP_BUFF_ID 					= 28;	

	public const int MAX_PLAYER_Y_POSITION = 600;
}
