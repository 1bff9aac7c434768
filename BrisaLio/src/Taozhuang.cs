/*
 * Holds one Taozhuang row of eight fields and fills it from an SFS array; it has no writer.
 * getData reads taoid, tiandiren, dengji, a string, an int condition, a string, a second int and
 * siwei, in that fixed order, from the given index. It returns the index past the eighth slot, so
 * TaozhuangControl can read rows back to back.
 */
using UnityEngine;
using Sfs2X;

using Sfs2X.Util;
using Sfs2X.Entities.Data;

public class Taozhuang 
{

	
	private int taoid;
	private int tiandiren;
	private int dengji;
	private string mingzi1;
	private int taocondition1;
	private string taoshuxing1;
	private int taocondition2;
	private int siwei;
	
	public Taozhuang()
	{
				 
	}
	public int getTaoid ()
	{
		return taoid;
	}

	public void setTaoid (int taoid)
	{
		this.taoid = taoid;
	}

	public string getTaoshuxing1 ()
	{
		return taoshuxing1;
	}

	public void setTaoshuxing1 (string taoshuxing1)
	{
		this.taoshuxing1 = taoshuxing1;
	}
	public int getTiandiren ()
	{
		return tiandiren;
	}
	
	public void setTiandiren (int tiandiren)
	{
		this.tiandiren = tiandiren;
	}


	public int getDengji ()
	{
		return dengji;
	}
	
	public void setDengji (int dengji)
	{
		this.dengji = dengji;
	}
	
	public string getMingzi1 ()
	{
		return mingzi1;
	}
	
	public void setMingzi1 (string mingzi1)
	{
		this.mingzi1 = mingzi1;
	}
	
	public int getTaocondition1 ()
	{
		return taocondition1;
	}
	
	public void setTaocondition1 (int taocondition1)
	{
		this.taocondition1 = taocondition1;
	}
	
	public int getTaocondition2 ()
	{
		return taocondition2;
	}
	
	public void setTaocondition2 (int taocondition2)
	{
		this.taocondition2 = taocondition2;
	}
	
	public int getSiwei ()
	{
		return siwei;
	}
	
	public void setSiwei (int siwei)
	{
		this.siwei = siwei;
	}
	/// <summary>
	/// Slot order must match the incoming layout exactly: ints and strings are interleaved, so
	/// being one slot off puts a string where GetInt expects an int. Starting at 2 it returns 10.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		

		setTaoid (sfsa.GetInt(index++));
		setTiandiren(sfsa.GetInt(index++));
		setDengji (sfsa.GetInt(index++));
		setMingzi1 (sfsa.GetUtfString(index++));
		setTaocondition1 (sfsa.GetInt(index++));
		setTaoshuxing1 (sfsa.GetUtfString (index++));
		setTaocondition2 (sfsa.GetInt(index++));
		setSiwei (sfsa.GetInt(index++));
		return index;
	}
	
	

		
}
