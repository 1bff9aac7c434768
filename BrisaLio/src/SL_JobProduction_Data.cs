/*
 * Holds one production record, moved to and from an ISFSArray as nine consecutive slots in a fixed
 * order. The order is int ID, int Jobpro_id, level string, production string, int price, skill
 * string, shejiexp string, int needlv and status string. GetData and SaveData must keep that same
 * order, so adding a field means changing both methods together with the layout the server sends.
 * The control class reads many of these records back to back from one array by chaining the
 * returned index.
 */
using System;
using Sfs2X.Entities.Data;

/// <summary>
/// 制造物品数据
/// </summary>
public class SL_JobProduction_Data
{
    /// <summary>
    /// ID
    /// </summary>
    private int ID;//（INT）	
    /// <summary>
    /// 制造ID
    /// </summary>
    private int Jobpro_id;//（INT）	
    /// <summary>
    /// 制造需求
    /// </summary>
    private String Jobpro_level;//（utf） 
    /// <summary>
    /// 制造物品
    /// </summary>
    private String Jobpro_production;//（utf）	
    /// <summary>
    /// 制造价格
    /// </summary>
    private int Jobpro_price;//（INT）	
    /// <summary>
    /// 制造技能
    /// </summary>
    private String Jobpro_skill;
    /// <summary>
    ///  技能经验
    /// </summary>
    private String shejiexp;
    /// <summary>
    ///  需要玩家等级
    /// </summary>
    private int needlv;

    /// <summary>
    /// 物品状态
    /// </summary>
    private String Jobpro_status;
    public SL_JobProduction_Data(){ }

    public String getJobpro_status()
    {
        return Jobpro_status;
    }

    public void setJobpro_status(String jobpro_status)
    {
        Jobpro_status = jobpro_status;
    }

    public int getID()
    {
        return ID;
    }

    public void setID(int iD)
    {
        ID = iD;
    }

    public int getJobpro_id()
    {
        return Jobpro_id;
    }

    public void setJobpro_id(int jobpro_id)
    {
        Jobpro_id = jobpro_id;
    }

    /// <summary>
    /// The control class parses this string into a flat list of ints and reads it as alternating
    /// item ID and required-count pairs.
    /// </summary>
    public String getJobpro_level()
    {
        return Jobpro_level;
    }

    public void setJobpro_level(String jobpro_level)
    {
        Jobpro_level = jobpro_level;
    }

    public String getJobpro_production()
    {
        return Jobpro_production;
    }

    public void setJobpro_production(String jobpro_production)
    {
        Jobpro_production = jobpro_production;
    }

    public int getJobpro_price()
    {
        return Jobpro_price;
    }

    public void setJobpro_price(int jobpro_price)
    {
        Jobpro_price = jobpro_price;
    }

    /// <summary>
    /// The control class treats this string as a set id followed by ';', and treats a string
    /// starting with "0" as belonging to no set.
    /// </summary>
    public String getJobpro_skill()
    {
        return Jobpro_skill;
    }

    public void setJobpro_skill(String jobpro_skill)
    {
        Jobpro_skill = jobpro_skill;
    }
    public String getShejiexp()
    {
        return shejiexp;
    }

    public void setShejiexp(String shejiexp)
    {
        this.shejiexp = shejiexp;
    }
    public int getNeedlv()
    {
        return needlv;
    }

    public void setNeedlv(int needlv)
    {
        this.needlv = needlv;
    }

    /// <summary>
    /// Returns index advanced by nine. For example, reading from index 1 returns 10, the start of
    /// the next record.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        ID = sfsa.GetInt(index++);
        Jobpro_id = sfsa.GetInt(index++);
        Jobpro_level = sfsa.GetUtfString(index++);
        Jobpro_production = sfsa.GetUtfString(index++);
        Jobpro_price = sfsa.GetInt(index++);
        Jobpro_skill = sfsa.GetUtfString(index++);
        shejiexp = sfsa.GetUtfString(index++);
        needlv = sfsa.GetInt(index++);
        Jobpro_status = sfsa.GetUtfString(index++);
        return index;
    }
    /// <summary>
    /// Appends the fields in GetData's order so the same array can be read back by GetData.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(ID);
        sfsa.AddInt(Jobpro_id);
        sfsa.AddUtfString(Jobpro_level);
        sfsa.AddUtfString(Jobpro_production);
        sfsa.AddInt(Jobpro_price);
        sfsa.AddUtfString(Jobpro_skill);
        sfsa.AddUtfString(shejiexp);
        sfsa.AddInt(needlv);
        sfsa.AddUtfString(Jobpro_status);
    }
}
