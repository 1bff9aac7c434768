/*
 * Holds one per-level row of seven ints that init reads from an ISFSArray.
 * hunchengzhang_Data_Control keeps these rows and looks them up by lv to answer count, exp and
 * cost queries.
 */
using LitJson;
using Sfs2X.Entities.Data;
public class hunchengzhang_Data
{
    
    /// <summary>
    /// The key every hunchengzhang_Data_Control lookup matches on.
    /// </summary>
    private int lv ;    
    private int Lv1num ;	
    private int giveexp ;
    private int lvupexp;
    private int bianyi;
    private int cost1;
    private int cost2;

    /// <summary>
    /// Reads lv, Lv1num, giveexp, lvupexp, bianyi, cost1 and cost2 in that order; starting at index
    /// 1 returns 8.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        setLv(sfsa.GetInt(index++));
        setLv1num(sfsa.GetInt(index++));
        setGiveexp(sfsa.GetInt(index++));
        setLvupexp(sfsa.GetInt(index++));
        setBianyi(sfsa.GetInt(index++));
        setCost1(sfsa.GetInt(index++));
        setCost2(sfsa.GetInt(index++));

        return index;
    }
    public hunchengzhang_Data()
    {

    }
    public int getLv()
    {
        return lv;
    }
    public void setLv(int lv)
    {
        this.lv = lv;
    }
    public int getLv1num()
    {
        return Lv1num;
    }
    public void setLv1num(int lv1num)
    {
        Lv1num = lv1num;
    }
    public int getGiveexp()
    {
        return giveexp;
    }
    public void setGiveexp(int giveexp)
    {
        this.giveexp = giveexp;
    }
    public int getLvupexp()
    {
        return lvupexp;
    }
    public void setLvupexp(int lvupexp)
    {
        this.lvupexp = lvupexp;
    }
    public int getBianyi()
    {
        return bianyi;
    }
    public void setBianyi(int bianyi)
    {
        this.bianyi = bianyi;
    }
    public int getCost1()
    {
        return cost1;
    }
    public void setCost1(int cost1)
    {
        this.cost1 = cost1;
    }
    public int getCost2()
    {
        return cost2;
    }
    public void setCost2(int cost2)
    {
        this.cost2 = cost2;
    }
}
