/*
 * Holds one row of eight values read from, and written back to, an ISFSArray, plus a run-time list
 * of strings, result, that neither getData nor SaveData touches. getData and SaveData share one
 * field order and one slot type per field, so editing one means editing the other.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Paoku_New_Data
{

    private int Level_ID;
    private int BigBreak_Point;
    private float BP_X;
    private float Track_X;
    private string speed;
    private int GoldValue;
    private int XuanValue;
    private string configuration;

    /// <summary>
    /// result starts null and only ClearResult creates it, so ClearResult must run before
    /// SetResult; until then GetResult returns null.
    /// </summary>
    private List <String>result;



	public float getTrack_X() {
        return Track_X;
    }
    public void setTrack_X(float track_X) {
        Track_X = track_X;
    }

    public Paoku_New_Data() {
	}

	public int getLevel_ID() {
		return Level_ID;
	}

	public void setLevel_ID(int level_ID) {
		Level_ID = level_ID;
    }

    public int getBigBreak_Point()
    {
        return BigBreak_Point;
    }

    public void setBigBreak_Point(int bigBreak_Point)
    {
        BigBreak_Point = bigBreak_Point;
    }

	public string getSpeed() {
		return speed;
	}

	public void setSpeed(string speed) {
		this.speed = speed;
	}	

	public int getGoldValue() {
		return GoldValue;
	}

	public void setGoldValue(int goldValue) {
		GoldValue = goldValue;
	}

	public int getXuanValue() {
		return XuanValue;
	}

	public void setXuanValue(int xuanValue) {
		XuanValue = xuanValue;
	}

	public float getBP_X() {
		return BP_X;
	}

	public void setBP_X(float bP_X) {
		BP_X = bP_X;
	}

	public string getConfiguration() {
        return configuration;
    }
    public void setConfiguration(string configuration) {
        this.configuration = configuration;
    }


    /// <summary>
    /// Returns the live list rather than a copy, so changes the caller makes show up here.
    /// </summary>
    public List<string> GetResult()
    {
        return result;
    }
    public void SetResult(string str)
    {
        result.Add(str);
    }
    /// <summary>
    /// Creates the list on its first call and empties it on every call, which makes it the reset
    /// step before a new round of SetResult calls.
    /// </summary>
    public void ClearResult()
    {
        if (result == null)
        {
            result = new List<string>();
        }
        result.Clear();
    }



	/// <summary>
	/// Reads eight consecutive slots in this order: two ints, two floats, a string, two ints and a
	/// string. It returns the next position, so starting at 0 it returns 8.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		this.setLevel_ID(sfsa.GetInt(index++));
		
		this.setBigBreak_Point(sfsa.GetInt(index++));
		this.setBP_X(sfsa.GetFloat (index++));
        this.setTrack_X(sfsa.GetFloat(index++));
		this.setSpeed(sfsa.GetUtfString(index++));


		this.setGoldValue(sfsa.GetInt(index++));
		this.setXuanValue(sfsa.GetInt(index++));
        this.setConfiguration(sfsa.GetUtfString(index++));

		return index;
	}

	/// <summary>
	/// Appends the eight fields in read order; result is not written.
	/// </summary>
	public void SaveData(ISFSArray sfsa){
		sfsa.AddInt (getLevel_ID());
		
		sfsa.AddInt (getBigBreak_Point());
		sfsa.AddFloat (getBP_X());
		sfsa.AddFloat(getTrack_X());
		sfsa.AddUtfString (getSpeed());	
	
		
		sfsa.AddInt (getGoldValue());
		sfsa.AddInt (getXuanValue());
        sfsa.AddUtfString(getConfiguration());
	}

	
}
