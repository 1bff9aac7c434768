/*
 * Keeps the local player's arena state: point, rank, win and loss counts, opponent history, online
 * players with a parallel status list, and pending invites, plus several public and static fields
 * that are set elsewhere. saveData and getData mirror each other: four ints, then one nested array
 * holding a count followed by one C_ArenaInfo per entry. The arena level is derived from the point
 * through Arena_Data_Control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;

public class C_Player_ArenaInfo
{

    private int m_ArenaPoint = 0;
    /// <summary>
    /// -1 until SetRanking or getData provides a rank.
    /// </summary>
    private int m_ranking = -1;
    private int winCount = 0;
    private int loseCount = 0;
    private List<C_ArenaInfo> m_historyperson;
    /// <summary>
    /// m_onlineperson and m_onlinepersonstatus are filled and cleared together, so index i in one
    /// matches index i in the other.
    /// </summary>
    private List<C_Player_showInfo> m_onlineperson = new List<C_Player_showInfo>();
    private List<int> m_onlinepersonstatus = new List<int>();
    private List<C_Player_showInfo> m_invatepersons = new List<C_Player_showInfo>();

    //是否已经准备
    public bool m_iszhunbei = false;
    public static bool m_xuning;
    public static int m_xunstatus;

    //自动勋练专属
    public string m_selectmodel = "nomodel";


    //---匹配最后时刻的人的data
    public static int m_usernum = 0;
    public int m_model1num = 0;
    public int m_model2num = 0;
    public int m_model3num = 0;
    public int m_model4num = 0;

    public int m_meiri_zhiye = 0;
    public int m_meiri_allnum = 0;
    public int m_meiri_nownum = 0;
    public int m_meiri_type = -1;
    public int m_meiri_jianglinum = 1;
    //默认奖励物品id
    public int m_meiri_goodsid = 210025;
    public bool m_meiri_canling = false;

    public int m_dialyfinishtime = 0;

    public static int m_selectarena = 0;

    public C_Player_ArenaInfo()
    {
        m_historyperson = new List<C_ArenaInfo>();

        loseCount = 0;
        winCount = 0;
    }

    public int GetArenaPoint()
    {
        return m_ArenaPoint;
    }

    public void SetArenaPoint(int i)
    {
        this.m_ArenaPoint = i;
    }

    public int GetRankIng()
    {
        return m_ranking;
    }

    public List<C_ArenaInfo> GetHistoryPersons()
    {
        return m_historyperson;
    }

    public void AddHistoryPersons(C_ArenaInfo addinfo)
    {
        this.m_historyperson.Add(addinfo);
    }

    public void ClearOnlinePerson()
    {
        this.m_onlineperson.Clear();
        this.m_onlinepersonstatus.Clear();
    }

    public void AddOnlinePerson(C_Player_showInfo addinfo, int status)
    {
        this.m_onlineperson.Add(addinfo);
        this.m_onlinepersonstatus.Add(status);
    }

    public static void SetXuning(bool xun)
    {
        m_xuning = xun;
    }

    public static bool GetXuning()
    {
        return m_xuning;
    }

    public List<C_Player_showInfo> GetOnlinePersons()
    {
        return m_onlineperson;
    }

    public List<int> GetOnlinePersonstatus()
    {
        return m_onlinepersonstatus;
    }

    public void AddInvatePerson(C_Player_showInfo addinvate)
    {
        this.m_invatepersons.Add(addinvate);
    }

    public List<C_Player_showInfo> GetInvatePersons()
    {
        return m_invatepersons;
    }

    public void RemoveInvatePerson(String uid)
    {
        // Removes only the first invite whose uid matches; an unknown uid leaves the list
        // unchanged.
        for (int i = 0; i < m_invatepersons.Count; i++)
        {
            if (m_invatepersons[i].getM_uid().Equals(uid))
            {
                m_invatepersons.RemoveAt(i);
                break;
            }
        }
    }

    public void ClearInvatePerson(String uid)
    {
        m_invatepersons.Clear();
    }



    public void SetRanking(int rank)
    {
        this.m_ranking = rank;
    }

    public int GetWinCount()
    {
        return this.winCount;
    }



    public int GetLoseCount()
    {
        return this.loseCount;
    }

    public float GetWinRate()
    {
        int total = this.winCount + this.loseCount;

        // With no games played the rate is 0 rather than a division by zero.
        if (total == 0)
        {
            return 0;
        }

        // Percentage from 0 to 100; for example, 3 wins and 1 loss give 3 / 4 * 100 = 75.
        float rate = (((float)this.winCount) * 1f / ((float)(this.winCount + this.loseCount))) * 100f;

        return rate;
    }

    /// <summary>
    /// Only point, rank, counts and history are written; the online, invite and static fields are
    /// not.
    /// </summary>
    public void saveData(SFSArray sfsa)
    {
        sfsa.AddInt(this.m_ArenaPoint);
        sfsa.AddInt(this.m_ranking);
        sfsa.AddInt(this.winCount);
        sfsa.AddInt(this.loseCount);
        ISFSArray historyArray = new SFSArray();
        historyArray.AddInt(m_historyperson.Count);
        for (int i = 0; i < m_historyperson.Count; i++)
        {
            C_ArenaInfo info = m_historyperson[i];
            info.saveData(historyArray);
        }
        sfsa.AddSFSArray(historyArray);
    }

    public int getData(ISFSArray sfsa, int index)
    {
        // History is replaced, not merged, so calling this twice does not duplicate entries.
        m_historyperson.Clear();
        this.m_ArenaPoint = sfsa.GetInt(index++);
        this.m_ranking = sfsa.GetInt(index++);
        this.winCount = sfsa.GetInt(index++);
        this.loseCount = sfsa.GetInt(index++);
        // The whole history takes one outer slot, so the returned index is the input plus five
        // whatever the history length.
        ISFSArray historyArray = sfsa.GetSFSArray(index++);
        int tempindex = 0;
        // tempindex walks the nested array on its own; each C_ArenaInfo consumes four elements, so
        // entry k starts at 1 + 4k.
        int temp = historyArray.GetInt(tempindex++);
        for (int i = 0; i < temp; i++)
        {
            C_ArenaInfo info = new C_ArenaInfo();
            tempindex = info.getData(historyArray, tempindex);
            m_historyperson.Add(info);
        }
        return index;

    }


    public int getAreanLv()
    {

        // Only the current point is passed, so the level follows any SetArenaPoint or getData
        // immediately.
        return Arena_Data_Control.getInstance().getLv(GetArenaPoint());
    }
}
