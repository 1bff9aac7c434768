/*
 * Holds one store item row of thirteen fields and copies it to and from an SFS array. saveData
 * appends four ints, then seven strings, then tag and status as ints. getData reads them back in
 * the identical order from a given index and returns the index just past the row, so several rows
 * can be read in sequence from one array. Both methods must stay in step: a field added to one but
 * not the other misaligns every field read after it.
 */
using UnityEngine;
using Sfs2X.Entities.Data;



public class Store_Data 
{

	
	private int itemid;
	private int where1;
	private int where2;
	private int newitem;
	private string percent;
	private string option;
	/// <summary>
	/// Price is kept and serialized as a string here, written with AddUtfString, unlike the float
	/// price in DemonStore_Data.
	/// </summary>
	private string price;
	private string function;
	private string fashion;
	private string limit;
	/// <summary>
	/// Serialized between limit and tag; its position must match in both saveData and getData.
	/// </summary>
	private string timelimit;
	private int tag;
	private int status;



	public Store_Data()
	{

		
	}

    public string getTimelimit()
    {
        return timelimit;
    }
    public void setTimelimit(string timelimit)
    {
        this.timelimit = timelimit;
    }	

    public int getTag()
    {
        return tag;
    }
    public void setTag(int tag)
    {
        this.tag = tag;
    }	
    public int getStatus()
    {
        return status;
    }
    public void setStatus(int status)
    {
        this.status = status;
    }

	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddInt(getItemid ());
		sfsa.AddInt (getWhere1 ());
		sfsa.AddInt (getWhere2 ());
		sfsa.AddInt(getNewitem());
		sfsa.AddUtfString(getPercent ());
		sfsa.AddUtfString(getOption ());
		sfsa.AddUtfString(getPrice ());
		sfsa.AddUtfString(getFunction ());
		sfsa.AddUtfString(getFashion ());
		sfsa.AddUtfString(getLimit ());
        sfsa.AddUtfString(getTimelimit());
        sfsa.AddInt(getTag());
		sfsa.AddInt(getStatus());
	}
	/// <summary>
	/// Consumes thirteen slots; starting at index 0 it returns 13, where the next row begins.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
        
		setItemid (sfsa.GetInt (index++));
		setWhere1 (sfsa.GetInt (index++));
		setWhere2 (sfsa.GetInt (index++));
		setNewitem (sfsa.GetInt (index++));
		setPercent (sfsa.GetUtfString (index++));
		setOption (sfsa.GetUtfString (index++));
		setPrice (sfsa.GetUtfString (index++));
		setFunction (sfsa.GetUtfString (index++));
		setFashion (sfsa.GetUtfString (index++));
		setLimit (sfsa.GetUtfString (index++));
        setTimelimit(sfsa.GetUtfString(index++));
        setTag(sfsa.GetInt(index++));
		setStatus(sfsa.GetInt(index++));
		return index;
	}
	



	public int getItemid ()
	{
		return itemid;
	}
	public void setItemid (int itemid)
	{
		this.itemid = itemid;
	}
	public int getWhere1 ()
	{
		return where1;
	}
	public void setWhere1 (int where1)
	{
		this.where1 = where1;
	}
	public int getWhere2 ()
	{
		return where2;
	}
	public void setWhere2 (int where2)
	{
		this.where2 = where2;
	}
	public int getNewitem ()
	{
		return newitem;
	}
	public void setNewitem (int newitem)
	{
		this.newitem = newitem;
	}
	public string getPercent ()
	{
		return percent;
	}
	public void setPercent (string percent)
	{
		this.percent = percent;
	}
	public string getOption ()
	{
		return option;
	}
	public void setOption (string option)
	{
		this.option = option;
	}
	public string getPrice ()
	{
		return price;
	}
	public void setPrice (string price)
	{
		this.price = price;
	}
	public string getFunction ()
	{
		return function;
	}
	public void setFunction (string function)
	{
		this.function = function;
	}
	public string getFashion ()
	{
		return fashion;
	}
	public void setFashion (string fashion)
	{
		this.fashion = fashion;
	}
	public string getLimit ()
	{
		return limit;
	}
	public void setLimit (string limit)
	{
		this.limit = limit;
	}
}
