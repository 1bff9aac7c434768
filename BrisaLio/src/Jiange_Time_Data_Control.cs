/*
 * Keeps the list of Jiange_Time_Data entries read from the server.
 */
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class Jiange_Time_Data_Control
{
    //数据
    public List<Jiange_Time_Data> jiange_Data_List = new List<Jiange_Time_Data>();

    public Jiange_Time_Data_Control() { }

    public static Jiange_Time_Data_Control instance = null;

    public static Jiange_Time_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new Jiange_Time_Data_Control();
        }
        return instance;
    }

    //数据读取
    public int getData(ISFSArray sfsa, int index)
    {
        // The first slot is the entry count, followed by four slots per entry. The list is
        // replaced with a new one, so references to the old list keep the old entries.
        int length = sfsa.GetInt(index++);

        jiange_Data_List = new List<Jiange_Time_Data>();
        for (int i = 0; i < length; i++)
        {
            Jiange_Time_Data data = new Jiange_Time_Data();
            index = data.getData(sfsa, index);
            jiange_Data_List.Add(data);
        }
        return index;
    }

}
