/*
 * Loads PaoKu_Model_Data records from a SmartFox array laid out as an int count followed by two
 * slots each, and returns a configuration by module id.
 */
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;
public class PaoKu_Model_Data_Control
{
    public PaoKu_Model_Data_Control() { }
    public static PaoKu_Model_Data_Control Instants = null;

    /// <summary>
    /// This is an instance field, not static. The data lives only in the instance getData was
    /// called on, so a separately constructed instance starts empty.
    /// </summary>
    List<PaoKu_Model_Data> paoku_Data_list = new List<PaoKu_Model_Data>();

    public static PaoKu_Model_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new PaoKu_Model_Data_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Returns the configuration of the first record whose module id matches, or null if none does.
    /// </summary>
    public string GetPaoKuModelData(int iModelID)
    {
        for (int i = 0; i < paoku_Data_list.Count; i++)
        {
            if (iModelID == paoku_Data_list[i].getModule_id())
            {
                return paoku_Data_list[i].getConfiguration();
            }
        }
        return null;
    }

    public void getData(ISFSArray dt, int index)
    {
        int tcount = dt.GetInt(index++);
        paoku_Data_list.Clear();
        for (int i = 0; i < tcount; i++)
        {
            PaoKu_Model_Data tcdata = new PaoKu_Model_Data();
            index = tcdata.getData(dt, index);
            paoku_Data_list.Add(tcdata);
        }
    }
}
