/*
 * Holds one configuration row keyed by an int mode, with six strings and two floats. getData reads
 * it from an SFS array and saveData writes it back in the same nine-slot order, so the two methods
 * must be changed together.
 */
using Sfs2X.Entities.Data;


public class Luandou_data {
    private int mode;
    private string jineng;
    private string beiji;
    private string shijian;
    private string lianji;
    private string xueliang;
    private float shouyi;
    private float shuxing;
    private string mingming;

    public Luandou_data()
    {


    }


    public string getMingming()
    {
        return mingming;
    }

    public void setMingming(string mingming)
    {
        this.mingming = mingming;
    }

    public int getMode()
    {
        return mode;
    }

    public void setMode(int mode)
    {
        this.mode = mode;
    }

    public string getJineng()
    {
        return jineng;
    }

    public void setJineng(string jineng)
    {
        this.jineng = jineng;
    }

    public string getBeiji()
    {
        return beiji;
    }

    public void setBeiji(string beiji)
    {
        this.beiji = beiji;
    }

    public string getShijian()
    {
        return shijian;
    }

    public void setShijian(string shijian)
    {
        this.shijian = shijian;
    }

    public string getLianji()
    {
        return lianji;
    }

    public void setLianji(string lianji)
    {
        this.lianji = lianji;
    }

    public string getXueliang()
    {
        return xueliang;
    }

    public void setXueliang(string xueliang)
    {
        this.xueliang = xueliang;
    }

    public float getShouyi()
    {
        return shouyi;
    }

    public void setShouyi(float shouyi)
    {
        this.shouyi = shouyi;
    }

    public float getShuxing()
    {
        return shuxing;
    }

    public void setShuxing(float shuxing)
    {
        this.shuxing = shuxing;
    }
    /// <summary>
    /// Appends rather than writing at an index, so the values land after whatever the array already
    /// holds. The order (int, five strings, two floats, string) mirrors getData.
    /// </summary>
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(mode);
        sfsa.AddUtfString(jineng);
        sfsa.AddUtfString(beiji);
        sfsa.AddUtfString(shijian);
        sfsa.AddUtfString(lianji);
        sfsa.AddUtfString(xueliang);
        sfsa.AddFloat(shouyi);
        sfsa.AddFloat(shuxing);
        sfsa.AddUtfString(mingming);
    }

    /// <summary>
    /// Reads nine slots and returns index plus nine. The getter for each slot must match its type,
    /// with GetFloat for the two float fields at offsets 6 and 7.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setMode(sfsa.GetInt(index++));
        setJineng(sfsa.GetUtfString(index++));
        setBeiji(sfsa.GetUtfString(index++));
        setShijian(sfsa.GetUtfString(index++));
        setLianji(sfsa.GetUtfString(index++));
        setXueliang(sfsa.GetUtfString(index++));
        setShouyi(sfsa.GetFloat(index++));
        setShuxing(sfsa.GetFloat(index++));
        setMingming(sfsa.GetUtfString(index++));
        return index;
    }
}
