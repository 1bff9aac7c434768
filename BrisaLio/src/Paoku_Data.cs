/*
 * Holds one row of seventeen values read from, and written back to, an ISFSArray, mixing ints,
 * floats and strings. getData and SaveData walk the fields in the same order with the same slot
 * type for each field, which is what lets a row survive a write and a later read. Changing one of
 * them without the other shifts every later field out of place. Several values, such as Track_Y,
 * speed and Interval_Time, are kept as raw strings and are not parsed here.
 */
using System;
using Sfs2X.Entities.Data;

public class Paoku_Data
{

    /// <summary>
    /// Level_ID is the key that Paoku_Data_Control.GetCurrentData filters on.
    /// </summary>
    private int Level_ID;
    private int BigBreak_Point;
    /// <summary>
    /// Track_Y is a string while Track_X is a float; each slot in the array must hold the type that
    /// the matching GetUtfString or GetFloat call in getData expects.
    /// </summary>
    private string Track_Y;
    private float Track_X;
    private string speed;
    private float ReliktLift_Ratio;
    private int SmallBreak_Point;
    private string Interval_Time;

    private int ElfTotal_Num;
    private int Gold_Num;
    private int Xuan_Num;
    private int Xue_Num;
    private int Shuang_Num;
    private int An_Num;
    private int Relik_Num;
    private int GoldValue;
    private int XuanValue;

    public Paoku_Data()
	{
		
	}

	public int getLevel_ID() {
		return Level_ID;
	}

	public void setLevel_ID(int level_ID) {
		Level_ID = level_ID;
	}

	public int getBigBreak_Point() {
		return BigBreak_Point;
	}

	public void setBigBreak_Point(int bigBreak_Point) {
		BigBreak_Point = bigBreak_Point;
	}

	public String getTrack_Y() {
		return Track_Y;
	}

	public void setTrack_Y(String track_Y) {
		Track_Y = track_Y;
	}

	public float getTrack_X() {
		return Track_X;
	}

	public void setTrack_X(float track_X) {
		Track_X = track_X;
	}

	public String getSpeed() {
		return speed;
	}

	public void setSpeed(String speed) {
		this.speed = speed;
	}

	public float getReliktLift_Ratio() {
		return ReliktLift_Ratio;
	}

	public void setReliktLift_Ratio(float reliktLift_Ratio) {
		ReliktLift_Ratio = reliktLift_Ratio;
	}

	public int getSmallBreak_Point() {
		return SmallBreak_Point;
	}

	public void setSmallBreak_Point(int smallBreak_Point) {
		SmallBreak_Point = smallBreak_Point;
	}

	public String getInterval_Time() {
		return Interval_Time;
	}

	public void setInterval_Time(String interval_Time) {
		Interval_Time = interval_Time;
	}

	public int getElfTotal_Num() {
		return ElfTotal_Num;
	}

	public void setElfTotal_Num(int elfTotal_Num) {
		ElfTotal_Num = elfTotal_Num;
	}

	public int getGold_Num() {
		return Gold_Num;
	}

	public void setGold_Num(int gold_Num) {
		Gold_Num = gold_Num;
	}

	public int getXuan_Num() {
		return Xuan_Num;
	}

	public void setXuan_Num(int xuan_Num) {
		Xuan_Num = xuan_Num;
	}

	public int getXue_Num() {
		return Xue_Num;
	}

	public void setXue_Num(int xue_Num) {
		Xue_Num = xue_Num;
	}

	public int getShuang_Num() {
		return Shuang_Num;
	}

	public void setShuang_Num(int shuang_Num) {
		Shuang_Num = shuang_Num;
	}

	public int getAn_Num() {
		return An_Num;
	}

	public void setAn_Num(int an_Num) {
		An_Num = an_Num;
	}

	public int getRelik_Num() {
		return Relik_Num;
	}

	public void setRelik_Num(int relik_Num) {
		Relik_Num = relik_Num;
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

	/// <summary>
	/// Reads seventeen consecutive slots: eight mixed-type values first, then nine ints. A call
	/// with index 10 fills the fields from slots 10 to 26 and returns 27, which the caller uses as
	/// the start of the next row.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{

		this.setLevel_ID(sfsa.GetInt(index++));
		this.setBigBreak_Point(sfsa.GetInt(index++));
		this.setTrack_Y(sfsa.GetUtfString(index++));
		this.setTrack_X(sfsa.GetFloat (index++));
		
		this.setSpeed(sfsa.GetUtfString(index++));
		this.setReliktLift_Ratio(sfsa.GetFloat (index++));
		this.setSmallBreak_Point(sfsa.GetInt(index++));
		this.setInterval_Time(sfsa.GetUtfString(index++));
		

		this.setElfTotal_Num(sfsa.GetInt(index++));
		this.setGold_Num(sfsa.GetInt(index++));
		this.setXuan_Num(sfsa.GetInt(index++));
		this.setXue_Num(sfsa.GetInt(index++));
		this.setShuang_Num(sfsa.GetInt(index++));
		this.setAn_Num(sfsa.GetInt(index++));
		this.setRelik_Num(sfsa.GetInt(index++));
		this.setGoldValue(sfsa.GetInt(index++));
		this.setXuanValue(sfsa.GetInt(index++));

		return index;
	}

	/// <summary>
	/// Appends the same seventeen values to the end of sfsa in read order. It writes no count, so
	/// for Paoku_Data_Control.getData to read the rows back, a count int has to come before them.
	/// </summary>
	public void SaveData(ISFSArray sfsa){
		sfsa.AddInt (getLevel_ID());
		sfsa.AddInt (getBigBreak_Point());
		sfsa.AddUtfString (getTrack_Y());
		sfsa.AddFloat (getTrack_X());

		sfsa.AddUtfString (getSpeed());
		sfsa.AddFloat (getReliktLift_Ratio());
		sfsa.AddInt (getSmallBreak_Point());
		sfsa.AddUtfString (getInterval_Time());

		sfsa.AddInt (getElfTotal_Num());
		sfsa.AddInt (getGold_Num());
		sfsa.AddInt (getXuan_Num());
		sfsa.AddInt (getXue_Num());
		sfsa.AddInt (getShuang_Num());
		sfsa.AddInt (getAn_Num());
		sfsa.AddInt (getRelik_Num());
		sfsa.AddInt (getGoldValue());
		sfsa.AddInt (getXuanValue());
	}	
}
