/*
 * Holds the client's list of title entries, filled from an SFS array by getData, and answers
 * lookups over it: category IDs for a dropdown, category names, filtering by category, and finding
 * a title by ID, PID or VIP level. One lazily created instance from getInstance is shared, and
 * every query reads whatever list getData last filled or setChenghaoList installed. Lookups are
 * linear scans that return an empty string or null when nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;

//称号数据控制类，单例
public class ChenghaoDataControl
{
    //实例对象
    public static ChenghaoDataControl instance;

    //称号常规列表
    private List<ChenghaoData> chenghaoList = new List<ChenghaoData>();

    public ChenghaoDataControl() { }

    public List<ChenghaoData> getChenghaoList()
    {
        return chenghaoList;
    }

    /// <summary>
    /// Replaces the stored reference. A later getData clears and refills whatever list was passed
    /// in here.
    /// </summary>
    public void setChenghaoList(List<ChenghaoData> chenghaoList)
    {
        this.chenghaoList = chenghaoList;
    }
    
    public static ChenghaoDataControl getInstance()
    {
        // Created on the first call and reused afterwards, so all callers share the same loaded
        // list.
        if (instance == null)
        {
            instance = new ChenghaoDataControl();
        }

        return instance;
    }

    //获取称号类别下拉框数据元素
    public ArrayList getChengHaoFenleiList()
    {
        ArrayList fenleiList = new ArrayList();
        // Slot 0 stands for all categories, matching index 0 in getChengHaoListByFenLeiIndex; each
        // distinct cid follows in list order, e.g. cids 3, 3, 5 give [0, 3, 5].
        fenleiList.Add(0);

        List<ChenghaoData> list = getChenghaoList();
        foreach (ChenghaoData item in list)
        {
            int cid = item.getCid();
            if (!fenleiList.Contains(cid))
            {
                fenleiList.Add(cid);
            }
        }

        return fenleiList;
    }

    //根据分类ID，获取相应的分类名称
    public string getFenLeiNameByCID(int cid)
    {
        List<ChenghaoData> list = getChenghaoList();
        foreach (ChenghaoData item in list)
        {
            int ccid = item.getCid();
            if (cid == ccid)
            {
                // The first entry with this cid supplies the name from its source field.
                return item.getSource();
            }
        }

        return string.Empty;
    }

    //根据称号类别的下拉框索引，获取筛选过后的称号数据列表
    public List<ChenghaoData> getChengHaoListByFenLeiIndex(int index)
    {
        if (index == 0)
        {
            // Returns the stored list itself, so changes made by the caller alter the shared data.
            return getChenghaoList();
        }
        else
        {
            List<ChenghaoData> newList = new List<ChenghaoData>();
            List<ChenghaoData> list = getChenghaoList();

            foreach (ChenghaoData item in list)
            {
                int cid = item.getCid();
                // The index is compared directly with cid, so the value passed must be a category
                // ID as produced by getChengHaoFenleiList, not a position in that list.
                if (index == cid)
                {
                    newList.Add(item);
                }
            }

            return newList;
        }
    }

    //根据ID获取称号name
    public string getChengHaoNameByID(int ch_id)
    {
        string chName = string.Empty;
        List<ChenghaoData> list = getChenghaoList();
        foreach (ChenghaoData item in list)
        {
            // No break here, so with duplicate IDs the last match's name is returned, while
            // getChengHaoByID returns the first match.
            if (ch_id == item.getID())
            {
                chName = item.getName();
            }            
        }

        return chName;
    }

    //根据ID获取称号对象数据
    public ChenghaoData getChengHaoByID(int ch_id)
    {

        List<ChenghaoData> list = getChenghaoList();
        foreach (ChenghaoData item in list)
        {
            if (ch_id == item.getID())
            {
                return item;
            }
        }

        return null;
    }

    //根据PID获取称号对象数据
    public ChenghaoData getChengHaoByPID(string pid)
    {

        List<ChenghaoData> list = getChenghaoList();
        foreach (ChenghaoData item in list)
        {
            if (item.getPid().Equals(pid))
            {
                return item;
            }
        }

        return null;
    }

    //根据viP等级，获取相应的称号name
    public string getChengHaoNameByVipNum(int vip_num)
    {
        string chName = string.Empty;

        List<ChenghaoData> list = getChenghaoList();
        foreach (ChenghaoData item in list)
        {
            // The PID is built as "18;" plus the level, e.g. level 3 matches "18;3"; with no
            // break, the last match wins.
            if (item.getPid().Equals("18;" + vip_num))
            {
                chName = item.getName();
            }
        }

        return chName;
    }


    /// <summary>
    /// Same layout as the other tables: a count, then the entries. Returns the index after the last
    /// entry.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
	{
		//1.先清空数据
		chenghaoList.Clear();
		
		//2.再添加数据
		//2.1获取列表数量
		int count = sfsa.GetInt(index++);
        //2.2根据列表数量，逐一进行添加
		for(int i = 0;i<count ;i++)
		{
			ChenghaoData chd = new ChenghaoData();
			// Each entry reads its own fields and returns the index where it stopped, so all
			// entries come from one running position.
			index = chd.getData(sfsa,index);
			chenghaoList.Add(chd);
		}
		
		return index;
	}
}
