/*
 * Plain record for one world boss entry, with getters and setters for each field and no logic of
 * its own. saveData writes the twelve fields into an SFSArray, and getData reads them back from a
 * given index. Both use the same fixed order: roomId, bossId, tiaojian, time, level, status,
 * openUid, openName, deadTimes, buffid, openReward, HP.
 */
using UnityEngine;
using Sfs2X.Entities.Data;



public class WorldBossInfo
{

    string roomId;
    int bossId;
	string tiaojian;
	string time;
	int level;
	int status;
	string openUid;
	string openName;
	int deadTimes;
	int buffid;
	string openReward;
	/// <summary>
	/// Kept as a string on the wire, like time and openReward.
	/// </summary>
	string HP;

    /// <summary>
    /// Leaves every string field null and every int 0 until set or read with getData.
    /// </summary>
    public WorldBossInfo()
    {

    }
	/// <returns>The hp.</returns>
	public string getHP() {
		return HP;
	}

	/// <param name="hP">H.</param>
	public void setHP(string hP) {
		HP = hP;
	}

	/// <returns>The open reward.</returns>
	public string getOpenReward() {
		return openReward;
	}

	/// <param name="openReward">Open reward.</param>
	public void setOpenReward(string openReward) {
		this.openReward = openReward;
	}

	/// <returns>The buffid.</returns>
	public int getBuffid() {
		return buffid;
	}

	/// <param name="buffid">Buffid.</param>
	public void setBuffid(int buffid) {
		this.buffid = buffid;
	}

	/// <returns>The status.</returns>
	public int getStatus() {
		return status;
	}

	/// <param name="status">Status.</param>
	public void setStatus(int status) {
		this.status = status;
	}

	/// <returns>The dead times.</returns>
	public int getDeadTimes() {
		return deadTimes;
	}

	/// <param name="deadTimes">Dead times.</param>
	public void setDeadTimes(int deadTimes) {
		this.deadTimes = deadTimes;
	}
    public string getRoomId()
    {
        return roomId;
    }

    public void setRoomId(string roomId)
    {
        this.roomId = roomId;
    }

    public int getBossId()
    {
        return bossId;
    }

    public void setBossId(int bossId)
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

    public string getOpenUid()
    {
        return openUid;
    }

    public void setOpenUid(string openUid)
    {
        this.openUid = openUid;
    }

    public string getOpenName()
    {
        return openName;
    }

    public void setOpenName(string openName)
    {
        this.openName = openName;
    }

    

    /// <summary>
    /// Appends five ints and seven strings in the order getData expects; changing one side's order
    /// without the other shifts every later field.
    /// </summary>
    public void saveData(ISFSArray sfa)
    {
        sfa.AddUtfString(this.getRoomId());
        sfa.AddInt(this.getBossId());
        sfa.AddUtfString(this.getTiaojian());
        sfa.AddUtfString(this.getTime());
        sfa.AddInt(this.getLevel());
        sfa.AddInt(this.getStatus());
        sfa.AddUtfString(this.getOpenUid());
        sfa.AddUtfString(this.getOpenName());
        sfa.AddInt(this.getDeadTimes());
        sfa.AddInt(this.getBuffid());
        sfa.AddUtfString(this.getOpenReward());
        sfa.AddUtfString(this.getHP());

    }

    /// <summary>
    /// Reads twelve consecutive slots starting at index and returns the index just past them, so a
    /// record starting at 1 returns 13, ready for the next record.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        this.setRoomId(sfa.GetUtfString(index++));
        this.setBossId(sfa.GetInt(index++));
        this.setTiaojian(sfa.GetUtfString(index++));
        this.setTime(sfa.GetUtfString(index++));
        this.setLevel(sfa.GetInt(index++));
        this.setStatus(sfa.GetInt(index++));
        this.setOpenUid(sfa.GetUtfString(index++));
        this.setOpenName(sfa.GetUtfString(index++));
        this.setDeadTimes(sfa.GetInt(index++));
        this.setBuffid(sfa.GetInt(index++));
        this.setOpenReward(sfa.GetUtfString(index++));
        this.setHP(sfa.GetUtfString(index++));


        return index;
    }

}
