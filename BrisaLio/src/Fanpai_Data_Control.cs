/*
 * Loads all Fanpai_Data records into a static list from a SmartFox array laid out as an int count
 * followed by 28 slots per record. A record can then be found by tongid.
 */
using System.Collections;
using Sfs2X.Entities.Data;
public class Fanpai_Data_Control
{
    public Fanpai_Data_Control() { }

    public static Fanpai_Data_Control Instants = null;

    public static ArrayList Data_List = new ArrayList();

    public static Fanpai_Data_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Fanpai_Data_Control();
        }
        return Instants;
    }

    public bool GetData(ISFSArray sfsa, int index)
    {
        // A new list is assigned instead of clearing the old one. Any reference to Data_List taken
        // earlier keeps the previous records.
        Data_List = new ArrayList();
        int a = sfsa.GetInt(index++);
        for (int i = 0; i < a; i++)
        {
            Fanpai_Data tsd = new Fanpai_Data();
            index = tsd.GetData(sfsa, index);
            Data_List.Add(tsd);
        }
        return true;
    }

    public Fanpai_Data getDataByID(int id)
    {
        for (int i = 0; i < Data_List.Count; i++)
        {
            Fanpai_Data model = Data_List[i] as Fanpai_Data;

            if (model.getTongid() == id)
            {


                return model;
            }
        }
        return null;
    }
}
