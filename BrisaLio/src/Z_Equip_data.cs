/*
 * Holds the static data of one equipment item: identity, display strings, level, rank and a long
 * run of integer stat values. init fills every field from consecutive slots of an SFSArray and
 * returns the next unread index, and SaveData appends the same values back in the same order. Two
 * soul counts are not stored on their own; setGroove_num derives them from the Groove_num string
 * each time that string is set. getName can wrap the name in a colour prefix chosen by Rank, and
 * SaveData asks for the plain name.
 */
using System;
using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// Static data for one equipment item, read from a server array by init and written back in the
/// same order by SaveData.
/// </summary>
public class Z_Equip_data
{
	/// <summary>
	/// The field declarations follow the same order that init reads and SaveData writes. Only those
	/// two methods define the array layout, so reordering the fields here changes nothing in the
	/// data.
	/// </summary>
	public int ID;
	public string Name;
	public string Resource;
	public string Surface;
	public int Level;
	public int Profession;
	public int Type;
	public int Step;
	/// <summary>
	/// Besides being read and saved like the other integers, Rank picks the colour prefix in
	/// getName, so a value outside the colour table's range makes coloured names throw.
	/// </summary>
	public int Rank;
	public int Part;
	public string Binding;
	public int Price;
	public int atk;
	public int crt1;
	public int def;
	public int hpadd;
	public int spadd;
	public int speed2;
	public int speed1;
	public int str;
	public int intt;
	public int mind;
	public int vit;
	public int mdef;
	public int addhp;
	public int addsp;
	public int nu;
	public int truedef;
	public int truedamage;
	public int defdamage;
	public int wsdef;
	public int speed3;
	public int spa2;
	public int spa1;
	public int crt;
	public int hit;
	public int flee;
	/// <summary>
	/// This string is the only source of the two private soul counts. Assigning the public field
	/// directly skips the parse in setGroove_num and leaves the counts from an earlier value.
	/// </summary>
	public string Groove_num;
	public int Droplv;
	/// <summary>
	/// These four strings start as string.Empty, while buyprice, taoid and Source start as null.
	/// init overwrites all of them with whatever the array holds.
	/// </summary>
	public string describe = string.Empty;
	public string suipiannub = string.Empty;
	public string Effect_des = string.Empty;
	public string other = string.Empty;
	public string buyprice ;
	/// <summary>
	/// This holds comma-separated values, for example "3,2".
	/// </summary>
	public string taoid ;//"3,2"
	public int qianghua ;
	public string Source ;
	
	/// <summary>
	/// These two are only set by setGroove_num when it parses its string. If that string never has
	/// exactly two parts, they stay 0.
	/// </summary>
	private int soul_num;
	private int soul_max_num;
	
	/// <summary>
	/// The count is never written by SaveData. It is rebuilt from Groove_num when init reads a
	/// saved row back through setGroove_num.
	/// </summary>
	public int getsoul_num()
	{
		return soul_num;
	}
	
	public int getsoul_max_num()
	{
		return soul_max_num;
	}
	
	public string getSource()
	{
		return Source;
	}
	
	public void setSource(string source)
	{
		Source = source;
	}
	
	public int getQianghua()
	{
		return qianghua;
	}
	
	public void setQianghua(int qianghua)
	{
		this.qianghua = qianghua;
	}
	
	public string getTaoid()
	{
		return taoid;
	}
	
	public void setTaoid(string taoid)
	{
		this.taoid = taoid;
	}
	
	public string getDescribe()
	{
		return describe;
	}
	
	public void setDescribe(string describe)
	{
		this.describe = describe;
	}

	public int getID()
	{
		return ID;
	}

	public void setID(int iD)
	{
		ID = iD;
	}

	/// <summary>
	/// When colour is requested, Rank is used as an index into Const.item_rank_colors, so it must
	/// be within that table's bounds. The name is then followed by "[-]", which ends the colour.
	/// </summary>
	public string getName(bool isNeedColor = true)
	{
		if(isNeedColor){
			// With Rank 2, the result is Const.item_rank_colors[2], then Name, then "[-]". The
			// plain Name field itself is never changed.
			string out_name = Const.item_rank_colors[getRank()]+Name+"[-]";
			return out_name;
		}else{
			return Name;
		}
    }
    


	public void setName(string name)
	{
		Name = name;
	}

	public string getResource()
	{
		return Resource;
	}

	public void setResource(string resource)
	{
		Resource = resource;
	}

	public string getSurface()
	{
		return Surface;
	}

	public void setSurface(string surface)
	{
		Surface = surface;
	}

	public int getLevel()
	{
		return Level;
	}

	public void setLevel(int level)
	{
		Level = level;
	}

	public int getProfession()
	{
		return Profession;
	}

	public void setProfession(int profession)
	{
		Profession = profession;
	}

	public int getType()
	{
		return Type;
	}

	public void setType(int type)
	{
		Type = type;
	}

	public int getStep()
	{
		return Step;
	}

	public void setStep(int step)
	{
		Step = step;
	}

	public int getRank()
	{
		return Rank;
	}

	public void setRank(int rank)
	{
		Rank = rank;
	}

	public int getPart()
	{
		return Part;
	}

	public void setPart(int part)
	{
		Part = part;
	}

	public string getBinding()
	{
		return Binding;
	}

	public void setBinding(string binding)
	{
		Binding = binding;
	}

	public int getPrice()
	{
		return Price;
	}

	public void setPrice(int price)
	{
		Price = price;
	}

	public int getDroplv()
	{
		return Droplv;
	}

	public void setDroplv(int droplv)
	{
		Droplv = droplv;
	}

	public string getSuipiannub()
	{
		return suipiannub;
	}

	public void setSuipiannub(string suipiannub)
	{
		this.suipiannub = suipiannub;
	}

	public string getEffect_des()
	{
		return Effect_des;
	}

	public void setEffect_des(string effect_des)
	{
		Effect_des = effect_des;
	}

	public string getOther()
	{
		return other;
	}

	public void setOther(string other)
	{
		this.other = other;
	}

	public int getAtk()
	{
		return atk;
	}

	public void setAtk(int atk)
	{
		this.atk = atk;
	}

	public int getCrt1()
	{
		return crt1;
	}

	public void setCrt1(int crt1)
	{
		this.crt1 = crt1;
	}

	public int getDef()
	{
		return def;
	}

	public void setDef(int def)
	{
		this.def = def;
	}

	public int getHpadd()
	{
		return hpadd;
	}

	public void setHpadd(int hpadd)
	{
		this.hpadd = hpadd;
	}

	public int getSpadd()
	{
		return spadd;
	}

	public void setSpadd(int spadd)
	{
		this.spadd = spadd;
	}

	public int getSpeed2()
	{
		return speed2;
	}

	public void setSpeed2(int speed2)
	{
		this.speed2 = speed2;
	}

	public int getSpeed1()
	{
		return speed1;
	}

	public void setSpeed1(int speed1)
	{
		this.speed1 = speed1;
	}

	public int getStr()
	{
		return str;
	}

	public void setStr(int str)
	{
		this.str = str;
	}

	public int getIntt()
	{
		return intt;
	}

	public void setIntt(int intt)
	{
		this.intt = intt;
	}

	public int getMind()
	{
		return mind;
	}

	public void setMind(int mind)
	{
		this.mind = mind;
	}

	public int getVit()
	{
		return vit;
	}

	public void setVit(int vit)
	{
		this.vit = vit;
	}

	public int getMdef()
	{
		return mdef;
	}

	public void setMdef(int mdef)
	{
		this.mdef = mdef;
	}

	public int getAddhp()
	{
		return addhp;
	}

	public void setAddhp(int addhp)
	{
		this.addhp = addhp;
	}

	public int getAddsp()
	{
		return addsp;
	}

	public void setAddsp(int addsp)
	{
		this.addsp = addsp;
	}

	public int getNu()
	{
		return nu;
	}

	public void setNu(int nu)
	{
		this.nu = nu;
	}

	public int getTruedef()
	{
		return truedef;
	}

	public void setTruedef(int truedef)
	{
		this.truedef = truedef;
	}

	public int getTruedamage()
	{
		return truedamage;
	}

	public void setTruedamage(int truedamage)
	{
		this.truedamage = truedamage;
	}

	public int getDefdamage()
	{
		return defdamage;
	}

	public void setDefdamage(int defdamage)
	{
		this.defdamage = defdamage;
	}

	public int getWsdef()
	{
		return wsdef;
	}

	public void setWsdef(int wsdef)
	{
		this.wsdef = wsdef;
	}

	public int getSpeed3()
	{
		return speed3;
	}

	public void setSpeed3(int speed3)
	{
		this.speed3 = speed3;
	}

	public int getSpa2()
	{
		return spa2;
	}

	public void setSpa2(int spa2)
	{
		this.spa2 = spa2;
	}

	public int getSpa1()
	{
		return spa1;
	}

	public void setSpa1(int spa1)
	{
		this.spa1 = spa1;
	}

	public int getCrt()
	{
		return crt;
	}

	public void setCrt(int crt)
	{
		this.crt = crt;
	}

	public int getHit()
	{
		return hit;
	}

	public void setHit(int hit)
	{
		this.hit = hit;
	}

	public int getFlee()
	{
		return flee;
	}

	public void setFlee(int flee)
	{
		this.flee = flee;
	}

	public string getGroove_num()
	{
		return Groove_num;
	}

	public void setGroove_num(string groove_num)
	{
		// The raw string is stored before it is parsed. If int.Parse throws below, Groove_num
		// already holds the new text while the soul counts keep their old values.
		Groove_num = groove_num;

		// A value of "2;5" gives soul_num 2 and soul_max_num 5. Any other number of parts leaves
		// both values unchanged. A null string throws here, and non-numeric parts make int.Parse
		// throw.
		string[] soul_str = groove_num.Split(';');
		// "2;5;" splits into three parts, and "7" into one, so in both cases the counts are left
		// as they were.
		if (soul_str.Length == 2)
		{
			soul_num = int.Parse(soul_str[0]);
			soul_max_num = int.Parse(soul_str[1]);
		}
	}

	public string getBuyprice()
	{
		return buyprice;
	}

	public void setBuyprice(string buyprice)
	{
		this.buyprice = buyprice;
	}
	
	/// <summary>
	/// The order and types must match the server row of 47 slots, because each read advances the
	/// index that later fields rely on.
	/// </summary>
	public int init(ISFSArray  sfsa, int index)
	{
		// Each read uses the current index and then moves it forward by one. A call starting at 0
		// reads slots 0 through 46, and the GetInt or GetUtfString call must match the type the
		// array holds in that slot.
		setID(sfsa.GetInt( index ++ ));
		setName(sfsa.GetUtfString( index ++ ));
		setResource(sfsa.GetUtfString( index ++ ));
		setSurface(sfsa.GetUtfString( index ++ ));
		setLevel(sfsa.GetInt( index ++ ));
		setProfession(sfsa.GetInt( index ++ ));
		setType(sfsa.GetInt( index ++ ));
		setStep(sfsa.GetInt( index ++ ));
		setRank(sfsa.GetInt( index ++ ));
		setPart(sfsa.GetInt( index ++ ));
		setBinding(sfsa.GetUtfString( index ++ ));
		setPrice(sfsa.GetInt( index ++ ));
		setAtk(sfsa.GetInt( index ++ ));
		setCrt1(sfsa.GetInt( index ++ ));
		setDef(sfsa.GetInt( index ++ ));
		setHpadd(sfsa.GetInt( index ++ ));
		setSpadd(sfsa.GetInt( index ++ ));
		setSpeed2(sfsa.GetInt( index ++ ));
		setSpeed1(sfsa.GetInt( index ++ ));
		setStr(sfsa.GetInt( index ++ ));
		setIntt(sfsa.GetInt( index ++ ));
		setMind(sfsa.GetInt( index ++ ));
		setVit(sfsa.GetInt( index ++ ));
		setMdef(sfsa.GetInt( index ++ ));
		setAddhp(sfsa.GetInt( index ++ ));
		setAddsp(sfsa.GetInt( index ++ ));
		setNu(sfsa.GetInt( index ++ ));
		setTruedef(sfsa.GetInt( index ++ ));
		setTruedamage(sfsa.GetInt( index ++ ));
		setDefdamage(sfsa.GetInt( index ++ ));
		setWsdef(sfsa.GetInt( index ++ ));
		setSpeed3(sfsa.GetInt( index ++ ));
		setSpa2(sfsa.GetInt( index ++ ));
		setSpa1(sfsa.GetInt( index ++ ));
		setCrt(sfsa.GetInt( index ++ ));
		setHit(sfsa.GetInt( index ++ ));
		setFlee(sfsa.GetInt( index ++ ));
		// Going through the setter here also fills the two soul counts.
		setGroove_num(sfsa.GetUtfString( index ++ ));
		// Droplv follows Groove_num directly, so adding or removing a slot anywhere above shifts
		// every read after it.
		setDroplv(sfsa.GetInt( index ++ ));
		setDescribe(sfsa.GetUtfString( index ++ ));
		setSuipiannub(sfsa.GetUtfString( index ++ ));
		setEffect_des(sfsa.GetUtfString( index ++ ));
		setOther(sfsa.GetUtfString( index ++ ));
		setBuyprice(sfsa.GetUtfString( index ++ ));
		setTaoid(sfsa.GetUtfString( index ++ ));
		setQianghua(sfsa.GetInt( index ++ ));
		setSource(sfsa.GetUtfString( index ++ ));

		// The returned value points just past this item's slots, for example 10 returns 57. A
		// following item in the same array can then start reading there.
		return index ;
    }
	
	/// <summary>
	/// The values are appended in the same order and with the same types that init reads, so both
	/// methods must change together.
	/// </summary>
	public void SaveData(ISFSArray sfsa)
	{
		
		// Values are appended after whatever sfsa already holds, and nothing is cleared first. The
		// item's row therefore begins at the array's current size, which is the index init must
		// later be given.
		sfsa.AddInt( getID());
		// false keeps the colour prefix and "[-]" out of the saved name. Otherwise reading the row
		// back and calling getName again would add a second prefix around the first.
		sfsa.AddUtfString( getName(false));
		sfsa.AddUtfString( getResource());
		sfsa.AddUtfString( getSurface());
		sfsa.AddInt( getLevel());
		sfsa.AddInt( getProfession());
		sfsa.AddInt( getType());
		sfsa.AddInt( getStep());
		sfsa.AddInt( getRank());
		sfsa.AddInt( getPart());
		sfsa.AddUtfString( getBinding());
		sfsa.AddInt( getPrice());
		sfsa.AddInt( getAtk());
		sfsa.AddInt( getCrt1());
		sfsa.AddInt( getDef());
		sfsa.AddInt( getHpadd());
		sfsa.AddInt( getSpadd());
		sfsa.AddInt( getSpeed2());
		sfsa.AddInt( getSpeed1());
		sfsa.AddInt( getStr());
		sfsa.AddInt( getIntt());
		sfsa.AddInt( getMind());
		sfsa.AddInt( getVit());
		sfsa.AddInt( getMdef());
		sfsa.AddInt( getAddhp());
		sfsa.AddInt( getAddsp());
		sfsa.AddInt( getNu());
		sfsa.AddInt( getTruedef());
		sfsa.AddInt( getTruedamage());
		sfsa.AddInt( getDefdamage());
		sfsa.AddInt( getWsdef());
		sfsa.AddInt( getSpeed3());
		sfsa.AddInt( getSpa2());
		sfsa.AddInt( getSpa1());
		sfsa.AddInt( getCrt());
		sfsa.AddInt( getHit());
		sfsa.AddInt( getFlee());
		// Only the raw string is saved, not the two soul counts parsed from it.
		sfsa.AddUtfString( getGroove_num());
		sfsa.AddInt( getDroplv());
		sfsa.AddUtfString( getDescribe());
		sfsa.AddUtfString( getSuipiannub());
		sfsa.AddUtfString( getEffect_des());
		sfsa.AddUtfString( getOther());
		sfsa.AddUtfString( getBuyprice());
		sfsa.AddUtfString( getTaoid());
		sfsa.AddInt( getQianghua());
		// This is the last of the 47 appended values, matching the final read in init. A new field
		// needs a matching slot added in the same position in both methods.
		sfsa.AddUtfString( getSource());
	}
}
