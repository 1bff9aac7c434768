/*
 * Links the SmartFox client to the battle actors. Incoming events and extension payloads are
 * routed to network actors, which RENLETEC_WorldManager looks up by pid. Outgoing extension
 * requests and user variables go through BattleZoneManager's smartFox client and are dropped when
 * that client is null. The transform and AI-behaviour handlers act only while BattleZoneManager's
 * state equals 6. Other classes reach this component through getInstants, which returns null until
 * Start has run.
 */
using UnityEngine;
using System.Collections;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Util;
using Sfs2X.Logging;
using Sfs2X.Entities.Variables;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Requests;
using System.Collections.Generic;

public class RENLETEC_BattleNetWork : MonoBehaviour
{
    public RENLETEC_BattleNetWork()
    {
       
    }

    public static RENLETEC_BattleNetWork Instants=null;
    public static RENLETEC_BattleNetWork getInstants()
    {
        return Instants;
    }
	// Use this for initialization
	void Start () {
        // Set here rather than in the constructor, so getInstants stays null until Unity calls
        // Start.
        Instants = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnProximityListUpdate(BaseEvent evt) {
		List<User> addedUsers = (List<User>) evt.Params["addedUsers"];
		List<User> removedUsers = (List<User>) evt.Params["removedUsers"];
		
		foreach (User u in addedUsers) 
		{
		}
		
		foreach (User u in removedUsers) 
		{
		}
	}

	public void OnUserVariableUpdate(BaseEvent evt)
	{
		ArrayList changedVars = (ArrayList)evt.Params["changedVars"];
		// The user's Name doubles as the actor pid used for the world lookup.
		SFSUser user = (SFSUser)evt.Params["user"];
        string pid = user.Name;
        // The result is cast to RENLETEC_NetWorkActor, so a pid must map to a network actor;
        // changes for an unknown pid are ignored.
        RENLETEC_NetWorkActor currentUserActor=(RENLETEC_NetWorkActor)  RENLETEC_WorldManager.getInstance().getActorByPid(pid); 

        if (currentUserActor != null)
        {
            currentUserActor.updateVariable(changedVars, user);
        }
        
	}


	public void OnDebugMessage(BaseEvent evt)
	{
		string message = (string)evt.Params["message"];
		Debug.Log("[SFS DEBUG] " + message);
	}

    /// <summary>
    /// Sends to the "RENLETEC_BattleInfo" extension command by default.
    /// </summary>
    public void sendMessage(Sfs2X.Entities.Data.ISFSObject so)
    {
        // Uses the extension command name "RENLETEC_BattleInfo" when the caller gives none.
        sendMessage("RENLETEC_BattleInfo", so);
    }

    public void sendMessage(string method, Sfs2X.Entities.Data.ISFSObject so)
    {
        if (BattleZoneManager.getInstants().smartFox != null)
        {
            BattleZoneManager.getInstants().smartFox.Send(new Sfs2X.Requests.ExtensionRequest(method, so));
        }
    }

    public void sendUserVeriable(List<UserVariable> userVariables)
    {
        if (BattleZoneManager.getInstants().smartFox != null)
        {
          BattleZoneManager.getInstants().smartFox.Send(new SetUserVariablesRequest(userVariables));
        }
    }

    public void handleRecivedTransform(Sfs2X.Entities.Data.ISFSObject dt) {

       
        if (BattleZoneManager.getInstants().state == 6)
        {
            

            // The flat array holds a count followed by five entries per actor: pid, x, y, z and
            // timestamp. For example, a count of 2 means 11 elements. The cursor i advances
            // through every field even when no actor is found, which keeps later entries aligned.
            Sfs2X.Entities.Data.ISFSArray arr = dt.GetSFSArray("Data");
            int i = 0;
            int arrNum = arr.GetInt(i++);
            string a = string.Empty;
            for (int ii = 0; ii < arrNum; ii++)
            {
                a = arr.GetUtfString(i++);
                float x = arr.GetFloat(i++);
                float y = arr.GetFloat(i++);
                float z = arr.GetFloat(i++);
                long timeStamp = arr.GetLong(i++);

                RENLETEC_NetWorkActor actor=(RENLETEC_NetWorkActor) RENLETEC_WorldManager.getInstance().getActorByPid(a);
                if (actor != null)
                {
                    NetworkTransform val = new NetworkTransform();
                    val.position = new Vector3(x, y, z);
                    val.TimeStamp = timeStamp;
                    // Each sample is handed to the actor's interpolator with its server timestamp,
                    // so positions are smoothed instead of set directly.
                    actor.transofomInterp.ReceivedTransform(val, false);
                }
            }
        }
    
    }

    public void handleRecivedAIBehavior(Sfs2X.Entities.Data.ISFSObject dt)
    {
        if (BattleZoneManager.getInstants().state == 6)
        {
            string amin = dt.GetUtfString("amin");
            Sfs2X.Entities.Data.ISFSArray behaviorArr = dt.GetSFSArray("Data");
            int i = 0;
            // Layout: pid, behaviour, local direction, a flag and, when the flag is true, three
            // ints for the set point, then the direction. A false flag puts direction at index 4;
            // a true flag puts it at index 7.
            string pid = behaviorArr.GetUtfString(i++);
            string behaviour = behaviorArr.GetUtfString(i++);
            int locakdir = behaviorArr.GetInt(i++);
            // These stay at zero and are passed unchanged to reciveBehaviour.
            float User_position_x=0;
            float User_position_z=0;

            bool isSetPoint = behaviorArr.GetBool(i++);
            Vector3 setPoint = Vector3.zero;
            if (isSetPoint)
            {
                // Sent as ints, so the set point always arrives with whole-number coordinates.
                setPoint.x = behaviorArr.GetInt(i++);
                setPoint.y = behaviorArr.GetInt(i++);
                setPoint.z = behaviorArr.GetInt(i++);
            }

            int direction = behaviorArr.GetInt(i++);

            RENLETEC_NetWorkActor actor = (RENLETEC_NetWorkActor) RENLETEC_WorldManager.getInstance().getActorByPid(pid);
            if (actor != null)
            {

                actor.direction = direction;
                actor.Aicontrol.reciveBehaviour(pid,behaviour,locakdir, User_position_x, User_position_z, setPoint,amin);
            }
        }
      


    }

  
    public void handleReciveCollider(Sfs2X.Entities.Data.ISFSObject dt)
    {
        Sfs2X.Entities.Data.ISFSArray arr = dt.GetSFSArray("Data");
        SendColliderInfo colliderInfo = new SendColliderInfo();
        // Decodes the collider data from the start of the array; only a decoded hurter is
        // notified, cast to a network actor.
        colliderInfo.getData(arr,0);
        
        if (colliderInfo.hurter!=null)
        {
            ((RENLETEC_NetWorkActor)colliderInfo.hurter).recivedCollider(colliderInfo);
        }
    }

    /// <summary>
    /// 新玩家加入同步新玩家信息
    /// </summary>
    /// <param name="dt"></param>
    public void handleReciveInfoToOtherPlayers(Sfs2X.Entities.Data.ISFSObject dt)
    {

        RENLETEC_WorldManager.getInstance().createNetworkPlayerActor(dt);
        // After the new player's actor is created, enemy creation info is requested again for the
        // local player's u_id.
        BattleZoneManager.getInstants().getEnemyCreateInfo(Z_Player_Manager.getInstants().getU_id());
    }

    /// <summary>
    /// 新玩家进入匹配。信息同步给老玩家
    /// </summary>
    /// <param name="dt"></param>
    public void handleReciveAllPlayerInfoToMe(Sfs2X.Entities.Data.ISFSObject dt)
    {
        

        Debug.Log("handleReciveAllPlayerInfoToMe!!");
        if (dt.ContainsKey("usefor"))
        {
            string userForWhat = dt.GetUtfString("usefor");
            // A payload marked "worldboss" is ignored unless the current level type is the
            // world-boss status.
            if (userForWhat == "worldboss")
            {
                if (!G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
                {
                    return;
                }
            }
        }

        int playerCount = dt.GetInt("count");
        for (int i = 0; i < playerCount; i++)
        {
            // Players are stored under the keys "0", "1" and so on up to count minus one.
            Sfs2X.Entities.Data.ISFSObject otherPlayer = dt.GetSFSObject("" + i);
            RENLETEC_WorldManager.getInstance().createNetworkPlayerActor(otherPlayer);
        }
        // Enemy creation info is requested only when the payload carries an "enterWayPoint" key.
        if (dt.ContainsKey("enterWayPoint"))
        {
            BattleZoneManager.getInstants().getEnemyCreateInfo(Z_Player_Manager.getInstants().getU_id());
        }
    }

    /// <summary>
    /// 创建子弹
    /// </summary>
    /// <param name="dt"></param>
    public void handleReciveCreateBulletInfo(Sfs2X.Entities.Data.ISFSObject dt)
    {
        int bullet_id = dt.GetInt("bullet_id");
        int current_skill_lv = dt.GetInt("current_skill_lv");
        string actorPid = dt.GetUtfString("actorPid");
       bool isSkillScene= dt.GetBool ("isSkillScene");
       float[] current_skill_main_s1s2 = dt.GetFloatArray("current_skill_main_s1s2");
       string pid = dt.GetUtfString("pid");
        // The float array is boxed into an ArrayList because CreatBullet takes the skill values in
        // that form.
        ArrayList current_skill_main_s1s2Array = new ArrayList();
        for (int i=0;i< current_skill_main_s1s2.Length;i++) {
            current_skill_main_s1s2Array.Add(current_skill_main_s1s2[i]);
        }
        RENLETEC_ActorControl currentActor= RENLETEC_WorldManager.getInstance().getActorByPid(actorPid);
        // The actor is looked up by actorPid, while the separate pid field is passed through to
        // CreatBullet along with the flag true.
        RENLETEC_WorldManager.getInstance().CreatBullet(bullet_id, current_skill_lv, currentActor, isSkillScene, current_skill_main_s1s2Array,true,pid,null);
    }
}
