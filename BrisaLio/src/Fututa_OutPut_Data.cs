/*
 * Holds one row of tower data made of an id, a step string, start and finish district ids and four
 * more strings, filled from an ISFSArray by getData. Fututa_OutPut_Data_Control keeps these rows
 * and finds them by id, by finish district, or by which start-district range a district falls in.
 * G_FuTuTaBaseData.levelStatus links to a row by its id.
 */
using Sfs2X.Entities.Data;

public class Fututa_OutPut_Data
{
    private int id;
    private string stepNum;
    /// <summary>
    /// The start district decides which row getdataByCurrentDistricID returns, and it is what
    /// getLayerNeedShowName compares against.
    /// </summary>
    private int startDistricID;
    /// <summary>
    /// Matched exactly by Fututa_OutPut_Data_Control.getdataByFinishID.
    /// </summary>
    private int finishDisctrictID;
    private string tongid;
    private string unlockBouns;
    private string expAward;
    private string unlockedType;

    /// <summary>
    /// Ints stay 0 and strings stay null until getData fills them.
    /// </summary>
    public Fututa_OutPut_Data()
    {

    }

    public string getUnlockedType()
    {
        return unlockedType;
    }
    public void setUnlockedType(string unlockedType)
    {
        this.unlockedType = unlockedType;
    }
    public string getExpAward()
    {
        return expAward;
    }
    public void setExpAward(string expAward)
    {
        this.expAward = expAward;
    }
    public int getId()
    {
        return id;
    }
    public void setId(int id)
    {
        this.id = id;
    }
    public string getStepNum()
    {
        return stepNum;
    }
    public void setStepNum(string stepNum)
    {
        this.stepNum = stepNum;
    }
    public int getStartDistricID()
    {
        return startDistricID;
    }
    public void setStartDistricID(int startDistricID)
    {
        this.startDistricID = startDistricID;
    }
    public int getFinishDisctrictID()
    {
        return finishDisctrictID;
    }
    public void setFinishDisctrictID(int finishDisctrictID)
    {
        this.finishDisctrictID = finishDisctrictID;
    }
    public string getTongid()
    {
        return tongid;
    }
    public void setTongid(string tongid)
    {
        this.tongid = tongid;
    }
    public string getUnlockBouns()
    {
        return unlockBouns;
    }
    public void setUnlockBouns(string unlockBouns)
    {
        this.unlockBouns = unlockBouns;
    }

    /// <summary>
    /// Reads eight slots in the order id, step, start, finish, tongid, unlock bonus, exp award and
    /// unlocked type, and returns index + 8.
    /// </summary>
    public int getData(ISFSArray sfsa,int index)
    {

        setId(sfsa.GetInt(index++));
        setStepNum(sfsa.GetUtfString(index++));
        setStartDistricID(sfsa.GetInt(index++));
        setFinishDisctrictID(sfsa.GetInt(index++));
        setTongid(sfsa.GetUtfString(index++));
        setUnlockBouns(sfsa.GetUtfString(index++));
        setExpAward(sfsa.GetUtfString(index++));
        setUnlockedType(sfsa.GetUtfString(index++));
        return index;
        
    }

}
