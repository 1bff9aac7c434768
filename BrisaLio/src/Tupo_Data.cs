/*
 * Holds one row of nine values, five ints then four strings, read in that order from an ISFSArray.
 * Tupo_Data_Control finds rows by tupoid and reads the nengli string as a list of type and value
 * numbers.
 */
using Sfs2X.Entities.Data;

public class Tupo_Data
{
    private int tupoid;
    private int lv;
    private int renwu;
    private int shengji;
    private int zhuangbeilv;
    private string pinzhi;
    private string qianghua ;
    /// <summary>
    /// Tupo_Data_Control splits nengli into ints and reads them as type and value pairs.
    /// </summary>
    private string nengli;
    private string cost;


    public string getCost()
    {
        return cost;
    }

    public void setCost(string cost)
    {
        this.cost = cost;
    }


    public int getTupoid() {
		return tupoid;
	}
	
	public void setTupoid(int tupoid) {
		this.tupoid = tupoid;
	}
	
	public int getLv() {
		return lv;
	}
	
	public void setLv(int lv) {
		this.lv = lv;
	}
	
	public int getRenwu() {
		return renwu;
	}
	
	public void setRenwu(int renwu) {
		this.renwu = renwu;
	}
	
	public int getShengji() {
		return shengji;
	}
	
	public void setShengji(int shengji) {
		this.shengji = shengji;
	}

	public int getZhuangbeilv() {
		return zhuangbeilv;
	}
	public void setZhuangbeilv(int zhuangbeilv) {
		this.zhuangbeilv = zhuangbeilv;
	}
	
	public string getPinzhi() {
		return pinzhi;
	}
	
	public void setPinzhi(string pinzhi) {
		this.pinzhi = pinzhi;
	}
	
	public string getQianghua() {
		return qianghua;
	}
	
	public void setQianghua(string qianghua) {
		this.qianghua = qianghua;
	}
	
	public string getNengli() {
		return nengli;
	}
	
	public void setNengli(string nengli) {
		this.nengli = nengli;
	}
	
	
	/// <summary>
	/// Reads nine consecutive slots and returns the next position, so from 0 it returns 9. cost is
	/// read last even though its accessors come first in the class.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		this.setTupoid(sfsa.GetInt(index++));
		this.setLv (sfsa.GetInt(index++));
		this.setRenwu(sfsa.GetInt(index++));
		this.setShengji(sfsa.GetInt(index++));
		this.setZhuangbeilv(sfsa.GetInt(index++));
		this.setPinzhi(sfsa.GetUtfString(index++)); 
		this.setQianghua(sfsa.GetUtfString(index++));
		this.setNengli(sfsa.GetUtfString(index++));
		this.setCost(sfsa.GetUtfString(index++));
		return index;
	}
}
