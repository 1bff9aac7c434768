/*
 * Holds the reward entries received from the server and selects them by the leading character of
 * each entry's condition string, where "2", "3", "4" and "5" pick different groups.
 * reciveFromServer must run before the lookups. It rebuilds the list and then caches, in the
 * static packageUnlockedInfo, the values parsed from the first "4" entry. getPackageUnlockedInfo
 * returns that cache and only computes it while it is still null.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class LingJiangDataControl {
   

    private ArrayList lingJiangDataList = new ArrayList();
    public static int[] packageUnlockedInfo;
    public LingJiangDataControl() { }

    private static LingJiangDataControl instance = null;
    public static LingJiangDataControl getInstance()
    {
        if (instance == null)
        {
            instance = new LingJiangDataControl();
        }
        return instance;
    }

    public static int[] getPackageUnlockedInfo()
    {
        if (packageUnlockedInfo == null)
        {
            // Goes through the static instance field, so getInstance must already have created the
            // instance. If getPackageUnlockedTime returns null the cache stays null, and the
            // lookup runs again on the next call.
            packageUnlockedInfo = instance.getPackageUnlockedTime();
        }
        return packageUnlockedInfo;
    }

     public void reciveFromServer(ISFSArray dt){
        int index = 0;
        int size = dt.GetInt(index++);

        lingJiangDataList.Clear();
        for (int i = 0; i < size; i++) {
            LingJiangData l = new LingJiangData();
            index = l.init(dt, index);
            lingJiangDataList.Add(l);
        }
        // Recomputed after every load, so the cached unlock values always come from the current
        // list.
        packageUnlockedInfo = getPackageUnlockedTime();
    }


     public ArrayList getLingJiangDataList() {
        return lingJiangDataList;
    }

    // 获得登陆活动的列表
    public List<LingJiangData> getLoginAwardList(bool isFirst)
    {
        List<LingJiangData> tempList = new List<LingJiangData>();
        foreach (LingJiangData ljd in lingJiangDataList)
        {
            // Matching is by string prefix only. isFirst selects conditions beginning with "5",
            // otherwise those beginning with "3", and list order is kept.
            if (isFirst)
            {
                if (ljd.getTiaoJian().StartsWith("5"))
                {
                    tempList.Add(ljd);
                }
            }
            else{
                if(ljd.getTiaoJian().StartsWith("3")){
                    tempList.Add(ljd);    
                }
            }

        }
        return tempList;
    }

     // 获得在线活动的列表
    public ArrayList getActiveAwardList()
    {
        ArrayList tempList = new ArrayList();
        foreach (LingJiangData ljd in lingJiangDataList)
        {
            if (ljd.getTiaoJian().StartsWith("2"))
            {
                tempList.Add(ljd);
            }
        }
        return tempList;
    }

    // 获得对应时间节点的奖励
     public LingJiangData getActiveAwardList(int lv, int point)
    {
        LingJiangData ljd = null;
        foreach (LingJiangData lj in lingJiangDataList)
        {
            if (lj.getTiaoJian().StartsWith("2"))
            {
              
                int[] strs = Z_Tools.SplitStringToIntArray(lj.getTiaoJian());
                // Indices 1 to 3 of the parsed condition are compared with point and with an
                // inclusive level range. For example, a parsed {2, 30, 10, 20} matches point 30
                // for levels 10 through 20. The first match ends the scan, and null is returned if
                // nothing matches.
                if (strs[1] == point && lv>=strs[2] && lv<=strs[3])
                {
                    ljd = lj;
                    break;
                }
            }
        }
        return ljd;
    }

      public LingJiangData getLingJiangDataByID(int id){
        foreach (LingJiangData lj in lingJiangDataList) {
            if (lj.getId() == id)
                return lj;
        }
        return null;
    }

      public LingJiangData getLingJiangDataByDes(string des)
      {
          foreach (LingJiangData lj in lingJiangDataList)
          {
              if (lj.getDescribe().Equals(des))
                  return lj;
          }
          return null;
      }

      public int[] getPackageUnlockedTime()
      {
          foreach (LingJiangData lj in lingJiangDataList)
          {
              if (lj.getTiaoJian().StartsWith("4"))
              {
                  // Drops the first two characters of the condition before parsing, and only the
                  // first entry starting with "4" is used.
                  string str = lj.getTiaoJian().Substring(2);
                  int[] strArray = Z_Tools.SplitStringToIntArray(str);
                  return strArray;
              }

          }
          return null;
      }

      public int getYueKaID()
      {
          foreach (LingJiangData lj in lingJiangDataList)
          {
              // Uses a substring check on the description. When no entry contains it, 107 is
              // returned instead of an ID from the list.
              if (lj.getDescribe().Contains("yueka"))
              {
                  return lj.getId();
              }

          }
          return 107;
      }

}
