//功能函数
using UnityEngine;

public class T_incidentFunction {
	
	private int incidentFunction;//功能函数枚举，用枚举区分，要特别注意冲突， 主要用于策划和程序沟通，如果没有冲突则和服务器是对应的，注意服务器传过来的是数据库中的编号真是编号*10
	private string[] functionParrameter;//参数，枚举中有特殊说明的
	public int state; //事件状态，0尚未开始，1正在处理，调用完了功能函数,2处理完状态
	public float time;//事件触发之后经过的时间
	public float currentTime;//当前经过的时间
	 
	public T_incidentFunction()
	{}

	//获取功能ID
	public int getFunction()
	{
		return incidentFunction;
	}
	//获取参数
	public string[] getParameter()
	{
		return functionParrameter;
	}
	
	public void init(string value1, string value2)
	{
		incidentFunction = int.Parse(value1);//功能ID
		functionParrameter = Z_Tools.SplitStringToArray(value2);//参数
	}
	
	/**激活函数*/
	public int activeFunction(int incidentID, RENLETEC_ActorControl belong_actor)
	{
        // Logs only when the config key "isincident" is "1"; a null value compares false.
        if ("1".Equals(FileManager.getConfigInfoForKey("isincident")))
        {
            Z_Tools.DebugLogError("activeFunction = " + incidentID);

        }

		// Callers poll this method. State 0 runs the handler and moves to 1, state 1 checks for
		// completion and may move to 2, and state 2 does nothing.
		if(state == 0){	
			processFunction(incidentID, belong_actor);
		}
		else if(state == 1){
			waitProcessOver(incidentID);
		}
		return state;
		
	}
	/**执行函数*/
	public int processFunction(int incidentID, RENLETEC_ActorControl belong_actor)
	{
		G_IncidentTools.getInstance().IncidentHandler(this, incidentID, belong_actor);
		
		// Set to 1 whatever the handler did, so the next call polls instead of running the handler
		// again.
		state = 1;
		return state;
	}
	
	/**循环等待执行，用一个incidentprocess去检查函数何时处理结束*/
	public int waitProcessOver(int incidentID)
	{
		if(G_IncidentTools.getInstance().incidentProcess(this, incidentID) )
		{
            state = 2;
		}
		return state;
	}
}
