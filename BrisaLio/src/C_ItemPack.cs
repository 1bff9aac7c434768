/*
 * Shows a bag entry as an icon plus a count label. C_ItemIco draws the picture, and a click opens
 * the equipment or item tip. Each show overload sets m_basid and the label; the first two also set
 * the prop id and type that OnClick reads.
 */
using UnityEngine;
using System;

public class C_ItemPack : MonoBehaviour
{
    /// <summary>
    /// item图标
    /// </summary>
    public C_ItemIco m_itemico;
    /// <summary>
    /// 数字
    /// </summary>
    public UILabel m_num;

    private string m_pid;
    private int m_basid;
    private int m_type;

    void Start() {
        
    }
    public void show(itemObject item)
    {
        m_pid = item.propID;
        m_basid = item.basicID;
        m_type = item.type;
        m_itemico.setitem(m_basid);
        m_num.text = item.num.ToString();
    }

    /// <summary>
    /// 装备，宝石和符文
    /// </summary>
    /// <param name="pid"></param>
    /// <param name="num"></param>
    public void show(string pid, int num)
    {
        // When no owned item matches the prop id, the string is taken as a base id;
        // Convert.ToInt32 throws on a non-numeric string.
        itemObject item = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(pid);
        if (item == null)
        {
            int basic_id = System.Convert.ToInt32(pid);
            show(basic_id, num);
        }
        else
        {
            m_pid = pid;
            m_basid = item.basicID;
            m_type = item.type;
            m_itemico.setitem(m_basid);
            m_num.text = num.ToString();
        }
    }

    /// <summary>
    /// 碎片或者其他的物品
    /// </summary>
    /// <param name="basid"></param>
    /// <param name="num"></param>
    public void show(int basid, int num)
    {
        // m_pid and m_type are not touched here, so OnClick uses the values from an earlier show
        // call or their defaults.
        m_basid = basid;
        m_itemico.setitem(m_basid);
        m_num.text = num.ToString();
    }

    /// <summary>
    /// Exp and currency ids do nothing. Type 1 opens the equipment tip by prop id; every other type
    /// opens the item tip by base id.
    /// </summary>
    private void OnClick()
    {
        switch (m_basid)
        {
            case (int)ITEM_BASEID.TONGQIAN:
                break;
            case (int)ITEM_BASEID.LINGQI:
                break;
            case (int)ITEM_BASEID.EXP:
                break;
            default:
                if (m_type == 1)
                {
                    Z_Tip_Manager.getInstants().StartTipPopEquipInfo(TIP_TYPE.NODEL, m_pid);
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(TIP_TYPE.KEYU, m_basid.ToString());
                }
                break;
        }
    }
}
