using Sfs2X.Entities.Data;
using System.Collections.Generic; 
/// <summary> 
///  计数统计类 
/// </summary>


public class  InfoCount
{
    public int type;
    public int subtype;
    public int value1;
    public string value2 = string.Empty;
	
	private Z_Player_Manager player_manager = null;
	private List<Z_Player_ChengJiu> chengjiu_list = new List<Z_Player_ChengJiu>();//与此计数统计相匹配的所有的成就列表
	private List<serverOpenAwardTask> openaward_list = new List<serverOpenAwardTask>();
	
    /// <summary>
    /// value2 is assigned and GetChengJiuList runs before setValue1, so the updates triggered from
    /// the constructor see the given value2 and reach the matching achievements.
    /// </summary>
    public InfoCount(int m_type, int m_subtype, int m_value1, string m_value2,Z_Player_Manager m_player_manager)
    {
		player_manager = m_player_manager;
        type = m_type;
        subtype = m_subtype;
        value2 = m_value2;
		GetChengJiuList();//得到相匹配的所有的成就列表
        setValue1(m_value1);
    }

	public InfoCount()
	{
	}

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public int getSubtype()
	{
		return subtype;
	}

	public void setSubtype(int subtype)
	{
		this.subtype = subtype;
	}

	public int getValue1()
	{
		return value1;
	}

	/// <summary>
	/// Each set re-evaluates achievements, then titles, then launch-event tasks, reading value2 as
	/// it currently stands.
	/// </summary>
	public void setValue1(int value1)
	{
		this.value1 = value1;
		UpdateChengJiuList();
		UpdateChengHaoManager();
		UpdateOpenAwardList();
	}

	public string getValue2()
	{
		return value2;
	}

	public void setValue2(string value2)
	{
		this.value2 = value2;
	}

	/// <summary>
	/// Consumes one nested array from sfsa and returns index advanced by one. type is set and the
	/// matching lists are fetched before value1, so setValue1 updates the right achievements;
	/// value2 is set before value1 as well.
	/// </summary>
	public int getData(ISFSArray sfsa, int index, Z_Player_Manager m_player_manager)
	{
		ISFSArray countData = sfsa.GetSFSArray(index++);
		int pos = 0;
		setType(countData.GetInt(pos++));
		setSubtype(countData.GetInt(pos++));
		player_manager = m_player_manager;
		GetChengJiuList();
		int readValue1 = countData.GetInt(pos++);
		setValue2(countData.GetUtfString(pos++));
		setValue1(readValue1);
		return index;
	}

	/// <summary>
	/// Writes the same four fields in the order getData reads them back.
	/// </summary>
	public void saveData(ISFSArray sfsa)
	{
		ISFSArray countData = new SFSArray();
		countData.AddInt(type);
		countData.AddInt(subtype);
		countData.AddInt(value1);
		countData.AddUtfString(value2);
		sfsa.AddSFSArray(countData);
	}

    //得到与此计数统计相匹配的所有的成就列表
	public void GetChengJiuList(Z_Player_Manager mplayer_manager = null)
	{
		if (mplayer_manager != null)
		{
			player_manager = mplayer_manager;
		}
		if (player_manager.getPlayerChengJiuManager() != null)
		{
			chengjiu_list = player_manager.getPlayerChengJiuManager().GetChengJiuListByTypeAndSubType(type);
		}
		playerServerOpenAwardManager openAwardManager = player_manager.GetOpenAwardManager();
		if (openAwardManager != null)
		{
			openaward_list = openAwardManager.GetListByTypeAndSubType(type);
		}
	}

	//每当计数统计值更新时，更新此计数统计下的所有成就状态
	//在值更新之前，需要对value1 value2进行赋值
	public void UpdateOpenAwardList()
	{
		for (int i = 0; i < openaward_list.Count; i++)
		{
			serverOpenAwardTask task = openaward_list[i];
			task.UpdateOpenAward(this);
		}
	}

	public void UpdateChengJiuList()
	{
		for (int i = 0; i < chengjiu_list.Count; i++)
		{
			Z_Player_ChengJiu chengjiu = chengjiu_list[i];
			chengjiu.UpdateChengJiu(this);
		}
	}
	
	public void UpdateChengHaoManager()
	{
		if (player_manager != null && player_manager.GetChengHaoManager() != null)
		{
			player_manager.GetChengHaoManager().UpdateManager(player_manager);
		}
	}
}
