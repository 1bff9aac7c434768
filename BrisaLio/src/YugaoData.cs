/*
 * One record of three ints and one UTF string that round-trips through an ISFSArray. saveData
 * appends the four values and getData reads them back in the same order.
 */
using Sfs2X.Entities.Data;

public class YugaoData
{
	private int id;
	
	private int yugaoneirong;
	
	private string tiaojian;
	
	private int chuxianlv;
	
	public int getId()
	{
		return id;
	}
	
	public void setId(int id)
	{
		this.id = id;
	}

	public int getYugaoneirong()
	{
		return yugaoneirong;
	}

	public void setYugaoneirong(int yugaoneirong)
	{
		this.yugaoneirong = yugaoneirong;
	}

	public string getTiaojian()
	{
		return tiaojian;
	}

	public void setTiaojian(string tiaojian)
	{
		this.tiaojian = tiaojian;
	}

	public int getChuxianlv()
	{
		return chuxianlv;
	}

	public void setChuxianlv(int chuxianlv)
	{
		this.chuxianlv = chuxianlv;
	}
	
	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddInt (getId());
		sfsa.AddInt (getYugaoneirong());
		sfsa.AddUtfString (getTiaojian());
		sfsa.AddInt (getChuxianlv());
	}
	
	/// <summary>
	/// The order must match saveData: int, int, UTF string, int. For example, starting at index 3
	/// it reads slots 3 to 6 and returns 7.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		setId (sfsa.GetInt (index++));
		setYugaoneirong (sfsa.GetInt (index++));
		setTiaojian (sfsa.GetUtfString (index++));
		setChuxianlv (sfsa.GetInt (index++));
		return index;
	}
}
