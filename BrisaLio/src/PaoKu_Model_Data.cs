/*
 * Holds one two-slot record: an int module_id followed by a UTF string configuration. getData
 * reads it from a given index and returns index + 2. SaveData appends the same two values in that
 * order.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class PaoKu_Model_Data
{
    private int module_id;//模型id
    private string configuration;//模型数据
    public int getModule_id()
    {
        return module_id;
    }

    public void setModule_id(int module_id)
    {
        this.module_id = module_id;
    }

    public string getConfiguration()
    {
        return configuration;
    }

    public void setConfiguration(string configuration)
    {
        this.configuration = configuration;
    }

    public int getData(ISFSArray sfsa, int index)
    {
        setModule_id(sfsa.GetInt(index++));
        setConfiguration(sfsa.GetUtfString(index++));
        return index;
    }

    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(getModule_id());
        sfsa.AddUtfString(getConfiguration());
    }
}
