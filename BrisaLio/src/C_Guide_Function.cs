/*
 * Tracks one function-unlock hint from a Func record, and Init fixes its single removal condition
 * to a "click" event of type "1". CheckFinish and CheckUpFinish test the appear condition directly
 * against the player's level, quests and tutorials. UpdateShowState instead reacts to events as
 * they arrive. Once shown, the hint stays visible until UpdateHideState records the click, after
 * which GetIsFinsh reports it as removable.
 */
using System;
using System.Collections;
/**
 * 教学界面，用于辅助引导界面
 */
public class C_Guide_Function
{
	public Func m_guide_data;
	public int  m_ID;
	private bool m_isshow;//是否产生，需要产生后才会有删除条件
	private bool m_condition1;//第一个删除条件是否完成
	private string m_showtype = "0";//出现类型
	private string m_showvalue = "0";//出现触发值
    private string m_showvalue2 = "0";//次级出现判断条件 2表示难度
	private string m_conditiontype1 = "0";//删除条件1类型	
	private string m_conditionvalue1 = "0"; //删除条件1触发值
	
	public C_Guide_Function ()
	{
	}
	
	public void Init(Func initdata)
	{
		m_guide_data = initdata;
		m_ID = initdata.getFuncid();
		// Type "4" conditions carry a third entry for difficulty; all other types need at least
		// two entries.
		ArrayList showdata = Z_Tools.createStringListFromString(initdata.getFunciterm());
		m_showtype = (string)showdata[0];//出现类型
		m_showvalue = (string)showdata[1];//出现触发值
		if(m_showtype.Equals("4"))
		{
			m_showvalue2 = (string)showdata[2];//出现难度
		}
		m_conditiontype1 = "1";//删除条件1类型
		m_conditionvalue1 = "click"; //删除条件1触发值
		m_isshow = false;
		m_condition1 = false;
	}
	
	//是否在其他的系统已经可以进行出现操作了
	public bool CheckFinish()
	{
		if(m_showtype.Equals("1"))//人物等级判定
		{
			int temp = int.Parse(m_showvalue);
			if(temp <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
			{
				return true;
			}
		}
		else if(m_showtype.Equals("2"))//任务完成判定
		{
			int temp = int.Parse(m_showvalue);
			if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(temp))
			{
				return true;
			}
		}
		else if(m_showtype.Equals("3"))//任务进度判定
		{
			// Passes when the quest is either currently held or already finished.
			int temp = int.Parse(m_showvalue);
			if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(temp) != null
                || Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(temp))
			{
				return true;
			}
		}
		else if(m_showtype.Equals("5"))//教学完成判定
		{
			int temp = int.Parse(m_showvalue);
			if(Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(temp))
			{
				return true;
			}
		}
		// Any other type, including "4", never passes here.
		return false;	
	}
	/**
	 * 检查界面开启条件是否已经小于两级等级
	 */
	public bool CheckUpFinish()
	{
		if (m_showtype.Equals("1"))//人物等级判定
		{
			// Type 1 adds a two-level margin, so a stored value of 10 passes only from player
			// level 12. Type 2 adds 2 to the parsed value before the finish check.
			int temp = int.Parse(m_showvalue)+2;
			if (temp <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
			{
				return true;
			}
		}
		else if (m_showtype.Equals("2"))//任务完成判定
		{
			int temp = int.Parse(m_showvalue)+2;
			if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(temp))
			{
				return true;
			}
		}

		return false;
	}
	//出现条件触发
	public bool UpdateShowState(string type, string changevalue, string nandu)
	{
		// Type 1 is the only range check: any level at or above the value triggers, when the
		// showtype is also 1.
		if(type.Equals("1") && m_showtype.Equals(type))
		{
			// Both values go through int.Parse, so a non-numeric value throws instead of returning
			// false.
			int value1 = int.Parse(changevalue);
			int value2 = int.Parse(m_showvalue);
			if(value1 >= value2)
			{
				m_isshow = true;//出现条件满足
				return true;
			}
		}
		else 
		{
			if(type.Equals("4") &&m_showtype.Equals(type) && m_showvalue.Equals(changevalue) && m_showvalue2.Equals(nandu))
			{
				m_isshow = true;//出现条件满足
				return true;
			}
			if(m_showtype.Equals(type) && m_showvalue.Equals(changevalue))
			{
				m_isshow = true;//出现条件满足
				return true;
			}
		}
		return false;
	}
	//删除条件触发
	public bool UpdateHideState(string type, string changevalue)
	{
		// The click only counts once the hint has appeared.
		if(!m_isshow)
			return false;
		if(m_conditiontype1.Equals(type) && m_conditionvalue1.Equals(changevalue))
		{
			m_condition1 = true;//条件1满足
			return true;
		}
		return false;
	}
	//是否可以出现
	public bool GetIsShow()
	{
		// Returns true while the hint is shown and the click is not yet recorded.
		if(m_isshow && !m_condition1)
		{
			if(m_conditiontype1.Equals("0"))
				m_condition1 = true;
			else 
			{
				return true;
			}	
		}
		return false;
	}
	//是否可以删除
	public bool GetIsFinsh()
	{
		if(m_isshow && m_condition1)
		{
			return true;
		}
		return false;
	}
}
