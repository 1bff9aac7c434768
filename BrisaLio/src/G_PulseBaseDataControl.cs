/*
 * Holds a list of G_PulseBaseData records and moves them to and from an ISFSArray as a count
 * followed by each record's fields. getData replaces the whole list with newly built records and
 * returns the index just past the last value read.
 */
using UnityEngine;
using System.Collections;

public class G_PulseBaseDataControl
{
    ArrayList pulseBaseDataList = new ArrayList();
    /// <summary>
    /// Set from the stored count by getData, while saveData writes the list's actual Count, so the
    /// two can differ after setPulseBaseDataList.
    /// </summary>
    public int pulseBaseDataLenth = 1;
    public G_PulseBaseDataControl()
    {

    }
    public int getPulseBaseDataLenth()
    {
        return pulseBaseDataLenth;
    }
    public void setPulseBaseDataLenth(int pulseBaseDataLenth)
    {
        this.pulseBaseDataLenth = pulseBaseDataLenth;
    }
    public ArrayList GetPluseBaseDataList() {
        return pulseBaseDataList;
    }
    public void setPulseBaseDataList(ArrayList pulseBaseDataList)
    {
        this.pulseBaseDataList = pulseBaseDataList;
    }

    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        setPulseBaseDataLenth(sfsa.GetInt(index++));
        ArrayList list = new ArrayList();
        for (int i = 0; i < pulseBaseDataLenth; i++)
        {
            G_PulseBaseData pb = new G_PulseBaseData();
            // Each record advances index past its own seven values, so records are read back to
            // back.
            index = pb.getData(sfsa, index);
            list.Add(pb);
        }
        setPulseBaseDataList(list);

        return index;
    }

    public bool saveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(pulseBaseDataList.Count);
        for (int i = 0; i < pulseBaseDataList.Count; i++)
        {
            G_PulseBaseData pb = (G_PulseBaseData)pulseBaseDataList[i];
            pb.saveData(sfsa);
        }
        return true;
    }
}
