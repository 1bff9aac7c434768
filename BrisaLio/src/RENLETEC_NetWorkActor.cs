/*
 * Drives an actor whose state arrives from the network. updateVariable stores the latest command,
 * queues state changes in three parallel lists and feeds positions to transofomInterp. Each frame
 * updataLogic applies at most one queued state change, runs the base actor logic and the UI, then
 * updataNetWorkTrans moves the local position toward the last server position recorded by
 * seNetworkPosition. recivedCollider applies a received hit report. initNetworkActor must run
 * first, because these methods use collider_manager and actor_control_ui.
 */
using System.Collections;
using RENLETEC;
using UnityEngine;

public class RENLETEC_NetWorkActor : RENLETEC_ActorControl
{
	public RENLETEC_TransformInterpolation transofomInterp = new RENLETEC_TransformInterpolation();

	/// <summary>
	/// Set when seNetworkPosition receives a miss flag, and cleared only by a later non-miss update
	/// that arrives after the flag has lasted more than 0.2 seconds.
	/// </summary>
	public bool missCoillderTransoform;

	public float missCoillderContinueTime;

	public Vector3 myTransformServer = Vector3.zero;

	/// <summary>
	/// Correction frame counter: 0 starts a blend, and 20000 marks the correction as done.
	/// </summary>
	public int myTransformServerFixedFrame = 5;

	/// <summary>
	/// Gap from the local position to the server position at arrival; zero means no correction is
	/// pending.
	/// </summary>
	public Vector3 myTransformServerFixed = Vector3.zero;

	public void initNetworkActor()
	{
		transofomInterp.init(this);
		transofomInterp.StartReceiving();
		collider_manager = myTransform.GetComponent<Z_Collider_Manager>();
		collider_manager.Init_RENLETEC(this);
		actor_control_ui = new RENLETEC_ActorControlUI();
		actor_control_ui.InitCommon(this);
	}

	/// <summary>
	/// Marked new, so it hides the base method and runs only when called through this type.
	/// </summary>
	public new void updataLogic()
	{
		if (myTransform == null)
		{
			return;
		}
		sendControlCommand();
		if (controlMode == 4 || controlMode == 3)
		{
			controlCommand = currentCommand();
		}
		base.updataLogic();
		actor_control_ui.UpdateLogic();
		// Only the oldest queued change is applied per frame, with direction set before
		// changeState.
		if (netWorkChangeStateList.Count > 0)
		{
			string msg = (string)netWorkChangeStateList[0];
			int toState = (int)netWorkTostateList[0];
			int netDir = (int)netWorkDir[0];
			if (currentState != 110)
			{
				buffManager.clearbufByKind2(41);
			}
			direction = netDir;
			changeState(msg, toState);
			// Remove by value drops the first match, which is the index 0 entry just read.
			netWorkChangeStateList.Remove(msg);
			netWorkTostateList.Remove(toState);
			netWorkDir.Remove(netDir);
			if (netWorkChangeStateList.Count != netWorkTostateList.Count || netWorkTostateList.Count != netWorkDir.Count)
			{
				Debug.LogError("!!!network date miss!!!!");
			}
		}
		updataNetWorkTrans();
	}

	public void UpdateSkillCD()
	{
		if (getPlayerManager() != null && isSelf())
		{
			getPlayerManager().getUseSkill().UpdateAllUseSkillCD();
		}
	}

	public int currentCommand()
	{
		return netWorkdCommand;
	}

	/// <summary>
	/// Records a server position and chooses how to reach it. If |x|+|z| of the gap is over 350 the
	/// actor teleports, over 5 a blend starts, and otherwise the gap is ignored. For example, local
	/// (0,0,0) and server (12,0,-4) give 16, which starts a blend.
	/// </summary>
	public void seNetworkPosition(Vector3 position, bool missCoillder)
	{
		if (!missCoillder)
		{
			if (missCoillderContinueTime > 0.2)
			{
				missCoillderTransoform = false;
			}
		}
		else
		{
			missCoillderTransoform = missCoillder;
			missCoillderContinueTime = 0f;
		}
		myTransformServer = position;
		myTransformServerFixed = position - myTransform.localPosition;
		if (Mathf.Abs(myTransformServerFixed.x) + Mathf.Abs(myTransformServerFixed.z) > 350f)
		{
			myTransform.localPosition = position;
			myTransformServerFixed = Vector3.zero;
		}
		else if (Mathf.Abs(myTransformServerFixed.x) + Mathf.Abs(myTransformServerFixed.z) > 5f)
		{
			myTransformServerFixedFrame = 0;
		}
		else
		{
			myTransformServerFixed = Vector3.zero;
		}
	}

	/// <summary>
	/// Picks a mode: 7 snaps x and z by the stored gap once, 1 blends x only, and 3 blends both.
	/// Nothing is blended when the force manager is in state 1 with no valid move, or when
	/// currentState is 0.
	/// </summary>
	public void updataNetWorkTrans()
	{
		transofomInterp.UpdateLogic();
		Vector3 localPosition = myTransform.localPosition;
		int num = 0;
		if (missCoillderTransoform)
		{
			num = 7;
			missCoillderContinueTime += Time.deltaTime;
		}
		else if (myTransformServerFixed != Vector3.zero)
		{
			// This test uses the signed sum of x and z, unlike the absolute sum in
			// seNetworkPosition.
			if (myTransformServerFixed.x + myTransformServerFixed.z > 500f)
			{
				num = 7;
			}
			else if (my_force_manager.state == 1)
			{
				if (my_force_manager.currentMoveID >= 0 && my_force_manager.move_data != null)
				{
					num = 1;
				}
			}
			else if (currentState != 0)
			{
				num = 3;
			}
		}
		if (num > 0)
		{
			if (num == 7)
			{
				// Raising the counter to 20000 keeps the snap from repeating until
				// seNetworkPosition resets it.
				if (myTransformServerFixedFrame < 20000)
				{
					localPosition.x += myTransformServerFixed.x;
					localPosition.z += myTransformServerFixed.z;
					myTransformServerFixedFrame = 20000;
				}
			}
			else
			{
				// The counter reaches 1 through 6 here, so at most six steps of one seventh of the
				// gap are taken; a gap of 14 in x moves 2 per frame. An axis closer to the server
				// value than one step snaps to it.
				myTransformServerFixedFrame++;
				if (myTransformServerFixedFrame < 7)
				{
					Vector3 vector = myTransformServerFixed / 7f;
					if ((num & 1) != 0)
					{
						if (Mathf.Abs(localPosition.x - myTransformServer.x) < Mathf.Abs(vector.x))
						{
							localPosition.x = myTransformServer.x;
						}
						else
						{
							localPosition.x += vector.x;
						}
					}
					if ((num & 2) != 0)
					{
						if (Mathf.Abs(localPosition.z - myTransformServer.z) < Mathf.Abs(vector.z))
						{
							localPosition.z = myTransformServer.z;
						}
						else
						{
							localPosition.z += vector.z;
						}
					}
					if (localPosition == myTransformServer)
					{
						myTransformServerFixedFrame = 20000;
					}
				}
				else if (myTransformServerFixedFrame > 20000)
				{
					myTransformServerFixedFrame = 20000;
				}
			}
		}
		myTransform.localPosition = localPosition;
	}

	/// <summary>
	/// A dead report goes straight to SetActorDead. Otherwise hit effects run first, and a hit with
	/// no damage stops right after them. A damaging hit can apply knockback, a state change, an HP
	/// update, an attacker notification and an animation pause.
	/// </summary>
	public void recivedCollider(SendColliderInfo info)
	{
		if (myTransform == null)
		{
			return;
		}
		bool flag = false;
		if (!info.isdead)
		{
			if (info.addCutHp != 0f)
			{
				// State 230 is reset here once it has lasted more than 0.1 seconds, so flag below
				// is set only for a hit inside that first 0.1 seconds.
				if (currentState == 230 && StateContinueTime > 0.1f)
				{
					currentState = 0;
					buffManager.clearbufByKind2(24);
				}
				bool shakeInPlace = false;
				hitEffect(info);
				if (info.bullet_no_attack_damage)
				{
					return;
				}
				if (currentState == 220)
				{
					info.is8TI = true;
				}
				if (currentState == 230)
				{
					flag = true;
				}
				// Hit animation type 97 on the ground shakes the actor in place. AI modes 2 and 5
				// route it to Aicontrol; other modes enter state 112 with force cleared and the
				// animation paused.
				if (info.hit_anim_type == 97 && myTransform.localPosition.y == 0f)
				{
					shakeInPlace = true;
					actor_control_ui.SetShakeBody(1);
				}
				if (shakeInPlace && !info.is8TI)
				{
					if (controlMode == 2 || controlMode == 5)
					{
						Aicontrol.hurtStart(10, "doudong");
					}
					else
					{
						changeState(string.Empty, 112);
						my_force_manager.ClearForce();
						animaControll.setAnimPause(9999f);
					}
				}
				if (!info.is8TI && !shakeInPlace)
				{
					string m_attacker_pid = ((info.attacker != null) ? info.attacker.p_id : string.Empty);
					my_force_manager.setForceMove(info.hitMovid, info.attacker_direction, 0f, false, m_attacker_pid, false, info.attacker_point, info.hurter_point, info.attackBox.Realposition, info.liveTime, info.attacker);
				}
				// While special state 1048576 is active, is8TI is cleared only for the state
				// change step and restored afterwards. Knockback above has already used the
				// original value.
				bool is8TI = info.is8TI;
				if (buffManager.isSpecialState(1048576L))
				{
					info.is8TI = false;
				}
				if (!info.is8TI && !shakeInPlace)
				{
					lyingTime = info.lyingTime;
					bool forceLySmoke = true;
					// No lying smoke is forced when the actor is airborne or leaving the ground
					// upward.
					if (myTransform.localPosition.y > 0f)
					{
						forceLySmoke = false;
					}
					else if (myTransform.localPosition.y == 0f && my_force_manager.tmpMoveSpeedVector3.y > 0f)
					{
						forceLySmoke = false;
					}
					if (!flag)
					{
						colliderChangestateMode(info.stateName, info.animID, info.addCutHp, forceLySmoke);
					}
				}
				if (buffManager.isSpecialState(1048576L))
				{
					info.is8TI = is8TI;
				}
			}
			else
			{
				hitEffect(info);
				if (info.bullet_no_attack_damage)
				{
					return;
				}
			}
			// The UI and sound run for every report that is not dead and did not return early,
			// including zero-damage hits.
			actor_control_ui.CutHp(info.attacker, info.addCutHp, info.isCrt_damage, direction, info.special_hit_tx, 0, isSelf());
			G_MusicManager.playEffectMusic(info.enemy_hit_sound_id, isSelf(), false, ActorType, 1);
			if (info.addCutHp != 0f)
			{
				setMyHp(info.currentHp);
				battleInfo.battleValue.AddCurrentHp(0f - info.addCutHp, 11, null, false, this, info.attacker);
				if (info.attacker != null)
				{
					info.attacker.colliderBox.HitSomeBody(this, info.addCutHp, info);
				}
				// On the ground the pause lasts spa2 with mode 1; in the air it uses 0 with mode
				// 3. Neither happens under is8TI or the 230 flag.
				if (myTransform.localPosition.y == 0f && !info.is8TI && !flag)
				{
					if (info.spa2 > 0f)
					{
						animaControll.setAnimResum();
						animaControll.setAnimPauseWithPara(info.spa2, 0, 1);
					}
				}
				else if (myTransform.localPosition.y > 0f && !info.is8TI && !flag)
				{
					animaControll.setAnimResum();
					animaControll.setAnimPauseWithPara(0f, 0, 3);
				}
			}
		}
		else
		{
			SetActorDead(info.add_type);
		}
	}

	/// <summary>
	/// Each buff entry holds five ints: target kind, buff id, two compared values, and time. Target
	/// 1 buffs this actor when the third value is at least the fourth and info.isStone is false;
	/// target 2 buffs the attacker with no comparison. Returns 1 when a target-1 buff is applied or
	/// any target-2 entry appears, and 0 otherwise.
	/// </summary>
	public int hitEffect(SendColliderInfo info)
	{
		int result = 0;
		tao_info.HittedByEnemyTaoLogic(getPlayerManager(), info, isSelf());
		ArrayList buff_list = info.buff_list;
		if (!info.bullet_no_attack_damage)
		{
			actor_control_ui.SetMyColor(collider_manager.hit_color, 0.3f);
		}
		if (buff_list == null || buff_list.Count == 0)
		{
			return result;
		}
		for (int i = 0; i < buff_list.Count; i++)
		{
			int[] obj = (int[])buff_list[i];
			int targetKind = obj[0];
			int buffId = obj[1];
			int num3 = obj[2];
			int num4 = obj[3];
			int buff_time_bak = obj[4];
			bool flag = false;
			if (num3 >= num4)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			switch (targetKind)
			{
			case 0:
				continue;
			case 1:
				if (flag && !info.isStone)
				{
					buffManager.recivebuf(info.attacker, buffId, buff_time_bak, 1f, info.is8TI);
					result = 1;
				}
				break;
			case 2:
			{
				if (info.attacker != null)
				{
					info.attacker.buffManager.recivebuf(info.attacker, buffId, buff_time_bak, 1f, info.is8TI);
				}
				result = 1;
				break;
			}
			}
		}
		return result;
	}

	/// <summary>
	/// Reads the SmartFoxServer user variables named in changedVars.
	/// </summary>
	public void updateVariable(ArrayList changedVars, Sfs2X.Entities.User user)
	{
		if (changedVars.Contains("Command"))
		{
			int intValue = user.GetVariable("Command").GetIntValue();
			netWorkdCommand = intValue;
		}
		// Clears randomlist and refills it when randlist arrives in the same change, then queues
		// message, target state and direction together for updataLogic.
		if (changedVars.Contains("changeState"))
		{
			string stringValue = user.GetVariable("changeState").GetStringValue();
			int toState = user.GetVariable("Tostate").GetIntValue();
			int netDir = user.GetVariable("direction").GetIntValue();
			randomlist.Clear();
			if (changedVars.Contains("randlist"))
			{
				Sfs2X.Entities.Data.ISFSArray sFSArrayValue = user.GetVariable("randlist").GetSFSArrayValue();
				for (int i = 0; i < sFSArrayValue.Size(); i++)
				{
					randomlist.Add(sFSArrayValue.GetFloat(i));
				}
			}
			netWorkChangeStateList.Add(stringValue);
			netWorkTostateList.Add(toState);
			netWorkDir.Add(netDir);
		}
		// hp and mp are applied only when x also changed. Coordinates and timeStamp arrive as
		// doubles and are narrowed before being passed to the interpolator.
		if (changedVars.Contains("x"))
		{
			float x = (float)user.GetVariable("x").GetDoubleValue();
			float y = (float)user.GetVariable("y").GetDoubleValue();
			float z = (float)user.GetVariable("z").GetDoubleValue();
			long tick = (long)user.GetVariable("timeStamp").GetDoubleValue();
			if (changedVars.Contains("hp"))
			{
				float m_HP = (float)user.GetVariable("hp").GetDoubleValue();
				setMyHp(m_HP);
			}
			if (changedVars.Contains("mp"))
			{
				float m_MP = (float)user.GetVariable("mp").GetDoubleValue();
				setMyMp(m_MP);
			}
			NetworkTransform networkTransform = new NetworkTransform();
			networkTransform.position = new Vector3(x, y, z);
			networkTransform.TimeStamp = tick;
			transofomInterp.ReceivedTransform(networkTransform, false);
		}
	}
}
