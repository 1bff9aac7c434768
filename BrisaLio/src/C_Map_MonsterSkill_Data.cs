/*
 * Describes one monster skill as read from a SmartFox array: an ID, a quality, a type, a required
 * level, text, and four ';'-separated list fields. GetData fills every field through the setters
 * in a fixed positional order. The four helper methods split the list fields into strings, floats
 * or ints when they are called. Nothing is cached, so each call parses the string again.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class C_Map_MonsterSkill_Data {

    // 魂兽技能ID  主键
    private int Map_mon_SID;
    // 名称关联资源 种类
    private string Map_mon_Sname;
    // 技能品质 等级上限  1白色 2蓝色 3紫色 4橙色
    private int Map_mon_Squality;
    // 技能基础值
    private string Map_mon_Sadd;
    // 技能释放系数，释放时间和冷却时间都乘上这个系数
    private float Map_mon_Sreload;
    // 技能升级增加基础值
    private string Map_mon_Slvadd;
    // 技能类型  1技能  2奥义
    private int Map_mon_Stype;
    // 技能内属性增加力量经验点数/敏捷经验点数/耐久经验点数
    private string Map_mon_Sstatus;
    // 技能升级所需魂魄等级
    private int Map_mon_Slevel;
    // 技能说明
    private string Map_mon_Sexplan;

    // 构造方法
    public C_Map_MonsterSkill_Data() { }

    // 取数据
    public int GetData(ISFSArray sfsa, int index)
    {
        // Ten elements are consumed in this order, a mix of ints and strings with one float. The
        // returned index points at the next skill, so a start of 1 returns 11.
        setMap_mon_SID(sfsa.GetInt(index++));
        setMap_mon_Sname(sfsa.GetUtfString(index++));
        setMap_mon_Squality(sfsa.GetInt(index++));
        setMap_mon_Sadd(sfsa.GetUtfString(index++));
        setMap_mon_Sreload(sfsa.GetFloat(index++));
        setMap_mon_Slvadd(sfsa.GetUtfString(index++));
        setMap_mon_Stype(sfsa.GetInt(index++));
        setMap_mon_Sstatus(sfsa.GetUtfString(index++));
        setMap_mon_Slevel(sfsa.GetInt(index++));
        setMap_mon_Sexplan(sfsa.GetUtfString(index++));
        return index;
    }

    #region set/get
    public int getMap_mon_SID()
    {
        return Map_mon_SID;
    }

    public void setMap_mon_SID(int map_mon_SID)
    {
        Map_mon_SID = map_mon_SID;
    }

    public string getMap_mon_Sname()
    {
        return Map_mon_Sname;
    }

    public void setMap_mon_Sname(string map_mon_Sname)
    {
        Map_mon_Sname = map_mon_Sname;
    }

    public int getMap_mon_Squality()
    {
        return Map_mon_Squality;
    }

    public void setMap_mon_Squality(int map_mon_Squality)
    {
        Map_mon_Squality = map_mon_Squality;
    }

    public string getMap_mon_Sadd()
    {
        return Map_mon_Sadd;
    }

    public void setMap_mon_Sadd(string map_mon_Sadd)
    {
        Map_mon_Sadd = map_mon_Sadd;
    }

    public float getMap_mon_Sreload()
    {
        return Map_mon_Sreload;
    }

    public void setMap_mon_Sreload(float map_mon_Sreload)
    {
        Map_mon_Sreload = map_mon_Sreload;
    }

    public string getMap_mon_Slvadd()
    {
        return Map_mon_Slvadd;
    }

    public void setMap_mon_Slvadd(string map_mon_Slvadd)
    {
        Map_mon_Slvadd = map_mon_Slvadd;
    }

    public int getMap_mon_Stype()
    {
        return Map_mon_Stype;
    }

    public void setMap_mon_Stype(int map_mon_Stype)
    {
        Map_mon_Stype = map_mon_Stype;
    }

    public string getMap_mon_Sstatus()
    {
        return Map_mon_Sstatus;
    }

    public void setMap_mon_Sstatus(string map_mon_Sstatus)
    {
        Map_mon_Sstatus = map_mon_Sstatus;
    }

    public int getMap_mon_Slevel()
    {
        return Map_mon_Slevel;
    }

    public void setMap_mon_Slevel(int map_mon_Slevel)
    {
        Map_mon_Slevel = map_mon_Slevel;
    }

    public string getMap_mon_Sexplan()
    {
        return Map_mon_Sexplan;
    }

    public void setMap_mon_Sexplan(string map_mon_Sexplan)
    {
        Map_mon_Sexplan = map_mon_Sexplan;
    }
    #endregion

    // 获得技能资源相关信息
    public string[] GetResourceInfo()
    {
        // Returns the raw ';' parts of the name field without parsing them. A field with no ';'
        // gives a one-element array.
        string[] strArray = Map_mon_Sname.Split(';');
        return strArray;
    }

    // 获得技能基础属性
    public float[] GetSkillBasicAdd()
    {
        // Each ';' part becomes one float in the same position, so "5;2.5" yields {5, 2.5}. A
        // non-numeric part makes float.Parse throw, and no array is returned.
        string[] strArray = Map_mon_Sadd.Split(';');
        float[] baseValue = new float[strArray.Length];
        for (int i = 0; i < baseValue.Length; i++)
        {
            baseValue[i] = float.Parse(strArray[i]);
        }
        return baseValue;
    }

    // 获得技能升级属性
    public float[] GetSkillLevelUpAdd()
    {
        // Uses the same parsing as GetSkillBasicAdd, applied to the per-level increments. The two
        // arrays line up index by index only if the table writes both lists with the same number
        // of parts, and nothing here checks that.
        string[] strArray = Map_mon_Slvadd.Split(';');
        float[] levelUpValue = new float[strArray.Length];
        for (int i = 0; i < levelUpValue.Length; i++)
        {
            levelUpValue[i] = float.Parse(strArray[i]);
        }
        return levelUpValue;
    }

    // 获得技能属性加点信息
    public int[] GetAttributeAddInfo()
    {
        // Parses with int.Parse, so "3;0;2" gives {3, 0, 2}, while a part such as "1.5" throws
        // even though the float helpers would accept it.
        string[] strArray = Map_mon_Sstatus.Split(';');
        int[] attributeAddInfo = new int[strArray.Length];
        for (int i = 0; i < attributeAddInfo.Length; i++)
        {
            attributeAddInfo[i] = int.Parse(strArray[i]);
        }
        return attributeAddInfo;
    }
}
