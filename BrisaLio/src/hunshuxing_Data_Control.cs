/*
 * Keeps one lazily created, shared list of hunshuxing_Data rows, refilled from a count-prefixed
 * server array, and answers lookups over it. getHunshuxingDataByID, getAbsolute_damage and
 * getHit_rate each take the first row in list order with the given ID. getMonsterHun and
 * getSoulByDropLv return lists of IDs, matched by ID or by drop level.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Sfs2X.Entities.Data;

public class hunshuxing_Data_Control
{
    public ArrayList hunshuxing_Data_list = new ArrayList();


    public hunshuxing_Data_Control()
    {

    } 
    public static hunshuxing_Data_Control Instants = null;
    public static hunshuxing_Data_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new hunshuxing_Data_Control();
        }
        return Instants;
    }


    /// <summary>
    /// Returns null when no row has this id.
    /// </summary>
    public hunshuxing_Data getHunshuxingDataByID(int id)
    {
        foreach (hunshuxing_Data td in hunshuxing_Data_list)
        {
            if (td.getID() == id)
                return td;
        }

        return null;
    }

    /// <summary>
    /// 从服务器收到魂殊性
    /// </summary>
    /// <param name="dt"></param>
    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;

        // The count is read from slot 0, so the array must hold just this table.
        int countht = dt.GetInt(index++);
        // The list is cleared in place rather than replaced, so code already holding
        // hunshuxing_Data_list sees the new rows.
        hunshuxing_Data_list.Clear();
        for (int k = 0; k < countht; k++)
        {
            hunshuxing_Data sing_one = new hunshuxing_Data();
            index = sing_one.init(dt, index);
            hunshuxing_Data_list.Add(sing_one);

        }

    }
    //力量，智力，精神，灵魄
    public string getStrength(int id)
    {
        return "0;0";
    }

    public string getPsychic(int id)
    {
        return "0;0";
    }

    public string getPurpose(int id)
    {

        return "0;0";
    }

    public string getSomatoplasm(int id)
    {

        return "0;0";
    }


    public float getCrit(int id)
    {
        return 0;
    }
    public float getMayhem(int id)
    {
        return 0;
    }

    /// <summary>
    /// Returns truedamage of the first row with this id, or 0 when no row has it.
    /// </summary>
    public float getAbsolute_damage(int id)
    {

        for (int i = 0; i < hunshuxing_Data_list.Count; i++)
        {
            hunshuxing_Data t = hunshuxing_Data_list[i] as hunshuxing_Data;
            if (t.getID() == id)
            {
                return t.getTruedamage();
            }

        }

        return 0;

    }
    public float getPenetration(int id)
    {

        return 0;

    }
    public float getSunder_armor(int id)
    {
        return 0;
    }

    public float getCrite_rate(int id)
    {

        return 0;

    }

    /// <summary>
    /// Returns hit of the first row with this id, or 0 when no row has it.
    /// </summary>
    public float getHit_rate(int id)
    {
        for (int i = 0; i < hunshuxing_Data_list.Count; i++)
        {
            hunshuxing_Data t = hunshuxing_Data_list[i] as hunshuxing_Data;
            if (t.getID() == id)
            {
                return t.getHit();
            }

        }
        return 0;

    }
    /// <summary>
    /// Adds the ID of each row whose ID equals monsterID. The result is empty when no row matches,
    /// and otherwise holds monsterID once per matching row.
    /// </summary>
    public List<int> getMonsterHun(int monsterID, int monsterType)
    {
        
        List <int> returnvalue = new List<int>();
       
        foreach(hunshuxing_Data dt in hunshuxing_Data_list)
        {
                if(dt.getID()== monsterID)
                {
                    returnvalue.Add(dt.getID());
                    

                }
                    
         }


          return returnvalue;
    }
    /// <summary>
    /// Returns all IDs whose droplv equals dropLv, in list order, or an empty list when none match.
    /// </summary>
    public List<int> getSoulByDropLv(int dropLv)
    {

        List<int> returnvalue = new List<int>();

        foreach (hunshuxing_Data dt in hunshuxing_Data_list)
        {
            if (dt.getDroplv() == dropLv)
            {
                returnvalue.Add(dt.getID());


            }

        }


        return returnvalue;
    }
    
}
