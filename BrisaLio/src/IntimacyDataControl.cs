/*
 * Keeps one shared list of IntimacyData rows. getData is the only thing that fills it, from a
 * count followed by that many rows, and the other methods answer lookups by level or by exp.
 */
using System.Collections;

public class IntimacyDataControl {
	
	public static IntimacyDataControl instance;
	
	
		public ArrayList intimacyDataList = new ArrayList();
        public static IntimacyDataControl getInstants()
    {
        if (instance == null)
        {
            instance = new IntimacyDataControl();
        }
        return instance;

    }

    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        // Clearing first makes a reload replace the rows.
        intimacyDataList.Clear();
        int c1 = sfsa.GetInt(index++);
        for (int i = 0; i < c1; i++)
        {
            IntimacyData t1 = new IntimacyData();
            index = t1.getData(sfsa, index);
            intimacyDataList.Add(t1);
        }
        return index;
    }
    public int GetLvByExp(int exp)
    {
        for (int i = 0; i < intimacyDataList.Count; i++)
        {
            IntimacyData dt = intimacyDataList[i] as IntimacyData;

            // The first row in list order whose threshold exceeds exp decides. With rows (qinlv 1,
            // qinexp 100) and (qinlv 2, qinexp 300), exp 150 gives 1 and exp 50 gives 0. An exp at
            // or above every threshold falls through to 1.
            if (exp < dt.getQinexp())
            {
                return dt.getQinlv()-1;
            }
        }
        return 1;
    }

    public int GetNextExpByLv(int lv)
    {
        for (int i = 0; i < intimacyDataList.Count; i++)
        {
            IntimacyData dt = intimacyDataList[i] as IntimacyData;

            if (lv ==dt.getQinlv())
            {
                return dt.getQinexp();
            }
        }
        // With no row at this level the result is 999999.
        return 999999;
    }
    public int getexpaddByLv(int lv)
    {
        for (int i = 0; i < intimacyDataList.Count; i++)
        {
            IntimacyData dt = intimacyDataList[i] as IntimacyData;

            if (lv == dt.getQinlv())
            {
                return dt.getQinexpadd();
            }
        }
        // With no row at this level the addition is 0.
        return 0;
    }
	
	
	
	
	
	
}
