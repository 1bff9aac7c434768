using System;
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// Singleton holding the VIP level rows (Vip), loaded by G_BaseTabelHandler, with lookups by
/// level and by recharge total.
/// </summary>
public class VipControl
{
    public static VipControl instance = null;

    //数据
    private ArrayList vipList = new ArrayList();

    public VipControl()
    {
    }

    public static VipControl getInstance()
    {
        if (instance == null)
        {
            instance = new VipControl();
        }
        return instance;
    }

    /// <summary>
    /// Reads a row count, then that many Vip rows; the list is replaced. Returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        int length = sfsa.GetInt(index++);
        vipList = new ArrayList();
        for (int i = 0; i < length; i++)
        {
            Vip data = new Vip();
            index = data.getData(sfsa, index);
            vipList.Add(data);
        }
        return index;
    }

    public ArrayList getVipList()
    {
        return vipList;
    }

    /// <summary>
    /// The row of this VIP level, or null (there is no row for level 0).
    /// </summary>
    public Vip getVipByVipNum(int vipNum)
    {
        foreach (Vip vip in vipList)
        {
            if (vip.getViplv() == vipNum)
            {
                return vip;
            }
        }
        return null;
    }

    /// <summary>
    /// The highest VIP level in the table.
    /// </summary>
    public int getMaxVipLv()
    {
        int max = 0;
        foreach (Vip vip in vipList)
        {
            if (vip.getViplv() > max)
            {
                max = vip.getViplv();
            }
        }
        return max;
    }

    /// <summary>
    /// The VIP level a recharge total reaches: the highest level whose total is at most rmb, 0
    /// below level 1.
    /// </summary>
    public int getVipNum(int rmb)
    {
        int lv = 0;
        foreach (Vip vip in vipList)
        {
            if (vip.getVipmoney() <= rmb && vip.getViplv() > lv)
            {
                lv = vip.getViplv();
            }
        }
        return lv;
    }

    /// <summary>
    /// The recharge total that reaches this VIP level; 0 when there is no such level.
    /// </summary>
    public int getVIPNeedRMBNum(int vipNum)
    {
        Vip vip = getVipByVipNum(vipNum);
        return vip == null ? 0 : vip.getVipmoney();
    }

    /// <summary>
    /// The recharge total that reaches the level after vipNum; at the top level, that level's own.
    /// </summary>
    public int getNextVIPNeedRMBNum(int vipNum)
    {
        int next = vipNum + 1;
        if (next > getMaxVipLv())
        {
            next = getMaxVipLv();
        }
        return getVIPNeedRMBNum(next);
    }

    /// <summary>
    /// Same as getNextVIPNeedRMBNum: the whole total for the next level, not the rest.
    /// </summary>
    public int getNextVIPTotalNeedRMBNum(int vipNum)
    {
        return getNextVIPNeedRMBNum(vipNum);
    }

    /// <summary>
    /// The first level above vipNum that wears more titles (function17); null when none does.
    /// </summary>
    public Vip getNextVipAddEquipChengHao(int vipNum)
    {
        Vip cur = getVipByVipNum(vipNum);
        int curNum = cur == null ? 0 : cur.getFunction17();
        for (int lv = vipNum + 1; lv <= getMaxVipLv(); lv++)
        {
            Vip vip = getVipByVipNum(lv);
            if (vip != null && vip.getFunction17() > curNum)
            {
                return vip;
            }
        }
        return null;
    }

    /// <summary>
    /// The first level above vipNum with more extra tower fights (function11); the top level when
    /// none has more.
    /// </summary>
    public int GetNextAddDiyuChongZhiNum(int vipNum)
    {
        Vip cur = getVipByVipNum(vipNum);
        int curNum = cur == null ? 0 : cur.getFunction11();
        for (int lv = vipNum + 1; lv <= getMaxVipLv(); lv++)
        {
            Vip vip = getVipByVipNum(lv);
            if (vip != null && vip.getFunction11() > curNum)
            {
                return lv;
            }
        }
        return getMaxVipLv();
    }

    /// <summary>
    /// The lowest VIP level whose sweep also completes tasks (function19); 0 when none does.
    /// </summary>
    public int GetVipBySaoDang()
    {
        int lv = 0;
        foreach (Vip vip in vipList)
        {
            if (vip.getFunction19() > 0 && (lv == 0 || vip.getViplv() < lv))
            {
                lv = vip.getViplv();
            }
        }
        return lv;
    }

    /// <summary>
    /// The VIP level the next locked VIP bag box needs: one box per VIP level, so vipNum + 1; 0
    /// when vipNum is already the top level.
    /// </summary>
    public int VipPackNeedVipNum(int vipNum)
    {
        if (vipNum + 1 > getMaxVipLv())
        {
            return 0;
        }
        return vipNum + 1;
    }
}
