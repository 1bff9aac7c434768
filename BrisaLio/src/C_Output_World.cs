/*
 * Holds one record of 15 slots that is read from and written to a SmartFox array. worldid and
 * actorBondsnub are ints at slots 0 and 2; the other thirteen are UTF strings. GetData reads from
 * a caller-given index and returns the index after the record, and SavaData appends the same
 * values in the same order. Because ints and strings are mixed, both the slot position and the
 * read or write type of each field must match between the two methods.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class C_Output_World
{

    private int worldid;
    private string actorBonds;//缘分ID
    /// <summary>
    /// This count is an int read with GetInt at slot 2, unlike every other ...nub field here, which
    /// is a string.
    /// </summary>
    private int actorBondsnub;//缘分数量

    /// <summary>
    /// red, rednub, redbook and redbooknub take slots 3 to 6. Each is a string, including the
    /// counts.
    /// </summary>
    private string red;
    private string rednub;
    private string redbook;//红色书
    private string redbooknub;//红色书数量

    /// <summary>
    /// dark, darknub, darkbook and darkbooknub take slots 7 to 10.
    /// </summary>
    private string dark;
    private string darknub;
    private string darkbook;
    private string darkbooknub;

    /// <summary>
    /// skillbook and skillbooknub take slots 11 and 12, and expball and expballnub take slots 13
    /// and 14. Their accessors come first in the class, but their slots come last.
    /// </summary>
    private string skillbook;
    private string skillbooknub;
    private string expball;
    private string expballnub;

    public string getSkillbook()
    {
        return skillbook;
    }

    public void setSkillbook(string skillbook)
    {
        this.skillbook = skillbook;
    }

    public string getSkillbooknub()
    {
        return skillbooknub;
    }

    public void setSkillbooknub(string skillbooknub)
    {
        this.skillbooknub = skillbooknub;
    }

    public string getExpball()
    {
        return expball;
    }

    public void setExpball(string expball)
    {
        this.expball = expball;
    }

    public string getExpballnub()
    {
        return expballnub;
    }

    public void setExpballnub(string expballnub)
    {
        this.expballnub = expballnub;
    }

    public int getWorldid()
    {
        return worldid;
    }

    public void setWorldid(int worldid)
    {
        this.worldid = worldid;
    }

    public string getActorBonds()
    {
        return actorBonds;
    }

    public void setActorBonds(string actorBonds)
    {
        this.actorBonds = actorBonds;
    }

    public int getActorBondsnub()
    {
        return actorBondsnub;
    }

    public void setActorBondsnub(int actorBondsnub)
    {
        this.actorBondsnub = actorBondsnub;
    }

    public string getRed()
    {
        return red;
    }

    public void setRed(string red)
    {
        this.red = red;
    }

    public string getRednub()
    {
        return rednub;
    }

    public void setRednub(string rednub)
    {
        this.rednub = rednub;
    }

    public string getRedbook()
    {
        return redbook;
    }

    public void setRedbook(string redbook)
    {
        this.redbook = redbook;
    }

    public string getRedbooknub()
    {
        return redbooknub;
    }

    public void setRedbooknub(string redbooknub)
    {
        this.redbooknub = redbooknub;
    }

    public string getDark()
    {
        return dark;
    }

    public void setDark(string dark)
    {
        this.dark = dark;
    }

    public string getDarknub()
    {
        return darknub;
    }

    public void setDarknub(string darknub)
    {
        this.darknub = darknub;
    }

    public string getDarkbook()
    {
        return darkbook;
    }

    public void setDarkbook(string darkbook)
    {
        this.darkbook = darkbook;
    }

    public string getDarkbooknub()
    {
        return darkbooknub;
    }

    public void setDarkbooknub(string darkbooknub)
    {
        this.darkbooknub = darkbooknub;
    }

    /// <summary>
    /// Always returns index + 15. From index 0 it reads slots 0 to 14 and returns 15, and a second
    /// record would start at 15.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        setWorldid(sfsa.GetInt(index++));
        setActorBonds(sfsa.GetUtfString(index++));
        setActorBondsnub(sfsa.GetInt(index++));
        setRed(sfsa.GetUtfString(index++));
        setRednub(sfsa.GetUtfString(index++));
        setRedbook(sfsa.GetUtfString(index++));
        setRedbooknub(sfsa.GetUtfString(index++));
        setDark(sfsa.GetUtfString(index++));
        setDarknub(sfsa.GetUtfString(index++));
        setDarkbook(sfsa.GetUtfString(index++));
        setDarkbooknub(sfsa.GetUtfString(index++));
        setSkillbook(sfsa.GetUtfString(index++));
        setSkillbooknub(sfsa.GetUtfString(index++));
        setExpball(sfsa.GetUtfString(index++));
        setExpballnub(sfsa.GetUtfString(index++));
        return index;
    }
    /// <summary>
    /// Appends to the end of sfsa, using AddInt for exactly the two fields that GetData reads with
    /// GetInt.
    /// </summary>
    public void SavaData(ISFSArray sfsa)
    {
        sfsa.AddInt(worldid);
        sfsa.AddUtfString(actorBonds);
        sfsa.AddInt(actorBondsnub);
        sfsa.AddUtfString(red);
        sfsa.AddUtfString(rednub);
        sfsa.AddUtfString(redbook);
        sfsa.AddUtfString(redbooknub);
        sfsa.AddUtfString(dark);
        sfsa.AddUtfString(darknub);
        sfsa.AddUtfString(darkbook);
        sfsa.AddUtfString(darkbooknub);
        sfsa.AddUtfString(skillbook);
        sfsa.AddUtfString(skillbooknub);
        sfsa.AddUtfString(expball);
        sfsa.AddUtfString(expballnub);
    }
}
