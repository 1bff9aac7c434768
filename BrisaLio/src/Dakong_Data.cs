/*
 * Row of a table with an ID, a float chance, a required level and up to five required item
 * strings, read from a flat ISFSArray. getData reads eight values in field order and returns the
 * next position, so Dakong_Data_Control can read rows in sequence. Values are stored exactly as
 * read, without checks.
 */
using Sfs2X.Entities.Data;

public class Dakong_Data
{
    //ID
    private int id;
    //概率
    private float jilv;
    //所需等级
    private int needlv;
    //需要的材料
    private string needitem1;
    private string needitem2;
    private string needitem3;
    private string needitem4;
    private string needitem5;

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public float getJilv()
    {
        return jilv;
    }

    public void setJilv(float jilv)
    {
        this.jilv = jilv;
    }

    public int getNeedlv()
    {
        return needlv;
    }

    public void setNeedlv(int needlv)
    {
        this.needlv = needlv;
    }

    public string getNeeditem1()
    {
        return needitem1;
    }

    public void setNeeditem1(string needitem1)
    {
        this.needitem1 = needitem1;
    }

    public string getNeeditem2()
    {
        return needitem2;
    }

    public void setNeeditem2(string needitem2)
    {
        this.needitem2 = needitem2;
    }

    public string getNeeditem3()
    {
        return needitem3;
    }

    public void setNeeditem3(string needitem3)
    {
        this.needitem3 = needitem3;
    }
    public string getNeeditem4()
    {
        return needitem4;
    }

    public void setNeeditem4(string needitem4)
    {
        this.needitem4 = needitem4;
    }
    public string getNeeditem5()
    {
        return needitem5;
    }

    public void setNeeditem5(string needitem5)
    {
        this.needitem5 = needitem5;
    }
    /// <summary>
    /// Layout: int id, float jilv, int needlv, then needitem1 to needitem5 as strings. With a start
    /// index of 1 it returns 9.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setId(sfsa.GetInt(index++));
        // This is the only float in the row; the array needs a float at this offset for GetFloat.
        setJilv(sfsa.GetFloat(index++));
        setNeedlv(sfsa.GetInt(index++));
        setNeeditem1(sfsa.GetUtfString(index++));
        setNeeditem2(sfsa.GetUtfString(index++));
        setNeeditem3(sfsa.GetUtfString(index++));
        setNeeditem4(sfsa.GetUtfString(index++));
        setNeeditem5(sfsa.GetUtfString(index++));
        return index;
    }
}
