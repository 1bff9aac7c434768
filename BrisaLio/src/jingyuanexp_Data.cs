/*
 * Holds one row of ten integers keyed by hunid, filled from an SFS array by init and read through
 * getters. init reads the fields in declaration order, hunid through nu, and returns index + 10.
 * For example, init(sfsa, 5) consumes indices 5 to 14 and returns 15.
 */
using Sfs2X.Entities.Data;

public class jingyuanexp_Data
{
  	/// <summary>
  	/// The key that jingyuanexp_Data_Control.getExpDataById matches against.
  	/// </summary>
  	private int hunid;

	private int addjinexp;

	private int hechengnum;

	private int max;

	private int fourrate;

	private int turedamage;

	private int wsdef;

	private int hpadd;

	private int defdamage;

	private int nu;

	public  jingyuanexp_Data ()
	{
 
	}
	public int getHunid(){
		return hunid;
	}
	public void setHunid(int hunid){
		this.hunid = hunid;
	}

	public int getAddjinexp(){
		return addjinexp;
	}
	public void setAddjinexp(int addjinexp){
		this.addjinexp = addjinexp;
	}

	public int getHechengnum(){
		return hechengnum;
	}
	public void setHechengnum(int hechengnum){
		this.hechengnum = hechengnum;
	}

	public int getMax(){
		return max;
	}
	public void setMax(int max){
		this.max = max;
	}

	public int getFourrate(){
		return fourrate;
	}
	public void setFourrate(int fourrate){
		this.fourrate = fourrate;
	}

	public int getTuredamage(){
		return turedamage;
	}
	public void setTuredamage(int turedamage){
		this.turedamage = turedamage;
	}

	public int getWsdef(){
		return wsdef;
	}
	public void setWsdef(int wsdef){
		this.wsdef = wsdef;
	}

	public int getHpadd(){
		return hpadd;
	}
	public void setHpadd(int hpadd){
		this.hpadd = hpadd;
	}

	public int getDefdamage(){
		return defdamage;
	}
	public void setDefdamage(int defdamage){
		this.defdamage = defdamage;
	}

	public int getNu(){
		return nu;
	}
	public void setNu(int nu){
		this.nu = nu;
	}

	/// <summary>
	/// The field order must match the server's row layout. Inserting a field means adding its read
	/// at the same position, which moves the returned index by one.
	/// </summary>
	public int init(ISFSArray sfsa, int index)
	{
		setHunid(sfsa.GetInt(index++));
		setAddjinexp(sfsa.GetInt(index++));
		setHechengnum(sfsa.GetInt(index++));
		setMax(sfsa.GetInt(index++));
		setFourrate(sfsa.GetInt(index++));
		setTuredamage(sfsa.GetInt(index++));
		setWsdef(sfsa.GetInt(index++));
		setHpadd(sfsa.GetInt(index++));
		setDefdamage(sfsa.GetInt(index++));
		setNu(sfsa.GetInt(index++));
		return index;
	}
}
