/// <summary>
/// Holds one row of five ints: qinlv, a qinexp threshold, qinexpadd, friqin and lbsqin. saveData
/// appends them in that order, and getData reads them in the same order and returns the index five
/// slots later. IntimacyDataControl matches rows on qinlv and compares exp values against qinexp.
/// </summary>
public class IntimacyData {
	private int qinlv;
	private int qinexp;
	private int qinexpadd;
	private int friqin;
	private int lbsqin;
    public void saveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(this.getQinlv());
        sfsa.AddInt(this.getQinexp());
        sfsa.AddInt(this.getQinexpadd());
        sfsa.AddInt(this.getFriqin());
        sfsa.AddInt(this.getLbsqin());
    }
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        this.setQinlv(sfsa.GetInt(index++));
        this.setQinexp(sfsa.GetInt(index++));
        this.setQinexpadd(sfsa.GetInt(index++));
        this.setFriqin(sfsa.GetInt(index++));
        this.setLbsqin(sfsa.GetInt(index++));
        return index;
    }
	
	public int getQinlv() {
		return qinlv;
	}
	public void setQinlv(int qinlv) {
		this.qinlv = qinlv;
	}
	public int getQinexp() {
		return qinexp;
	}
	public void setQinexp(int qinexp) {
		this.qinexp = qinexp;
	}
	public int getQinexpadd() {
		return qinexpadd;
	}
	public void setQinexpadd(int qinexpadd) {
		this.qinexpadd = qinexpadd;
	}

	public int getFriqin() {
		return friqin;
	}

	public void setFriqin(int friqin) {
		this.friqin = friqin;
	}

	public int getLbsqin() {
		return lbsqin;
	}

	public void setLbsqin(int lbsqin) {
		this.lbsqin = lbsqin;
	}
}
