/*
 * Holds one skill row, tied to the bullet table by ID. It carries the owning actor, level, costs,
 * cooldown, kind, requirements, target, speed, display text and several extra values. init fills
 * it from a server array in a fixed order of twenty-five values. The only getter with logic is
 * getSkillcd. It lowers the stored cooldown by a count from Tupo_Data_Control, clamps the result
 * to at least 1, and forces it to 3 while G_GameDataCentre reports a teaching level.
 */
using Sfs2X.Entities.Data;

public class Z_Skill_main_data_Info
{
	int ID;//技能ID，连接bullet表
	int skillactor;//父ID
	string skillname;//技能名字
	int skilllv;//技能等级
	int skill;//技能需求人物等级
	string lvupcost1;//升级成本
	int lvupcost2;//升级成本
	int skillcd;//技能cd
	int skillkind;//技能类型 1-AOE 2-吟唱AOE 3-单点 4-吟唱单点
	string ridkind;//增加骑士值类型
	string skillcost;//消耗
	string ridneed1;//需求骑士阶位
	string skillneed1;//需求技能
	int goal;//攻击目标 1-敌人 2-队友 3-自己
	float movespeed;//正常移动速度
	string beijitexiao;
	int acteditor;
	string skillicon;//技能图标
	string skilldescribe;//技能描述
	string force = string.Empty;//强弱化
	string forced = string.Empty;//强弱化相关数据
	string damag = string.Empty;//增伤描述
	int freque;
	int fightvalue;
	int zhuanzhi;
	public Z_Skill_main_data_Info ()
	{
	}

	public int getZhuanzhi ()
	{
		return this.zhuanzhi;
	}		
	//-------------
	public void setZhuanzhi (int zhuanzhi)
	{
		this.zhuanzhi = zhuanzhi;
	}

	public int getFightvalue ()
	{
		return this.fightvalue;
	}		
	//-------------
	public void setFightvalue (int fightvalue)
	{
		this.fightvalue = fightvalue;
	}

	public int getFreque ()
	{
		return this.freque;
	}		
	//-------------
	public void setFreque (int freque)
	{
		this.freque = freque;
	}

	//-------------
	public string getForce ()
	{
		return this.force;
	}		
		//-------------
	public void setForce (string force)
	{
		this.force = force;
	}

	//-------------
	public string getForced ()
	{
		return this.forced;
	}		
		//-------------
	public void setForced (string forced)
	{
		this.forced = forced;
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
	
	public int getSkillactor ()
	{
		return this.skillactor;
	}		
		//-------------
	public void setSkillactor (int skillactor)
	{
		this.skillactor = skillactor;
	}
	
	public string getSkillname ()
	{
		return this.skillname;
	}		
		//-------------
	public void setSkillname (string skillname)
	{
		this.skillname = skillname;
	}
	
	public int getSkilllv ()
	{
		return this.skilllv;
	}		
		//-------------
	public void setSkilllv (int skilllv)
	{
		this.skilllv = skilllv;
	}
	
	public int getSkill ()
	{
		return this.skill;
	}		
		//-------------
	public void setSkill (int skill)
	{
		this.skill = skill;
	}
	
	public string getLvupcost1 ()
	{
		return this.lvupcost1;
	}		
		//-------------
	public void setLvupcost1 (string lvupcost1)
	{
		this.lvupcost1 = lvupcost1;
	}
	
	public int getLvupcost2 ()
	{
		return this.lvupcost2;
	}		
		//-------------
	public void setLvupcost2 (int lvupcost2)
	{
		this.lvupcost2 = lvupcost2;
	}
	
	/// <summary>
	/// Computes the cooldown in use rather than returning the stored value. The zhuanzhi field is
	/// not used here, because the caller passes the count. The teaching-level check comes last, so
	/// it overrides both the reduction and the clamp.
	/// </summary>
	public int getSkillcd (int zhuanzhi_num = 0)
	{
		int arg = 0;
		// A zhuanzhi_num of 0 skips the lookup entirely, which leaves the reduction at 0.
		if (zhuanzhi_num != 0) { 
			//-------------一共突破次数
			arg = Tupo_Data_Control.getInstance ().getCutCDNumByID (zhuanzhi_num);
		}

		// For example, skillcd 5 with a reduction of 2 gives 3. skillcd 2 with a reduction of 3
		// gives -1, which the next check raises to 1.
		int re_cd = skillcd - arg;

		if (re_cd<=1) {
			re_cd=1;		
		}
		//教学关卡CD固定为3
		if(G_GameDataCentre.IsTeachLevel()){
			re_cd=3;
		}

		return re_cd;
	}
		
	//-------------
	public void setSkillcd (int skillcd)
	{
		this.skillcd = skillcd;
	}
	
	public int getSkillkind ()
	{
		return this.skillkind;
	}		
		//-------------
	public void setSkillkind (int skillkind)
	{
		this.skillkind = skillkind;
	}
	
	public string getRidkind ()
	{
		return this.ridkind;
	}		
		//-------------
	public void setRidkind (string ridkind)
	{
		this.ridkind = ridkind;
	}
	
	public string getSkillcost ()
	{
		return this.skillcost;
	}		
		//-------------
	public void setSkillcost (string skillcost)
	{
		this.skillcost = skillcost;
	}
	
	public string getRidneed1 ()
	{
		return this.ridneed1;
	}		
		//-------------
	public void setRidneed1 (string ridneed1)
	{
		this.ridneed1 = ridneed1;
	}
	
	public string getSkillneed1 ()
	{
		return this.skillneed1;
	}		
		//-------------
	public void setSkillneed1 (string skillneed1)
	{
		this.skillneed1 = skillneed1;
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
	
	public float getMovespeed ()
	{
		return this.movespeed;
	}		
		//-------------
	public void setMovespeed (float movespeed)
	{
		this.movespeed = movespeed;
	}
	
	
		
	public string getBeijitexiao ()
	{
		return this.beijitexiao;
	}		
		//-------------
	public void setBeijitexiao (string beijitexiao)
	{
		this.beijitexiao = beijitexiao;
	}
	
	
	
	//-------------
	public int getActeditor ()
	{
		return this.acteditor;
	}
	
	//-------------
	public void setActeditor (int acteditor)
	{
		this.acteditor = acteditor;
	}
 	//-------------
	public string getSkillicon ()
	{
		return this.skillicon;
	}		
		//-------------
	public void setSkillicon (string skillicon)
	{
		this.skillicon = skillicon;
	}
	
	public string getSkilldescribe ()
	{
		return this.skilldescribe;
	}
	
	//-------------
	public void setSkilldescribe (string skilldescribe)
	{
		this.skilldescribe = skilldescribe;
	}
	
	//--------------
	public string getDamag ()
	{
		return damag;
	}
	
	//------------------
	public void setDamag (string damag)
	{
		this.damag = damag;
	}

	/// <summary>
	/// Reads twenty-five values and returns index + 25 so the caller can chain the next row.
	/// skillcd is stored raw here, and the adjustment happens only in getSkillcd. Every read must
	/// match the server column order and type. movespeed is the only float, read with GetFloat, and
	/// a misplaced read shifts every later field.
	/// </summary>
	public int init (ISFSArray sfsa, int index)
	{
		setID (sfsa.GetInt (index++));
		setSkillactor (sfsa.GetInt (index++));
		setSkillname (sfsa.GetUtfString (index++));
		setSkilllv (sfsa.GetInt (index++));
		setSkill (sfsa.GetInt (index++));
		setLvupcost1 (sfsa.GetUtfString (index++));
		setLvupcost2 (sfsa.GetInt (index++));
		setSkillcd (sfsa.GetInt (index++));
		setSkillkind (sfsa.GetInt (index++));
		setRidkind (sfsa.GetUtfString (index++));
		setSkillcost (sfsa.GetUtfString (index++));
		setRidneed1 (sfsa.GetUtfString (index++));
		setSkillneed1 (sfsa.GetUtfString (index++));
		setGoal (sfsa.GetInt (index++));
		setMovespeed (sfsa.GetFloat (index++));
		setBeijitexiao (sfsa.GetUtfString (index++));
		setActeditor (sfsa.GetInt (index++));
		setSkillicon (sfsa.GetUtfString (index++));
		setSkilldescribe (sfsa.GetUtfString (index++));
		setForce (sfsa.GetUtfString (index++));
		setForced (sfsa.GetUtfString (index++));
		setDamag (sfsa.GetUtfString (index++));
		setFreque (sfsa.GetInt (index++));
		setFightvalue (sfsa.GetInt (index++));
		setZhuanzhi (sfsa.GetInt (index++));
		return index;
	}
}
