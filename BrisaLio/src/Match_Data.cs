/*
 * One row of combat values keyed by player level, with three numbers and one string. getData and
 * saveData move the five fields through a SmartFox array in the same order: int, float, int,
 * string, float.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class Match_Data{

    // 主角等级
    private int playerlevel;
    // 每个技能所造成的戳机上限 
    private float matchdamage;
    // 魂兽等级
    private int matchhp;
    // 主角攻击力=( 技能射击 * matchatk ) + 力量 * matchatk + 敏捷 * matchsagatk  + 魂兽攻击力加成
    private string matchatk;
    // 魂兽hp = 魂兽基础hp * 1.1 + 魂兽级别 * matchhp1
    private float matchhp1;


    public Match_Data() { }

    public int getPlayerlevel()
    {
        return playerlevel;
    }

    public void setPlayerlevel(int playerlevel)
    {
        this.playerlevel = playerlevel;
    }

    public float getMatchdamage()
    {
        return matchdamage;
    }

    public void setMatchdamage(float matchdamage)
    {
        this.matchdamage = matchdamage;
    }

    public int getMatchhp()
    {
        return matchhp;
    }

    public void setMatchhp(int matchhp)
    {
        this.matchhp = matchhp;
    }

    public string getMatchatk()
    {
        return matchatk;
    }

    public void setMatchatk(string matchatk)
    {
        this.matchatk = matchatk;
    }

    public float getMatchhp1()
    {
        return matchhp1;
    }

    public void setMatchhp1(float matchhp1)
    {
        this.matchhp1 = matchhp1;
    }

    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(getPlayerlevel());
        sfsa.AddFloat(getMatchdamage());
        sfsa.AddInt(getMatchhp());
        sfsa.AddUtfString(getMatchatk());
        sfsa.AddFloat(getMatchhp1());
    }

    public int getData(ISFSArray sfsa, int index)
    {
        // Consumes five elements and returns index + 5, so Match_Data_Control can read the next
        // row. Each Get call reads by position, so the types here must match the producer exactly.
        setPlayerlevel(sfsa.GetInt(index++));
        setMatchdamage(sfsa.GetFloat(index++));
        setMatchhp(sfsa.GetInt(index++));
        setMatchatk(sfsa.GetUtfString(index++));
        setMatchhp1(sfsa.GetFloat(index++));
        return index;
    }
}
