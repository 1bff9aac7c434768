/*
 * Holds one owned title, with its id, an equip flag, the time it was obtained and a state, stored
 * as a nested four-int SFSArray. getLastTime turns the obtain time into remaining hours.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Z_ChengHaoInfo {

    private int chenghao_id;

    private int is_equip;

    private int get_time;

    private int state;

    public Z_ChengHaoInfo()
    {

    }

    /// <summary>
    /// Clears everything except chenghao_id.
    /// </summary>
    public void Reset()
    {
        is_equip = 0;
        get_time = 0;
        state = 0;
    }

    public int getLastTime(ChenghaoData data)
    {
        // Server time is divided by 1000, and get_time must use the same unit; e.g. obtained 7200
        // units ago with data.getTime() 24 gives 24 - 2 = 22. Integer division rounds elapsed
        // hours down, and the result can be negative.
        int currentTime = (int)(TimeManager.mainZoneInstance.getServerTime() / 1000);
        int passTime = (currentTime - getGet_time()) / 3600;
        int time = data.getTime() - passTime;
        return time;
    }

    public int getChenghao_id()
    {
        return chenghao_id;
    }

    public void setChenghao_id(int chenghao_id)
    {
        this.chenghao_id = chenghao_id;
    }

    public int getIs_equip()
    {
        return is_equip;
    }

    public void setIs_equip(int is_equip)
    {
        this.is_equip = is_equip;
    }

    public int getGet_time()
    {
        return get_time;
    }

    public void setGet_time(int get_time)
    {
        this.get_time = get_time;
    }

    public int getState()
    {
        return state;
    }

    public void setState(int state)
    {
        this.state = state;
    }

    public void saveData(ISFSArray sfsa)
    {
        ISFSArray sfs = new SFSArray();
        sfs.AddInt(chenghao_id);
        sfs.AddInt(is_equip);
        sfs.AddInt(get_time);
        sfs.AddInt(state);
        sfsa.AddSFSArray(sfs);
    }

    public int getData(ISFSArray sfa,int index)
    {
        // The nested array takes one slot of the outer array, so the returned index is index plus
        // one.
        ISFSArray sfs = sfa.GetSFSArray(index++);
        int j = 0;
        this.setChenghao_id(sfs.GetInt(j++));
        this.setIs_equip(sfs.GetInt(j++));
        this.setGet_time(sfs.GetInt(j++));
        this.setState(sfs.GetInt(j++));
        return index;
    }
}
