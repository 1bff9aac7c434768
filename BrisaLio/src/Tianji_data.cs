/*
 * Holds one row of nine values, ints and strings, that getData reads in a fixed order from an
 * ISFSArray starting at a given position. Tianji_data_control builds its list from these rows and
 * finds them by ID.
 */
using Sfs2X.Entities.Data;

public class Tianji_data
{
    /// <summary>
    /// ID is the key that Tianji_data_control.getdatabyid matches on.
    /// </summary>
    private int ID;
	private int moshi;
	/// <summary>
	/// dianzigailv is kept as the raw string from the array and is not parsed here.
	/// </summary>
	private string dianzigailv;
	private int dianzi;
	private int xiaodianzi;
	private string jiangli;
	private string duibai;
	private string tenjiang1;
	private string tenjiang2;

	

	public int getID() {
		return ID;
	}

	public void setID(int iD) {
		ID = iD;
	}
	
	public int getMoshi() {
		return moshi;
	}

	public void setMoshi(int moshi) {
		this.moshi = moshi;
	}

	public string getDianzigailv() {
		return dianzigailv;
	}

	public void setDianzigailv(string dianzigailv) {
		this.dianzigailv = dianzigailv;
	}

	public int getDianzi() {
		return dianzi;
	}

	public void setDianzi(int dianzi) {
		this.dianzi = dianzi;
	}

	public int getXiaodianzi() {
		return xiaodianzi;
	}

	public void setXiaodianzi(int xiaodianzi) {
		this.xiaodianzi = xiaodianzi;
	}

	public string getJiangli() {
		return jiangli;
	}

	public void setJiangli(string jiangli) {
		this.jiangli = jiangli;
	}

	public string getDuibai() {
		return duibai;
	}

	public void setDuibai(string duibai) {
		this.duibai = duibai;
	}

	public string getTenjiang1() {
		return tenjiang1;
	}

	public void setTenjiang1(string tenjiang1) {
		this.tenjiang1 = tenjiang1;
	}

	public string getTenjiang2() {
		return tenjiang2;
	}

	public void setTenjiang2(string tenjiang2) {
		this.tenjiang2 = tenjiang2;
	}

	/// <summary>
	/// Reads nine consecutive slots in this order: int, int, string, int, int, then four strings.
	/// It returns the position after them, so from 3 it returns 12, where the next row starts.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		this.setID(sfsa.GetInt(index++));
		this.setMoshi(sfsa.GetInt(index++));
		this.setDianzigailv(sfsa.GetUtfString(index++));
		this.setDianzi(sfsa.GetInt(index++));
		this.setXiaodianzi(sfsa.GetInt(index++));
		this.setJiangli(sfsa.GetUtfString(index++));
		this.setDuibai(sfsa.GetUtfString(index++));
		this.setTenjiang1(sfsa.GetUtfString(index++));
		this.setTenjiang2(sfsa.GetUtfString(index++));
		return index;
	}
}
