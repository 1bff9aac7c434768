/*
 * Holds one row of the item table, filled from an SFS array and read through getter and setter
 * pairs. init reads 22 values in a fixed order and returns the next index, so a caller can read
 * many rows back to back. The helper methods split the semicolon-separated Resource, food and
 * Effect strings into numbers or single-entry dictionaries. They throw if the string is null, has
 * too few parts, or holds non-numeric text where a number is parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Z_Item_data
{
		
	public int ID;
	public String Name;
	public String Describe;
	public String Resource;
	public int Rank;
	public int Step;
	public int Item_type;
	public int Stuff_type;
	public int Prop_type;
	public int Task_type;
	/// <summary>
	/// Stays 1 on objects never passed through init, because init overwrites it.
	/// </summary>
	public int Max_number=1;
	public int Survival;
	public int Binding;
	public String Effect;
	public int Price;
	public int Part;
	public String Effect_des;
	public int droplv;
	public String food;
	public int level;
	public String buyprice;
	public String Source;
	public Z_Item_data ()
	{
	}
	public String getSource ()
	{
		return Source;
	}
	public void setSource (String source)
	{
		this.Source = source;
	}
	public int getDroplv ()
	{
		return this.droplv;
	}
	
	public void setDroplv (int droplv)
	{
		this.droplv = droplv;
	}

	public int getID ()
	{
		return ID;
	}
	public void setID (int iD)
	{
		ID = iD;
	}
	
	/// <summary>
	/// With isNeedColor, Rank indexes Const.item_rank_colors, so Rank must lie within that array.
	/// The looked-up prefix goes before Name and "[-]" goes after it.
	/// </summary>
	public String getName (bool isNeedColor=true)
	{
		if (isNeedColor) {
			string name=Const.item_rank_colors[getRank()]+Name+ "[-]";
			return name;
		}
		return Name;
	}
	
	public void setName (String name)
	{
		Name = name;
	}
	
	public String getDescribe ()
	{
		return Describe;
	}
	
	public void setDescribe (String describe)
	{
		Describe = describe;
	}

	public int getRank ()
	{
		return Rank;
	}
	public void setRank (int rank)
	{
		Rank = rank;
	}
	public int getSurvival ()
	{
		return Survival;
	}
	public void setSurvival (int survival)
	{
		Survival = survival;
	}
	public int getBinding ()
	{
		return Binding;
	}
	public void setBinding (int binding)
	{
		Binding = binding;
	}
	
	public String getEffect ()
	{
		return Effect;
	}
	
	public void setEffect (String effect)
	{
		Effect = effect;
	}
	public int getStep ()
	{
		return Step;
	}
	public void setStep (int step)
	{
		Step = step;
	}
	public int getItem_type ()
	{
		return Item_type;
	}
	
	public void setItem_type (int item_type)
	{
		Item_type = item_type;
	}
	
	public int getStuff_type ()
	{
		return Stuff_type;
	}
	public void setStuff_type (int stuff_type)
	{
		Stuff_type = stuff_type;
	}
	public int getProp_type ()
	{
		return Prop_type;
	}
	public void setProp_type (int prop_type)
	{
		Prop_type = prop_type;
	}
	public int getTask_type ()
	{
		return Task_type;
	}
	public void setTask_type (int task_type)
	{
		Task_type = task_type;
	}
	public int getMax_number ()
	{
		return Max_number;
	}
	public void setMax_number (int max_number)
	{
		Max_number = max_number;
	}
	public int getPrice ()
	{
		return Price;
	}
	public void setPrice (int price)
	{
		Price = price;
	}
	public void setResource (String resource)
	{
		Resource = resource;
	}
	public String getResource ()
	{
		return Resource;
	}
	public void setPart (int part)
	{
		Part = part;
	}
	public int getPart ()
	{
		return Part;
	}
	public String getEffect_des ()
	{
		return Effect_des;
	}
	public void setEffect_des (String effect_des)
	{
		Effect_des = effect_des;
	}
	public String getFood ()
	{
		return food;
	}

	public void setFood (String food)
	{
		this.food = food;
	}

	public int getLevel ()
	{
		return level;
	}

	public void setLevel (int level)
	{
		this.level = level;
	}

	public String getBuyprice ()
	{
		return buyprice;
	}

	public void setBuyprice (String buyprice)
	{
		this.buyprice = buyprice;
	}
	/// <summary>
	/// Reads in the server's field order, not the declaration order here: Survival, Binding and
	/// Effect come before Max_number. Starting at index 10, it consumes indices 10 to 31 and
	/// returns 32. A new field must be read at its exact server position, or every later read is
	/// shifted.
	/// </summary>
	public int init (ISFSArray sfsa, int index)
	{
		setID (sfsa.GetInt (index++));
		setName (sfsa.GetUtfString (index++));
		setDescribe (sfsa.GetUtfString (index++));
		setResource (sfsa.GetUtfString (index++));
		setRank (sfsa.GetInt (index++));
		setStep (sfsa.GetInt (index++));
		setItem_type (sfsa.GetInt (index++));
		setStuff_type (sfsa.GetInt (index++));
		setProp_type (sfsa.GetInt (index++));
		setTask_type (sfsa.GetInt (index++));
		setSurvival (sfsa.GetInt (index++));
		setBinding (sfsa.GetInt (index++));
		setEffect (sfsa.GetUtfString (index++));
		setMax_number (sfsa.GetInt (index++));
		setPrice (sfsa.GetInt (index++));
		setPart (sfsa.GetInt (index++));
		setEffect_des (sfsa.GetUtfString (index++));
		setDroplv (sfsa.GetInt (index++)); 
		setFood (sfsa.GetUtfString (index++));
		setLevel (sfsa.GetInt (index++));
		setBuyprice (sfsa.GetUtfString (index++));
		setSource (sfsa.GetUtfString (index++));
		return index;
	}

	/// <summary>
	/// Uses only the first two parts, the first as key and the second as value, so "a;b;c" gives
	/// {a: b}. A string without ';' throws IndexOutOfRangeException.
	/// </summary>
	public Dictionary<string,string> GetResouceInfo ()
	{
		Dictionary<string,string> result = new Dictionary<string, string>();
		string[] itemInfo = Resource.Split(';');
		result.Add(itemInfo[0],itemInfo[1]);
		return result;
	}

	/// <summary>
	/// food is split on ';'. Part 0 is returned here, part 1 by GetCoolDown, and parts 2 and 3 by
	/// GetConsumeInfo. For "5;30;1001;2" this returns 5.
	/// </summary>
	public int GetHungry ()
	{
		string[] consumeInfo = food.Split(';');
		return int.Parse(consumeInfo[0]);
	}

	/// <summary>
	/// For "5;30;1001;2" returns 30. A food string with a single part throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int GetCoolDown ()
	{
		string[] consumeInfo = food.Split(';');
		return int.Parse(consumeInfo[1]);
	}

	/// <summary>
	/// Builds a one-entry dictionary from parts 2 and 3, so "5;30;1001;2" gives {1001: 2}. Fewer
	/// than four parts throws IndexOutOfRangeException.
	/// </summary>
	public Dictionary<int,int> GetConsumeInfo ()
	{
		string[] consumeInfo = food.Split(';');
		Dictionary<int,int> result = new Dictionary<int, int>();
		result.Add(int.Parse(consumeInfo[2]),int.Parse(consumeInfo[3]));
		return result;
	}
	
	/// <summary>
	/// Returns the first value of the list that Z_Tools.createIntListFromString builds from Effect,
	/// unboxed to int.
	/// </summary>
	public int UseEffect(){
		ArrayList list = Z_Tools.createIntListFromString(this.getEffect());
		int result = (int)list[0];
		
		return result;
	}
}
