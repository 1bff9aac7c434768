/*
 * Holds one soul book instance. SaveData and GetData move its level and growth values through an
 * SFSArray in a matching fixed order, and init copies base stats from the static hunshuxing table.
 * GetSoulTotalInfoNoBorn turns these into level-scaled bonuses keyed by integer attribute codes.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class Z_Soul
{
	//基础魂书  ID
	public int basicID;
	//经验值
	public int exp;
	//等级
	public int lv;
	//力量
	public float str;
	//智力
	public float intt;
	//精神
	public float mind;
	//体力
	public float vit;
	//防御
	public float def;
	//魔防
	public float mdef;
	//最大hp
	public float addhp;
	//最大sp
	public float addsp;
	//成长类型
	public int bornIndex;
	public float born;
	public float absolute_damage;
	public float crit_rate;
	public float hit_rate;
	public float flee;
	public float turedef;
	public float defdamage;
	public float wsdef;
	public float crtl;
	public float nu;
	
	public Z_Soul()
	{
	}
	
	//保存数据
	public void SaveData(ISFSArray sfsa)
	{
		// The base stats str through addsp and basicID are not written; the reader restores them
		// from static data instead.
		sfsa.AddInt(exp);
		sfsa.AddInt(lv);
		sfsa.AddInt(bornIndex);
		sfsa.AddFloat(born);
		sfsa.AddFloat(absolute_damage);
		sfsa.AddFloat(crit_rate);
		sfsa.AddFloat(hit_rate);
		sfsa.AddFloat(flee);
		sfsa.AddFloat(turedef);
		sfsa.AddFloat(defdamage);
		sfsa.AddFloat(wsdef);
		sfsa.AddFloat(crtl);
		sfsa.AddFloat(nu);
		
	}

	public int GetData(ISFSArray sfsa, int index,int basid)
	{
		exp = sfsa.GetInt(index++);
		lv = sfsa.GetInt(index++);
		bornIndex = sfsa.GetInt(index++);
		born = sfsa.GetFloat(index++);
		absolute_damage = sfsa.GetFloat(index++);
		crit_rate = sfsa.GetFloat(index++);
		hit_rate = sfsa.GetFloat(index++);
		flee = sfsa.GetFloat(index++);
		turedef = sfsa.GetFloat(index++);
		defdamage = sfsa.GetFloat(index++);
		wsdef = sfsa.GetFloat(index++);
		crtl = sfsa.GetFloat(index++);
		nu = sfsa.GetFloat(index++);
		// basicID must be set before init, because init looks the static data up by it.
		basicID = basid;
		init();
		return index;
	}
	
	public void init(){
		//初始化，获取魂书static数据
		hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(basicID);
		str = data.getStr();
		intt = data.getIntt();
		mind = data.getMind();
		vit = data.getVit();
		def = data.getDef();
		mdef = data.getMdef();
		addhp = data.getAddhp();
		addsp = data.getAddsp();
	}
	
	/**
	 * 获取加成属性
	 */
	public Hashtable GetSoulTotalInfoNoBorn(){
		// born and bornIndex never enter the table.
		Hashtable hashtable = new Hashtable(); 
		// Level 0 yields an empty table, and each stat is added only when it is positive.
		if(lv == 0){
			return hashtable;
		}
		//str
		if(str > 0){
			// Base stats scale with the full level: str 2 at lv 7 gives 14 under key 7.
			hashtable.Add(7, str * lv);
		}
		//intt
		if(intt > 0){
			hashtable.Add(8, intt * lv);
		}
		//mind
		if(mind > 0){
			hashtable.Add(9, mind * lv);
		}
		//vit;
		if(vit > 0){
			hashtable.Add(10, vit * lv);
		}
		//def
		if(def > 0){
			hashtable.Add(2, def * lv);
		}
		//mdef
		if(mdef > 0){
			hashtable.Add(11, mdef * lv);
		}
		//addhp
		if(addhp > 0){
			hashtable.Add(12, addhp * lv);
		}
		//addsp
		if(addsp > 0){
			hashtable.Add(13, addsp * lv);
		}
		// From level 6 the second group scales by lv - 5, so crit_rate 0.5 at lv 7 gives 1.0 under
		// key 22. From level 11 the third group scales by lv - 10.
		if(lv >= 6){
			//absolute_damage
			if(absolute_damage>0){
				hashtable.Add(16, absolute_damage * (lv - 5));
			}
			//crit_rate
			if(crit_rate > 0){
				hashtable.Add(22, crit_rate * (lv - 5));
			}
			//hit_rate
			if(hit_rate > 0){
				hashtable.Add(23, hit_rate * (lv - 5));
			}
			//flee
			if(flee > 0){
				hashtable.Add(24, flee * (lv - 5));
			}
			//turedef
			if(turedef > 0){
				hashtable.Add(15, turedef * (lv - 5));
			}
		}
		if(lv >= 11){
			//defdamage
			if(defdamage>0){
				hashtable.Add(17, defdamage * (lv - 10));
			}
			//wsdef
			if(wsdef > 0){
				hashtable.Add(18, wsdef * (lv - 10));
			}
			//crtl
			if(crtl > 0){
				hashtable.Add(1, crtl * (lv - 10));
			}
			//nu
			if(nu > 0){
				hashtable.Add(14, nu * (lv - 10));
			}
		}
		return hashtable;
	}
}
