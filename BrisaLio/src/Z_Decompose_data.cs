/// <summary>
/// Holds one decomposition row: three int keys and seven string fields. `init` reads all ten from
/// consecutive slots of an `ISFSArray` and returns the next index. `Z_Decompose_data_Control` uses
/// that index to read records back to back.
/// </summary>
public class Z_Decompose_data
{
	public int Step;
	public int Part;
	public int Rank;
	/// <summary>
	/// The strings are stored exactly as received. This class does not split or parse them.
	/// </summary>
	public string get_Debris;
	public string Material_1;
	public string Material_2;
	public string Material_3;
	public string Material_4;
	public string Material_5;
	public string Material_6;

	public Z_Decompose_data()
	{
	}

	public int getStep()
	{
		return Step;
	}
	
	public void setStep(int step)
	{
		Step = step;
	}

	public int getPart()
	{
		return Part;
	}
	
	public void setPart(int part)
	{
		Part = part;
	}

	public int getRank()
	{
		return Rank;
	}
	
	public void setRank(int rank)
	{
		Rank = rank;
	}

	public string getGet_Debris()
	{
		return get_Debris;
	}

	public void setGet_Debris(string get_Debris)
	{
		this.get_Debris = get_Debris;
	}

	public string getMaterial_1()
	{
		return Material_1;
	}
	
	public void setMaterial_1(string material_1)
	{
		Material_1 = material_1;
	}

	public string getMaterial_2()
	{
		return Material_2;
	}
	
	public void setMaterial_2(string material_2)
	{
		Material_2 = material_2;
	}

	public string getMaterial_3()
	{
		return Material_3;
	}
	
	public void setMaterial_3(string material_3)
	{
		Material_3 = material_3;
	}

	public string getMaterial_4()
	{
		return Material_4;
	}
	
	public void setMaterial_4(string material_4)
	{
		Material_4 = material_4;
	}

	public string getMaterial_5()
	{
		return Material_5;
	}
	
	public void setMaterial_5(string material_5)
	{
		Material_5 = material_5;
	}

	public string getMaterial_6()
	{
		return Material_6;
	}
	
	public void setMaterial_6(string material_6)
	{
		Material_6 = material_6;
	}

	//
	// 此方法用来初始化数据，按实际字段顺序传入对应数组的下标赋值，返回下次对应数组的下标
	//
	public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		// Reads 3 ints, then 7 UTF strings. For example, with index 1 the record uses slots 1
		// through 10, and the method returns 11.
		setStep(sfsa.GetInt(index++));
		setPart(sfsa.GetInt(index++));
		setRank(sfsa.GetInt(index++));
		setGet_Debris(sfsa.GetUtfString(index++));
		setMaterial_1(sfsa.GetUtfString(index++));
		setMaterial_2(sfsa.GetUtfString(index++));
		setMaterial_3(sfsa.GetUtfString(index++));
		setMaterial_4(sfsa.GetUtfString(index++));
		setMaterial_5(sfsa.GetUtfString(index++));
		setMaterial_6(sfsa.GetUtfString(index++));
		// The next record starts at the returned index.
		return index;
	}
}
