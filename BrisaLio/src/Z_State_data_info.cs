/*
 * Holds one state row: an id and level, a numeric effect kept as text, icon text, two kind values,
 * priority, several flags and attribute strings, a damage factor, a rate, a time, a target and a
 * name. init fills the row from a server array in a fixed order.
 */
using Sfs2X.Entities.Data;

public class Z_State_data_info
{
	int stateid;
	int statenum;
	string statetexiao;
	string stateicon;
	
	int kind1;
	int kind2;
	int lv;
	int priority;
	
	int exist;
	string isadd;
	string attrubuit;
	float damage;//乘算系数
	
	int rate;//是%号
	int time;//期限
	int goal;
	string statename;
	public Z_State_data_info ()
	{
	}

	public string getStatename ()
	{
		return this.statename;
	}		

	public void setStatename (string statename)
	{
		this.statename = statename;
	}
	public int getStateid ()
	{
		return this.stateid;
	}		
		//-------------
	public void setStateid (int stateid)
	{
		this.stateid = stateid;
	}
	
	public int getStatenum ()
	{
		return this.statenum;
	}		
		//-------------
	public void setStatenum (int statenum)
	{
		this.statenum = statenum;
	}
	
	/// <summary>
	/// The text is parsed only when read. int.Parse throws if the stored text is null or not a
	/// plain integer.
	/// </summary>
	public int getStatetexiao ()
	{
		return int.Parse (this.statetexiao);
	}		
		//-------------
	public void setStatetexiao (string statetexiao)
	{
		this.statetexiao = statetexiao;

	}
	
	/// <summary>
	/// Returns the string that init stores through setStateicon.
	/// </summary>
	public string getStateIntroduce ()
	{
		return this.stateicon;
	}		
		//-------------
	public void setStateicon (string stateicon)
	{
		this.stateicon = stateicon;
	}
	
	public int getKind1 ()
	{
		return this.kind1;
	}		
		//-------------
	public void setKind1 (int kind1)
	{
		this.kind1 = kind1;
	}
	
	public int getKind2 ()
	{
		return this.kind2;
	}		
		//-------------
	public void setKind2 (int kind2)
	{
		this.kind2 = kind2;
	}
	
	public int getLv ()
	{
		return this.lv;
	}		
		//-------------
	public void setLv (int lv)
	{
		this.lv = lv;
	}
	
	public int getPriority ()
	{
		return this.priority;
	}		
		//-------------
	public void setPriority (int priority)
	{
		this.priority = priority;
	}
	
	public int getExist ()
	{
		return this.exist;
	}		
		//-------------
	public void setExist (int exist)
	{
		this.exist = exist;
	}
	
	public string getIsadd ()
	{
		return this.isadd;
	}		
		//-------------
	public void setIsadd (string isadd)
	{
		this.isadd = isadd;
	}
	
	public string getAttrubuit ()
	{
		return this.attrubuit;
	}		
		//-------------
	public void setAttrubuit (string attrubuit)
	{
		this.attrubuit = attrubuit;
	}
	
	public float getDamage ()
	{
		return this.damage;
	}		
		//-------------
	public void setDamage (float damage)
	{
		this.damage = damage;
	}
	
	public int getRate ()
	{
		return this.rate;
	}		
		//-------------
	public void setRate (int rate)
	{
		this.rate = rate;
	}
	
	public int getTime ()
	{
		return this.time;
	}		
		//-------------
	public void setTime (int time)
	{
		this.time = time;
	}
	
	public int getGoal ()
	{
		return this.goal;
	}		
		//-------------
	public void setGoal (int goal)
	{
		this.goal = goal;
	}
	
	//-------------
	
	
	public int init (ISFSArray sfsa, int index)
	{
		// Reads sixteen values and returns index + 16, so GetData can start the next record at the
		// returned position. damage is the only float and is read with GetFloat. statetexiao,
		// stateicon, isadd, attrubuit and statename are strings, and the rest are ints. Changing
		// the order or a read type shifts every later field and record in the same packet.
		setStateid (sfsa.GetInt (index++));
		setStatenum (sfsa.GetInt (index++));
		setStatetexiao (sfsa.GetUtfString (index++));
		setStateicon (sfsa.GetUtfString (index++));
		setKind1 (sfsa.GetInt (index++));
		setKind2 (sfsa.GetInt (index++));
		setLv (sfsa.GetInt (index++));
		setPriority (sfsa.GetInt (index++));
		setExist (sfsa.GetInt (index++));
		setIsadd (sfsa.GetUtfString (index++));
		setAttrubuit (sfsa.GetUtfString (index++));
		setDamage (sfsa.GetFloat (index++));
		setRate (sfsa.GetInt (index++));
		setTime (sfsa.GetInt (index++));
		setGoal (sfsa.GetInt (index++));
		setStatename (sfsa.GetUtfString (index++));
		return index;
	}
}
