/*
 * Holds one record of six values and copies it to and from an SFS array. saveData and getData use
 * the same order (number, win, lose, goldxishu, teshu, gailv), so a record written by one is read
 * back correctly by the other. Changing either order alone breaks that round trip.
 */
using System;
using Sfs2X.Entities.Data;

public class Jiangbei_data
{

	private String number;

	private int win;

	private int lose;

	private int goldxishu;

	private int teshu;

	private String gailv;
	public  Jiangbei_data ()
	{

	}
	public String getNumber(){
		return number;
	}
	public void setNumber(String number){
		this.number = number;
	}
	public int getWin(){
		return win;
	}
	public void setWin(int win){
		this.win = win;
	}
	public int getLose(){
		return lose;
	}
	public void setLose(int lose){
		this.lose = lose;
	}
	public int getGoldxishu(){
		return goldxishu;
	}
	public void setGoldxishu(int goldxishu){
		this.goldxishu = goldxishu;
	}
	public int getTeshu(){
		return teshu;
	}
	public void setTeshu(int teshu){
		this.teshu = teshu;
	}
	public String getGailv(){
		return gailv;
	}
	public void setGailv(String gailv){
		this.gailv = gailv;
	}

	/// <summary>
	/// Writes strings with AddUtfString and ints with AddInt, and getData reads each position with
	/// the matching type.
	/// </summary>
	public void saveData(ISFSArray sfsa){
		sfsa.AddUtfString (number);
		sfsa.AddInt (win);
		sfsa.AddInt (lose);
		sfsa.AddInt (goldxishu);
		sfsa.AddInt (teshu);
		sfsa.AddUtfString (gailv);
	}

	/// <summary>
	/// Returns index + 6, the position of whatever follows this record.
	/// </summary>
	public int getData(ISFSArray sfsa, int index){
		setNumber (sfsa.GetUtfString(index++));
		setWin(sfsa.GetInt(index++));
		setLose(sfsa.GetInt(index++));
		setGoldxishu(sfsa.GetInt(index++));
		setTeshu(sfsa.GetInt(index++));
		setGailv(sfsa.GetUtfString(index++));

		return index;
	}
	
}
