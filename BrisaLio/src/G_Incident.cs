/*
 * Runs one scripted level incident as a state machine that moves from UNUSED to USED to FINISH,
 * built from a G_LevelIncident config. The constructor turns the condition and function ID strings
 * into T_IncidentCond and T_incidentFunction objects. Each updateEventState call checks the
 * activation conditions, then runs the functions. On finishing, it sets the parallel and
 * completion-trigger incidents to USED through T_IncidentManager. reciveEvent lets outside code
 * change condition values, and start and finish are reported to G_GameDataCentre.Trailer_Data.
 */
using System;
using System.Collections;
using Debug = UnityEngine.Debug;

public class G_Incident
{
	public const int UNUSED = 0;
	public const int USED = 1;
	public const int USING = 2;
	public const int FINISH = 3;

	public int ID;
	public Z_Collider_Manager belong;
	public RENLETEC_ActorControl belong_actor;

	public G_LevelIncident incidentInfo;
	public ArrayList IncidentCondList = new ArrayList();
	public ArrayList IncidentFunctionList = new ArrayList();
	public ArrayList IncidentFunctionBackUpList = new ArrayList();

	private int state;
	public int type;
	public int cycleIndex;


	public G_Incident(int id, Z_Collider_Manager belong, G_LevelIncident incidentInfo, RENLETEC_ActorControl belong_actor)
	{
		ID = id;
		this.belong = belong;
		this.belong_actor = belong_actor;
		this.incidentInfo = incidentInfo;
		this.cycleIndex = incidentInfo.getCycleIndex();

		string condId = incidentInfo.getIncidentConditionID();
		string par = incidentInfo.getConditionParameter();
		string spStrin = null;
		string[] La;
		string[] Lb;

		// A "|" anywhere in the condition ID makes the conditions OR-combined (type 1). Otherwise
		// "@" separates AND-combined conditions (type 0). The chosen separator also splits the
		// parameter string.
		if (condId.Contains("|"))
		{
			type = 1;
			spStrin = "|";
		}
		else
		{
			type = 0;
			spStrin = "@";
		}

		La = Z_Tools.SplitStringToArray(condId, spStrin[0]);
		Lb = Z_Tools.SplitStringToArray(par, spStrin[0]);
		// IDs and parameters are paired by index. On a count mismatch the error is logged and the
		// condition list stays empty, which makes updataActiveCond return true for type 0 and
		// false for type 1.
		if (La.Length == Lb.Length)
		{
			for (int index = 0; index < La.Length; index++)
			{
				T_IncidentCond cond = new T_IncidentCond();
				cond.init(La[index], Lb[index]);
				IncidentCondList.Add(cond);
			}

			// In client mode this assigns 1 to any condition with ID 9999. In server mode that
			// condition keeps its initial value until reciveEvent changes it.
			if (BattleZoneManager.getInstants().isServerMode == 0)
			{
				//玩家流程触发 服务器流程触发跟随节点信息更改
				//判断是否马上执行
				reciveEvent(9999, 0, 1);
			}
		}
		else
		{
			Z_Tools.DebugLogError("incident error  ID:" + id, null);
		}


		string functionId = incidentInfo.getIncidentFunction();
		string funcPar = incidentInfo.getFuncitonParameter();
		La = Z_Tools.SplitStringToArray(functionId, '@');
		Lb = Z_Tools.SplitStringToArray(funcPar, '@');
		if (La.Length == Lb.Length)
		{
			for (int index = 0; index < La.Length; index++)
			{
				T_incidentFunction func = new T_incidentFunction();
				func.init(La[index], Lb[index]);
				IncidentFunctionList.Add(func);
				// The same object goes into both lists, so state changes made while running are
				// shared. reset relies on the backup list to rebuild the working list.
				IncidentFunctionBackUpList.Add(func);
			}
		}
		else
		{
			Z_Tools.DebugLogError("incident error  ID:" + id, null);
		}
	}


	public void reset()
	{
		state = G_Incident.UNUSED;
		UpdateChangeIncidentEvent();

		IncidentFunctionList.Clear();
		string innerStr = string.Empty;
		for (int index = 0; index < IncidentFunctionBackUpList.Count; index++)
		{
			T_incidentFunction func = IncidentFunctionBackUpList[index] as T_incidentFunction;
			func.state = 0;
			IncidentFunctionList.Add(func);
			innerStr += func.getFunction() + ";";
		}

		// The joined function names are logged only when the config key isincident is "1".
		if ("1".Equals(FileManager.getConfigInfoForKey("isincident")))
		{
			Z_Tools.DebugLogError("isincident = " + innerStr, null);
		}
	}


	public int getState()
	{
		return state;
	}

	public void setState(int state)
	{
		this.state = state;

		// Finishing starts the parallel and trigger incidents before the finish event is reported.
		if (state == G_Incident.FINISH)
		{
			executeParalleIncident();
		}

		UpdateChangeIncidentEvent();
	}


	private void UpdateChangeIncidentEvent()
	{
		if (state == G_Incident.USED)
		{
			G_GameDataCentre.Trailer_Data.onStartIncident(incidentInfo.getIncidentID().ToString());
		}
		else if (state == G_Incident.FINISH)
		{
			G_GameDataCentre.Trailer_Data.onFinishIncident(incidentInfo.getIncidentID().ToString());
		}
	}

	public bool checkState(int state)
	{
		return this.state == state;
	}

	/// <summary>
	/// changeType 0 assigns, 1 adds and 2 subtracts, and any other value is ignored. Every
	/// condition whose ID matches the type parameter is changed, not only the first one.
	/// </summary>
	public void reciveEvent(int type, int changeType, int changeValue)
	{
		foreach (T_IncidentCond cond in IncidentCondList)
		{
			if (cond.incidentConditionID == type)
			{
				if (changeType == 0)
				{
					cond.currentValue = changeValue;
				}
				else if (changeType == 1)
				{
					cond.currentValue += changeValue;
				}
				else if (changeType == 2)
				{
					cond.currentValue -= changeValue;
				}
			}
		}
	}

	//多线事件 这里执行多线事件 多线事件是在其他事件完成前提下并行执行的 如玩家死亡后相关事件的处理
	private void executeParalleIncident()
	{
		// An empty entry or "1" ends the whole loop, so any IDs after it are never started.
		string[] templist = Z_Tools.SplitStringToArray(incidentInfo.getParalleIncidentID());
		foreach (string str in templist)
		{
			if (string.IsNullOrEmpty(str) || "1".Equals(str))
			{
				break;
			}

			G_Incident incident = T_IncidentManager.getInstance().getIncidentForID(int.Parse(str));
			if (incident != null)
			{
				incident.setState(G_Incident.USED);
			}
		}

		// A completion-trigger ID with no existing incident is created through addIncident with
		// null owner and actor.
		templist = Z_Tools.SplitStringToArray(incidentInfo.getCompleteTrigger());
		foreach (string str in templist)
		{
			if ("1".Equals(str))
			{
				break;
			}

			G_Incident incident = T_IncidentManager.getInstance().getIncidentForID(int.Parse(str));
			if (incident != null)
			{
				incident.setState(G_Incident.USED);
			}
			else
			{
				T_IncidentManager.getInstance().addIncident(int.Parse(str), null, null);
			}
		}
	}


	/// <summary>
	/// Both checks run in one call, so an incident can go from UNUSED through USED to FINISH in a
	/// single update.
	/// </summary>
	public int updateEventState()
	{
		if (state == G_Incident.UNUSED)
		{
			if (updataActiveCond())
			{
				state = G_Incident.USED;
				UpdateChangeIncidentEvent();
			}
		}

		if (state == G_Incident.USED)
		{
			if (processEvent())
			{
				state = G_Incident.FINISH;
				executeParalleIncident();
				UpdateChangeIncidentEvent();
			}
		}

		return state;
	}

	public bool updataActiveCond()
	{
		bool result = true;
		// In server mode, the first condition with ID 9999 alone decides activation. If there is
		// none, evaluation falls through to the normal loop.
		if (BattleZoneManager.getInstants().isServerMode != 0)
		{
			//专门处理服务器触发
			for (int i = 0; i < IncidentCondList.Count; i++)
			{
				T_IncidentCond tc = (T_IncidentCond)IncidentCondList[i];
				if (tc.incidentConditionID == 9999)
				{
					if (tc.currentValue == 1)
					{
						return true;
					}
					return false;
				}
			}
		}

		for (int i = 0; i < IncidentCondList.Count; i++)
		{
			T_IncidentCond tc = (T_IncidentCond)IncidentCondList[i];
			result = tc.updataCond(belong, incidentInfo.getIncidentID(), belong_actor);

			// Type 1 returns on the first true condition and type 0 on the first false one.
			// Reaching the end means all failed for type 1 or all passed for type 0.
			if (result)
			{
				if (type == 1)
				{
					return true;
				}
			}
			else
			{
				if (type == 0)
				{
					return false;
				}
			}
		}

		if (type == 1)
		{
			return false;
		}
		return true;
	}

	public bool processEvent()
	{
		bool result = true;
		// Functions run in order until one returns 1, which ends this pass. The incident is
		// finished only when every function's state is 2, and an empty list counts as finished.
		for (int i = 0; i < IncidentFunctionList.Count; i++)
		{
			T_incidentFunction tf = (T_incidentFunction)IncidentFunctionList[i];
			if (tf.activeFunction(incidentInfo.getIncidentID(), belong_actor) == 1)
			{
				break;
			}
		}

		for (int i = 0; i < IncidentFunctionList.Count; i++)
		{
			T_incidentFunction tf = (T_incidentFunction)IncidentFunctionList[i];
			if (tf.state == 2)
			{
				continue;
			}
			result = false;
		}

		return result;
	}
}
