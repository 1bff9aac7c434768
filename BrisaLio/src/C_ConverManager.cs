/*
 * Lets the player turn surplus stock of one tier into items of the next tier, and keeps the tier
 * packs in step with the player's counts. A zhuanhuanN handler picks the source tier, and
 * GetCanConverCount decides whether the number picker (ShowNumber) or an explanatory tip
 * (GetShowStr) appears. The picker calls back into ConverBtn, which sends the request and shows a
 * waiting dialog. While m_iswaite is set, Update (and the RefreshTime coroutine, if started) polls
 * the public static g_reciveconver and g_result flags. On success it adjusts the local counts to
 * match and redraws every pack through init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_ConverManager : MonoBehaviour
{
    /// <summary>
    /// Outcome of the last conversion request; it is read only once g_reciveconver is true.
    /// </summary>
    public static bool g_result;
    /// <summary>
    /// Number of higher-tier items the player chose to produce, copied from the picker in ConverBtn
    /// and used again when the reply arrives.
    /// </summary>
    private int m_selectnumber;
    public C_JingYuanPack[] m_jingyuans;
    /// <summary>
    /// True between sending a request and handling its reply; it gates the polling in Update and
    /// RefreshTime.
    /// </summary>
    private bool m_iswaite;
    private float m_waitetime;
    /// <summary>
    /// Index of the source tier in the player's jingyuans, with -1 meaning nothing is selected; the
    /// target tier is always this index plus one.
    /// </summary>
    private int m_selecttype = -1;
    /// <summary>
    /// Set to true to signal that a reply has arrived; the handler clears it so each reply is
    /// processed once.
    /// </summary>
    public static bool g_reciveconver = false;
    void Update()
    {
       if (m_iswaite)
       {
            if (g_reciveconver)
            {

                // Clearing m_iswaite and g_reciveconver first means later frames do nothing more
                // with this reply.
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                g_reciveconver = false;
                if (g_result)
                {

                    // Mirrors the server change locally: with hechengnum 4 and m_selectnumber 3,
                    // 12 items leave tier m_selecttype and 3 arrive in the next tier. m_selecttype
                    // and m_selectnumber must still hold the values used in ConverBtn, and the
                    // player needs an entry at m_selecttype + 1.
                    int _convercount = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype].GetExp_Data().getHechengnum() * m_selectnumber;
                    Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype].AddOnnum(-_convercount);
                    Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype + 1].AddOnnum(m_selectnumber);
                    int addexp = 0;
                    if (addexp > 0)
                    {
                        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(
                            Z_Player_Manager.getInstants(), 0, null);
                        int up_score = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
                        if (up_score > 0)
                        {

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qixiyibeixishoujingjiejingyanzengjia")
                                + "  " + addexp + "\n" + Z_Tools.ui_chars_get("zhandoulitisheng") + up_score, new Vector3(130, 0, 0), 0);
                        }
                        else
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qixiyibeixishoujingjiejingyanzengjia")
                            + "  " + addexp, new Vector3(130, 0, 0), 0);
                        }
                    }

                    // Resets the selection and redraws all packs from the updated counts.
                    m_selectnumber = 0;
                    m_selecttype = -1;
                    init();
                }
                else
                {
                    // On a failed reply the selection is kept and the counts are left untouched;
                    // only a tip is shown.
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), new Vector3(130, 0, 0), 0);
                }
            }
        }
    }

    /// <summary>
    /// Binds pack i to the player's tier i, so m_jingyuans must not be longer than the player's
    /// jingyuans array.
    /// </summary>
    public void init()
    {
        for (int i = 0; i < m_jingyuans.Length; i++)
        {
            Z_Jingjie_yuan _temp= Z_Player_Manager.getInstants().getJingjieManager().jingyuans[i];
            m_jingyuans[i].SetShow(_temp);
        }
    }

    public void setcoverhide()
    {
        for (int i = 0; i < m_jingyuans.Length; i++)
        {
            m_jingyuans[i].settexiao();
        }
    }
    /// <summary>
    /// zhuanhuan1 to zhuanhuan5 differ only in the source tier they select (0 to 4). Each opens the
    /// picker when at least one conversion is possible and otherwise shows the reason from
    /// GetShowStr.
    /// </summary>
    public void zhuanhuan1()
    {
        m_selecttype = 0;
        if (GetCanConverCount() > 0)
        {
            ShowNumber();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(GetShowStr(), new Vector3(130, 0, 0), 0);
        }
    }
    public void zhuanhuan2()
    {
        m_selecttype = 1;
        if (GetCanConverCount() > 0)
        {
            ShowNumber();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(GetShowStr(), new Vector3(130, 0, 0), 0);
        }
    }
    public void zhuanhuan3()
    {
        m_selecttype = 2;
        if (GetCanConverCount() > 0)
        {
            ShowNumber();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(GetShowStr(), new Vector3(130, 0, 0), 0);
        }
    }
    public void zhuanhuan4()
    {
        m_selecttype = 3;
        if (GetCanConverCount() > 0)
        {
            ShowNumber();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(GetShowStr(), new Vector3(130, 0, 0), 0);
        }
    }
    public void zhuanhuan5()
    {
        m_selecttype = 4;
        if (GetCanConverCount() > 0)
        {
            ShowNumber();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(GetShowStr(), new Vector3(130, 0, 0), 0);
        }
    }

    /// <summary>
    /// Fills the prompt's placeholders: [X] with the items needed per conversion, [XX] and [COLOR1]
    /// with the source tier's name and colour (key index m_selecttype + 1), and [XXX] and [COLOR2]
    /// with the target tier's. The picker is limited to 1..GetCanConverCount and calls ConverBtn on
    /// confirm.
    /// </summary>
    public void ShowNumber()
    {
        Z_Jingjie_yuan _temp1 = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype];
        string _info = Z_Tools.ui_chars_get("xxgexxzhiqixikezhuanhuaweiyigexxzhiqixi");
        _info = _info.Replace("[X]", _temp1.GetExp_Data().getHechengnum().ToString());
        _info = _info.Replace("[XX]", Z_Tools.ui_chars_get("qixi_" + (m_selecttype + 1)));
        _info = _info.Replace("[COLOR1]", Z_Jingjie_MonoManager.GetQiXiStrColor(m_selecttype + 1));
        _info = _info.Replace("[XXX]", Z_Tools.ui_chars_get("qixi_" + (m_selecttype + 2)));
        _info = _info.Replace("[COLOR2]", Z_Jingjie_MonoManager.GetQiXiStrColor(m_selecttype + 2));
        C_SelectNumberMonoManager.show(1, GetCanConverCount(), ConverBtn, null, _info, 0);
    }

    public void ConverBtn()
    {
        // The picker hands back its value through a static field, so the range is checked again
        // against the current counts before sending.
        m_selectnumber = C_SelectNumberMonoManager.g_selectnumber;
        if (m_selectnumber > 0 && m_selectnumber <= GetCanConverCount())
        {
            Z_Jingjie_yuan _temp1 = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype];
            // The request carries the number of source items consumed, not the number of results:
            // 3 results at hechengnum 4 sends 12.
            int _convercount = _temp1.GetExp_Data().getHechengnum() * m_selectnumber;
            NetworkManager.getInstants().sendJingJieInfo("composeJingYuan", 0, null, m_selecttype, 0, _convercount);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            // From here the reply handling in Update takes over.
            m_iswaite = true; 
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingshuruzhengquedeshuliang"), new Vector3(130, 0, 0), 0);
        }
    }

    /// <summary>
    /// Only stock above the tier's max can be converted, and only in whole batches of hechengnum.
    /// For example, onnum 25, max 10 and hechengnum 4 give a surplus of 15, and 15 / 4 = 3; a
    /// surplus of 3 gives 0.
    /// </summary>
    public int GetCanConverCount()
    {
        Z_Jingjie_yuan _temp1 = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype];
        int _enableconver = _temp1.getOnnum() - _temp1.GetExp_Data().getMax();
        if (_enableconver > 0)
        {
            if (_enableconver >= _temp1.GetExp_Data().getHechengnum())
            {
                return _enableconver / _temp1.GetExp_Data().getHechengnum();
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Explains why no conversion is possible, using the same surplus rule as GetCanConverCount.
    /// One message covers stock that has not passed max; another names hechengnum when the surplus
    /// is smaller than one batch. The tier name is wrapped in its colour code and closed with
    /// NGUI's [-].
    /// </summary>
    public string GetShowStr()
    {
        Z_Jingjie_yuan _temp1 = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype];
        int _enableconver = _temp1.getOnnum() - _temp1.GetExp_Data().getMax();
        if (_enableconver <= 0)
        {
            string _tempstr = Z_Tools.ui_chars_get("xxxqixiweidashangxian");
            _tempstr = _tempstr.Replace("[XXX]", Z_Jingjie_MonoManager.GetColorQiXi(m_selecttype) + Z_Tools.ui_chars_get("qixi_" + (m_selecttype + 1)) + "[-]");
            return _tempstr;
        }
        else
        {
            string _tempstr = Z_Tools.ui_chars_get("dangqianxxxqixibuzuxxgewufazhuanhuachenggenggaojideqixi");
            _tempstr = _tempstr.Replace("[XXX]", Z_Jingjie_MonoManager.GetColorQiXi(m_selecttype) + Z_Tools.ui_chars_get("qixi_" + (m_selecttype + 1)) + "[-]");
            _tempstr = _tempstr.Replace("[XX]", _temp1.GetExp_Data().getHechengnum().ToString());
            return _tempstr;
        }
    }
    /// <summary>
    /// Coroutine form of the reply handling in Update; it checks the flags every 0.02 seconds until
    /// m_iswaite is cleared.
    /// </summary>
    private IEnumerator RefreshTime()
    {
        while (m_iswaite)
        {
            if (g_reciveconver)
            {

                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                g_reciveconver = false;
                if (g_result)
                {
                    
                    int _convercount = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype].GetExp_Data().getHechengnum() * m_selectnumber;
                    Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype].AddOnnum(- _convercount);
                    Z_Player_Manager.getInstants().getJingjieManager().jingyuans[m_selecttype+1].AddOnnum(m_selectnumber);
                    int addexp = 0;
                    if (addexp > 0)
                    {
                        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(
                            Z_Player_Manager.getInstants(), 0,null);
                        int up_score = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
                        if (up_score > 0)
                        {

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qixiyibeixishoujingjiejingyanzengjia")
                                + "  " + addexp + "\n" + Z_Tools.ui_chars_get("zhandoulitisheng") + up_score, new Vector3(130, 0, 0), 0);
                        }
                        else
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qixiyibeixishoujingjiejingyanzengjia")
                            + "  " + addexp, new Vector3(130, 0, 0), 0);
                        }
                    }

                    m_selectnumber = 0;
                    m_selecttype = -1;
                    init();
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), new Vector3(130, 0, 0), 0);
                }
            }
            yield return new WaitForSeconds(0.02f);
        }
    }
}
