/*
 * Keeps the shared state of a five-card flip draw in a singleton that is created on first use.
 * setluckdata fills a slot from an item and maps negative ids of some item types to small codes.
 * setdata puts a received card at a clicked position, first moving the old card there into another
 * unopened slot with the same id and count. GetOpenMoney turns the number of opened cards into the
 * price type and amount for the next flip, and C_LuckManager and C_LuckPan read that price.
 */
using System.Runtime;
using System.Xml.Serialization;

public class C_LuckDataManager
{
    /// <summary>
    /// Five slots indexed by card position. They are null until setluckdata fills them, and setdata
    /// expects every slot to be filled.
    /// </summary>
    public C_LuckData[] m_fanpanlist = new C_LuckData[5];
    /// <summary>
    /// Number of cards already opened. GetOpenMoney and C_LuckManager choose the next price and the
    /// log text from it.
    /// </summary>
    public int m_opencount;
    public bool m_isopen;

    /// <summary>
    /// -1 means no price, 1 means gold, and 2 means diamonds, as C_LuckManager.setselect and
    /// C_LuckPan.refreshmoney read it.
    /// </summary>
    public int m_type = -1;
    public int m_value = -1;
    public static C_LuckDataManager instance;
    /// <summary>
    /// Flips allowed per round. Once m_opencount equals it, setselect refuses further picks.
    /// </summary>
    public int m_openMaxNum = 5;
    public C_LuckDataManager()
    {
        
    }

    /// <summary>
    /// Creates the shared instance on the first call and returns that same instance afterwards.
    /// </summary>
    public static C_LuckDataManager getInstance()
    {
        if (instance == null)
        {
            instance = new C_LuckDataManager();
        }
        return instance;
    }

    public void setluckdata(int index, itemObject itemone)
    {
        C_LuckData pandata = new C_LuckData();
        pandata.m_isopen = false;
        pandata.m_itemobj = itemone;
        pandata.m_basid = itemone.basicID;
        // Only negative basic ids are remapped. Type 8 becomes 2 unless the id is -2, which is
        // kept, type 7 becomes 1, and type 10 becomes 3. For example, basicID -5 with type 10 is
        // stored as 3, while other types keep their negative id.
        if (itemone.basicID < 0)
        {
            if (itemone.type == 8)
            {
                if (itemone.basicID != -2)
                {
                    pandata.m_basid = 2;
                }
            }
            else if (itemone.type == 7)
            {
                pandata.m_basid = 1;
            }
            else if (itemone.type == 10)
            {
                pandata.m_basid = 3;
            }
        }
        // Overwrites any card already at index, so index must be 0 to 4.
        m_fanpanlist[index] = pandata;
    }

    
    /// <summary>
    /// Count 0 means the next flip is free. Count 1 costs gold scaled by level, and counts 2 to 4
    /// cost currencyArr[0] to [2]. Counts of 5 or more give no price. For example, at actor level
    /// 23 the gold price is the base times 3, because 23/10 + 1 = 3 in integer division.
    /// </summary>
    public void GetOpenMoney()
    {
        switch (m_opencount)
        {
            case 0:
                m_type = -1;
                m_value = -1;
                break;
            case 1:
                m_type = 1;
                m_value = ClientConst.getInstants().getGuankaJiesuanGold() * (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()/10 + 1);
                break;
            case 2:
                m_type = 2;
                m_value = G_SettleAccountsManager.currencyArr[0];
                break;
            case 3:
                m_type = 2;
                m_value = G_SettleAccountsManager.currencyArr[1];
                break;
            case 4:
                m_type = 2;
                m_value = G_SettleAccountsManager.currencyArr[2];
                break;
            default:
                m_type = -1;
                m_value = -1;
                break;
        }
    }

    public void setdata(int position, C_LuckData getdata)
    {
        // If the slot at position is unopened and already holds a card with the same id and count,
        // the new card just replaces it.
        if (!m_fanpanlist[position].m_isopen  && getdata.m_basid == m_fanpanlist[position].m_basid && getdata.m_itemobj.num == m_fanpanlist[position].m_itemobj.num)
        {
            m_fanpanlist[position] = getdata;
            return;
        }
        else
        {
            // Otherwise the first unopened slot matching the new card receives the old card from
            // position. If no slot matches, the old card is dropped.
            for (int i = 0; i < m_fanpanlist.Length; i++)
            {
                if (!m_fanpanlist[i].m_isopen && getdata.m_basid == m_fanpanlist[i].m_basid && getdata.m_itemobj.num == m_fanpanlist[i].m_itemobj.num)
                {
                    // This must run before position is overwritten below, or the displaced card
                    // would be lost.
                    this.m_fanpanlist[i] = m_fanpanlist[position];
                    break;
                }
            }
            m_fanpanlist[position] = getdata;
        }
    }
}
