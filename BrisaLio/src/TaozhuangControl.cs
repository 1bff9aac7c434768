/*
 * Keeps a process-wide list of Taozhuang rows loaded by getData and answers lookups on it.
 * getInstance creates the instance lazily. getData clears the list, reads a count and then that
 * many rows, and returns the index past the last row.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
public class TaozhuangControl 
{
		public static TaozhuangControl instance;
		private ArrayList taozhuangList = new ArrayList();

		public TaozhuangControl ()
		{
		}

		public static TaozhuangControl getInstance()
		{		
			
			if(instance == null)
			{
				instance = new TaozhuangControl();	
			}
			
			
			return instance;
		}

    //根据ID读取其中一个
    public Taozhuang GetDataByID(int id)
    {

        foreach (Taozhuang data in taozhuangList)
        {
            if (data.getTaoid() == id)
            {
                return data;
            }

        }
        return null;
    }

		public Taozhuang GetTaoZhuangByID(int id)
		{
			for(int i=0;i<taozhuangList.Count;i++)
			{
				Taozhuang taoZhuang = (Taozhuang)taozhuangList[i];
				if(taoZhuang.getTaoid() == id)
				return taoZhuang;
			
			}
			return null;
		}

		public ArrayList GetTaoZhuangListByTianDirenAndLv(int tiandiren,int lv)
		{
			// Collects every row whose tiandiren matches, in list order; when none match the
			// result is an empty list, not null.
			ArrayList list = new ArrayList();

			for(int i=0;i<taozhuangList.Count;i++)
			{
				Taozhuang taoZhuang = (Taozhuang)taozhuangList[i];
				if(taoZhuang.getTiandiren() == tiandiren)
				list.Add(taoZhuang);
				
			}
			
			return list;
		
		}

		public int getData(ISFSArray sfsa, int index)
		{
			taozhuangList.Clear ();
			int sizeList = sfsa.GetInt (index++);
			for(int i=0; i<sizeList; i++){
				Taozhuang taozhuang = new Taozhuang ();
				index = taozhuang.getData(sfsa,index);
				taozhuangList.Add(taozhuang);
			}
			return index;
		}

}
