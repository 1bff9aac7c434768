/*
 * Holds one row of map-level settings: a level number, the experience that level needs, several
 * bonus values, and uppinzhipro, a ';'-separated list of probabilities. GetData reads the nine
 * fields from a SmartFox array and SaveData writes them in the same fixed order. Because the order
 * matches, a block written by SaveData can be read back by GetData from the position where it
 * starts. GetAddStarPro parses the probability list into floats each time it is called, and
 * nothing is cached.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class C_Map_Level_Data  {
    
    //地图等级
    private int Map_level;
    //每级升级所需经验值
    private int Map_exp;
    // 成功捡起任意1个石子(这样的石子)的几率 + 0.8f 
    private float shejipetadd;
    // 增加升品品质的概率
    private string uppinzhipro;
    // 魂魄修炼加几级
    private int addhunpulevel;
    // 魂魄修炼经验增加几点
    private float addhunpuexp;
    // 魂魄修炼增加敏捷/点
    private int addhunpusat;
    // 魂魄修炼增加威力/点
    private float addhunpupower;
    // 升级建筑后增加工坊经验10点
    private float addgongfangexp;

    public C_Map_Level_Data() { }

    public int getMap_level()
    {
        return Map_level;
    }

    public void setMap_level(int map_level)
    {
        Map_level = map_level;
    }

    public int getMap_exp()
    {
        return Map_exp;
    }

    public void setMap_exp(int map_exp)
    {
        Map_exp = map_exp;
    }

    public float getShejipetadd()
    {
        return shejipetadd;
    }

    public void setShejipetadd(float shejipetadd)
    {
        this.shejipetadd = shejipetadd;
    }

    public string getUppinzhipro()
    {
        return uppinzhipro;
    }

    public void setUppinzhipro(string uppinzhipro)
    {
        this.uppinzhipro = uppinzhipro;
    }

    public int getAddhunpulevel()
    {
        return addhunpulevel;
    }

    public void setAddhunpulevel(int addhunpulevel)
    {
        this.addhunpulevel = addhunpulevel;
    }

    public float getAddhunpuexp()
    {
        return addhunpuexp;
    }

    public void setAddhunpuexp(float addhunpuexp)
    {
        this.addhunpuexp = addhunpuexp;
    }

    public int getAddhunpusat()
    {
        return addhunpusat;
    }

    public void setAddhunpusat(int addhunpusat)
    {
        this.addhunpusat = addhunpusat;
    }

    public float getAddhunpupower()
    {
        return addhunpupower;
    }

    public void setAddhunpupower(float addhunpupower)
    {
        this.addhunpupower = addhunpupower;
    }

    public float getAddgongfangexp()
    {
        return addgongfangexp;
    }

    public void setAddgongfangexp(float addgongfangexp)
    {
        this.addgongfangexp = addgongfangexp;
    }

    /// <summary>
    /// Reads nine consecutive elements starting at index, using the getter that matches each
    /// field's type, and returns the index just past the record so the caller can read the next
    /// record from the same array. For example, a start of 1 returns 10. Any change to the order or
    /// types here must also be made in SaveData and in whatever produces the array, because
    /// elements are read by position.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        setMap_level(sfsa.GetInt(index++));
        setMap_exp(sfsa.GetInt(index++));
        setShejipetadd(sfsa.GetFloat(index++));
        setUppinzhipro(sfsa.GetUtfString(index++));
        setAddhunpulevel(sfsa.GetInt(index++));
        setAddhunpuexp(sfsa.GetFloat(index++));
        setAddhunpusat(sfsa.GetInt(index++));
        setAddhunpupower(sfsa.GetFloat(index++));
        setAddgongfangexp(sfsa.GetFloat(index++));
        return index;
    }

    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(getMap_level());
        sfsa.AddInt(getMap_exp());
        sfsa.AddFloat(getShejipetadd());
        sfsa.AddUtfString(getUppinzhipro());
        sfsa.AddInt(getAddhunpulevel());
        sfsa.AddFloat(getAddhunpuexp());
        sfsa.AddInt(getAddhunpusat());
        sfsa.AddFloat(getAddhunpupower());
        sfsa.AddFloat(getAddgongfangexp());
    }

    public float[] GetAddStarPro()
    {
        // Splits on ';' and parses each part, so "0.1;0.25" gives {0.1, 0.25}. A part that is not
        // a number makes float.Parse throw, and a null uppinzhipro throws before any split
        // happens.
        string[] strArray = uppinzhipro.Split(';');
        float[] pro = new float[strArray.Length];
        for (int i = 0; i < strArray.Length; i++)
        {
             pro[i] = float.Parse(strArray[i]);
        }
        return pro;
    }
}
