/*
 * Holds one row of seven values: two integer keys, a string that FuncControl parses into a
 * condition, two description strings, a kind and one more string. saveData appends the seven
 * values to an ISFSArray in a fixed order. getData reads them back in the same order from a given
 * index and returns the index just past them, so FuncControl can read many rows from one array. A
 * change to the order or types in one method must be made in the other.
 */
using System;

public class Func
{
	private int funcid;
	/// <summary>
	/// FuncControl.GetFuncOpenStr splits this into an int array and reads its first two elements as
	/// the condition type and value.
	/// </summary>
	private string funciterm;
	/// <summary>
	/// The key FuncControl.GetFuncByFunc matches on; it is separate from funcid.
	/// </summary>
	private int func;
	private String funcdescribe1;
	private String funcdescribe2;

     private int funckind;
     public int getFunckind()
     {
         return funckind;
     }

     public void setFunckind(int funckind)
     {
         this.funckind = funckind;
     }
     private String funcjiangli;
     public String getFuncjiangli()
     {
         return funcjiangli;
     }
     public void setFuncjiangli(String funcjiangli)
     {
         this.funcjiangli = funcjiangli;
     }     
     
	
	

	public int getFuncid() {
		return funcid;
	}

	public void setFuncid(int funcid) {
		this.funcid = funcid;
	}

	public String getFunciterm() {
		return funciterm;
	}

	public void setFunciterm(String funciterm) {
		this.funciterm = funciterm;
	}

	public int getFunc() {
		return func;
	}

	public void setFunc(int func) {
		this.func = func;
	}

	public String getFuncdescribe1() {
		return funcdescribe1;
	}

	public void setFuncdescribe1(String funcdescribe1) {
		this.funcdescribe1 = funcdescribe1;
	}

	public String getFuncdescribe2() {
		return funcdescribe2;
	}

	public void setFuncdescribe2(String funcdescribe2) {
		this.funcdescribe2 = funcdescribe2;
	}

    public void saveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(this.getFuncid());
        sfsa.AddUtfString(this.getFunciterm());
        sfsa.AddInt(this.getFunc());
        sfsa.AddUtfString(this.getFuncdescribe1());
        sfsa.AddUtfString(this.getFuncdescribe2());
        sfsa.AddInt(this.getFunckind());
        sfsa.AddUtfString(this.getFuncjiangli());      
    }
    /// <summary>
    /// Reads seven slots, so starting at index 4 returns 11.
    /// </summary>
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        this.setFuncid(sfsa.GetInt(index++));
        this.setFunciterm(sfsa.GetUtfString(index++));
        this.setFunc(sfsa.GetInt(index++));
        this.setFuncdescribe1(sfsa.GetUtfString(index++));
        this.setFuncdescribe2(sfsa.GetUtfString(index++));
        this.setFunckind(sfsa.GetInt(index++));
        this.setFuncjiangli(sfsa.GetUtfString(index++));       
        return index;
    }
}
