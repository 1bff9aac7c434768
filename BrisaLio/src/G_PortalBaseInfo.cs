/*
 * Holds one portal's configuration: its ID, the level and district it belongs to, its type, its
 * initial state, its model, its angle, its connected portal, its priority and its reminder text.
 * `init` fills the fields from a server array. Positions are stored as the raw ';'-separated
 * strings and are parsed into vectors each time they are read.
 */
using UnityEngine;
using System.Globalization;

public class G_PortalBaseInfo
{
	// ID
    int m_ID;

	// 所在关卡ID
	int m_LevelID;

	// 所在地牢ID
	int m_DistrictID;

	// 类型
	// 1.由开始进入某个关卡或地牢
	// 2.固定传送门
	// 3.地牢/关卡传送门/终结结束门
	int m_Type;

	// 初始状态
	// 1.可传送
	// 2.不可传送
	int m_InitialState;

	// 模型resource name
	string m_ResourceName;

	// 初始角度
	float m_Angle;

	// 坐标
	string m_Position;

	// 连接的目标传送门ID
	int m_ConnectPortalID;

	// 小地图坐标
    string m_DisplayPosition;
	
	//优先级别
	int priority;
	//提示文本
	string reminderText;
	
	public G_PortalBaseInfo ()
	{

	}
	
	public string getReminderText()
	{
		return reminderText;
	}
	public void setReminderText( string reminderText )
	{
		this.reminderText = reminderText;
	}
	
	public int getPriority()
	{
		return priority;
	}
	public void setPriority(int priority)
	{
		this.priority = priority;
	}
	
	public int getID()
	{
		return m_ID;
	}
	public void setID(int id)
	{
		m_ID = id;
	}
	
	public int getLevelID()
	{
		return m_LevelID;
	}
	public void setLevelID(int levelID)
	{
		m_LevelID = levelID;
	}
	
	public int getDistrictID()
	{
		return m_DistrictID;
	}
	public void setDistrictID(int districtID)
	{
		m_DistrictID = districtID;
	}
	
	public int getType()
	{
		return m_Type;
	}
	public void setType(int type)
	{
		m_Type = type;
	}
	
	public int getInitialState()
	{
		return m_InitialState;
	}
	public void setInitialState(int initialState)
	{
		m_InitialState = initialState;
	}
	
	public string getResourceName()
	{
		return m_ResourceName;
	}
	public void setResourceName(string name)
	{
		m_ResourceName = name;
	}
	
	public float getAngle()
	{
		return m_Angle;
	}
	public void setAngle(float angle)
	{
		m_Angle = angle;
	}
	
	/// <summary>
	/// Splits the stored string on ';' and parses the first three parts with the invariant culture,
	/// so "1.5;0;-2" gives (1.5, 0, -2) on any locale. Parts after the third are ignored. A null or
	/// empty string, or fewer than three parts, gives Vector3.zero. A part that is not a number
	/// throws FormatException.
	/// </summary>
	public Vector3 getPosition()
	{
		Vector3 position = Vector3.zero;
		if (string.IsNullOrEmpty(m_Position) == false)
		{
			string[] tmpAry = m_Position.Split(';');
			if (3 <= tmpAry.Length)
			{
				position = new Vector3(float.Parse(tmpAry[0], CultureInfo.InvariantCulture), float.Parse(tmpAry[1], CultureInfo.InvariantCulture), float.Parse(tmpAry[2], CultureInfo.InvariantCulture));
			}
		}

		return position;
	}
	public void setPosition(string positionStr)
	{
		m_Position = positionStr;
	}
	
	public int getConnectPortalID()
	{
		return m_ConnectPortalID;
	}
	public void setConnectPortalID(int portalID)
	{
		m_ConnectPortalID = portalID;
	}
	
	/// <summary>
	/// Works like getPosition but needs only two parts, so "12;34" gives (12, 34). A null or empty
	/// string, or a single part, gives Vector2.zero.
	/// </summary>
	public Vector2 getDisplayPosition()
	{
		Vector2 displayPosition = Vector2.zero;
		if (string.IsNullOrEmpty(m_DisplayPosition) == false)
		{
			string[] tmpAry = m_DisplayPosition.Split(';');
			if (2 <= tmpAry.Length)
			{
				displayPosition = new Vector2(float.Parse(tmpAry[0], CultureInfo.InvariantCulture), float.Parse(tmpAry[1], CultureInfo.InvariantCulture));
			}
		}

		return displayPosition;
	}
	public void setDisplayPosition(string positionStr)
	{
		m_DisplayPosition = positionStr;
	}

    /// <summary>
    /// Reads twelve consecutive elements starting at index, in exactly the order the server writes
    /// them. It returns the index just after the last one, so a call starting at 1 returns 13. The
    /// caller chains that value into the next record's init.
    /// </summary>
    public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        this.setID(sfsa.GetInt(index++));
            this.setLevelID(sfsa.GetInt(index++));
                this.setDistrictID(sfsa.GetInt(index++));
                    this.setType(sfsa.GetInt(index++));
                        this.setInitialState(sfsa.GetInt(index++));
                    this.setResourceName(sfsa.GetUtfString(index++));
                this.setAngle(sfsa.GetFloat(index++));
            this.setPosition(sfsa.GetUtfString(index++));
                this.setConnectPortalID(sfsa.GetInt(index++));
            this.setDisplayPosition(sfsa.GetUtfString(index++));
        this.setPriority(sfsa.GetInt(index++));
    this.setReminderText(sfsa.GetUtfString(index++));

        return index;
    }
}
