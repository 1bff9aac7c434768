/*
 * Holds one row of eleven values: nine ints and two strings. init reads them from an ISFSArray,
 * starting at a given index, in the order its setters are called. It returns the index just past
 * the last value, so Z_Goal_control can read rows back to back. Nothing in this class writes the
 * rows back out.
 */
using LitJson;
using Sfs2X.Entities.Data;
 public class Z_Goal_data
{
    /// <summary>
    /// The key Z_Goal_control.GetDataByID compares against.
    /// </summary>
    private int ID;
    private int friend;
    private int enemy;
    private string debuff;
    private string initial_camp;
    private int neutral;
    private int lie;
    private int fly;
    private int stand;
    private int dead;
    private int bati;
    public Z_Goal_data()
    {

    }
    public int getID()
    {
        return ID;
    }
    public void setID(int iD)
    {
        this.ID = iD;
    }
    public int getFriend()
    {
        return friend;
    }
    public void setFriend(int friend)
    {
        this.friend = friend;
    }
    public int getEnemy()
    {
        return enemy;
    }
    public void setEnemy(int enemy)
    {
        this.enemy = enemy;
    }
    public string getDebuff()
    {
        return debuff;
    }
    public void setDebuff(string debuff)
    {
        this.debuff = debuff;
    }
    public string getInitial_camp()
    {
        return initial_camp;
    }
    public void setInitial_camp(string initial_camp)
    {
        this.initial_camp = initial_camp;
    }
    public int getNeutral()
    {
        return neutral;
    }
    public void setNeutral(int neutral)
    {
        this.neutral = neutral;
    }
    public int getLie()
    {
        return lie;
    }
    public void setLie(int lie)
    {
        this.lie = lie;
    }
    public int getFly()
    {
        return fly;
    }
    public void setFly(int fly)
    {
        this.fly = fly;
    }
    public int getStand()
    {
        return stand;
    }
    public void setStand(int stand)
    {
        this.stand = stand;
    }
    public int getDead()
    {
        return dead;
    }
    public void setDead(int dead)
    {
        this.dead = dead;
    }
    public int getBati()
    {
        return bati;
    }
    public void setBati(int bati)
    {
        this.bati = bati;
    }

    /// <summary>
    /// Slot layout is three ints, two UTF strings and then six ints; it must match the sender
    /// exactly, because each getter reads one type. Starting at index 1 returns 12.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        

        setID (sfsa.GetInt(index++));
        setFriend(sfsa.GetInt(index++));
        setEnemy(sfsa.GetInt(index++));
        setDebuff(sfsa.GetUtfString(index++));
        setInitial_camp(sfsa.GetUtfString(index++));
        setNeutral(sfsa.GetInt(index++));
        setLie(sfsa.GetInt(index++));
        setFly(sfsa.GetInt(index++));
        setStand(sfsa.GetInt(index++));
        setDead(sfsa.GetInt(index++));
        setBati(sfsa.GetInt(index++));
        return index;
    }
}
