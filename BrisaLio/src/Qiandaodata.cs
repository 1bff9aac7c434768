/*
 * QiandaoData holds one row of fifteen values: a month string, an int, a string and twelve item
 * strings. Its getData reads them from an ISFSArray and its saveData writes them, both in the same
 * order. QiandaoDataControl keeps the shared list of these rows, filled by its getData from a
 * count followed by that many rows, and looks up the row for a month. The lookup compares the
 * month number as text and falls back to a row whose month is the word common.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class QiandaoData
{		
	/// <summary>
	/// month is compared as text in getdatabymonth, either against a month number turned into a
	/// string or against common.
	/// </summary>
	private string month; 
	private int fixcount;
	private string Award_days;
	private string item1;
	private string item2;
	private string item3;
	private string item4;
	private string item5;
	private string item6;
	private string item7;
	private string item8;
	private string item9;
	private string item10;
	private string item11;
	private string item12;

    public string getItem12() {
        return item12;
    }
    public void setItem12(string item12) {
        this.item12 = item12;
    }

    public string getMonth() {
		return month;
	}
	public void setMonth(string month) {
		this.month = month;
	}
	public int getFixcount() {
		return fixcount;
	}
	public void setFixcount(int fixcount) {
		this.fixcount = fixcount;
	}
	public string getAward_days() {
		return Award_days;
	}
	public void setAward_days(string award_days) {
		Award_days = award_days;
	}
	public string getItem1() {
		return item1;
	}
	public void setItem1(string item1) {
		this.item1 = item1;
	}
	public string getItem2() {
		return item2;
	}
	public void setItem2(string item2) {
		this.item2 = item2;
	}
	public string getItem3() {
		return item3;
	}
	public void setItem3(string item3) {
		this.item3 = item3;
	}
	public string getItem4() {
		return item4;
	}
	public void setItem4(string item4) {
		this.item4 = item4;
	}
	public string getItem5() {
		return item5;
	}
	public void setItem5(string item5) {
		this.item5 = item5;
	}
	public string getItem6() {
		return item6;
	}
	public void setItem6(string item6) {
		this.item6 = item6;
	}
	public string getItem7() {
		return item7;
	}
	public void setItem7(string item7) {
		this.item7 = item7;
	}
	public string getItem8() {
		return item8;
	}
	public void setItem8(string item8) {
		this.item8 = item8;
	}
	public string getItem9() {
		return item9;
	}
	public void setItem9(string item9) {
		this.item9 = item9;
	}
	public string getItem10() {
		return item10;
	}
	public void setItem10(string item10) {
		this.item10 = item10;
	}
	public string getItem11() {
		return item11;
	}
	public void setItem11(string item11) {
		this.item11 = item11;
	}


	/// <summary>
	/// Writes the fifteen fields in the order getData reads them; no count is written.
	/// </summary>
	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddUtfString(month);
		sfsa.AddInt(fixcount);
		sfsa.AddUtfString(Award_days);
		sfsa.AddUtfString(item1);
		sfsa.AddUtfString(item2);
		sfsa.AddUtfString(item3);
		sfsa.AddUtfString(item4);
		sfsa.AddUtfString(item5);
		sfsa.AddUtfString(item6);
		sfsa.AddUtfString(item7);
		sfsa.AddUtfString(item8);
		sfsa.AddUtfString(item9);
		sfsa.AddUtfString(item10);
		sfsa.AddUtfString(item11);
        sfsa.AddUtfString(item12);
    }

		/// <summary>
		/// Reads fifteen consecutive slots, all strings except the second, which is an int, and
		/// returns the next position. From index 1 it returns 16.
		/// </summary>
		public int getData(ISFSArray sfsa,int index)
		{
			this.setMonth(sfsa.GetUtfString(index++));
			this.setFixcount(sfsa.GetInt(index++));
			this.setAward_days(sfsa.GetUtfString(index++));
			this.setItem1(sfsa.GetUtfString(index++));
			this.setItem2(sfsa.GetUtfString(index++));
			this.setItem3(sfsa.GetUtfString(index++));
			this.setItem4(sfsa.GetUtfString(index++));
			this.setItem5(sfsa.GetUtfString(index++));
			this.setItem6(sfsa.GetUtfString(index++));
			this.setItem7(sfsa.GetUtfString(index++));
			this.setItem8(sfsa.GetUtfString(index++));
			this.setItem9(sfsa.GetUtfString(index++));
			this.setItem10(sfsa.GetUtfString(index++));
			this.setItem11(sfsa.GetUtfString(index++));
            this.setItem12(sfsa.GetUtfString(index++));

            return index;
		}
	


}




/// <summary>
/// getInstance creates one shared object on its first call. The constructor and the instance field
/// are public, so callers can also make or replace their own.
/// </summary>
public class QiandaoDataControl
{
    public static QiandaoDataControl instance;
    private List<QiandaoData> qiandaoList = new List<QiandaoData>();

    public QiandaoDataControl()
	{

	}
	
	public List<QiandaoData> getQiandaoList() {
		return qiandaoList;
	}
	public void setQiandaoList(List<QiandaoData> qiandaoList) {
		// The given list becomes the stored list itself, so a later getData clears and refills
		// that same list object.
		this.qiandaoList = qiandaoList;
	}
    public static QiandaoDataControl getInstance()
	{
	    if (instance == null)
	        instance = new QiandaoDataControl();
	    return instance;
	}



	/// <summary>
	/// Clears the current list, reads the row count at index, then reads each row in turn. It
	/// returns the position after the last row so the caller can go on reading the array. With a
	/// count of 2 at slot 0, the rows take slots 1 to 15 and 16 to 30, and the return value is 31.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		qiandaoList.Clear();
		int size = sfsa.GetInt(index++);
		for (int i = 0; i < size; i++) {
			QiandaoData ero=new QiandaoData();
			index = ero.getData(sfsa,index);
			qiandaoList.Add(ero);
		}
		return index;
	}

	/// <summary>
	/// Scans the list once. The first row marked common becomes the fallback, and a row whose month
	/// equals month.ToString() replaces it and ends the scan. For rows common and 3 with month 3,
	/// the result is the 3 row; with month 5 it is the common row; with neither present it is null.
	/// </summary>
	public QiandaoData getdatabymonth(int month){
		int size=qiandaoList.Count;
		QiandaoData data=null;
		for(int i=0;i<size;i++){
			QiandaoData info=qiandaoList[i];
			if(data==null && info.getMonth().Equals("common")){
				data=info;
			}else if(info.getMonth().Equals(month.ToString())){
				data=info;
				break;
			}
		}
		return data;
	}


}
