/*
 * Keeps one lazily created, shared list of Func rows and moves it to and from an ISFSArray.
 * saveData writes a count and then each row. getData clears the list, reads that count, reads that
 * many rows through Func.getData and returns the next unread index. GetFuncOpenStr finds a row by
 * its func value and turns its condition into a short string.
 */
using System;
using System.Collections;
using System.Linq;

public class FuncControl
{
    public static FuncControl instance;	
    private ArrayList funcList = new ArrayList();
	
	public FuncControl(){
		
	}
	
	public static FuncControl getInstance(){
		if(instance == null){
			instance = new FuncControl();
		}
		return instance;
		
	}
        public void saveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(this.getFuncList().Count);
        for (int i = 0; i < this.getFuncList().Count; i++)
        {
            Func t1 = this.getFuncList()[i] as Func;
            t1.saveData(sfsa);
        }
    }
        public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        // Clearing first makes a reload replace the rows instead of appending to them.
        this.getFuncList().Clear();
        int c1 = sfsa.GetInt(index++);
        for (int i = 0; i < c1; i++)
        {
            Func t1 = new Func();
            index = t1.getData(sfsa, index);
            this.getFuncList().Add(t1);
        }      
        return index;
    }
	
        public Func GetFuncByFunc(int func) {
		for(int i = 0 ;i <this.funcList.Count; i++)
        {
			Func d = (Func)this.funcList[i];
			if(d.getFunc() == func)
            {				
				return d;
			}
		}
		return null;
	}

    /// <summary>
    /// 根据功能ID得到开启条件描述
    /// </summary>
    public string GetFuncOpenStr(int func)
    {
        // Precondition: a row with this func value is loaded, and its funciterm splits into at
        // least two numbers.
        Func dt = getInstance().GetFuncByFunc(func);
        int[] condition = Z_Tools.SplitStringToIntArray(dt.getFunciterm());
        int type = condition[0];
        int value = condition[1];
        string retStr = string.Empty;
        // Example: condition [1, 5] gives "1;5", and [2, 300] gives "2;" plus
        // Z_Tools.getTaskName(300); any other type gives an empty string.
        if (type == 1)
        {
            retStr = type.ToString() + ";" + value.ToString();
        }
        else if (type == 2)
        {
            retStr = type.ToString() + ";" + Z_Tools.getTaskName(value);
        }

        return retStr;
    }

	public ArrayList getFuncList() {
		return funcList;
	}
	
	public void setFuncList(ArrayList funcList) {
		this.funcList = funcList;
	}
}
