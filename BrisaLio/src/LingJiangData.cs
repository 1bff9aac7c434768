/*
 * One reward entry: an ID, a description, a condition string and ten reward-slot strings, where
 * the fifth slot is named actorgold. `init` fills all thirteen fields from a server array.
 * `getItem` reads a slot by position, and `getAwardList` gathers the slots that are not marked as
 * empty.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class LingJiangData
{
    private int id;
    private string describe;
    private string tiaojian;
    private string item1;
    private string item2;
    private string item3;
    private string item4;
    private string actorgold;
    private string item6;
    private string item7;
    private string item8;
    private string item9;
    private string item10;

    public LingJiangData()
	{
	
	}

	public int getId()
	{
		return this.id;
	}
	public void setId(int id)
	{
		this.id = id;
	}

	public string  getDescribe()
	{
		return this.describe;
	}
	public void setDescribe(string  describe)
	{
		this.describe = describe;
	}

	public string  getTiaoJian()
	{
		return this.tiaojian;
	}
	public void setTiaoJian(string  tiaojian)
	{
		this.tiaojian = tiaojian;
	}

	public string  getItem1()
	{
		return this.item1;
	}
	public void setItem1(string  item1)
	{
		this.item1 = item1;
	}

	public string  getItem2()
	{
		return this.item2;
	}
	public void setItem2(string  item2)
	{
		this.item2 = item2;
	}

	public string  getItem3()
	{
		return this.item3;
	}
	public void setItem3(string  item3)
	{
		this.item3 = item3;
	}

	public string  getItem4()
	{
		return this.item4;
	}
	public void setItem4(string  item4)
	{
		this.item4 = item4;
	}

	public string  getActorgold()
	{
		return this.actorgold;
	}
	public void setActorgold(string  actorgold)
	{
		this.actorgold = actorgold;
	}

	public string  getItem6()
	{
		return this.item6;
	}
	public void setItem6(string  item6)
	{
		this.item6 = item6;
	}

	public string  getItem7()
	{
		return this.item7;
	}
	public void setItem7(string  item7)
	{
		this.item7 = item7;
	}

	public string  getItem8()
	{
		return this.item8;
	}
	public void setItem8(string  item8)
	{
		this.item8 = item8;
	}

	public string  getItem9()
	{
		return this.item9;
	}
	public void setItem9(string  item9)
	{
		this.item9 = item9;
	}

	public string  getItem10()
	{
		return this.item10;
	}
	public void setItem10(string  item10)
	{
		this.item10 = item10;
	}

    /// <summary>
    /// index runs from 0 to 9 and maps to slots 1 to 10, with index 4 returning actorgold. Any
    /// other index returns null.
    /// </summary>
    public string getItem(int index)
    {
        switch (index)
        {
            case 0:
                return item1;
            case 1:
                return item2;
            case 2:
                return item3;
            case 3:
                return item4;
            case 4:
                return actorgold;
            case 5:
                return item6;
            case 6:
                return item7;
            case 7:
                return item8;
            case 8:
                return item9;
            case 9:
                return item10;
        }

        return null;
    }

	/// <summary>
	/// Appends to the caller's list without clearing it. A slot is skipped when it starts with "0",
	/// so "0;0" is skipped and "10;1" is kept. The actorgold slot is skipped only when it starts
	/// with "0;0", so "0;5" is kept. Every slot must be non-null, or StartsWith throws
	/// NullReferenceException.
	/// </summary>
	public void getAwardList(ArrayList awardList)
	{

		if(!this.item1.StartsWith("0"))
		{
			awardList.Add(this.item1);
		}
		if(!this.item2.StartsWith("0"))
		{
			awardList.Add(this.item2);
		}
		if(!this.item3.StartsWith("0"))
		{
			awardList.Add(this.item3);
		}
		if(!this.item4.StartsWith("0"))
		{
			awardList.Add(this.item4);
		}
		if(!this.actorgold.StartsWith("0;0"))
		{
			awardList.Add(this.actorgold);
		}
		if(!this.item6.StartsWith("0"))
		{
			awardList.Add(this.item6);
		}
		if(!this.item7.StartsWith("0"))
		{
			awardList.Add(this.item7);
		}
		if(!this.item8.StartsWith("0"))
		{
			awardList.Add(this.item8);
		}
		if(!this.item9.StartsWith("0"))
		{
			awardList.Add(this.item9);
		}
		if(!this.item10.StartsWith("0"))
		{
			awardList.Add(this.item10);
		}
	}
	
    /// <summary>
    /// Reads thirteen consecutive elements in server order and returns the index after them.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        this.setId(sfsa.GetInt(index++));
        this.setDescribe(sfsa.GetUtfString(index++));
        this.setTiaoJian(sfsa.GetUtfString(index++));
        this.setItem1(sfsa.GetUtfString(index++));
        this.setItem2(sfsa.GetUtfString(index++));
        this.setItem3(sfsa.GetUtfString(index++));
        this.setItem4(sfsa.GetUtfString(index++));
        this.setActorgold(sfsa.GetUtfString(index++));
        this.setItem6(sfsa.GetUtfString(index++));
        this.setItem7(sfsa.GetUtfString(index++));
        this.setItem8(sfsa.GetUtfString(index++));
        this.setItem9(sfsa.GetUtfString(index++));
        this.setItem10(sfsa.GetUtfString(index++));

        return index;
    }
}
