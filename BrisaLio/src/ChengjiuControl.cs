/*
 * Keeps the achievement-title entries read from an SFS array and looks them up by ID or by kind,
 * returning a kind's five award goal strings or one goal parsed into integers. A single lazily
 * created instance is shared through getInstance, and the lookups see only what the last getData
 * call loaded.
 */
using System.Collections;
using Sfs2X.Entities.Data;

//成就-称号数据控制类，单例
public class ChengjiuControl
{
    //实例对象
    public static ChengjiuControl instance;

    //成就称号列表
    private ArrayList chengjiuList = new ArrayList();

    public ChengjiuControl()
    { }

    public static ChengjiuControl getInstance()
    {
        if (instance == null)
        {
            instance = new ChengjiuControl();
        }

        return instance;
    }

    //根据ID向称号数据列表中，获取相应的称号
    public Chengjiu GetDataByID(int id)
    {
        foreach (Chengjiu item in chengjiuList)
        {
            // Returns the first entry whose chengid equals id, or null when none does.
            if (item.getChengid() == id)
            {
                return item;
            }
        }

        return null;
    }

    //根据称号类别，获取相应的奖励目标
    public string[] GetAwardGoalsByKind(int chengkind)
    {
        string[] awards = new string[5];
        foreach (Chengjiu item in chengjiuList)
        {
            // Only the first entry of this kind is used; the returned array always has five slots,
            // one per award goal.
            if (item.getChengkind() == chengkind)
            {
                awards[0] = item.getAwardgoal1();
                awards[1] = item.getAwardgoal2();
                awards[2] = item.getAwardgoal3();
                awards[3] = item.getAwardgoal4();
                awards[4] = item.getAwardgoal5();
                return awards;
            }
        }

        return null;
    }

    //根据称号类别、称号索引，获取相应的“领取奖励点数”
    public int[] GetAwardGoalPointByKindAndIndex(int chengkind, int index)
    {
        int[] awardPointArray = null;
        string awardPoints = string.Empty;

        foreach (Chengjiu item in chengjiuList)
        {
            if (item.getChengkind() == chengkind)
            {
                // Index picks one of the five goals at the first entry of this kind; for an index
                // outside 0 to 4 no branch breaks, so the loop runs over every entry and
                // awardPoints stays empty.
                if (index == 0)
                {
                    awardPoints = item.getAwardgoal1();
                    break;
                }
                else if (index == 1)
                {
                    awardPoints = item.getAwardgoal2();
                    break;
                }
                else if (index == 2)
                {
                    awardPoints = item.getAwardgoal3();
                    break;
                }
                else if (index == 3)
                {
                    awardPoints = item.getAwardgoal4();
                    break;
                }
                else if (index == 4)
                {
                    awardPoints = item.getAwardgoal5();
                    break;
                }
            }
        }

        // When no kind matches or the index is out of range, the empty string is what gets split.
        awardPointArray = Z_Tools.SplitStringToIntArray(awardPoints);
        return awardPointArray;
    }


    /// <summary>
    /// Clears the list, then reads a count and that many entries. Returns the index after the last
    /// entry.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
	{
		//1.先清空数据
		chengjiuList.Clear();
		
		//2.再添加数据
		//2.1获取列表数量
		int count = sfsa.GetInt(index++);
		//2.2根据列表数量，逐一进行添加
		for(int i = 0;i<count ;i++)
		{
			Chengjiu chd = new Chengjiu();
			// Each entry advances the shared index past its own fields, which chains the entries
			// and lets the caller read the next table from the returned position.
			index = chd.getData(sfsa,index);
			chengjiuList.Add(chd);
		}
		
		return index;
	}
}
