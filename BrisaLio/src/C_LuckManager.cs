/*
 * Runs the flip-card draw screen over C_LuckPan cards and reads and writes the C_LuckDataManager
 * singleton. init shuffles the prepared cards onto the pans. fanfan, yizhong, yihui and showmoney
 * then chain through Invoke in 0.4-second steps to flip the cards, slide them out and back, and
 * show their prices. After that, a 15-second countdown in Update picks card 0 if the player does
 * nothing. setselect checks the flip limit and the player's currency before okselect sends the
 * pick to BattleZoneManager. fankai shows a card's result, refreshes prices and counts and logs
 * the reward, and fankaiweiopen reveals the remaining cards.
 */
using System.Collections.Generic;
using UnityEngine;
public class C_LuckManager : MonoBehaviour
{
    public C_LuckPan[] m_pans;
    public UILabel m_title;
    public UILabel m_choucishu;
    public bool m_isauto;
    /// <summary>
    /// Seconds accumulated by Update while m_isauto is set.
    /// </summary>
    private float m_autotime;
    /// <summary>
    /// Set true only in showmoney. Until then setselect ignores every pick, including clicks during
    /// the opening animation.
    /// </summary>
    private bool m_canselect;
    public Z_Settle_NBItem nb_item;
    /// <summary>
    /// Length of each animation step. The Invoke chain waits exactly this long, so each step starts
    /// as the previous tween ends.
    /// </summary>
    const float m_movetime = 0.4f;
    /// <summary>
    /// Card accepted by the last setselect call, which okselect reads.
    /// </summary>
    private int m_index;
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_isauto)
        {
            m_autotime += Time.deltaTime;
            // Whole seconds left. For example, at 3.7 s elapsed, (int)3.7 is 3, so 12 is shown.
            int time = 15 - (int)m_autotime;
            m_title.text = Z_Tools.ui_chars_get("shengyuchoujiangshijian").Replace("[XXX]", time.ToString());
            // Past 15 s the countdown stops and card 0 goes through setselect, which still applies
            // the limit and currency checks.
            if (m_autotime > 15.0f)
            {
                m_isauto = false;
                autoselect();
            }
        }
    }

    public void init()
    {
        List<int> basid = new List<int>();
        List<int> num = new List<int>();
        // Copies each slot's id and count into parallel lists.
        for (int i = 0; i < C_LuckDataManager.getInstance().m_fanpanlist.Length; i++)
        {
            basid.Add(C_LuckDataManager.getInstance().m_fanpanlist[i].m_basid);
            num.Add(C_LuckDataManager.getInstance().m_fanpanlist[i].m_itemobj.num);
        }

        for (int i = 0; i < basid.Count; i++)
        {
            // Unity's integer Random.Range excludes the upper bound, so ra is 0 to Count-1. Both
            // lists are swapped with the same ra, which keeps each id paired with its count while
            // only the pans' display order is mixed. m_fanpanlist keeps its order.
            int ra = Random.Range(0, basid.Count);
            if (ra != i)
            {
                int old = basid[i];
                basid[i] = basid[ra];
                basid[ra] = old;

                old = num[i];
                num[i] = num[ra];
                num[ra] = old;
            }
        }

        // Each pan gets its display position i, which it later uses as its slot index into
        // m_fanpanlist.
        for (int i = 0; i < m_pans.Length; i++)
        {
            m_pans[i].init(basid[i], num[i], i);
        }
        this.refreshnum();
    }

    public void refreshnum()
    {
        int flipsUsed = Z_Player_Manager.getInstants().getPlayeInfo().getFanpaiNum();
        int addval = Z_Player_Manager.getInstants().GetVIPManager().getDiamond_fanpai_num(ClientConst.getInstants().getFanpaiMax());
        // Flips left today are the maximum plus the VIP bonus minus flips used. For example, a
        // maximum of 3, a bonus of 2 and 4 used shows 1, prefixed with the [ff0000] colour tag.
        int cishu =  ClientConst.getInstants().getFanpaiMax() + addval - flipsUsed;
        m_choucishu.text = Z_Tools.ui_chars_get("jinrixuanshichoujiangcishuxxci").Replace("[XXX]", "[ff0000]" + cishu.ToString());
    }

    public void fanfan()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            m_pans[i].fanfan();
        }
        // Each step schedules the next by method name through Invoke, so renaming yizhong, yihui
        // or showmoney breaks the chain without a compile error.
        Invoke("yizhong", m_movetime);
    }

    public void yizhong()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            // Slides every card to local x 450 and keeps its y and z.
            Z_Tools.playPositionAnim(m_pans[i].gameObject, m_movetime, m_pans[i].transform.localPosition, new Vector3(450, m_pans[i].transform.localPosition.y, m_pans[i].transform.localPosition.z));
        }
        Invoke("yihui", m_movetime);
    }

    public void yihui()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            // Returns each card to the m_oldposition captured in C_LuckPan.init, so init must have
            // run first.
            Z_Tools.playPositionAnim(m_pans[i].gameObject, m_movetime, m_pans[i].transform.localPosition, m_pans[i].m_oldposition);
        }
        Invoke("showmoney", m_movetime);
    }

    public void showmoney()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            m_pans[i].showmoney();
        }
        // End of the chain. It starts the auto-pick countdown, allows picks and stops the
        // settlement animator.
        m_isauto = true;
        m_canselect = true;
        G_SettleAccountsManager.instance.settleAccountAnimator.enabled = false;
    }

    public void autoselect()
    {
        setselect(0);
    }
    /// <summary>
    /// The first pick, at m_opencount 0, is free and skips all checks. Later picks stop at the flip
    /// limit. A gold price returns silently when gold is short. Any other price opens the diamond
    /// shop when diamonds are short, or reports failure code -4 when today's flips are used up.
    /// </summary>
    public void setselect(int index)
    {
        if (!this.m_canselect)
        {
            return;
        }
        // Cancels the countdown even when a check below rejects the pick.
        m_isauto = false;

        m_index = index;
        if (C_LuckDataManager.getInstance().m_opencount > 0)
        {
            if (C_LuckDataManager.getInstance().m_openMaxNum == C_LuckDataManager.getInstance().m_opencount)
            {
                return;
            }

            if (C_LuckDataManager.getInstance().m_type == 1)
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < C_LuckDataManager.getInstance().m_value)
                {
                    return;
                }
            }
            else
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < C_LuckDataManager.getInstance().m_value)
                {
                    G_SettleAccountsManager.instance.showBuyDiamond();
                    return;
                }

                int flipsUsed = Z_Player_Manager.getInstants().getPlayeInfo().getFanpaiNum();
                int addval = Z_Player_Manager.getInstants().GetVIPManager().getDiamond_fanpai_num(ClientConst.getInstants().getFanpaiMax());
                if (flipsUsed >= ClientConst.getInstants().getFanpaiMax() + addval)
                {
                    G_SettleAccountsManager.instance.acceptLuckyDrawFail(-4);
                    return;
                }

            }
        }
        okselect();
        this.m_title.text = Z_Tools.ui_chars_get("benlunjiangpin");
    }

    public void okselect()
    {
        // Disables the chosen card's collider so it cannot be clicked again, which requires a
        // BoxCollider on each card.
        var boxCollider = m_pans[m_index].gameObject.GetComponent<BoxCollider>();
        boxCollider.enabled = false;


        // Sends the index and the current open count through BattleZoneManager.luckDrawMessage.
        BattleZoneManager.getInstants().luckDrawMessage(m_index, C_LuckDataManager.getInstance().m_opencount);
    }

    public void fankai(int index)
    {
        // Runs first so the refreshed price tags below show the cost of the following flip.
        C_LuckDataManager.getInstance().GetOpenMoney();
        m_pans[index].setid(C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid, C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num);
        // Passing 1 plays the open effect on this card only.
        m_pans[index].fanzheng(1);
       
        m_pans[index].yichouqu_sp.enabled = (true);

        for (int i = 0; i < m_pans.Length; i++)
        {
            m_pans[i].refreshmoney();
        }

        // When the limit is reached, the price tags on still-closed cards are hidden.
        if (C_LuckDataManager.getInstance().m_openMaxNum == C_LuckDataManager.getInstance().m_opencount)
        {
            for(int i = 0; i < m_pans.Length; i++)
            {
                if (!C_LuckDataManager.getInstance().m_fanpanlist[i].m_isopen)
                {
                    m_pans[i].m_moneyobj.SetActive(false);
                }
            }
        }
        this.refreshnum();


        // Rank 1 or higher also shows the item in nb_item.
        if (C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.Rank >= 1)
        {
            nb_item.show(C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj);
        }

        // Builds two ';'-separated log strings. str holds pinyin keys, and resStr holds display
        // text that is only passed to item_get.
        string resStr = "翻牌";
        string str = "fanpai";
        // Case 1 logs the free flip, so m_opencount here already counts the flip being shown.
        switch (C_LuckDataManager.getInstance().m_opencount)
        {
            case 1:
                str += ";mianfei;0";
                resStr += ";免费";
                break;
            case 2:
                // The second flip's cost is rebuilt here as 500 times (level/10 + 1). For example,
                // level 35 gives 500 * 4 = 2000.
                str += ";tongqian;" + 500 * (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() / 10 + 1);
                resStr += ";金币" + 500 * (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() / 10 + 1);
                break;
            case 3:
                str += ";xuanshi;" + G_SettleAccountsManager.currencyArr[0];
                resStr += ";玄石" + G_SettleAccountsManager.currencyArr[0];
                break;
            case 4:
                str += ";xuanshi;" + G_SettleAccountsManager.currencyArr[1];
                resStr += ";玄石" + G_SettleAccountsManager.currencyArr[1];
                break;
            case 5:
                str += ";xuanshi;" + G_SettleAccountsManager.currencyArr[2];
                resStr += ";玄石" + G_SettleAccountsManager.currencyArr[2];
                break;
        }
        // Follows the codes set by setluckdata. -2 and 2 log gold with the current gold total, 1
        // only appends experience, 3 logs diamonds, and any other id is logged as an item by name
        // and type.
        if (C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid == -2)
        {
            str += ";huodetongqian;" + C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num;
            LogSender.getInstants().coin_get("金币", "金币", C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }
        else if (C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid == 1)
        {
            str += ";huodejingyan;" + C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num;
        }
        else if (C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid == 2)
        {
            str += ";huodetongqian;" + C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num;
            LogSender.getInstants().coin_get("金币", "金币", C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }
        else if (C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid == 3)
        {
            str += ";huodexuanshi;" + C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num;
            LogSender.getInstants().coin_get("玄石", "玄石", C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
        }
        else
        {
            str += ";" + Z_Tools.GetGoodsNameByID(C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid) + ";" + C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num;

            int goodsid = C_LuckDataManager.getInstance().m_fanpanlist[index].m_basid;
            LogSender.getInstants().item_get(Z_Tools.GetGoodsNameByID(goodsid), Z_Tools.GetGoodsTypeByID(goodsid), C_LuckDataManager.getInstance().m_fanpanlist[index].m_itemobj.num, resStr);
        }
    }

    /// <summary>
    /// Reveals every unopened card without the open effect, then disables all animators after 2 s.
    /// </summary>
    public void fankaiweiopen()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            if (!C_LuckDataManager.getInstance().m_fanpanlist[i].m_isopen)
            {
                m_pans[i].setid(C_LuckDataManager.getInstance().m_fanpanlist[i].m_basid, C_LuckDataManager.getInstance().m_fanpanlist[i].m_itemobj.num);
                m_pans[i].fanzheng(0);
            }
        }
        Invoke("hideAnimator", 2.0f);
    }

    /// <summary>
    /// Redraws the price tags on all cards from the current m_type and m_value.
    /// </summary>
    public void refreshmoney()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            m_pans[i].refreshmoney();
        }
    }

    public void hideAnimator()
    {
        for (int i = 0; i < m_pans.Length; i++)
        {
            m_pans[i].hideanimation();
        }
    }
}
