/*
 * Tracks one tutorial step from a Guide record. Init parses the appear condition and the two
 * disappear conditions into type/value strings. UpdateShowState and UpdateHideState match incoming
 * event type/value pairs against those strings. GetIsShow and GetIsFinsh then report whether the
 * step should be displayed or can be removed, and display also depends on a game-data gate that
 * Init picks by ID. Init must run before any other method, and Reset clears the flags so the step
 * can trigger again.
 */
using System;
using System.Collections;
/**
 * 教学界面，用于支册和删除引导界面
 */
public class C_Guide
{
	public Guide m_guide_data;
	public int  m_ID;
	public bool m_isshow;//是否产生，需要产生后才会有删除条件
	private bool m_condition1;//第一个删除条件是否完成
	private bool m_condition2;//第二个删除条件是否完成
	private string m_showtext = string.Empty; //教学显示文字
	private string m_showtype = "0";//出现类型
	private string m_showvalue = "0";//出现触发值	
	private string m_conditiontype1 = "0";//删除条件1类型	
	private string m_conditionvalue1 = "0"; //删除条件1触发值
	private string m_conditiontype2 = "0";//删除条件2类型
	private string m_conditionvalue2 = "0"; //删除条件2触发值
	private int m_tiaojiantype;//教学附加条件类型
	private int m_tiaojianvalue;//教学附加条件值
	public int m_updatecount;
	
	public C_Guide ()
	{
	}

	public void Init(Guide initdata)
	{
		m_guide_data = initdata;
		m_ID = initdata.getId();
		m_showtext = initdata.getGuide_value(); //教学显示文字		
		// Each condition string must split into at least two entries, type then value; fewer makes
		// the ArrayList index throw.
		ArrayList showdata = Z_Tools.createStringListFromString(initdata.getAppear());//出现类型
		m_showtype = (string)showdata[0];//出现类型
		m_showvalue = (string)showdata[1];//出现触发值
		ArrayList condition1 = Z_Tools.createStringListFromString(initdata.getDisappear1());	
		m_conditiontype1 = (string)condition1[0];//删除条件1类型
		m_conditionvalue1 = (string)condition1[1];//删除条件1触发值
		ArrayList condition2 = Z_Tools.createStringListFromString(initdata.getDisappear2());		
		m_conditiontype2 = (string)condition2[0];//删除条件2类型
		m_conditionvalue2 = (string)condition2[1];//删除条件2触发值
		m_isshow = false;
		m_condition1 = false;
		m_condition2 = false;
		// Gate type 1 is compared with G_GameDataCentre.currentDistrictID in GetIsShow, and any
		// other type with currentLevelType, so types 2 and 3 differ only in their value.
		if(m_ID == 1 || m_ID == 2 || m_ID == 3 || m_ID == 4 || m_ID == 6)
		{
			m_tiaojiantype = 1;
			m_tiaojianvalue = 200001;	
		}
		else if(m_ID == 5 || m_ID == 95 || m_ID == 110 || m_ID == 111 || m_ID == 113 || m_ID == 114
		        || m_ID == 119 || m_ID == 144 || m_ID == 158)
		{
			m_tiaojiantype = 2;
			m_tiaojianvalue = 2 ;	
		}
		else if(m_ID == 84 || m_ID == 85 || m_ID == 86)
		{
			m_tiaojiantype = 3;
			m_tiaojianvalue = 3;		
		}
        else
        {
            m_tiaojiantype = 3;
            m_tiaojianvalue = 1;	
        }
	}
	
	public void SetShow()
	{
		m_isshow = true;
	}
	//出现条件触发
	public bool UpdateShowState(string type, string changevalue)
	{
		if(m_showtype.Equals(type) && m_showvalue.Equals(changevalue))
		{
			m_isshow = true;//出现条件满足
			if(m_guide_data.getGuide_type() == 1)
				m_updatecount++;
			return true;
		}
		return false;
	}
	//删除条件触发
	public bool UpdateHideState(string type, string changevalue)
	{
		// Disappear events are ignored until the step has appeared, except type "7", which can be
		// recorded beforehand.
		if(!m_isshow && !type.Equals("7"))
			return false;
		if(m_conditiontype1.Equals(type) && m_conditionvalue1.Equals(changevalue))
		{
			m_condition1 = true;//条件1满足
			return true;
		}
		if(m_conditiontype2.Equals(type) && m_conditionvalue2.Equals(changevalue))
		{
			m_condition2 = true;//条件2满足
			return true;
		}
		return false;
	}
	//是否可以出现
	public bool GetIsShow()
	{
		// A step is showable only between appearing and both conditions completing. A first
		// condition of type "9" always blocks display. A type "0" condition is marked done here,
		// so a step with both conditions "0" is finished after its first check.
		if(m_isshow && 
			((!m_condition1) || (!m_condition2)))
		{
			if(m_conditiontype1.Equals("9"))
				return false;
			if(m_conditiontype1.Equals("0"))
				m_condition1 = true;
			if(m_conditiontype2.Equals("0"))
				m_condition2 = true;		
			if(m_tiaojiantype == 1)//教学关卡判定
			{
				if(G_GameDataCentre.currentDistrictID == m_tiaojianvalue)
					return true;
			}
			else //档次教学判定
			{
				if(G_GameDataCentre.currentLevelType == m_tiaojianvalue)
					return true;
			}		
		}
		return false;
	}
	//是否可以删除
	public bool GetIsFinsh()
	{
		if(m_isshow && m_condition1 && m_condition2)
		{
			return true;
		}
		return false;
	}
	//获取删除条件1类型
	public string GetConditiontype1()
	{
		return m_conditiontype1;
	}
	
	public void Reset()
	{
		// m_updatecount is not cleared here.
		m_isshow = false;
		m_condition1 = false;
		m_condition2 = false;
	}
}
