/*
 * Keeps one lazily created, shared list of Z_Goal_data rows. The list is rebuilt from a
 * count-prefixed server array and searched by ID.
 */
using System.Collections;
using LitJson;
using Sfs2X.Entities.Data;
public class Z_Goal_control
{
    public ArrayList Data_List = new ArrayList();


    public Z_Goal_control()
    { 

    } 
    public static Z_Goal_control Instants = null;
    public static Z_Goal_control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Z_Goal_control();
        }
        return Instants;
    }

    public Z_Goal_data GetDataByID(int id)
    {
        foreach (Z_Goal_data tdata in Data_List)
        {
            if (tdata.getID ()==id )
            {
                return tdata;
                
            }
        }
        return null;

    }
    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        // A null array is logged and ignored, leaving the previous rows in place.
        if (dt == null)
        {
            Z_Tools.DebugLog("not shou dao bao");
            return;
        }
        int count = dt.GetInt(index++);
        // A new list replaces the old one, so any reference taken to the earlier Data_List keeps
        // its old rows.
        Data_List = new ArrayList();
        for (int k = 0; k < count; k++)
        {
            Z_Goal_data sing_one = new Z_Goal_data();
            index = sing_one.init(dt, index);
            Data_List.Add(sing_one);
        }
    }
     
     

}
