/*
 * Holds one monster entry from the server table: an ID, text, base stats with growth values,
 * several ';'-separated parameter strings, and kind, type and size values. GetData reads all
 * twenty-five fields from a SmartFox array and SaveData writes them in the same order, with
 * enemy_kind last even though it is declared first. The helper methods parse the parameter strings
 * when called. They provide linear level formulas for the two hug values, and training costs and
 * parameters selected by the strings "putong" and "gaoji". String fields start as string.Empty
 * rather than null.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System;

public class C_Map_Monster_Data{

    /// <summary>
    /// 龙宫中驯养规则
    /// </summary>
    public static int TUNSHIADDHUNGRY = 20;

    // 魂兽类型
    private int enemy_kind;
    #region 字段
    // 魂兽ID  主键
    private int Map_mon_ID;
    // 魂兽介绍
    private string Map_mon_description = string.Empty;
    // 普通训养说明
    private string train1 = string.Empty;
    // 普通训养消费
    private string traincost = string.Empty;
    // 高级训养增加
    private string train2 = string.Empty;
    // 高级训养消费
    private string traincost2 = string.Empty;
    // 力量基础值
    private int Map_mon_str;
    // 力量成长
    private int Map_mon_stradd;
    // 智力基础值
    private int Map_mon_int;
    // 智力成长
    private int Map_mon_intadd;
    // 耐性基础值
    private int Map_mon_mind;
    // 耐性成长
    private int Map_mon_mindadd;
    // 敏捷基础值
    private int Map_mon_vit;
    // 敏捷成长
    private int Map_mon_vitadd;
    // 魂力上限
    private string hugmax = string.Empty;
    // 魂兽满值所需魂魄值
    private string hugcost = string.Empty;
    // 满值的增加经验兑换系数
    private float hugexp;
    // 战斗的增加经验兑换系数
    private float fightexp;
    // 采集熟练度
    private int mineskill;
    // 可获得魂魄值
    private int Map_mon_prize;
    // 属性说明
    private string petattribute = string.Empty;
    // 魂兽出现位置类型 1海里石头2石矿脉3潜伏点4出现点5龙宫出现点
    private int pet_type;
    //  魂兽大小
    private float pet_size;
    // 魂兽经验值
    private int pet_exp;
    #endregion

    // 构造方法
    public C_Map_Monster_Data() { }


    #region set/get
    public int getEnemy_kind()
    {
        return enemy_kind;
    }

    public void setEnemy_kind(int enemy_kind)
    {
        this.enemy_kind = enemy_kind;
    }
    public int getMap_mon_ID()
    {
        return Map_mon_ID;
    }

    public void setMap_mon_ID(int map_mon_ID)
    {
        Map_mon_ID = map_mon_ID;
    }



    public string getMap_mon_description()
    {
        return Map_mon_description;
    }

    public void setMap_mon_description(string map_mon_description)
    {
        Map_mon_description = map_mon_description;
    }

    public string getTrain1()
    {
        return train1;
    }

    public void setTrain1(string train1)
    {
        this.train1 = train1;
    }

    public string getTraincost()
    {
        return traincost;
    }

    public void setTraincost(string traincost)
    {
        this.traincost = traincost;
    }

    public string getTrain2()
    {
        return train2;
    }

    public void setTrain2(string train2)
    {
        this.train2 = train2;
    }

    public string getTraincost2()
    {
        return traincost2;
    }

    public void setTraincost2(string traincost2)
    {
        this.traincost2 = traincost2;
    }

    public int getMap_mon_str()
    {
        return Map_mon_str;
    }

    public void setMap_mon_str(int map_mon_str)
    {
        Map_mon_str = map_mon_str;
    }

    public int getMap_mon_stradd()
    {
        return Map_mon_stradd;
    }

    public void setMap_mon_stradd(int map_mon_stradd)
    {
        Map_mon_stradd = map_mon_stradd;
    }

    public int getMap_mon_int()
    {
        return Map_mon_int;
    }

    public void setMap_mon_int(int map_mon_int)
    {
        Map_mon_int = map_mon_int;
    }

    public int getMap_mon_intadd()
    {
        return Map_mon_intadd;
    }

    public void setMap_mon_intadd(int map_mon_intadd)
    {
        Map_mon_intadd = map_mon_intadd;
    }

    public int getMap_mon_mind()
    {
        return Map_mon_mind;
    }

    public void setMap_mon_mind(int map_mon_mind)
    {
        Map_mon_mind = map_mon_mind;
    }

    public int getMap_mon_mindadd()
    {
        return Map_mon_mindadd;
    }

    public void setMap_mon_mindadd(int map_mon_mindadd)
    {
        Map_mon_mindadd = map_mon_mindadd;
    }

    public int getMap_mon_vit()
    {
        return Map_mon_vit;
    }

    public void setMap_mon_vit(int map_mon_vit)
    {
        Map_mon_vit = map_mon_vit;
    }

    public int getMap_mon_vitadd()
    {
        return Map_mon_vitadd;
    }

    public void setMap_mon_vitadd(int map_mon_vitadd)
    {
        Map_mon_vitadd = map_mon_vitadd;
    }

    public string getHugmax()
    {
        return hugmax;
    }

    public void setHugmax(string hugmax)
    {
        this.hugmax = hugmax;
    }

    public string getHugcost()
    {
        return hugcost;
    }

    public void setHugcost(string hugcost)
    {
        this.hugcost = hugcost;
    }

    public float getHugexp()
    {
        return hugexp;
    }

    public void setHugexp(float hugexp)
    {
        this.hugexp = hugexp;
    }

    public float getFightexp()
    {
        return fightexp;
    }

    public void setFightexp(float fightexp)
    {
        this.fightexp = fightexp;
    }

    public int getMineskill()
    {
        return mineskill;
    }

    public void setMineskill(int mineskill)
    {
        this.mineskill = mineskill;
    }

    public int getMap_mon_prize()
    {
        return Map_mon_prize;
    }

    public void setMap_mon_prize(int map_mon_prize)
    {
        Map_mon_prize = map_mon_prize;
    }

    public string getPetattribute()
    {
        return petattribute;
    }

    public void setPetattribute(string petattribute)
    {
        this.petattribute = petattribute;
    }

    public int getPet_type()
    {
        return pet_type;
    }

    public void setPet_type(int pet_type)
    {
        this.pet_type = pet_type;
    }

    public float getPet_size()
    {
        return pet_size;
    }

    public void setPet_size(float pet_size)
    {
        this.pet_size = pet_size;
    }

    public int getPet_exp()
    {
        return pet_exp;
    }

    public void setPet_exp(int pet_exp)
    {
        this.pet_exp = pet_exp;
    }
    #endregion


    public int GetData(ISFSArray sfsa, int index)
    {
        // Reads 25 elements from index and returns index + 25. Elements are read by position, not
        // by name, so this order (ID first, enemy_kind last) must stay identical to SaveData and
        // to the producer of the array.
        Map_mon_ID = sfsa.GetInt(index++);
        Map_mon_description = sfsa.GetUtfString(index++);
        train1 = sfsa.GetUtfString(index++);
        traincost = sfsa.GetUtfString(index++);
        train2 = sfsa.GetUtfString(index++);
        traincost2 = sfsa.GetUtfString(index++);
        Map_mon_str = sfsa.GetInt(index++);
        Map_mon_stradd = sfsa.GetInt(index++);
        Map_mon_int = sfsa.GetInt(index++);
        Map_mon_intadd = sfsa.GetInt(index++);
        Map_mon_mind = sfsa.GetInt(index++);
        Map_mon_mindadd = sfsa.GetInt(index++);
        Map_mon_vit = sfsa.GetInt(index++);
        Map_mon_vitadd = sfsa.GetInt(index++);
        hugmax = sfsa.GetUtfString(index++);
        hugcost = sfsa.GetUtfString(index++);
        hugexp = sfsa.GetFloat(index++);
        fightexp = sfsa.GetFloat(index++);
        mineskill = sfsa.GetInt(index++);
        Map_mon_prize = sfsa.GetInt(index++);
        petattribute = sfsa.GetUtfString(index++);
        pet_type = sfsa.GetInt(index++);
        pet_size = sfsa.GetFloat(index++);
        pet_exp = sfsa.GetInt(index++);
        enemy_kind = sfsa.GetInt(index++);
        return index;
    }

    // 存值
    public void SaveData(ISFSArray sfsa)
    {
        // Appends in exactly GetData's order, so the written block can be read back with GetData
        // from the position where it starts.
        sfsa.AddInt(Map_mon_ID);
        sfsa.AddUtfString(Map_mon_description);
        sfsa.AddUtfString(train1);
        sfsa.AddUtfString(traincost);
        sfsa.AddUtfString(train2);
        sfsa.AddUtfString(traincost2);
        sfsa.AddInt(Map_mon_str);
        sfsa.AddInt(Map_mon_stradd);
        sfsa.AddInt(Map_mon_int);
        sfsa.AddInt(Map_mon_intadd);
        sfsa.AddInt(Map_mon_mind);
        sfsa.AddInt(Map_mon_mindadd);
        sfsa.AddInt(Map_mon_vit);
        sfsa.AddInt(Map_mon_vitadd);
        sfsa.AddUtfString(hugmax);
        sfsa.AddUtfString(hugcost);
        sfsa.AddFloat(hugexp);
        sfsa.AddFloat(fightexp);
        sfsa.AddInt(mineskill);
        sfsa.AddInt(Map_mon_prize);
        sfsa.AddUtfString(petattribute);
        sfsa.AddInt(pet_type);
        sfsa.AddFloat(pet_size);
        sfsa.AddInt(pet_exp);
        sfsa.AddInt(enemy_kind);
    }

    // 根据当前等级，找对魂力的上线
    public int GetMaxHugByLevel(int level)
    {
        // hugmax holds a base value and a per-level step. Level 1 gives the base and each further
        // level adds one step, so "100;20" at level 4 gives 100 + 3 * 20 = 160. Only the first two
        // parts are used. Fewer than two parts makes the index access throw, and a level of 0 or
        // below subtracts steps.
        string[] strArray = hugmax.Split(';');
        int maxHugValue = int.Parse(strArray[0]);
        int modulus = int.Parse(strArray[1]);

        return maxHugValue + (level - 1) * modulus;
    }

    // 获得满值战斗力
    public int GetMaxZhanDouValue()
    {
        // Takes the fourth ';' part of train1 (index 3) as an int. train1 therefore needs at least
        // four parts, and that part must be an integer, not a decimal such as "2.5".
        string[] hugcosts = train1.Split(';');
        return int.Parse(hugcosts[3]);
    }

    // 根据等级获得满值的消耗值
    public int GetCostHugByLevel(int level)
    {
        string[] hugcosts = hugcost.Split(';');
        // Applies the same linear rule as GetMaxHugByLevel to hugcost, so "50;10" at level 3 gives
        // 50 + 2 * 10 = 70.
        return int.Parse(hugcosts[0]) + (level - 1) * int.Parse(hugcosts[1]);
    }

    // 获得训养消耗金钱
    public int GetTrainCostMoneyByType(string strType)
    {
        string[] strArray = null;
        // Only the exact strings "putong" and "gaoji" select a cost string. In both cases the
        // money amount is the second ';' part, and any other type returns 0. A null strType throws
        // at Equals.
        if (strType.Equals("putong"))
        {
            strArray = traincost.Split(';');
            return int.Parse(strArray[1]);
        }
        else if (strType.Equals("gaoji"))
        {
            strArray = traincost2.Split(';');
            return int.Parse(strArray[1]);
        }
        return 0;
    }

    // 训养参数
    public float[] GetTrainParam(string strType)
    {
        string[] strArray = null;
        // The type chooses between train1 and train2, and every part is parsed as a float, so the
        // result has one entry per ';' part. For example, "putong" with train1 "1;2;0.5;300" gives
        // {1, 2, 0.5, 300}.
        if (strType.Equals("putong"))
        {
            strArray = train1.Split(';');
        }
        else if (strType.Equals("gaoji"))
        {
            strArray = train2.Split(';');
        }

        if (strArray.Length > 0)
        {
            float[] train = new float[strArray.Length];
            for (int i = 0; i < strArray.Length; i++)
            {
                train[i] = float.Parse(strArray[i]);
            }

            return train;
        }
        return null;
    }
}
