/*
 * Plain record for one achievement entry and its rewards, filled by getData from a flat ISFSArray.
 * getData reads fifteen consecutive values and returns the next position, so a caller reading
 * several records passes each return value as the next start. The getters and setters only store
 * and return values. No range or null check is made on any field, and the record's layout depends
 * entirely on the read order in getData.
 */
using Sfs2X.Entities.Data;

//成就-称号相关
public class Chengjiu
{
    //ID
    private int chengid;

    //类型
    private int chengkind;

    //类型2
    private float chengkind2;

    //转生
    private int chengturn;

    //品质
    private int chengquality;

    //条件描述
    private string chengdescribe;

    //奖励成就点
    private int awardpoint;

    //other奖励
    private string awardother;

    //奖励称号Name
    private string awardname;
    
    //目标
    private string goal;

    //奖励目标1
    private string awardgoal1;

    //奖励目标2
    private string awardgoal2;

    //奖励目标3
    private string awardgoal3;

    //奖励目标4
    private string awardgoal4;

    //奖励目标5
    private string awardgoal5;

    public Chengjiu()
    {}

    public int getChengid()
    {
        return chengid;
    }

    public void setChengid(int chengid)
    {
        this.chengid = chengid;
    }

    public int getChengkind()
    {
        return chengkind;
    }

    public void setChengkind(int chengkind)
    {
        this.chengkind = chengkind;
    }

    public float getChengkind2()
    {
        return chengkind2;
    }

    public void setChengkind2(float chengkind2)
    {
        this.chengkind2 = chengkind2;
    }

    public int getChengturn()
    {
        return chengturn;
    }

    public void setChengturn(int chengturn)
    {
        this.chengturn = chengturn;
    }

    public int getChengquality()
    {
        return chengquality;
    }

    public void setChengquality(int chengquality)
    {
        this.chengquality = chengquality;
    }

    public string getChengdescribe()
    {
        return chengdescribe;
    }

    public void setChengdescribe(string chengdescribe)
    {
        this.chengdescribe = chengdescribe;
    }

    public int getAwardpoint()
    {
        return awardpoint;
    }

    public void setAwardpoint(int awardpoint)
    {
        this.awardpoint = awardpoint;
    }

    public string getAwardother()
    {
        return awardother;
    }

    public void setAwardother(string awardother)
    {
        this.awardother = awardother;
    }

    public string getAwardname()
    {
        return awardname;
    }

    public void setAwardname(string awardname)
    {
        this.awardname = awardname;
    }

    public string getGoal()
    {
        return goal;
    }

    public void setGoal(string goal)
    {
        this.goal = goal;
    }

    public string getAwardgoal1()
    {
        return awardgoal1;
    }

    public void setAwardgoal1(string awardgoal1)
    {
        this.awardgoal1 = awardgoal1;
    }

    public string getAwardgoal2()
    {
        return awardgoal2;
    }

    public void setAwardgoal2(string awardgoal2)
    {
        this.awardgoal2 = awardgoal2;
    }

    public string getAwardgoal3()
    {
        return awardgoal3;
    }

    public void setAwardgoal3(string awardgoal3)
    {
        this.awardgoal3 = awardgoal3;
    }

    public string getAwardgoal4()
    {
        return awardgoal4;
    }

    public void setAwardgoal4(string awardgoal4)
    {
        this.awardgoal4 = awardgoal4;
    }

    public string getAwardgoal5()
    {
        return awardgoal5;
    }

    public void setAwardgoal5(string awardgoal5)
    {
        this.awardgoal5 = awardgoal5;
    }

	/// <summary>
	/// Reads int ID, int kind, float kind2, int turn, int quality, then the description string, the
	/// int reward points, and eight strings: other reward, reward name, goal, and award goals 1 to
	/// 5. Starting at 0 it returns 15.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
        //严格按照数据的索引返回顺序来解析，此处不添加“业务判断”
        setChengid(sfsa.GetInt(index++));
        setChengkind(sfsa.GetInt(index++));
        // This is the only position read with GetFloat, matching chengkind2's float type; the
        // array needs a float at this offset.
        setChengkind2(sfsa.GetFloat(index++));
        setChengturn(sfsa.GetInt(index++));
        setChengquality(sfsa.GetInt(index++));
        setChengdescribe(sfsa.GetUtfString(index++));
        // The points value sits between the description and the reward strings, so the eight reads
        // after it are all strings.
        setAwardpoint(sfsa.GetInt(index++));
        setAwardother(sfsa.GetUtfString(index++));
        setAwardname(sfsa.GetUtfString(index++));
        setGoal(sfsa.GetUtfString(index++));
        setAwardgoal1(sfsa.GetUtfString(index++));
        setAwardgoal2(sfsa.GetUtfString(index++));
        setAwardgoal3(sfsa.GetUtfString(index++));
        setAwardgoal4(sfsa.GetUtfString(index++));
        setAwardgoal5(sfsa.GetUtfString(index++));

        // The returned index is the start plus 15, the position of the next record's first value
        // when records are packed back to back.
        return index;
	}
}
