using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine;

/**
 * when another actor hit this actor, will send reciveCollider, this class can get my collider box and attack actor's collider box
 * this class is able to clear it's attack box or hit box when change state
 * if you want to clear them in script, please call the function I provide(clearAttackBox,clearBeHitInfo)
 */
public class RENLETEC_ActorBasic {
	public const bool MOVE_EFFECTED_BY_SCRIPT=true;		//true 人物动作通过script实现
	public RENLETEC_AnimationController animaControll=new RENLETEC_AnimationController();//anim controller		
	public bool trailer;
	private int randindex;
	public ArrayList randomlist=new System.Collections.ArrayList();
	private bool isSelfPlayer;
	public int createState; //ic_buffmanager中的参数
	public string actorName;	//name
	public string p_id=string.Empty;
	public int stateFlag;//0:ground 
	public GameObject myGameObject;
	public Transform myTransform;
	public RENLETEC_ActorControlUI actor_control_ui;
	//speed
	public Vector3 currentMoveSpeed;
	//self control ,because I have many control mode,like: single player  co-op   net co-op  so I record my control command
	public int netWorkdCommand;
	public ArrayList netWorkChangeStateList=new ArrayList();
	public ArrayList netWorkTostateList=new ArrayList();
	public ArrayList netWorkDir=new ArrayList();
	public int controlMode ; //net co--op remote ==2; normal ==0; net co--op loocl==1 ;idle ==3; revie ==4; revie_no_control ==5 ; 改为6:和1完全一样,但是不发命令
	public int lastControlCommand;
	public int controlCommand;
	public int ActorType;			//PLAYER ENEMY RENLETEC; 
	public int ActorKind;     //PLAYER_1 PLAYER_2 PLAYER_3 PLAYER_4 PLAYER_5 PLAYER_6 猜疑
	//state data
	public string lastStateName=string.Empty;
	public string currentStateName=string.Empty;
	public int lastState;
	public ActorStateInfo_data lastActorStateData;
	public bool isCrt_damage=false;//为true时，这个actor产生暴击效果
	public int currentState;
	public ActorStateInfo_data currentActorStateData;//current actor state data such as hit range, attack range
	public RENLETEC_SkillController skillController=new RENLETEC_SkillController(); //skill controller
	public RENLETEC_ColliderInfo_manager colliderBox=new RENLETEC_ColliderInfo_manager();
	public ArrayList soundEffectList=new System.Collections.ArrayList();
	private int _direction;
	public int team_id;
	public float disTOTarget;
	public RENLETEC_ActorBattleInfo battleInfo=new RENLETEC_ActorBattleInfo(); //battle info
	public RENLETEC_BuffManager buffManager=new RENLETEC_BuffManager();//buff info
	public Vector3 moveToPoint;//the point player auto move to point
	public RENLETEC_ForceMove_Manager my_force_manager;
	public float StateContinueTime;
	public float lyingTime;
	public int lastJumpState=0;
	public ArrayList actorStateList;		//every actor has its action sets
	public RENLETEC.RENLETEC_AIControl  Aicontrol;
	public ArrayList current_skill_main_s1s2=new ArrayList();
	public Z_Skill_Manager skillMain=new Z_Skill_Manager();//player's skill main ; enemy's a copy of same skill main
	private Z_Player_Manager player_manager;
	public Monster_Info_Data enemy_InfoData;
	public Monster_Attribute_Data enemy_attData;
	public bool bullet_no_attack_damage;//不能攻击玩家(用于机关的子弹)
	public bool isZaoYuCreate;//遭遇战时产生的npc
	public float downSpeed;						//下落速度
	private float base_speed=400f;//基础移动速度
	public int AttackCanbeChangeTOWlakFrame;				//attack
	public int AttackCanbeChangeTONextFrame;
	//special act,for example:ship
	public Vector3 teleportPoint;//transport point
	public float hideTime;
	public int teleportState;
	//sendanim info
	public ArrayList sendAnimInfoNameList=new System.Collections.ArrayList();
	
	public int lastSendCommand;
	
	//random num
	public float getRandom()
    {
        // Cycles through the first 20 entries of randomlist, so two clients holding the same list
        // draw the same sequence. Returns 0 when the list is shorter than the current slot, e.g.
        // with 5 entries calls 6 to 20 all return 0.
        int index = randindex%20;
		randindex++;
		if(this.randomlist.Count>index)
		{
			
			return (float)this.randomlist[index];
		}
		return 0;
    }

	
	
	/**
	 * which one is it
	 */
	public bool isSelf(){
		return isSelfPlayer;
	}

	public int direction{
		get{return _direction;}
		set{
			_direction=value;
		}
	}

	public Z_Player_Manager getPlayerManager(){
		return player_manager;
	}

	public void setPlayerManager(Z_Player_Manager player){
		player_manager=player;
	}

	public void initInfo(RENLETEC_ColliderBox collider = null)
	{
		// Must run after p_id is set; an actor whose p_id matches the local user id is treated as
		// the local player.
		isSelfPlayer=p_id.Equals(Z_Player_Manager.getInstants().getU_id());
		colliderBox.initInfo(this,collider);
		my_force_manager=new RENLETEC_ForceMove_Manager(myTransform,this);
		actorStateList=ActorStateInfo_data_control.getInstants().getActorStateListByActorName(actorName,ActorType);
		animaControll.actor_basic=this;
		this.buffManager.initBuffManager(this);
		// Falling speed is derived from the collider depth, e.g. a size.z of 100 gives a downSpeed
		// of -70.
		if(collider!=null)
		downSpeed=-collider.size.z*0.7f;
	}
	

	public void SetActive(bool active)
	{
		myGameObject.SetActive(active);
	}

	public void clearPlayerSateInfo()
	{
		// Parkour levels keep their attack and hit boxes across state changes, because clearing
		// them here would leave the actor without an attack box.
		if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType) { //跑酷不能清除 否则会导致 攻击框没有
			return;
		}

		clearAttackBox();
		clearBeHitInfo();
	}
	
	/**
	  *根据id判断是否为当前ACTOR是否是对应ID
	*/
	public bool IsThisEnemyBasicID(int m_id)
	{
		// Only actors of ActorType 1 read enemy_InfoData; any other type compares against 0, so an
		// m_id of 0 matches every non-type-1 actor.
		int ment_basic_id=0;
		if (ActorType == 1)
			ment_basic_id = enemy_InfoData.getID ();
		
		if(ment_basic_id==m_id)
			return true;
		return false;
	}
	
	
	
	/**
	 * change state called by script
	 */
	public bool changeState(string state){
		return changeState(state, -1);
	}

	/**
	*这里的tostate传的是枚举float的0.1f 这样传可以详细控制状态插入
	*
	*/
	public bool changeState(string state,int Tostate){
		// State changes are ignored until a transform is assigned.
		if (myTransform == null) {
			return false;
		}
        
		//有关AI控制的单位 切换状态需要通知AI。且确定
		if (controlMode == 2) { //idleness net co--op client control
				// When the actor is in controlMode 2, entering any state whose name holds SKILL or
				// ATTACK, in any case, first tells the AI control about it.
				if (state.ToUpper ().Contains ("SKILL") || state.ToUpper ().Contains ("ATTACK")) { //一切以技能为基础
					Aicontrol.updataDirect(false);
				}
		}	 
		//多次连续相应相同的状态只触发一次转换
		if (this.currentStateName != null && this.currentStateName.Equals (state) && state != null) {

			//遇到连续受多次连续攻击
			if (state.Contains ("hit")) {
				// Re-entering the same hit state advances the hit animation instead of being
				// dropped: hit2 becomes hit3, hit3 becomes hit4 and hit4 becomes hit2, while hit1
				// stays hit1. Re-entering any other same state returns false with nothing changed.
				if (state.Equals ("hit1")) {
					state = "hit1";
				} else if (state.Equals ("hit2")) {
					state = "hit3";
				} else if (state.Equals ("hit3")) {
					state = "hit4";
				} else if (state.Equals ("hit4")) {
					state = "hit2";
				}
			} else {
				return false;
			}
		}
		//非受击过程中不允许切换到磕倒飞天受击动作和的状态(观战时,允许自由切换状态)
        
		if (isDead ()) {
			// A dead actor may only enter aerial, down, lying, dead, reborn or empty states,
			// unless it is in controlMode 6, where any state is allowed.
			if(controlMode==6)//观战时 允许自由切换
			{
				
			}
			else
		    if(!(state.Contains("Aerial")||state.Contains("beDown")||state.Contains("Lying")||state.Contains("LyingHit")||state.Contains("Dead")||state.Contains("reborn")||string.IsNullOrEmpty(state))){
				return false;
			}
		}else 
		{
			// Leaving a living state clears two special-state buffs, except when changing to
			// DeadOnGround, so they survive that change.
			if(! state.Equals("DeadOnGround"))//从飞天变为落地时不清除buff
			{
			  buffManager.ClearSpecialState(268435456L);
			  buffManager.ClearSpecialState(134217728L);
			}
		}
        
		//甘道夫牵引术播放倒地动作时播放受击音效
		if (state.Equals ("Lying")) {
			if(ActorType == 0||ActorType == 3||ActorType == 5){
				if (isSelf()) {
					G_MusicManager.playEffectMusic("sys115",true,false,0,0);
				}else{
					G_MusicManager.playEffectMusic("sys115",false,false,0,0);	
				}
			}
		}

		if (state.Equals ("stand1") || state.Equals ("walk")) {
			if (this.ActorKind == 1) {
				this.buffManager.clearBuffEffectByState(256L);
			}
		}
		
		//遮挡物显示
		if (actor_control_ui != null) {
			actor_control_ui.ShowAllMyBody ();
		}
			
		//clear skillcontroller
		skillController.clear();
		//reset state continue time
		//attack can be chnged frame to next skill
		StateContinueTime=0;
		// A y of exactly 10000 marks an actor hidden by startTeleport; any state change puts it
		// back at ground height.
		if(myTransform.localPosition.y == 10000f) //传送时回复y轴高度
		{
			myTransform.localPosition = new Vector3(myTransform.localPosition.x,0,myTransform.localPosition.z);
		}
		AttackCanbeChangeTONextFrame=0;
		AttackCanbeChangeTOWlakFrame=0;
		//get new action data
		ActorStateInfo_data temp=RENLETEC_Common.getActorStateInfo(actorStateList,state);
		
		// A state that is not in actorStateList is still accepted when Tostate is 0 or more; the
		// state data then becomes null and stateFlag drops to 0.
		if(temp!=null || Tostate >= 0){
			lastActorStateData=currentActorStateData;
			currentActorStateData=temp;
			if(Tostate >= 0)
			{
				// lastState is only saved when entering state 112 from another state, so repeated
				// forced entries into 112 keep the state held before it.
				if(currentState!=112&&Tostate==112)
				{
					lastState=currentState;
				}
				currentState=Tostate;  
			}
			else
			{
				lastState=currentState;
				currentState=temp.stateType;
			}
			if(temp != null){
				stateFlag=temp.stateFlag;
			}else{
				stateFlag = 0;
			}
			
			if(temp != null && !string.IsNullOrEmpty(temp.animName)){
				playAnim(temp.animName);
			}
			// An empty state name is stored as the text "null" so later Equals calls on
			// currentStateName still work.
			if(string.IsNullOrEmpty(state)){//放异常状态可能出错
				currentStateName="null";
			}
			else{
				currentStateName=state;
			}
		
			if(temp != null)
			if((currentState>=20&&currentState<200)||currentState==540)//只有进入skill&&jumpskill状态时才会加载skill
			{
				Z_Skill_Main temp_main_skill=null;
				bool isSkill=false;
				if(temp.getSkillMain()>0){

					if(temp.getSkillMain()%100000<10)//是普通攻击
					{
						temp_main_skill=skillMain.GetPlayerNormalAttByID(temp.getSkillMain());
						isSkill=false;
					}
					else
					{
						temp_main_skill=skillMain.PlayerGetSkillIDByID(temp.getSkillMain());
						isSkill=true;
					}
					if(temp_main_skill==null)
					{
						temp_main_skill=RENLETEC_Common.getSkillMain(1,temp.getSkillMain());
					}
					bool IsZaoyu_mod=false;
					if(Application.loadedLevelName.Equals("Level"))
					{
						IsZaoyu_mod=true;
					}
					if(temp_main_skill!=null)
					{
						skillController.Init(this,animaControll,temp_main_skill,null,IsZaoyu_mod,isSkill);
					}
				}
			}
			return true;
		}else{
			Debug.LogError("ERORR!!!!!!changestate:"+state);
			return false;
		}
	}
	
	/**play animation */
	public void playAnim(string anim){
		animaControll.playAnim(anim);
   

	}
	
	/**
	 * enable attack box , if actor collider with another enabled box ,another actor will call function:"hitReciver", and other actor's skill main will know the collider info.
	 */
	public void setAttackBox(Z_Skill_Act act,ArrayList current_skill_main_s1s2){
		colliderBox.setAttackBoxInfo(act,current_skill_main_s1s2);
	}

	public void setAttackBoxBullet(Vector3 attackPos,Vector3 attackSize,Z_Skill_bullet_data_Info data)
	{
		colliderBox.setAttackBoxBullet(attackPos,attackSize,data);
	}

	public void SetSpecialHitTx(int tx_type)
	{
        
		this.colliderBox.SetSpecialHitTx(tx_type);
	}

    public bool ColliderIsHit()
    {
        return this.colliderBox.isHitSomeBody;
    }
	
	/**
	 * enable hit box in this frame ,this is my hit level ,if another actor collider with my hit box ,will make me F_HIT_DATA_TYPE_UNDEFINED HIT,now is weak hit , air hit has a effect
	*/
	public void setHitInfo(Z_Skill_Act act,int type){
		colliderBox.setHitInfo(act,type);
	}
	
	/**
	 * clear my hit box
	 */
	public void clearBeHitInfo(){
		colliderBox.clearBeHitInfo();
	}

	/**
	 * OBSOLETED  ,放置被击时音效
	 */
	public void setHitSoundEffect(string soundid){
		colliderBox.setHitSoundEffect(soundid);
	}
	

	/**
	 *  当没有红色的buff进入时的攻击buff直接使用
	 */
	public void setHitEffectInfo(ArrayList buff_act_list)
	{
		colliderBox.setHitEffectInfo(buff_act_list);
	}
	/**
	 * clear my collider box
	 */
	public void clearAttackBox(){
		colliderBox.clearAttackBox();
	}
	/**
	 * when ,if I was hit in this hit level ,I will lying as F_HIT_DATA_TYPE_3 HIT
	 */
	public void setLyingTime(Z_Skill_Act act){
		colliderBox.setLyingTime(act);
	}
	
	/**
	 * when ,if I was hit in this hit level ,I will be repulsed move
	 */
	public void setForceMove(int moveid){
		my_force_manager.setForceMove(moveid,this.direction);
	}

	/**
	 * update the trailer logic
	 */
	public void updataTrailerLogic()
	{
		if(myTransform == null){
			return;
		}
		int last_frame=animaControll.getCurrentFrame();
		animaControll.updataAnimation();
		
		// Boxes from the previous state are cleared once, on the first update after the state name
		// changes.
		if(!string.IsNullOrEmpty(lastStateName) && !this.lastStateName.Equals(this.currentStateName)){
			clearPlayerSateInfo();
		}
		if(skillController!=null)
			skillController.UpdateSkillController(last_frame);
		Vector3 positon=my_force_manager.updataForceMove();
		myTransform.localPosition=positon;
		updataDirection();
       
		lastStateName=currentStateName;
		StateContinueTime+=Time.deltaTime;
	}

	public void updataLogic()
	{
		if(myTransform==null){
			return;
		}
		int last_frame = animaControll.getCurrentFrame ();

		animaControll.updataAnimation();
		if (!string.IsNullOrEmpty (lastStateName) && !this.lastStateName.Equals (this.currentStateName)) {
			clearPlayerSateInfo ();
		}
		
		if (skillController != null) {

			skillController.UpdateSkillController (last_frame);				//update skill controller
				
		}
		updataColliderInfo(last_frame,this);

		// While in state 515 or 520 the forced-move result is not applied to the position.
		if(currentState != 515
           && currentState != 520)
        {
		    Vector3 positon=my_force_manager.updataForceMove();
		    myTransform.localPosition=positon;
        }
		updataDirection();
		
		lastStateName=currentStateName;
		
		StateContinueTime+=Time.deltaTime;
	}

	
	/**
	 * control actor by command
	 * control by animation:'walk':50 , 'walk-run':51
	 * use dirControlMove,don't 'change state'
	 */
	public void move(int dir){
                
        //系统封暗属性 取相反方向
        if (buffManager.isSpecialState(16777216L))
        {
                // While this special state is active, up and down are swapped, and so are left and
                // right, before anything else reads dir.
                if ((dir & RENLETEC_DefaultConst.DOWN) == RENLETEC_DefaultConst.DOWN)
                {
                    dir = (dir&(~(RENLETEC_DefaultConst.DOWN)))|RENLETEC_DefaultConst.UP;
                }
                else if((dir & RENLETEC_DefaultConst.UP) == RENLETEC_DefaultConst.UP)
                {
                    dir = (dir&(~(RENLETEC_DefaultConst.UP)))|RENLETEC_DefaultConst.DOWN;

                }
                if ((dir & RENLETEC_DefaultConst.LEFT) == RENLETEC_DefaultConst.LEFT)
                {
                    dir = (dir&(~(RENLETEC_DefaultConst.LEFT)))|RENLETEC_DefaultConst.RIGHT;
                }
                else if((dir & RENLETEC_DefaultConst.RIGHT) == RENLETEC_DefaultConst.RIGHT)
                {
                    dir = (dir&(~(RENLETEC_DefaultConst.RIGHT)))|RENLETEC_DefaultConst.LEFT;

                }
        }
		//dir direction
		if((dir&RENLETEC_DefaultConst.LEFT)==RENLETEC_DefaultConst.LEFT && direction==0) //朝右且按向左键，不让左键生效
		{
			direction=1;
		}
		else if((dir&RENLETEC_DefaultConst.RIGHT)==RENLETEC_DefaultConst.RIGHT && direction==1)//朝左且按向右键便右，不让右键生效
		{
			direction=0;
		}
	
		float temp_moveSpeed=getMoveSpeed ();

		//offical move
		if((dir & int.MinValue)!=0) {  //点击#作为移动目标 自动移动
			currentMoveSpeed=(moveToPoint - myTransform.localPosition).normalized*temp_moveSpeed;
			Vector3 distToPoint=moveToPoint-myTransform.localPosition;
			if(Mathf.Abs(distToPoint.x)+Mathf.Abs(distToPoint.z)<temp_moveSpeed*Time.deltaTime){//接近目标点
				if(controlMode!=6){
					myTransform.localPosition=moveToPoint;
				}
				currentMoveSpeed=Vector3.zero;
				changeState("stand1");
			}else{
				if(controlMode!=6)
					myTransform.localPosition=TeamManager.getInstants().moveToPosition(myTransform.localPosition,currentMoveSpeed*Time.deltaTime);
			}
			
		}else{
			// Speed is only recomputed when the command changes. Diagonal speed uses the sine of
			// 45 degrees, about 0.707.
			if(dir!=lastControlCommand){
				//horizontal
				if((dir&15)==RENLETEC_DefaultConst.LEFT){
					currentMoveSpeed=new Vector3(-temp_moveSpeed,0,0);
				}else if((dir&15)==RENLETEC_DefaultConst.RIGHT){
					currentMoveSpeed=new Vector3(temp_moveSpeed,0,0);
				}else if((dir&15)==RENLETEC_DefaultConst.UP){
					currentMoveSpeed=new Vector3(0,0,temp_moveSpeed);	
				}else if((dir&15)==RENLETEC_DefaultConst.DOWN){
					currentMoveSpeed=new Vector3(0,0,-temp_moveSpeed);
				}else if((dir&15)==(RENLETEC_DefaultConst.LEFT|RENLETEC_DefaultConst.UP)){//left up
					float speedx=temp_moveSpeed*Mathf.Sin(45*Mathf.Deg2Rad);
					currentMoveSpeed=new Vector3(-speedx,0,speedx);
				}else if((dir&15)==(RENLETEC_DefaultConst.RIGHT|RENLETEC_DefaultConst.UP)){//right up
					float speedx=temp_moveSpeed*Mathf.Sin(45*Mathf.Deg2Rad);
					currentMoveSpeed=new Vector3(speedx,0,speedx);	
				}else if((dir&15)==(RENLETEC_DefaultConst.RIGHT|RENLETEC_DefaultConst.DOWN)){//right down
					float speedx=temp_moveSpeed*Mathf.Sin(45*Mathf.Deg2Rad);
					currentMoveSpeed=new Vector3(speedx,0,-speedx);	
				}else if((dir&15)==(RENLETEC_DefaultConst.LEFT|RENLETEC_DefaultConst.DOWN)){ //left down
					float speedx=temp_moveSpeed*Mathf.Sin(45*Mathf.Deg2Rad);
					currentMoveSpeed=new Vector3(-speedx,0,-speedx);	
				}else{
					currentMoveSpeed=Vector3.zero;
				}
			}
			//not  force control by command, controlled by animation
			myTransform.localPosition=TeamManager.getInstants().moveToPosition(myTransform.localPosition,currentMoveSpeed*Time.deltaTime);
		}
        
		lastControlCommand=dir;
		
		if(controlMode==1)//控制状态
			C_NewbieGuideManager.yidongjinxing();

	}
	
	/**
	 * update actor direction
	 */
	public void updataDirection(){

	    // This special state forces direction 0 every frame.
	    if(this.buffManager!=null && buffManager.isSpecialState(65536L))//身体扭转 只允许向左看
	    {
		   this.direction=0;
	    }
		if(direction == 1){
			if(actor_control_ui!=null)
				if(actor_control_ui.up_name!=null)
					if(actor_control_ui.up_name.name_tran!=null)
			actor_control_ui.up_name.name_tran.localScale=new Vector3(-1*Mathf.Abs(actor_control_ui.up_name.name_tran.localScale.x),actor_control_ui.up_name.name_tran.localScale.y,actor_control_ui.up_name.name_tran.localScale.z);
			// Facing left flips every scale axis negative and also sets y and z rotation to 180.
			myTransform.localScale=new Vector3(-1*Mathf.Abs(myTransform.localScale.x),-1*Mathf.Abs(myTransform.localScale.y),-1*Mathf.Abs(myTransform.localScale.z));//turn left
			myTransform.localEulerAngles=new Vector3(myTransform.localEulerAngles.x,180,180);//turn left
		}else{
			if(actor_control_ui!=null)
				if(actor_control_ui.up_name!=null)
					if(actor_control_ui.up_name.name_tran!=null)
			actor_control_ui.up_name.name_tran.localScale=new Vector3(Mathf.Abs(actor_control_ui.up_name.name_tran.localScale.x),actor_control_ui.up_name.name_tran.localScale.y,actor_control_ui.up_name.name_tran.localScale.z);
			myTransform.localScale=new Vector3(Mathf.Abs(myTransform.localScale.x),Mathf.Abs(myTransform.localScale.y),Mathf.Abs(myTransform.localScale.z));//turn right
			myTransform.localEulerAngles=new Vector3(myTransform.localEulerAngles.x,0,0);//turn right
		}
	}
	
	
	/**
	 * update my every frame , actor can calculate colliderInfo, 
	 */
	public void updataColliderInfo(int currentFrame,RENLETEC_ActorBasic actor_basic){
		colliderBox.updataColliderInfo(currentFrame,actor_basic);
	}

	
	/**
	 * attack actor come in , I can get its collider box info and my collider box info, like: cross cut(切割尺寸) || touching point(接触点) || angle((attack dir) ||  attack type || hit type || attack id || my hurted scale
	 */
	public void reciveCollider(RENLETEC_ColliderBox colliderBox,RENLETEC_ColliderBox attackBox){
	}
	
	/**
	 * return the state is die or not
	 */
	public bool isDead(){
		// The states 500, 510, 515, 520 and 525 count as dead. isHurt shares the first four and
		// adds 200 and 210, but not 525.
		return currentState==510||
			currentState==500||
			currentState==520||
			currentState==515||
			currentState==525;
	}

	/**
	 * return the state is hurt or not
	 */
	public bool isHurt(){
		return currentState==510||
			currentState==500||
			currentState==520||
			currentState==515||
            currentState == 200||
			currentState==210;
	}
	
	/**
	 * if in the air , player shold change state by air jump
	 */
	public string updataJumpState(int jumpState,bool beHit=false){
		//如果跳起前,本身就是受击状态,本次跳起也是被弹起造成,则动作需动态调整;如果本身是未受击,则jumpstate不用变动
		if(currentState==200||currentState==500)
		{
		if(jumpState>0){
			if(jumpState==1){
				return "hit1";
			}else if(jumpState==3){
				if(beHit){
					return "AerialUpHit";
				}
				return "AerialUp";
			}else if(jumpState==5){
				if(beHit){
					return "AerialDownHit";
				}
				return "AerialDown";
			}else if(jumpState==6){
				if(!currentStateName.Equals("beDown"))
				   return "beDown";
			  }
		 	}
		}
		return string.Empty;
	}
	
	/**
	 * return my hp
	 */
	public float getMyHp(){
		return battleInfo.battleValue.Current_hp;
	}
	
	/**
	 * return my max hp
	 */
	public float getMaxHp(){
		return battleInfo.battleValue.getActormax_hp();
	}
	
	/**
	 * return my mp
	 */
	public float getMyMp(){
		return battleInfo.battleValue.Current_sp;
	}
	
	/**
	 * return my max mp
	 */
	public float getMaxMp(){
		return battleInfo.battleValue.getActormax_sp();
	}
	
	/**
	 * set my auto move to change
	 */
	public void setMoveEndPos(Vector3 point){
		// The target is clamped to the level borders, with a 10 unit margin on the x axis. y is
		// set to the parkour height on parkour levels and 0 elsewhere, but only when a clamp
		// fires; an unclamped target keeps its own y.
		float left=G_GameDataCentre.getLeftBorder()+10;
		float right=G_GameDataCentre.getRightBorder()-10;
        float land_hight = 0; //y轴偏移量
        if(Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
        {
            land_hight = GL_PaoKu_Manager.PLAYER_HIGHT;
        }
        if (point.z > G_GameDataCentre.getUpBorder())
        {
            point = new Vector3(point.x, land_hight, G_GameDataCentre.getUpBorder());
        }
        if (point.z < G_GameDataCentre.getDownBorder()){
			point=new Vector3(point.x,land_hight,G_GameDataCentre.getDownBorder());
		}
		if (point.x < left) {
			point=new Vector3(left,land_hight,point.z);
		}
		if (point.x > right) {
			point=new Vector3(right,land_hight,point.z);
		}
		
		moveToPoint=point;
		this.controlCommand|=int.MinValue;//mouse click screen commad is the minvalue of int
		// Copying the command into lastControlCommand keeps move from recomputing speed on the
		// next frame.
		this.lastControlCommand=this.controlCommand;
		if(this.currentState != 10)
			this.changeState("walk");
	}

	public void setTeamID(int teamid){
		team_id=teamid;
	}
	
	public void setMoveSpeed(float speed){
		if(ActorType==1)
		{
			// Only actors of ActorType 1 can change their base speed; for all others the 400
			// default stays.
			base_speed=speed;
		}
	}
	
	public float getMoveSpeed(){
		float changevalue=1;
		if(currentState==111)//阿特拉斯的必杀长刺状态速度慢
		{
			changevalue=0.7f;
		}
		// With the base of 400 and a speed factor of 1.0, state 111 moves at 400 × 0.7 = 280.
		return base_speed * battleInfo.battleValue.getSpeed1()*changevalue;//normal state speed
		
	}
	
	public float getNormalAtkSpeed(){
			
		return battleInfo.battleValue.getSpeed2 ();
	}
	
	public float getSkillAtkSpeed(){
		
		return battleInfo.battleValue.getSpeed3 ();
	}
	
	public bool isApc(){
		return ActorType==3;
	}

	public bool isInskillState(){
		return this.currentState>=100&&this.currentState<200;
	}
	
	/**
	 * Start Teleport,transport my start point to end point
	 */
	public bool startTeleport(Vector3 point,float time) {
		teleportPoint=point;
		teleportState=currentState;
		// State 113 marks the hidden period, and the previous state is restored by endTeleport.
		// Calling startTeleport twice before endTeleport would overwrite the saved state with 113.
		currentState=113;
		hideTime=time;
		myTransform.localPosition=new Vector3(0,10000f,0);
		return true;
	}
	
	public void endTeleport(Vector3 point){
		myTransform.localPosition=point;
		currentState=teleportState;
	}	
	
	
	public void SetAnimPause()
	{
		animaControll.setAnimPause(9999);		
	}
	
	/**
	 *Anim Resume
	 */
	public void SetAnimResum()
	{
		animaControll.setAnimResum(0);		
	}
	
	
	/**
	 *Get Actor Level 
	 */
	public int GetActorLV(){
		if(player_manager!=null){
			return player_manager.getPlayeInfo().getActorlv();
		}else if(enemy_attData!=null){
			return enemy_attData.getLevel();
		}else{
			return 1;
		}
	}
	
	/**
	 * send control data 
	 */
	public void sendControlCommand(){
		// Only controlMode 4 sends input, and a user variable is only sent when the command
		// differs from the last one sent.
		if(controlMode == 4){
			int command=RENLETEC_GameController.getInstance().convertToCommand();
			if(command != lastSendCommand)
			{
				List<UserVariable> vars = new List<UserVariable>();
				vars.Add(new SFSUserVariable("Command",command));
				RENLETEC_BattleNetWork.getInstants().sendUserVeriable(vars);
			}
			lastSendCommand=command;
		}
	}

	public void sendAnimInfo(){
		if((controlMode == 4) || (controlMode == 5))
		{
			int frame=animaControll.totalFrame;
			string animName=animaControll.currentAnimName;

			// Each animation name is sent at most once per actor for the life of
			// sendAnimInfoNameList.
			if(!this.sendAnimInfoNameList.Contains(animName)) 
				{
					SFSObject dataObject=new SFSObject();
					dataObject.PutInt("totalFrame",frame);
					dataObject.PutUtfString("animName",animName);
					dataObject.PutInt("method",65537);
					RENLETEC_BattleNetWork.getInstants().sendMessage(dataObject);
					this.sendAnimInfoNameList.Add(animName);
			}
		}
	}
}
