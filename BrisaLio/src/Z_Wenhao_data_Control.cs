/*
 * Lazily created shared holder of help-table rows; reciveFormServer replaces the list from a
 * server array that starts with a row count, followed by rows read back to back.
 */
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// Singleton holding the "wenhao" help table rows (Z_Wenhao_data), loaded by G_BaseTabelHandler.
/// </summary>
public class Z_Wenhao_data_Control
{
    public ArrayList wenhao_data_list = new ArrayList();

    public Z_Wenhao_data_Control()
    {
    }

    public static Z_Wenhao_data_Control Instants = null;

    public static Z_Wenhao_data_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Z_Wenhao_data_Control();
        }
        return Instants;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int count = dt.GetInt(index++);
        // A fresh list per call means reloading drops earlier rows instead of duplicating them.
        wenhao_data_list = new ArrayList();
        for (int i = 0; i < count; i++)
        {
            Z_Wenhao_data tempdata = new Z_Wenhao_data();
            index = tempdata.init(dt, index);
            wenhao_data_list.Add(tempdata);
        }
    }
}
