/*
 * Holds one record made of an id, a type and five strings, decoded from or appended to an
 * ISFSArray. getData and SaveData share the slot order id, type, jiangli, canshu, xingqi, shijian,
 * zhanshi, so any change must be made in both. Fengsheng_Data_Control selects records by the id
 * and type fields.
 */
using Sfs2X.Entities.Data;

public class Fengsheng_Data
{
    private int id;
    private int type;
    private string jiangli;
    private string canshu;
    private string xingqi;
    private string shijian;
    private string zhanshi;
    public string getJiangli()
    {
        return jiangli;
    }
    public void setJiangli(string jiangli)
    {
        this.jiangli = jiangli;
    }
    public string getCanshu()
    {
        return canshu;
    }
    public void setCanshu(string canshu)
    {
        this.canshu = canshu;
    }
    public string getXingqi()
    {
        return xingqi;
    }
    public void setXingqi(string xingqi)
    {
        this.xingqi = xingqi;
    }
    public string getShijian()
    {
        return shijian;
    }
    public void setShijian(string shijian)
    {
        this.shijian = shijian;
    }
    public string getZhanshi()
    {
        return zhanshi;
    }
    public void setZhanshi(string zhanshi)
    {
        this.zhanshi = zhanshi;
    }

    public int getId()
    {
        return id;
    }
    public void setId(int id)
    {
        this.id = id;
    }
    public int getType()
    {
        return type;
    }
    public void setType(int type)
    {
        this.type = type;
    }

    /// <summary>
    /// Reads seven slots, two ints and then five strings, and returns the next index. A record
    /// starting at 3 ends up returning 10.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {


        setId(sfsa.GetInt(index++));
        setType(sfsa.GetInt(index++));
        setJiangli(sfsa.GetUtfString(index++));
        setCanshu(sfsa.GetUtfString(index++));
        setXingqi(sfsa.GetUtfString(index++));
        setShijian(sfsa.GetUtfString(index++));
        setZhanshi(sfsa.GetUtfString(index++));
        return index;

    }
    /// <summary>
    /// Appends the same seven values in the order getData expects. A record written at array
    /// position p can therefore be read back with getData(sfsa, p), which returns p + 7.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(getId());
        sfsa.AddInt(getType());
        sfsa.AddUtfString(getJiangli());
        sfsa.AddUtfString(getCanshu());
        sfsa.AddUtfString(getXingqi());
        sfsa.AddUtfString(getShijian());
        sfsa.AddUtfString(getZhanshi());

    }

}
