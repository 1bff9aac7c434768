//条件
using UnityEngine;

public class T_IncidentCond
{
	public int incidentConditionID; //条件ID，用服务器的序号，因为服务器传过来的事件需要判断是直接标记为已经完成
	public string[] condtionParameter;//参数，门的编号， 海的编号.... 每个条件类型的参数都不一样，要考虑能不能互通，具体每个类型状态定义由策划直接看服务器
	
	public int type;//条件类型，作用是看当前条件是否要客户端监听
	public float currentValue;//当前状态 
	
	public T_IncidentCond()
	{
		
	}
	
	/// <summary>
	/// value1 must parse as an int or int.Parse throws; value2 is split into the parameter array.
	/// </summary>
	public void init(string value1, string value2)
	{
		incidentConditionID = int.Parse(value1);//条件类型ID
		condtionParameter = Z_Tools.SplitStringToArray(value2);//参数
	}
	
	/**更新当前事件类型状态，如果该状态由服务器更新， 则不再处理简单的返回当前状态*/
    public bool updataCond( Z_Collider_Manager belong, int incidentID, RENLETEC_ActorControl belong_actor ) 
    {
        if (incidentConditionID == 9999)//9999为直接设置的条件由外界控制
        {
            if (currentValue == 1)//只有当值为1时表示完成
            {
                return true;
            }
        }
        else if (incidentConditionID == 1000)//1000则直接返回 true 并且知道谁触发的
        {
            return true;
        }
        else
        {
            // Every other ID is delegated to G_IncidentTools with the parameters and owners, and
            // its answer is returned unchanged.
            return G_IncidentTools.getInstance().checkIncidentTrigger(incidentConditionID, condtionParameter, belong, incidentID, belong_actor);
        }
        // Reached only for ID 9999 when currentValue is not exactly 1.
        return false;
    }
}
