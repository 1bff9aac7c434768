/*
 * Holds a short player summary read from an ISFSArray; only reading is provided.
 */
using Sfs2X.Entities.Data;


public class PlayerMiniVo
{
    private string u_id;             //玩家是uid
    private string name;            //玩家名
    private int profession;          //玩家选择职业
    private int actorlv;             //角色等级
    private int totalScore;    //玩家战力值
    private int totalChargeDiamond; //玩家总共充值元宝额度
    private int sex; //性别(0女 1男)


    public PlayerMiniVo()
    {
    }

    public int getSex()
    {
        return sex;
    }

    public void setSex(int sex)
    {
        this.sex = sex;
    }

    public int getTotalScore()
    {
        return totalScore;
    }

    public void setTotalScore(int totalScore)
    {
        this.totalScore = totalScore;
    }

    public string getU_id()
    {
        return u_id;
    }

    public void setU_id(string u_id)
    {
        this.u_id = u_id;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public int getProfession()
    {
        return profession;
    }

    public void setProfession(int profession)
    {
        this.profession = profession;
    }

    public int getActorlv()
    {
        return actorlv;
    }

    public void setActorlv(int actorlv)
    {
        this.actorlv = actorlv;
    }
    public int getTotalChargeDiamond()
    {
        return totalChargeDiamond;
    }
    public void setTotalChargeDiamond(int totalChargeDiamond)
    {
        this.totalChargeDiamond = totalChargeDiamond;
    }

    /// <summary>
    /// Reads seven consecutive slots: u_id and name as UTF strings, then profession, level, total
    /// score, total charge and sex as ints. It returns the slot after them. Starting at 1, the
    /// fields come from slots 1 to 7 and 8 is returned, so a list reader can take the next summary
    /// from there.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setU_id(sfa.GetUtfString(index++));
        setName(sfa.GetUtfString(index++));
        setProfession(sfa.GetInt(index++));
        setActorlv(sfa.GetInt(index++));
        setTotalScore(sfa.GetInt(index++));
        setTotalChargeDiamond(sfa.GetInt(index++));
        setSex(sfa.GetInt(index++));

        return index;
    }
}
