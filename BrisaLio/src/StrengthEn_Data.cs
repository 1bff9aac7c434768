/*
 * Holds one row of strengthening data: a level, float factors, several text columns, a failure
 * value, eight Fujia strings and tongbixiaohao. init fills the row from a server array in a fixed
 * order. Every field is public and also has a get/set pair that only reads or assigns, so direct
 * assignment and the setters behave the same. The string fields have no initialiser, so they are
 * null until init or a setter sets them.
 */
using Sfs2X.Entities.Data;

public class StrengthEn_Data
{
	//强化相关数据
	
	public int Level;
	/// <summary>
	/// Ascension, Basis and tongbixiaohao are the only float columns, and they are read with
	/// GetFloat. The text columns are read with GetUtfString and the rest with GetInt, so a
	/// column's type must not change without changing its read call.
	/// </summary>
	public float Ascension;
	public string red;
	public float Basis;
	public string White;
	public string Blue;
	public string Purple;
	public string Gold;
	public string Acquire_common;
	public string Acquire_advanced;
	public int fail;
	public string Fujia1;
	public string Fujia2;
	public string Fujia3;
	public string Fujia4;
	public string Fujia5;
	public string Fujia6;
	public string Fujia7;
	public string Fujia8;

	/// <summary>
	/// tongbixiaohao is the last value init reads, after all eight Fujia columns.
	/// </summary>
	public float tongbixiaohao;
	public StrengthEn_Data ()
	{
	}

	//-------------
	public float getTongbixiaohao ()
	{
		return this.tongbixiaohao;
	}		
	//-------------
	public void setTongbixiaohao (float tongbixiaohao)
	{
		this.tongbixiaohao = tongbixiaohao;
	}
	//-------------
	public string getFujia1 ()
	{
		return this.Fujia1;
	}		
		//-------------
	public void setFujia1 (string fujia1)
	{
		this.Fujia1 = fujia1;
	}
	
	public string getFujia2 ()
	{
		return this.Fujia2;
	}		
		//-------------
	public void setFujia2 (string fujia2)
	{
		this.Fujia2 = fujia2;
	}
	
	public string getFujia3 ()
	{
		return this.Fujia3;
	}		
		//-------------
	public void setFujia3 (string fujia3)
	{
		this.Fujia3 = fujia3;
	}
	
	public string getFujia4 ()
	{
		return this.Fujia4;
	}		
		//-------------
	public void setFujia4 (string fujia4)
	{
		this.Fujia4 = fujia4;
	}
	
	public string getFujia5 ()
	{
		return this.Fujia5;
	}		
		//-------------
	public void setFujia5 (string fujia5)
	{
		this.Fujia5 = fujia5;
	}
	
	public string getFujia6 ()
	{
		return this.Fujia6;
	}		
		//-------------
	public void setFujia6 (string fujia6)
	{
		this.Fujia6 = fujia6;
	}
	
	public string getFujia7 ()
	{
		return this.Fujia7;
	}		
		//-------------
	public void setFujia7 (string fujia7)
	{
		this.Fujia7 = fujia7;
	}
	
	public string getFujia8 ()
	{
		return this.Fujia8;
	}		
		//-------------
	public void setFujia8 (string fujia8)
	{
		this.Fujia8 = fujia8;
	}
	
	//-------------
	public int getLevel ()
	{
		return this.Level;
	}		
		//-------------
	public void setLevel (int level)
	{
		Level = level;
	}
		
	//-------------
	public float getAscension ()
	{
		return this.Ascension;
	}		
		//-------------
	public void setAscension (float ascension)
	{
		Ascension = ascension;
	}
	
	//-------------
	public string getRed ()
	{
		return this.red;
	}		
		//-------------
	public void setRed (string red)
	{
		this.red = red;
	}
	
	
	//-------------
	public float getBasis ()
	{
		return this.Basis;
	}		
		//-------------
	public void setBasis (float basis)
	{
		Basis = basis;
	}
	
	public string getWhite ()
	{
		return this.White;
	}		
		//-------------
	public void setWhite (string white)
	{
		White = white;
	}
	
	public string getBlue ()
	{
		return this.Blue;
	}		
		//-------------
	public void setBlue (string blue)
	{
		Blue = blue;
	}
	
	public string getPurple ()
	{
		return this.Purple;
	}		
		//-------------
	public void setPurple (string purple)
	{
		Purple = purple;
	}
	
	public string getGold ()
	{
		return this.Gold;
	}		
		//-------------
	public void setGold (string gold)
	{
		Gold = gold;
	}
	
	public string getAcquire_common ()
	{
		return this.Acquire_common;
	}		
		//-------------
	public void setAcquire_common (string acquire_common)
	{
		Acquire_common = acquire_common;
	}
	
	public string getAcquire_advanced ()
	{
		return this.Acquire_advanced;
	}		
		//-------------
	public void setAcquire_advanced (string acquire_advanced)
	{
		Acquire_advanced = acquire_advanced;
	}
	
	//-------------
	public int getFail ()
	{
		return this.fail;
	}		
		//-------------
	public void setFail (int fail)
	{
		this.fail = fail;
	}
	
	//-------------
	public int init (ISFSArray sfsa, int index)
	{
		// Reads twenty values in declaration-independent order: Level, Ascension, red, Basis, the
		// four colour strings, the two Acquire strings, fail, Fujia1 to Fujia8, and finally
		// tongbixiaohao. It returns index + 20, so a caller can chain the next row from the
		// returned position. For example, a row starting at 1 ends at 20 and returns 21.
		// Reordering these calls reads every later value into the wrong field.
		setLevel (sfsa.GetInt (index++));
		setAscension (sfsa.GetFloat (index++));
		setRed (sfsa.GetUtfString (index++));
		setBasis (sfsa.GetFloat (index++));
		setWhite (sfsa.GetUtfString (index++));
		setBlue (sfsa.GetUtfString (index++));
		setPurple (sfsa.GetUtfString (index++));
		setGold (sfsa.GetUtfString (index++));
		setAcquire_common (sfsa.GetUtfString (index++));
		setAcquire_advanced (sfsa.GetUtfString (index++));
		setFail (sfsa.GetInt (index++));
		setFujia1 (sfsa.GetUtfString (index++));
		setFujia2 (sfsa.GetUtfString (index++));
		setFujia3 (sfsa.GetUtfString (index++));
		setFujia4 (sfsa.GetUtfString (index++));
		setFujia5 (sfsa.GetUtfString (index++));
		setFujia6 (sfsa.GetUtfString (index++));
		setFujia7 (sfsa.GetUtfString (index++));
		setFujia8 (sfsa.GetUtfString (index++));
		setTongbixiaohao (sfsa.GetFloat (index++));
		return index;
	}
	
}
