/*
 * Holds one boss room record that is read from a SmartFoxServer ISFSArray and exposed through
 * get/set pairs. getData reads eleven consecutive slots starting at the given index and returns
 * the index just past them. That lets a caller decode several records packed back to back in one
 * array.
 */
using Sfs2X.Entities.Data;

public class BossRoom_Data
{
	private int day;

	private string room;

	private string prefab;

	private string bossId;

	private string bossPosition;

	private string tiaojian;

	private string time;

	private int level;

	private string openReward;

	private string buffer;

	/// <summary>
	/// Kept as a string exactly as read from the array; nothing here converts it to a number.
	/// </summary>
	private string HP;

	public string getHP()
	{
		return HP;
	}

	public void setHP(string hP)
	{
		HP = hP;
	}

	public string getBuffer()
	{
		return buffer;
	}

	public void setBuffer(string buffer)
	{
		this.buffer = buffer;
	}
	
	public string getPrefab()
	{
		return prefab;
	}
	
	public void setPrefab(string prefab)
	{
		this.prefab = prefab;
	}
	
	public string getBossPosition()
	{
		return bossPosition;
	}
	
	public void setBossPosition(string bossPosition)
	{
		this.bossPosition = bossPosition;
	}
	
	public string getOpenReward()
	{
		return openReward;
	}
	
	public void setOpenReward(string openReward)
	{
		this.openReward = openReward;
	}

	public int getDay()
	{
		return day;
	}

	public void setDay(int day)
	{
		this.day = day;
	}

	public string getRoom()
	{
		return room;
	}

	public void setRoom(string room)
	{
		this.room = room;
	}

	public string getBossId()
	{
		return bossId;
	}

	public void setBossId(string bossId)
	{
		this.bossId = bossId;
	}

	public string getTiaojian()
	{
		return tiaojian;
	}

	public void setTiaojian(string tiaojian)
	{
		this.tiaojian = tiaojian;
	}

	public string getTime()
	{
		return time;
	}

	public void setTime(string time)
	{
		this.time = time;
	}

	public int getLevel()
	{
		return level;
	}

	public void setLevel(int level)
	{
		this.level = level;
	}

	/// <summary>
	/// The read order must match the array's layout: the slots at offsets 0 and 7 are ints and the
	/// other nine are UTF strings. For example, with index 5 it reads slots 5 through 15, with day
	/// at 5 and level at 12, and returns 16.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		setDay (sfsa.GetInt (index++));
		setRoom (sfsa.GetUtfString (index++));
		setPrefab (sfsa.GetUtfString (index++));
		setBossId (sfsa.GetUtfString (index++));
		setBossPosition (sfsa.GetUtfString (index++));

		setTiaojian (sfsa.GetUtfString (index++));
		setTime (sfsa.GetUtfString (index++));
		
		setLevel (sfsa.GetInt (index++));
		
		setOpenReward (sfsa.GetUtfString (index++));
		
		setBuffer (sfsa.GetUtfString (index++));
		
		setHP (sfsa.GetUtfString (index++));
		// index has already been advanced past all eleven slots, so the caller can pass it
		// straight to the next record's getData.
		return index;
	}
}
