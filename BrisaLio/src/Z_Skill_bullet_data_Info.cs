/*
 * Holds one bullet row for a skill. The row covers kind and state strings, lifetime, touch and
 * movement numbers, target, buff and damage strings, size, effect ids, a parent resource and a
 * name. It can be filled three ways: by init from a server array, by a short constructor that
 * takes only size and the two effect ids, or by a full constructor. bulletname is set only by init
 * or setBulletname.
 */
using Sfs2X.Entities.Data;

public class Z_Skill_bullet_data_Info
{
	

	int ID;
	string  bulletkind;
	string  bulletstate;
	string  bulletzhudang;
	float  bulletlive;
	int  bullettouch;
	int  bulletmove1; 
	int  monstermove;
	int  goal;
	string  bulletdebuff;
	string  bulletaibuff;
	string damage;	

	string  pinlv;
	string  bulletsize;
	int  bulleteffect;
	int  deadeffect;
	 string  monstereffect;
	string parent_res;
	string bulletname;
	public Z_Skill_bullet_data_Info ()
	{
	
	}
	
	/// <summary>
	/// Builds a bullet from size and the two effect ids. Every other field gets a fixed default: ID
	/// 0, bulletlive 10000, bullettouch 1, both buff strings "0", parent_res "none", and the
	/// remaining strings empty. bulletname is left null.
	/// </summary>
	public Z_Skill_bullet_data_Info (string m_bulletsize, int m_bulleteffect, int m_deadeffect)
	{
		ID = 0;
		bulletkind = string.Empty;
		bulletstate = string.Empty;
		bulletzhudang = string.Empty;
		bulletlive = 10000;
		bullettouch = 1;
		bulletmove1 = 0;
		monstermove = 0;

		goal = 0;
		bulletdebuff = "0";
		bulletaibuff = "0";
		damage = string.Empty;

		pinlv = string.Empty;
		bulletsize = m_bulletsize;
		bulleteffect = m_bulleteffect;
		deadeffect = m_deadeffect;
		monstereffect = string.Empty;
		parent_res = "none";

	}

	/// <summary>
	/// Copies each argument into the field of the same name. Note that damage comes before pinlv
	/// here, while init reads pinlv first. Keep this in mind when mapping server columns to
	/// constructor arguments. bulletname is not set and stays null.
	/// </summary>
	public Z_Skill_bullet_data_Info (int m_ID, string m_bulletkind, string m_bulletstate, string m_bulletzhudang, float m_bulletlive, int m_bullettouch, int m_bulletmove1, int m_monstermove, 
                                     int m_goal, string m_bulletdebuff, string m_bulletaibuff, string m_damage, string m_pinlv, string m_bulletsize,
                                     int m_bulleteffect, int m_deadeffect, string m_monstereffect, string m_parent_res	)
	{
		ID = m_ID;
		bulletkind = m_bulletkind;
		bulletstate = m_bulletstate;
		bulletzhudang = m_bulletzhudang;
		bulletlive = m_bulletlive;
		bullettouch = m_bullettouch;
		bulletmove1 = m_bulletmove1;
		monstermove = m_monstermove;

		goal = m_goal;
		bulletdebuff = m_bulletdebuff;
		bulletaibuff = m_bulletaibuff;
		damage = m_damage;

		pinlv = m_pinlv;
		bulletsize = m_bulletsize;
		bulleteffect = m_bulleteffect;
		deadeffect = m_deadeffect;
		monstereffect = m_monstereffect;
		parent_res = m_parent_res;

	}
	
	public string getBulletname ()
	{
		return bulletname;
	}

	public void setBulletname (string bulletname)
	{
		this.bulletname = bulletname;
	}
	//-------------
	public string getBulletsize ()
	{
		return this.bulletsize;
	}		
		//-------------
	public void setBulletsize (string m_bulletsize)
	{
		bulletsize = m_bulletsize;
	}
		
	//-------------
	public int getID ()
	{
		return this.ID;
	}		
		//-------------
	public void setID (int iD)
	{
		ID = iD;
	}
	//-------------------

	public string getBulletkind ()
	{
		return this.bulletkind;
	}		
		//-------------
	public void setBulletkind (string bulletkind)
	{
		this.bulletkind = bulletkind;
	}
	
	public string getBulletstate ()
	{
		return this.bulletstate;
	}		
		//-------------
	public void setBulletstate (string bulletstate)
	{
		this.bulletstate = bulletstate;
	}
	
	public string getBulletzhudang ()
	{
		return this.bulletzhudang;
	}		
		//-------------
	public void setBulletzhudang (string bulletzhudang)
	{
		this.bulletzhudang = bulletzhudang;
	}
	
	public float getBulletlive ()
	{
		return this.bulletlive;
	}		
		//-------------
	public void setBulletlive (float bulletlive)
	{
		this.bulletlive = bulletlive;
	}
	
	public int getBullettouch ()
	{
		return this.bullettouch;
	}		
		//-------------
	public void setBullettouch (int bullettouch)
	{
		this.bullettouch = bullettouch;
	}
	
	public int getBulletmove1 ()
	{
		return this.bulletmove1;
	}		
		//-------------
	public void setBulletmove1 (int bulletmove1)
	{
		this.bulletmove1 = bulletmove1;
	}
	
	public int getMonstermove ()
	{
		return this.monstermove;
	}		
		//-------------
	public void setMonstermove (int monstermove)
	{
		this.monstermove = monstermove;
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
	
	public string getBulletdebuff ()
	{
		return this.bulletdebuff;
	}		
		//-------------
	public void setBulletdebuff (string bulletdebuff)
	{
		this.bulletdebuff = bulletdebuff;
	}
	
	public string getBulletaibuff ()
	{
		return this.bulletaibuff;
	}		
		//-------------
	public void setBulletaibuff (string bulletaibuff)
	{
		this.bulletaibuff = bulletaibuff;
	}
	
	public string getDamage ()
	{
		return this.damage;
	}		
		//-------------
	public void setDamage (string damage)
	{
		this.damage = damage;
	}
	
	public string getPinlv ()
	{
		return this.pinlv;
	}		
		//-------------
	public void setPinlv (string pinlv)
	{
		this.pinlv = pinlv;
	}
	
	public int getBulleteffect ()
	{
		return this.bulleteffect;
	}		
		//-------------
	public void setBulleteffect (int bulleteffect)
	{
		this.bulleteffect = bulleteffect;
	}
	
	public int getDeadeffect ()
	{
		return this.deadeffect;
	}		
		//-------------
	public void setDeadeffect (int deadeffect)
	{
		this.deadeffect = deadeffect;
	}
	
	public string getMonstereffect ()
	{
		return this.monstereffect;
	}		
		//-------------
	public void setMonstereffect (string monstereffect)
	{
		this.monstereffect = monstereffect;
	}
	
	public string getParent_res ()
	{
		return this.parent_res;
	}		
		//-------------
	public void setParent_res (string parent_res)
	{
		this.parent_res = parent_res;
	}
	
	//-------------
	
	
	public int init (ISFSArray sfsa, int index)
	{
		// Reads nineteen values and returns index + 19, so the next row in the same array starts
		// at the returned position. The order is ID, three strings, bulletlive as a float, four
		// ints, the two buff strings, pinlv, damage, bulletsize, two effect ints, monstereffect,
		// parent_res and bulletname.
		setID (sfsa.GetInt (index++));
		setBulletkind (sfsa.GetUtfString (index++));
		setBulletstate (sfsa.GetUtfString (index++));
		setBulletzhudang (sfsa.GetUtfString (index++));
		setBulletlive (sfsa.GetFloat (index++));
		setBullettouch (sfsa.GetInt (index++));
		setBulletmove1 (sfsa.GetInt (index++));
		setMonstermove (sfsa.GetInt (index++));
		setGoal (sfsa.GetInt (index++));
		setBulletdebuff (sfsa.GetUtfString (index++));
		setBulletaibuff (sfsa.GetUtfString (index++));
		// pinlv is read before damage, and this order must match the server array. Swapping the
		// two calls puts each string in the other's field without raising any error, because both
		// are read with GetUtfString.
		setPinlv (sfsa.GetUtfString (index++));
		setDamage (sfsa.GetUtfString (index++));
		setBulletsize (sfsa.GetUtfString (index++));
		setBulleteffect (sfsa.GetInt (index++));
		setDeadeffect (sfsa.GetInt (index++));
		setMonstereffect (sfsa.GetUtfString (index++));
		setParent_res (sfsa.GetUtfString (index++));
		setBulletname (sfsa.GetUtfString (index++));
		return index;
	}
}
