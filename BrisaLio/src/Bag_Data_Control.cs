/*
 * Stores the bag rows read from the server and finds one by its bagid.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class Bag_Data_Control
{
    //实例
    public static Bag_Data_Control instance;
    private ArrayList bagDataList = new ArrayList();

    public Bag_Data_Control() { }

    //获取实例
    public static Bag_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new Bag_Data_Control();
        }
        return instance;
    }

    //数据填充
    public int getData(ISFSArray sfsa, int index)
    {
        // Clears the same list in place, then reads a row count followed by that many
        // fourteen-slot rows.
        bagDataList.Clear();
        int length = sfsa.GetInt(index++);
        for (int i = 0; i < length; i++)
        {
            Bag_Data ld = new Bag_Data();
            index = ld.getData(sfsa, index);
            bagDataList.Add(ld);
        }
        return index;
    }

    /// <summary>
    /// Returns the first row whose bagid equals id, or null when none does.
    /// </summary>
    public Bag_Data getDataByID(int id)
    {
        for (int i = 0; i < bagDataList.Count; i++)
        {
            Bag_Data data = (Bag_Data)bagDataList[i];
            if (data.getBagid() == id)
            {
                return data;
            }
        }
        return null;
    }
}
