/*
 * Holds one record with a uid, a name, a jiangpai count and a state, read from and written to an
 * SFS array. getData and saveData must keep the same order (uid, name, count, state), because
 * reading is purely positional.
 */
using Sfs2X.Entities.Variables;
using Sfs2X.Entities.Data;

public class Z_LuanDou_Fuchou {
	public string fuchou_uid;
	public string fuchou_name;
	public int fuchou_jiangpai_num;
	public int fuchou_state;

	public Z_LuanDou_Fuchou () {
	}
	public int getFuchou_state()
	{
		return fuchou_state;
	}
	public void setFuchou_state(int fuchou_state)
	{
		this.fuchou_state = fuchou_state;
	}
	public string getFuchou_uid()
	{
		return fuchou_uid;
	}
	public void setFuchou_uid(string fuchou_uid)
	{
		this.fuchou_uid = fuchou_uid;
	}
	public string getFuchou_name()
	{
		return fuchou_name;
	}
	public void setFuchou_name(string fuchou_name)
	{
		this.fuchou_name = fuchou_name;
	}
	public int getFuchou_jiangpai_num()
	{
		return fuchou_jiangpai_num;
	}
	public void setFuchou_jiangpai_num(int fuchou_cut_jiangpai_num)
	{
		fuchou_jiangpai_num = fuchou_cut_jiangpai_num;
	}
	

	/// <summary>
	/// Reads four values starting at index and returns the next unread index; 1 in gives 5 out, so
	/// callers can read records back to back.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		setFuchou_uid(sfsa.GetUtfString(index++));
		setFuchou_name(sfsa.GetUtfString(index++));
		setFuchou_jiangpai_num(sfsa.GetInt(index++));
		setFuchou_state(sfsa.GetInt(index++));
		return index;
	}
	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddUtfString(fuchou_uid);
		sfsa.AddUtfString(fuchou_name);
		sfsa.AddInt(fuchou_jiangpai_num);
		sfsa.AddInt(fuchou_state);
	}
}
