/*
 * Holds one row of an int id and three strings, read in sequence from an ISFSArray starting at a
 * given position.
 */
using Sfs2X.Entities.Data;

public class BossReward_Data
{
    private int id;
    private string introduce;
    private string nameicon;
    private string lastattack;

	public int getId() {
		return id;
	}
	public void setId(int id) {
		this.id = id;
	}
	public string getIntroduce() {
		return introduce;
	}
	public void setIntroduce(string introduce) {
		this.introduce = introduce;
	}
	public string getNameicon() {
		return nameicon;
	}
	public void setNameicon(string nameicon) {
		this.nameicon = nameicon;
	}
	public string getLastattack() {
		return lastattack;
	}
	public void setLastattack(string lastattack) {
		this.lastattack = lastattack;
	}



	/// <summary>
	/// Reads slots index to index + 3 in field order and returns index + 4, where the next row
	/// starts.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		this.setId(sfsa.GetInt(index++));
		this.setIntroduce(sfsa.GetUtfString(index++));
		this.setNameicon(sfsa.GetUtfString(index++));
		this.setLastattack(sfsa.GetUtfString(index++));
		return index;
	}
		
}
