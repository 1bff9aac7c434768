/*
 * Holds one store row (ID, count, name, description, price, sale, channel, product ID, function)
 * and moves it to and from an SFS array. saveData appends the nine fields in a fixed order.
 * getData reads them back in that same order from a given index and returns the index after the
 * last field, so a caller can read rows one after another from one flat array. The two orders must
 * stay in step: adding, removing or reordering a field in one but not the other shifts every later
 * read.
 */
using UnityEngine;
using Sfs2X.Entities.Data;



public class DemonStore_Data 
{
	private int ID;
	private int count;
	private string name;
	private string discription;
	private float price;
	private string sale;
	private string channel;
	private string productID;
	private string function;

	public DemonStore_Data()
	{
		
	}

	public string getFunction ()
	{
		return function;
	}

	public void setFunction (string function)
	{
		this.function = function;
	}

	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddInt(getID());
		sfsa.AddInt (getCount ());
		sfsa.AddUtfString(getName ());
		sfsa.AddUtfString(getDiscription ());
		sfsa.AddFloat(getPrice());
		sfsa.AddUtfString(getSale());
		sfsa.AddUtfString (getChannel ());
		sfsa.AddUtfString (getProductID ());
		sfsa.AddUtfString(getFunction());
	}
	/// <summary>
	/// Reads nine consecutive slots starting at index; e.g. starting at 1 it returns 10, where the
	/// next row begins.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		setID (sfsa.GetInt (index++));
		setCount (sfsa.GetInt (index++));
		setName (sfsa.GetUtfString (index++));
		setDiscription (sfsa.GetUtfString (index++));
		setPrice (sfsa.GetFloat (index++));
		setSale (sfsa.GetUtfString (index++));
		setChannel (sfsa.GetUtfString (index++));
		setProductID (sfsa.GetUtfString (index++));
		setFunction (sfsa.GetUtfString (index++));
		return index;
	}	
	
	public int getID ()
	{
		return ID;
	}
	
	public void setID (int iD)
	{
		ID = iD;
	}
	
	public string getName ()
	{
		return name;
	}

	public void setName (string name)
	{
		this.name = name;
	}

	public string getDiscription ()
	{
		return discription;
	}

	public void setDiscription (string discription)
	{
		this.discription = discription;
	}

	public float getPrice ()
	{
		return price;
	}

	public void setPrice (float price)
	{
		this.price = price;
	}

	public string getSale ()
	{
		return sale;
	}

	public void setSale (string sale)
	{
		this.sale = sale;
	}
	
	public string getChannel ()
	{
		return channel;
	}
	
	public void setChannel (string channel)
	{
		this.channel = channel;
	}
	
	public int getCount ()
	{
		return count;
	}
	
	public void setCount (int count)
	{
		this.count = count;
	}
	
	public string getProductID ()
	{
		return productID;
	}
	
	public void setProductID (string productID)
	{
		this.productID = productID;
	}
}
