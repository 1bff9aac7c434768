/*
 * Keeps the channel halo rows from the server and looks one up by haloID.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections;

public class Z_ChannelHalo_data_Control {

    public ArrayList channelHalo_data_list = new ArrayList();

    public Z_ChannelHalo_data_Control() { }
    public static Z_ChannelHalo_data_Control Instants = null;
    public static Z_ChannelHalo_data_Control getInstants() {
        if (Instants == null)
            Instants = new Z_ChannelHalo_data_Control();
        return Instants;
    }

    public void init() {
    }

    //得到channelHalo_data_list
    public ArrayList getChannelHaloDataList() {
        return channelHalo_data_list;
    }

    //根据ID查找光环数据
    public Z_ChannelHalo_data getChannelHaloDataByID(int id) {
        // Returns the first row whose haloID equals id, or null if none does.
        foreach (Z_ChannelHalo_data temp in channelHalo_data_list) {
            if (temp.haloID == id) {
                return temp;
            }
        }
        return null;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        // Reading starts at slot 0 with a row count, then nineteen slots per row. The list is
        // replaced with a new ArrayList rather than cleared.
        int index = 0;
        int sindex = 0;
        sindex = dt.GetInt(index++);

        channelHalo_data_list = new ArrayList();
        for (int i = 0; i < sindex; i++)
        {
            Z_ChannelHalo_data tempdata = new Z_ChannelHalo_data();
            index = tempdata.init(dt, index);
            channelHalo_data_list.Add(tempdata);
        }
    }
}
