/*
 * Holds one monster attribute record: integer defence and level values, float rates and speeds,
 * and eight integer extras at the end. `init` copies the record out of a flat `ISFSArray`, one
 * slot per field, and returns the position after it. That lets
 * `Monster_Attribute_Data_control.reciveFormServer` read many records one after another from a
 * single array. The get/set pairs only read and write the public fields.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Monster_Attribute_Data
{
	/// <summary>
	/// `ID` is the key that `Monster_Attribute_Data_control.GetDataByID` compares against. Nothing
	/// here forces it to be unique.
	/// </summary>
	public int ID;
	public int level;
	public int mdef;
	public int def;
	public float addhp;
	public float addsp;
	public float defdamage;
	public float speed1;
	public float speed2;
	public float speed3;      
	/// <summary>
	/// `spa2` is declared before `spa1`, and `init` reads them in that same order. The wire order
	/// therefore puts `spa2` first.
	/// </summary>
	public float spa2 ;      
	public float spa1 ;      
	public float crt;        
	/// <summary>
	/// `crt1` is an int between float fields. `init` reads it with `GetInt`, so the slot it lands
	/// on must hold an int, not a float.
	/// </summary>
	public int crt1 ;        
	public float hit ;       
	public float flee;       
	public float hpadd ;     
	public float spadd ;     
	public float damage;     
	public float skilldamage ;
    public float wight;

    /// <summary>
    /// These eight ints are read last in each record, right after `wight`.
    /// </summary>
    public int xixue;
    public int fantan;
    public int dsdk;
    public int jydk;
    public int fmdk;
    public int bjdk;
    public int jdsh;
    public int jdfy;

    /// <summary>
    /// Each get/set pair below returns or assigns its field unchanged, with no range check or
    /// conversion. Code outside this class can also write the public fields directly.
    /// </summary>
    public int getJdsh()
    {
        return jdsh;
    }
    public void setJdsh(int jdsh)
    {
        this.jdsh = jdsh;
    }

    public int getJdfy()
    {
        return jdfy;
    }
    public void setJdfy(int jdfy)
    {
        this.jdfy = jdfy;
    }
    public int getXixue()
    {
        return xixue;
    }
    public void setXixue(int xixue)
    {
        this.xixue = xixue;
    }
    public int getFantan()
    {
        return fantan;
    }
    public void setFantan(int fantan)
    {
        this.fantan = fantan;
    }
    public int getDsdk()
    {
        return dsdk;
    }
    public void setDsdk(int dsdk)
    {
        this.dsdk = dsdk;
    }
    public int getJydk()
    {
        return jydk;
    }
    public void setJydk(int jydk)
    {
        this.jydk = jydk;
    }
    public int getFmdk()
    {
        return fmdk;
    }
    public void setFmdk(int fmdk)
    {
        this.fmdk = fmdk;
    }
    public int getBjdk()
    {
        return bjdk;
    }
    public void setBjdk(int bjdk)
    {
        this.bjdk = bjdk;
    }
    public int getID()
    {
        return ID;
    }

    public void setID(int iD)
    {
        ID = iD;
    }

    public int getLevel()
    {
        return level;
    }

    public void setLevel(int level)
    {
        this.level = level;
    }

    public int getMdef()
    {
        return mdef;
    }

    public void setMdef(int mdef)
    {
        this.mdef = mdef;
    }

    public int getDef()
    {
        return def;
    }

    public void setDef(int def)
    {
        this.def = def;
    }

    public float getAddhp()
    {
        return addhp;
    }

    public void setAddhp(float addhp)
    {
        this.addhp = addhp;
    }

    public float getAddsp()
    {
        return addsp;
    }

    public void setAddsp(float addsp)
    {
        this.addsp = addsp;
    }

    public float getDefdamage()
    {
        return defdamage;
    }

    public void setDefdamage(float defdamage)
    {
        this.defdamage = defdamage;
    }

    public float getSpeed1()
    {
        return speed1;
    }

    public void setSpeed1(float speed1)
    {
        this.speed1 = speed1;
    }

    public float getSpeed2()
    {
        return speed2;
    }
    public void setSpeed2(float speed2)
    {
        this.speed2 = speed2;
    }

    public float getSpeed3()
    {
        return speed3;
    }

    public void setSpeed3(float speed3)
    {
        this.speed3 = speed3;
    }

    public float getSpa2()
    {
        return spa2;
    }

    public void setSpa2(float spa2)
    {
        this.spa2 = spa2;
    }

    public float getSpa1()
    {
        return spa1;
    }

    public void setSpa1(float spa1)
    {
        this.spa1 = spa1;
    }

    public float getCrt()
    {
        return crt;
    }

    public void setCrt(float crt)
    {
        this.crt = crt;
    }

    public int getCrt1()
    {
        return crt1;
    }

    public void setCrt1(int crt1)
    {
        this.crt1 = crt1;
    }

    public float getHit()
    {
        return hit;
    }

    public void setHit(float hit)
    {
        this.hit = hit;
    }

    public float getFlee()
    {
        return flee;
    }

    public void setFlee(float flee)
    {
        this.flee = flee;
    }

    public float getHpadd()
    {
        return hpadd;
    }

    public void setHpadd(float hpadd)
    {
        this.hpadd = hpadd;
    }

    public float getSpadd()
    {
        return spadd;
    }

    public void setSpadd(float spadd)
    {
        this.spadd = spadd;
    }

    public float getDamage()
    {
        return damage;
    }

    public void setDamage(float damage)
    {
        this.damage = damage;
    }

    public float getSkilldamage()
    {
        return skilldamage;
    }

    public void setSkilldamage(float skilldamage)
    {
        this.skilldamage = skilldamage;
    }

    public float getWight()
    {
        return wight;
    }
    public void setWight(float wight)
    {
        this.wight = wight;
    }

	//
	// 此方法用来初始化数据，按实际字段顺序传入对应数组的下标赋值，返回下次对应数组的下标
	//
	public int init(ISFSArray  sfsa, int index)
	{
		// Reads 29 consecutive slots in declaration order: 4 ints, 9 floats, the int `crt1`, 7
		// floats, then 8 ints. The slots are typed, so the getter used at each position must match
		// the type stored there. For example, with index 1 the record uses slots 1 through 29, and
		// the method returns 30.
		setID(sfsa.GetInt( index ++ ));
		setLevel(sfsa.GetInt( index ++ ));
		setMdef(sfsa.GetInt( index ++ ));
		setDef(sfsa.GetInt( index ++ ));
		setAddhp(sfsa.GetFloat( index ++ ));
		setAddsp(sfsa.GetFloat( index ++ ));
		setDefdamage(sfsa.GetFloat( index ++ ));
		setSpeed1(sfsa.GetFloat( index ++ ));
		setSpeed2(sfsa.GetFloat( index ++ ));
		setSpeed3(sfsa.GetFloat( index ++ ));
		setSpa2(sfsa.GetFloat( index ++ ));
		setSpa1(sfsa.GetFloat( index ++ ));
		setCrt(sfsa.GetFloat( index ++ ));
		// This slot is read with `GetInt`, while its neighbours are read with `GetFloat`.
		setCrt1(sfsa.GetInt( index ++ ));
		setHit(sfsa.GetFloat( index ++ ));
		setFlee(sfsa.GetFloat( index ++ ));
		setHpadd(sfsa.GetFloat( index ++ ));
		setSpadd(sfsa.GetFloat( index ++ ));
		setDamage(sfsa.GetFloat( index ++ ));
		setSkilldamage(sfsa.GetFloat( index ++ ));
		setWight(sfsa.GetFloat( index ++ ));
		
		// The integer tail starts 21 slots after the record's first slot.
		setXixue(sfsa.GetInt( index ++ ));
		setFantan(sfsa.GetInt( index ++ ));
		setDsdk(sfsa.GetInt( index ++ ));
		setJydk(sfsa.GetInt( index ++ ));
		setFmdk(sfsa.GetInt( index ++ ));
		setBjdk(sfsa.GetInt( index ++ ));
		setJdsh(sfsa.GetInt( index ++ ));
		setJdfy(sfsa.GetInt( index ++ ));
		// The returned index is the first slot of the next record, or one past the end after the
		// last record.
		return index;
    }

}
