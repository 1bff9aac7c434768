/*
 * Holds one score band: a mode string giving its range, win, loss and money values, a rank
 * (duanwei) and a string kept as raw text. getData reads the six values and then calls initV,
 * which caches the range bounds so inRage can test a score against them.
 */
using Sfs2X.Entities.Data;
using LitJson;

public class LuandouFen_Data {
    private string mode;
    private int win;
    private int lost;
    private int money;
    private int duanwei;
    private string gailu;

    /// <summary>
    /// Bounds cached from mode by initV. They stay zero until initV runs, and they go stale if
    /// setMode is called without calling initV again.
    /// </summary>
    int beginV;
    int endV;
    public string getMode()
    {
        return mode;
    }

    public void setMode(string mode)
    {
        this.mode = mode;
    }

    public int getWin()
    {
        return win;
    }

    public void setWin(int win)
    {
        this.win = win;
    }

    public int getLost()
    {
        return lost;
    }

    public void setLost(int lost)
    {
        this.lost = lost;
    }

    public int getMoney()
    {
        return money;
    }

    public void setMoney(int money)
    {
        this.money = money;
    }

    public int getDuanwei()
    {
        return duanwei;
    }

    public void setDuanwei(int duanwei)
    {
        this.duanwei = duanwei;
    }

    public string getGailu()
    {
        return gailu;
    }

    public void setGailu(string gailu)
    {
        this.gailu = gailu;
    }
    public int getData(ISFSArray sfsa,int index)
    {
        setMode(sfsa.GetUtfString(index++));
        setWin(sfsa.GetInt(index++));
        setLost(sfsa.GetInt(index++));
        setMoney(sfsa.GetInt(index++));
        setDuanwei(sfsa.GetInt(index++));
        setGailu(sfsa.GetUtfString(index++));

        initV();
        return index;
    }

    public void initV()
    {
        // Takes the first two integers parsed from mode as the inclusive bounds. mode must yield
        // at least two integers, otherwise indexing the array throws.
        int[] intArr = Z_Tools.SplitStringToIntArray(mode);
        beginV = intArr[0];
        endV = intArr[1];
    }


    /// <summary>
    /// Both ends are inclusive: with bounds 100 and 199, scores 100 and 199 are in range and 200 is
    /// not.
    /// </summary>
    public bool inRage(int v)
    {
        return v >= beginV && v <= endV;
    }
}
