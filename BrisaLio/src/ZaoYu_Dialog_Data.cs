/*
 * One record of an int ID and four dialog strings that round-trips through an ISFSArray. SaveData
 * appends the values and getData reads them back in the same order: the int first, then the four
 * UTF strings.
 */
using Sfs2X.Entities.Data;

public class ZaoYu_Dialog_Data
{
	private int ID;

	private string dialog1;

	private string dialog2;

	private string dialog3;
	
	private string dialog4;
	
	public int getID()
	{
		return ID;
	}
	
	public void setID(int iD)
	{
		ID = iD;
	}
	
	public string getDialog1()
	{
		return dialog1;
	}
	
	public void setDialog1(string dialog1)
	{
		this.dialog1 = dialog1;
	}
	
	public string getDialog2()
	{
		return dialog2;
	}
	
	public void setDialog2(string dialog2)
	{
		this.dialog2 = dialog2;
	}
	
	public string getDialog3()
	{
		return dialog3;
	}
	
	public void setDialog3(string dialog3)
	{
		this.dialog3 = dialog3;
	}
	
	public string getDialog4()
	{
		return dialog4;
	}
	
	public void setDialog4(string dialog4)
	{
		this.dialog4 = dialog4;
	}
	
	/// <summary>
	/// Starting at index 10 it reads slots 10 to 14 and returns 15, the start of the next record.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		setID (sfsa.GetInt (index++));
		setDialog1 (sfsa.GetUtfString (index++));
		setDialog2 (sfsa.GetUtfString (index++));
		setDialog3 (sfsa.GetUtfString (index++));
		setDialog4 (sfsa.GetUtfString (index++));
		
		return index;
	}
	/// <summary>
	/// Appends to the end of sfsa instead of writing at an index, so records saved one after
	/// another line up for getData's sequential reads.
	/// </summary>
	public void SaveData(ISFSArray sfsa)
	{
		sfsa.AddInt (getID());
		sfsa.AddUtfString (getDialog1());
		sfsa.AddUtfString (getDialog2());
		sfsa.AddUtfString (getDialog3());
		sfsa.AddUtfString (getDialog4());
	}
}
