/*
 * Holds one time entry of four values: two date IDs and a start time as strings, and a duration as
 * an int. saveData appends the four values to an ISFSArray in the same order getData reads them,
 * so a saved entry can be read back from its first slot. Changing the order in one method without
 * the other breaks that round trip.
 */
using Sfs2X.Entities.Data;

public class Jiange_Time_Data
{
    //开启日期ID
    private string kaiqiriqi_ID;
    //结束日期ID
    private string jieshuriqi_ID;
    //开启时间
    private string kaiqitime_s;
    //持续时间
    private int chixutime_i;

    public Jiange_Time_Data() { }

    //获取开启日期ID
    public string getKaiqiriqi_ID()
    {
        return kaiqiriqi_ID;
    }

    //设置开启日期ID
    public void setKaiqiriqi_ID(string kaiqiriqi_ID)
    {
        this.kaiqiriqi_ID = kaiqiriqi_ID;
    }

    //获取结束日期ID
    public string getJieshuriqi_ID()
    {
        return jieshuriqi_ID;
    }

    //设置结束日期ID
    public void setJieshuriqi_ID(string jieshuriqi_ID)
    {
        this.jieshuriqi_ID = jieshuriqi_ID;
    }

    //获取开启时间
    public string getKaiqitime_s()
    {
        return kaiqitime_s;
    }

    //设置开启时间
    public void setKaiqitime_s(string kaiqitime_s)
    {
        this.kaiqitime_s = kaiqitime_s;
    }

    //获取持续时间
    public int getChixutime_i()
    {
        return chixutime_i;
    }

    //设置持续时间
    public void setChixutime_i(int chixutime_i)
    {
        this.chixutime_i = chixutime_i;
    }

    //保存数据
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(getKaiqiriqi_ID());
        sfsa.AddUtfString(getJieshuriqi_ID());
        sfsa.AddUtfString(getKaiqitime_s());
        sfsa.AddInt(getChixutime_i());
    }

    //数据填充
    public int getData(ISFSArray sfsa, int index)
    {
        // Consumes four slots, three strings and then an int, and returns the input index plus 4.
        setKaiqiriqi_ID(sfsa.GetUtfString(index++));
        setJieshuriqi_ID(sfsa.GetUtfString(index++));
        setKaiqitime_s(sfsa.GetUtfString(index++));
        setChixutime_i(sfsa.GetInt(index++));
        return index;
    }
}
