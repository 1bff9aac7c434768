/*
 * Holds the level event rows pushed by the server and answers lookups on them by event ID or by
 * monster ID. reciveFromServer fills the shared list, and every query scans that list in order, so
 * the first matching row wins. A monster belongs to an event when its ID appears as a whole digit
 * run in that event's function parameter, which ContainsId checks. GetIncidentMonster goes one
 * step further and asks G_DistrictBaseInfoControl for the area holding the matched event, so that
 * control must already hold its own data.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton holding event rows. It is only reset through initData.
/// </summary>
public class G_LevelIncidentControl   {
	private ArrayList levelIncidentList =new ArrayList ();
	public G_LevelIncidentControl()
	{
		
	}
	private static G_LevelIncidentControl instance =null;
	public static G_LevelIncidentControl getInstance()
	{
		if(instance==null)
		{
			instance = new G_LevelIncidentControl();
		}
		return instance;
	}

	/// <summary>
	/// Replaces the list instead of clearing it, so a list returned earlier keeps its old rows.
	/// </summary>
	public void initData()
	{
		levelIncidentList = new ArrayList();
	}
	
	/// <summary>
	/// Unlike the other controls, this does not clear the list first. Repeated pushes append, and
	/// duplicate IDs are then found first-come.
	/// </summary>
	public void reciveFromServer(Sfs2X.Entities.Data.ISFSArray dt)
	{
		int _index =0;
		// The leading slot is the row count, and each init call returns the index just past its
		// own record, so the rows are read back to back.
		int _listSize=dt.GetInt(_index++);
		for(int i=0;i<_listSize;i++)
		{
			G_LevelIncident tempPackHelp = new G_LevelIncident();
			_index = tempPackHelp.init(dt, _index);
			
			levelIncidentList.Add(tempPackHelp);
		}
	}
	
	public ArrayList getLevelIncidentList()
	{
		return levelIncidentList;
	}
	
	public G_LevelIncident getLevelIncidentForID(int levelIncidentID)
	{
		G_LevelIncident levelIncident = null;
		int _tipListSize=levelIncidentList.Count;
		for(int j=0;j<_tipListSize;j++)
		{
			levelIncident = levelIncidentList[j] as G_LevelIncident ;
			if(levelIncidentID==levelIncident.getIncidentID())
			{
				break;
			}
			else
			{
				// Resetting to null on a miss matters: without it, a search that finds nothing
				// would return the last row checked instead of null.
				levelIncident = null;
			}
		}
		return levelIncident;
		
	}

    /// <summary>
    /// Whole-number match on the function parameter, so monster 7 does not match 17 or 70. A null
    /// parameter throws.
    /// </summary>
    public List<int> GetIncidentIdsByMosterid(int monsterid)
    {
        List<int> ret = new List<int>();
        int levelListSize = levelIncidentList.Count;
        for (int i = 0; i < levelListSize; i++)
        {
            G_LevelIncident incidentitem = levelIncidentList[i] as G_LevelIncident;
            //monster被包含在参数内
            if(ContainsId(incidentitem.getFuncitonParameter(), monsterid))
            {
                ret.Add(incidentitem.getIncidentID());
            }
        }
        return ret;
    }
    /// <summary>
    /// 检查某个incident是否触发了对应的monster数组
    /// </summary>
    /// <param name="monsterid">monsterid</param>
    /// <param name="incidentids">incident数组</param>
    /// <returns></returns>
    public bool  CheckIncidentMonster(int monsterid,ArrayList incidentids)
    {
        for(int j = 0;j<incidentids.Count;j++)
        {
            for (int i = 0; i < levelIncidentList.Count; i++)
            {
                G_LevelIncident tritem = levelIncidentList[i] as G_LevelIncident;
                // Each requested ID is parsed from its string form, so the list may hold ints or
                // numeric strings, but a non-numeric entry throws a FormatException.
                if (tritem.getIncidentID() == int.Parse(incidentids[j].ToString()))
                {
                    //monster被包含在参数内
                    if (ContainsId(tritem.getFuncitonParameter(), monsterid))
                    {
                        // The outer loop follows the order of incidentids, so the search stops at
                        // the first requested event that lists the monster.
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 返回指定monsterid，在指定的inidents时的secid
    /// incidentid,secid,monsterid三种映射关系
    /// </summary>
    /// <param name="monsterid"></param>
    /// <param name="incidentids"></param>
    /// <returns></returns>
    public int GetIncidentMonster(int monsterid, ArrayList incidentids)
    {
        for (int j = 0; j < incidentids.Count; j++)
        {
            for (int i = 0; i < levelIncidentList.Count; i++)
            {
                G_LevelIncident tritem = levelIncidentList[i] as G_LevelIncident;
                if (tritem.getIncidentID() == int.Parse(incidentids[j].ToString()))
                {
                    //monster被包含在参数内
                    if (ContainsId(tritem.getFuncitonParameter(), monsterid))
                    {
                        // The area search can also return -1, so a caller cannot tell a matched
                        // event with no area apart from no match at all.
                        return G_DistrictBaseInfoControl.getInstance().GetSecidByIncidetn(tritem.getIncidentID());
                    }
                }
            }
        }
     return -1;
    }

    /// <summary>
    /// 获取指定monster触发的所有的incidnet
    /// </summary>
    /// <param name="monsterid"></param>
    /// <returns></returns>
    public ArrayList GetIncidentsByMonster(int monsterid)
    {
        // Returns the same IDs as GetIncidentIdsByMosterid, but as an ArrayList of boxed ints.
        ArrayList retids = new ArrayList();
        for (int i = 0; i < levelIncidentList.Count; i++)
        {
            G_LevelIncident tritem = levelIncidentList[i] as G_LevelIncident;
            //monster被包含在参数内
            if (ContainsId(tritem.getFuncitonParameter(), monsterid))
            {
                retids.Add(tritem.getIncidentID());
            }
        }
        return retids;
    }

    private static bool ContainsId(string parameter, int id)
    {
        string target = id.ToString();
        int start = -1;
        // The loop runs one step past the end so that a digit run reaching the end of the string
        // is still compared. For "12,7" with id 7, the run "12" is tested at k=2 and fails, and
        // "7" is tested at k=4 and matches.
        for (int k = 0; k <= parameter.Length; k++)
        {
            bool digit = k < parameter.Length && parameter[k] >= '0' && parameter[k] <= '9';
            if (digit && start < 0)
            {
                start = k;
            }
            else if (!digit && start >= 0)
            {
                // The comparison is on text, so a run such as "07" does not match id 7.
                if (parameter.Substring(start, k - start) == target)
                {
                    return true;
                }
                start = -1;
            }
        }
        return false;
    }
}
