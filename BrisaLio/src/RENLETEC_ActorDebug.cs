/*
 * Copies an actor's live values into public fields and drives one attack BoxCollider for visual
 * debugging. updataDebug reads the RENLETEC_ActorBasic passed in on every call. It copies nothing
 * while Const.isFightNew_Debug is off, so the fields keep whatever they last held. AI fields
 * refresh only when the actor's full AI chain down to the current action is present.
 * ShowAttackCollider and HideAttackCollider both reach the collider through GetAttackCollider,
 * which creates it on first use and reuses it after that.
 */
using UnityEngine;

/// <summary>
/// Inspector view of an RENLETEC_ActorBasic's live state; the fields are filled in by updataDebug.
/// </summary>
public class RENLETEC_ActorDebug : MonoBehaviour 
{
	


    public int createState;
    public string actorName;
    public int stateFlag;
    public GameObject myGameObject;
    public string p_id = string.Empty;
    public int  enemy_infoData_id;
    public Transform myTransform;
    /// <summary>
    /// These initial instances stay in place until updataDebug first runs with debug enabled, which
    /// assigns the actor's own animation, skill and collider objects to these fields.
    /// </summary>
    public RENLETEC_AnimationController animaControll = new RENLETEC_AnimationController ();
    public RENLETEC_SkillController skillController = new RENLETEC_SkillController();
    public RENLETEC_ColliderInfo_manager colliderBox = new RENLETEC_ColliderInfo_manager ();
    public string currentAnim = string.Empty; // 当前动画
    public float moveSpeed = 400;     //移动的速度
    public Vector3 currentMoveSpeed;

    public string netWorkChangeState;
    public int Tostate;
    public int netWorkdCommand;


    public int controlMode;
    public int lastControlCommand;
    public int controlCommand;

    public int faceDir;

    public int ActorType;
    public int ActorKind;

    public int lastState;
    public ActorStateInfo_data lastActorStateData;
    public string currentStateName;
    public int currentState;
    public ActorStateInfo_data currentActorStateData;
    public int direction;

    public int team_id;
    public Vector3 moveToPoint;

    public int forceMoveID;
    public float StateContinueTime;
    public float lyingTime;

    /// <summary>
    /// Filled from the actor's animation controller, so they show the progress of the current clip.
    /// </summary>
    public int currentFrame;
    public int totalFrame;

    public string isbati = string.Empty;


    
    public float currentAnimSpeed;
    public float currentActionContinueTime;
    public string AiModeName;
    public string currentActionname;
    public float targetActorControl = -1;
    public Vector3 MoveTopoint;
    public string currentLineName;
    public float currentLineContinueTime;
    public string currentLineStatus;
    public string currentLineFinishCond;
    public string[] groupCDList;
    public string currentAIName;

    public Vector3 backBefore_;
    public Vector3 backPoint;

    public string dirct;
    public float max_hp;
    public float current_hp;
    public int AttackCanbeChangeTONextFrame;
    public int AttackCanbeChangeTOwalk;
    public bool gameActorControl = false;
 


	void Start () 
	{

	}
	/// <summary>
	/// Starts empty and is filled on the first GetAttackCollider call.
	/// </summary>
	public BoxCollider Attack_Collider;
	/// <summary>
	/// Instantiates the AttackCollider prefab only when no collider is cached yet, so repeated
	/// calls return the same BoxCollider.
	/// </summary>
	public BoxCollider GetAttackCollider()
	{
		
		if (Attack_Collider == null) {
			GameObject go=GameObject.Instantiate(  Z_Tools.LoadResourcesPrefab("Actor/BoxCollider/AttackCollider") )as GameObject;
			Attack_Collider = go.GetComponent<BoxCollider>();
		}
		return Attack_Collider;


	}
	/// <summary>
	/// The collider is created on the first call if needed, then enabled and placed; size is
	/// written to localScale, so it scales the prefab's box rather than setting BoxCollider.size.
	/// </summary>
	public void ShowAttackCollider(Vector3 pos,Vector3 size)
	{
		GetAttackCollider().enabled  = true;
		GetAttackCollider().transform.localPosition = pos;
		GetAttackCollider().transform.localScale = size;

	}

	/// <summary>
	/// Only disables the collider, keeping it for reuse; calling this before any show still creates
	/// it.
	/// </summary>
	public void HideAttackCollider()
	{
		GetAttackCollider().enabled  = false;
				
	}

	public void updataDebug(RENLETEC_ActorBasic basic)
    {
        // Returning here leaves every mirrored field unchanged.
        if (!Const.isFightNew_Debug) { return;}
        actorName = basic.actorName;
        stateFlag = basic.stateFlag;
        myGameObject = basic.myGameObject;
        myTransform = basic.myTransform;
        animaControll = basic.animaControll;
        moveSpeed = basic.getMoveSpeed();
        currentMoveSpeed = basic.currentMoveSpeed;

        netWorkdCommand = basic.netWorkdCommand;

        controlMode = basic.controlMode;
        lastControlCommand = basic.lastControlCommand;
        controlCommand = basic.controlCommand;

        ActorType = basic.ActorType;

        lastState = basic.lastState;
        lastActorStateData = basic.lastActorStateData;
        currentState = basic.currentState;
        currentActorStateData = basic.currentActorStateData;
        direction = basic.direction;
        team_id = basic.team_id;
        moveToPoint = basic.moveToPoint;
        skillController = basic.skillController;
        colliderBox = basic.colliderBox;
        currentStateName = basic.currentStateName;
        lyingTime = basic.lyingTime;
        StateContinueTime = basic.StateContinueTime;
        p_id = basic.p_id;
        ActorKind = basic.ActorKind;
        currentFrame = basic.animaControll.currentFrame;
        totalFrame = basic.animaControll.totalFrame;

        gameActorControl = Const.GameActorControl;

        // Only the first pending network state change is shown; the target state is read at the
        // same index 0, so netWorkTostateList must hold an entry whenever netWorkChangeStateList
        // does.
        if (basic.netWorkChangeStateList.Count > 0)
        {
            netWorkChangeState = (string)basic.netWorkChangeStateList[0];
            Tostate = (int)basic.netWorkTostateList[0];
        }
        else {
            netWorkChangeState = string.Empty;
            Tostate = 0;
        }
        currentAnim = basic.animaControll.currentAnimName;
        currentAnimSpeed = basic.animaControll.currentAnimSpeed;
        current_hp = basic.battleInfo.battleValue.Current_hp;
        max_hp = basic.battleInfo.battleValue.getActormax_hp();
        AttackCanbeChangeTONextFrame = basic.AttackCanbeChangeTONextFrame;
        AttackCanbeChangeTOwalk = basic.AttackCanbeChangeTOWlakFrame;
        forceMoveID = basic.my_force_manager.currentMoveID;
        // With no enemy info data the field keeps its previous id instead of being reset.
        if (basic.enemy_InfoData != null)
        {
            enemy_infoData_id = basic.enemy_InfoData.getID();
        }

        // Each AI field below is written only when every link down to currentAction exists;
        // otherwise these fields keep the values from the last call where the chain was complete.
        if (basic != null && basic.Aicontrol != null && basic.Aicontrol.AImodel != null && basic.Aicontrol.AImodel.currentAction != null)
        {
            AiModeName = basic.Aicontrol.aimodeName;
            currentActionname = basic.Aicontrol.AImodel.currentAction.name;
            currentActionContinueTime = basic.Aicontrol.AImodel.currentAction.cotinueTime;
            MoveTopoint = Vector3.zero;
            currentLineName = basic.Aicontrol.AImodel.currentAction.currentTimeLine.Anim;
            currentLineContinueTime = basic.Aicontrol.AImodel.currentAction.currentTimeLine.cotinueTime;
            currentLineStatus = basic.Aicontrol.AImodel.currentAction.currentTimeLine.Status;
            currentLineFinishCond =
                basic.Aicontrol.AImodel.currentAction.currentTimeLine.FinishCondition;


            
            // Overwrites the zero assigned a few lines above, so the field ends up equal to the
            // actor's moveToPoint.
            MoveTopoint =
                basic.moveToPoint;
					
            isbati =basic.Aicontrol.AImodel.currentAction.isBatiState;

            var mygroups = basic.Aicontrol.AImodel.GroupCDList;
            // Rebuilt on every call as "name:time" strings; for example, a group named "dash" with
            // time 1.5 appears as "dash:1.5".
            groupCDList = new string[mygroups.Count];
            for (int i = 0; i < mygroups.Count; i++)
            {
                groupCDList[i] = mygroups[i].groupName + ":" + mygroups[i].time;
            }
            currentAIName = basic.Aicontrol.AImodel.name;

            backBefore_ =
                basic.Aicontrol.AImodel.currentAction.currentTimeLine.backBefore_;
            backPoint =
                basic.Aicontrol.AImodel.currentAction.currentTimeLine.backPoint_;
            targetActorControl=
                basic.Aicontrol.AImodel.currentAction.TargetAttackControl;
        }
       
       
        
    }

   

}
