/*
 * Plain record for one title entry, filled by getData from a flat ISFSArray. getData reads twelve
 * values at consecutive positions in a fixed mix of ints and UTF strings and returns the position
 * after them, so a list reader can chain records one after another. The read order here has to
 * match the order the values sit in the array, or every later field and record shifts.
 */
using Sfs2X.Entities.Data;

//称号相关
public class ChenghaoData
{
	//ID 主键
	private int ID;
	
	//source
	private string source;
	
	//cid
	private   int Cid;
	
	//pid
	private   string  Pid;
	
	//name
	private   string name;
	
	private   string souji;
	
	private   string zhuangbei;
	
	//time
	private   int time;
	
	private   string  explain;
	
	//level
	private   int level;
	
	//跳转地址,有些称号跳转到指定多个界面，集内分割
	private   string jumpID;
	
	//默认icon
	private   string  iconID;
	

	public  ChenghaoData()
	{}
	
	public  int getID()
	{
		return this.ID;
	}
	
	public void setID(int iD) 
	{
		ID = iD;
	}
	
	public string getSource() {
		return source;
	}

	public void setSource(string source) {
		this.source = source;
	}

	public  int getCid()
	{
		return this.Cid;
	}
	
	public void setCid(int cid) {
		Cid = cid;
	}

	public  string getPid()
	{
		return this.Pid;
	}
	
	public void setPid(string pid) {
		Pid = pid;
	}

	public  string getName()
	{
		return this.name;
	}
	
	public void setName(string name) {
		this.name = name;
	}
	
	public  string getSouji()
	{
		return this.souji;
	}
	
	public void setSouji(string souji) {
		this.souji = souji;
	}

	public  string getZhuangbei()
	{
		return this.zhuangbei;
	}
	
	public void setZhuangbei(string zhuangbei) {
		this.zhuangbei = zhuangbei;
	}

	public  int getTime()
	{
		return this.time;
	}
	
	public void setTime(int time) {
		this.time = time;
	}

	public  string getExplain()
	{
		return this.explain;
	}
	
	public void setExplain(string explain) {
		this.explain = explain;
	}

	public  int getLevel()
	{
		return this.level;
	}
	
	public void setLevel(int level) {
		this.level = level;
	}

	public  string getJumpID()
	{
		return this.jumpID;
	}
	
	public void setJumpID(string jumpID) {
		this.jumpID = jumpID;
	}

	public string getIconID() {
		return iconID;
	}

	public void setIconID(string iconID) {
		this.iconID = iconID;
	}

	/// <summary>
	/// Reads in this order: int ID, string source, int Cid, string Pid, string name, string souji,
	/// string zhuangbei, int time, string explain, int level, string jumpID, string iconID. With a
	/// starting index of 5 it returns 17.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		this.setID(sfsa.GetInt(index++));
		this.setSource(sfsa.GetUtfString(index++));
		this.setCid(sfsa.GetInt(index++));
		this.setPid(sfsa.GetUtfString(index++));
		this.setName(sfsa.GetUtfString(index++));
		this.setSouji(sfsa.GetUtfString(index++));
		this.setZhuangbei(sfsa.GetUtfString(index++));
		this.setTime(sfsa.GetInt(index++));
		this.setExplain(sfsa.GetUtfString(index++));
		this.setLevel(sfsa.GetInt(index++));
		this.setJumpID(sfsa.GetUtfString(index++));
		this.setIconID(sfsa.GetUtfString(index++));

		return index;
	}
}
