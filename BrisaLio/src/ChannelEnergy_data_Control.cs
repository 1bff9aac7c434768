/*
 * Keeps the channel energy table and, for a player level and a VIP number, answers the energy
 * maximum, frequency and time. reciveFormServer rebuilds the list from a server array, and each
 * getter scans it for rows with the given playerLV.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections;

public class ChannelEnergy_data_Control  {

    public ArrayList channelEnergy_data_list = new ArrayList ();

    public ChannelEnergy_data_Control() { }
    public static ChannelEnergy_data_Control Instants = null;
    public static ChannelEnergy_data_Control getInstants()
    {
        if (Instants == null)
            Instants = new ChannelEnergy_data_Control();
        return Instants;
    }

    public void init() {
        
    }

    //得到ChannelEnergy_data_list
    public ArrayList getChannelEnergyDataList() {
        return channelEnergy_data_list;
    }

    //得到这个频道能量值
    public int GetMaxEnergyByLvVip(int playerlv, int vipnum) {
        // When several rows share playerLV, the last one wins; with no match the result stays 0.
        // vipnum indexes the list that Z_Tools.createIntListFromString builds from energyMAX, so
        // it must lie within that list or the ArrayList indexer throws.
        int max = 0;
        foreach (ChannelEnergy_Data temp in channelEnergy_data_list) {
            if (temp.playerLV == playerlv) {
                ArrayList templist = Z_Tools.createIntListFromString(temp.getEnergyMAX());
                max = (int)templist[vipnum];
            }
        }
        return max;
    }

    //得到这个频道每天增加的频率值
    public int GetEnergyFrequencyByLvVip(int playerlv, int vipnum)
    {
        int add = 0;
        foreach (ChannelEnergy_Data temp in channelEnergy_data_list)
        {
            if (temp.playerLV == playerlv)
            {
                ArrayList templist = Z_Tools.createIntListFromString(temp.getEnergyFrequency());
                add = (int)templist[vipnum];
            }
        }
        return add;
    }

    //得到这个频道每个增加的时间
    public float GetEnergyTimeByLvVip(int playerlv, int vipnum)
    {
        float seconds = 0;
        foreach (ChannelEnergy_Data temp in channelEnergy_data_list)
        {
            if (temp.playerLV == playerlv)
            {
                ArrayList templist = Z_Tools.createIntListFromString(temp.getEnergyTime());
                // The element is unboxed as an int before widening to float, so the returned
                // seconds are always a whole number.
                seconds =(int)templist[vipnum];
            }
        }
        return seconds;
    }
    
    public void reciveFormServer(ISFSArray dt) {
        // Reading starts at slot 0, so dt must hold only this table: a row count followed by that
        // many six-slot rows. The list is replaced, not cleared.
        int index = 0;
        int sindex = 0;
        sindex = dt.GetInt(index++);
        channelEnergy_data_list = new ArrayList();
        for (int i = 0; i < sindex; i++)
        {
            ChannelEnergy_Data tempdata = new ChannelEnergy_Data();
            index = tempdata.init(dt, index);
            channelEnergy_data_list.Add(tempdata);
        }
    }
}
