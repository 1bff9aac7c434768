using UnityEngine;
using System.Collections;

/// <summary>
/// The meridian (经脉) panel: the channel buttons (Z_PulseRollingBtnManager) pick a classify, its
/// acupoints (Z_PulseXiuButtonLogic) are shown and one is selected, and ChongXue (冲穴) asks the
/// server to break through the selected acupoint; YJCX (一键冲穴) keeps doing so while it can. The
/// server's answer comes through the static fields ServerSendList.HandlePlayerPulseInfo sets.
/// The static part also keeps the meridian energy (真气) refreshing while the player is online.
/// </summary>
public class G_PulsePanelManager : MonoBehaviour
{
    //---------------- 服务器回复（ServerSendList.HandlePlayerPulseInfo 写入） ----------------
    public static int g_chongxueresult;             //冲穴结果，3-7 为失败
    public static int g_mingold;                    //本次冲穴花费的金币
    public static bool g_recive;                    //收到冲穴回复
    public static long m_currenttime;               //服务器记的真气恢复已过时间
    public static bool IsUpdateLeftEnergy;          //真气有变化，刷新显示
    public static G_PulseBaseData g_pluse_base_data;    //真气数据（升级时清空；重新登录带来的新数据换掉它）

    /// <summary>
    /// Milliseconds since the energy was last refreshed; the server's fix time on each refresh,
    /// then counted up locally by UpdateJIngMaiEnergyFixTime.
    /// </summary>
    public static double temp_EnergyFixTime
    {
        get { return energy_fix_time; }
        set
        {
            energy_fix_time = value;
            isFreshEnergyRequesting = false;
        }
    }
    private static double energy_fix_time;
    private static bool isFreshEnergyRequesting;

    //---------------- 面板 ----------------
    public Z_PulseRollingBtnManager[] rolling_btns;     //经脉（分类）按钮
    public Z_PulseXiuButtonLogic[] xiu_btns;            //当前经脉的穴位按钮，按顺序
    public UILabel energy_label;                        //真气 当前/上限
    public UILabel name_label;                          //选中穴位名
    public UILabel rank_label;                          //选中穴位等级
    public UILabel probability_label;                   //成功率
    public UILabel gold_label;                          //花费金币
    public UILabel xl_label;                            //花费真气
    public GameObject yjcx_auto_go;                     //一键冲穴进行中的标记

    public bool m_isauto;                   //一键冲穴中
    public bool IsClickChongXueBtn;         //已发出冲穴，等服务器回复
    public int current_classify = 1;        //当前经脉
    private int touch_pulse_id = -1;        //选中穴位
    private int touch_pulse_state;

    static G_AcupointDynamicDataControl GetControl()
    {
        return Z_Player_Manager.getInstants().getGAcupointDynamicDataControl();
    }

    static G_PulseBaseData GetBaseData()
    {
        G_AcupointDynamicDataControl control = GetControl();
        if (control == null || control.m_gpBaseDataControl == null)
        {
            return null;
        }
        ArrayList list = control.m_gpBaseDataControl.GetPluseBaseDataList();
        if (list == null || list.Count == 0)
        {
            return null;
        }
        if (g_pluse_base_data == null || !list.Contains(g_pluse_base_data))
        {
            g_pluse_base_data = list[0] as G_PulseBaseData;
        }
        return g_pluse_base_data;
    }

    //======================== 真气 ========================

    public static void UpdateJIngMaiEnergyFixTime()
    {
        energy_fix_time += Time.deltaTime * 1000d;
    }

    /// <summary>
    /// When the refresh interval has passed and the energy is not full, asks the server for the
    /// energy once; the next request waits for its answer.
    /// </summary>
    public static void CheckfreshEnergy()
    {
        if (isFreshEnergyRequesting)
        {
            return;
        }
        G_PulseBaseData base_data = GetBaseData();
        if (base_data == null || base_data.IsFull() || base_data.getEnergyFreshTime() <= 0)
        {
            return;
        }
        if (energy_fix_time >= base_data.getEnergyFreshTime())
        {
            isFreshEnergyRequesting = true;
            NetworkManager.getInstants().sendPlayerPulseInfo("freshEnergy");
        }
    }

    /// <summary>
    /// 真气满了（用镇气丹前提示）
    /// </summary>
    public static bool UpdateMaiMan()
    {
        G_PulseBaseData base_data = GetBaseData();
        return base_data != null && base_data.IsFull();
    }

    //======================== 冲穴 ========================

    /// <summary>
    /// 0 when the acupoint can be broken through now, otherwise the server's failure code: 3 full,
    /// 4 not opened, 5 not enough energy, 6 not enough gold. Type 0 pays with gold.
    /// </summary>
    public static int CheckCanChongXue(G_AcupointDynamicData data, int type)
    {
        if (data == null || data.data == null)
        {
            return 4;
        }
        if (data.getRank() >= data.data.getMaxlevel())
        {
            return 3;
        }
        if (data.getState() == 0 || Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < data.data.getLevel_condition())
        {
            return 4;
        }
        G_PulseBaseData base_data = GetBaseData();
        if (base_data == null || base_data.getEnergy() < data.data.getXL_condition())
        {
            return 5;
        }
        if (type == 0 && Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < data.data.getGold_condition())
        {
            return 6;
        }
        return 0;
    }

    static void ShowFailTip(int result)
    {
        string key = null;
        switch (result)
        {
            case 3: key = "dangqianxueweiyiman"; break;
            case 4: key = "xueweiweikaiqi"; break;
            case 5: key = "zhenqibuzubunengjinxingchongxue"; break;
            case 6: key = "jinbibuzubunengjinxingchongxue"; break;
        }
        if (key != null)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get(key), new Vector3(60, 0, 0));
        }
    }

    bool StartChongXue()
    {
        G_AcupointDynamicData data = GetControl().getAcupiontDynamicDataForId(touch_pulse_id);
        int result = CheckCanChongXue(data, 0);
        if (result != 0)
        {
            ShowFailTip(result);
            return false;
        }
        IsClickChongXueBtn = true;
        NetworkManager.getInstants().sendPlayerPulseInfo("chongXue", touch_pulse_id, data.getRank());
        return true;
    }

    public void ClickChongXueButton()
    {
        if (m_isauto || IsClickChongXueBtn)
        {
            return;
        }
        StartChongXue();
    }

    /// <summary>
    /// 一键冲穴: starts breaking through again after every answer; a second press stops it.
    /// </summary>
    public void YJCX()
    {
        if (m_isauto)
        {
            m_isauto = false;
            RefreshInfo();
            return;
        }
        if (IsClickChongXueBtn)
        {
            return;
        }
        m_isauto = StartChongXue();
        RefreshInfo();
    }

    /// <summary>
    /// A break through that the server took: its roll (Const.Random_ChongXue) against the success
    /// rate decides; a success raises the rank and opens the acupoints that waited for it, a
    /// failure raises the rate for the next try.
    /// </summary>
    void ApplyChongXue()
    {
        G_AcupointDynamicDataControl control = GetControl();
        G_AcupointDynamicData data = control.getAcupiontDynamicDataForId(touch_pulse_id);
        if (data == null)
        {
            return;
        }
        if (Const.Random_ChongXue > data.getCurrentProbability())
        {
            data.AddCurrentProbability(data.data.getFail_add_probability());
        }
        else
        {
            data.AddRank(1);
            data.setCurrentProbability(data.data.getMin_probability());
            if (data.getRank() >= data.data.getMaxlevel())
            {
                data.setState(2);
            }
            control.CheckOpenPluse();
        }
        Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_ChongXue, 0, 1);
    }

    void Update()
    {
        if (g_recive)
        {
            g_recive = false;
            IsClickChongXueBtn = false;
            bool isFail = g_chongxueresult >= 3 && g_chongxueresult <= 7;
            if (!isFail)
            {
                ApplyChongXue();
            }
            if (m_isauto && (isFail || !StartChongXue()))
            {
                m_isauto = false;
            }
            InitUpPanelByClassify(current_classify);
        }
        if (IsUpdateLeftEnergy)
        {
            IsUpdateLeftEnergy = false;
            RefreshEnergy();
        }
    }

    //======================== 显示 ========================

    public void show()
    {
        gameObject.SetActive(true);
        if (rolling_btns != null)
        {
            foreach (Z_PulseRollingBtnManager btn in rolling_btns)
            {
                btn.panel_manager = this;
                btn.Init();
            }
        }
        InitUpPanelByClassify(current_classify);
    }

    public void hide()
    {
        m_isauto = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the acupoints of one channel and selects the selected one again, or the first that
    /// can still be broken through.
    /// </summary>
    public void InitUpPanelByClassify(int classify)
    {
        current_classify = classify;
        ArrayList nodes = GetControl().getAcupointDynamicDataByClassify(classify);
        G_AcupointDynamicData select = null;
        for (int i = 0; i < nodes.Count; i++)
        {
            G_AcupointDynamicData data = nodes[i] as G_AcupointDynamicData;
            if (data.getID() == touch_pulse_id)
            {
                select = data;
            }
        }
        if (select == null)
        {
            for (int i = 0; i < nodes.Count && select == null; i++)
            {
                G_AcupointDynamicData data = nodes[i] as G_AcupointDynamicData;
                if (data.getState() == 1)
                {
                    select = data;
                }
            }
        }
        if (select == null && nodes.Count > 0)
        {
            select = nodes[0] as G_AcupointDynamicData;
        }
        if (xiu_btns != null)
        {
            for (int i = 0; i < xiu_btns.Length; i++)
            {
                bool has = i < nodes.Count;
                xiu_btns[i].gameObject.SetActive(has);
                if (has)
                {
                    xiu_btns[i].Init(nodes[i] as G_AcupointDynamicData);
                }
            }
        }
        if (rolling_btns != null)
        {
            foreach (Z_PulseRollingBtnManager btn in rolling_btns)
            {
                btn.SetSelect();
            }
        }
        if (select != null)
        {
            SetTouchPulseID(select.getID(), null, select.getState());
        }
        else
        {
            RefreshInfo();
        }
    }

    public void SetTouchPulseID(int id, Transform btn_tran, int state)
    {
        touch_pulse_id = id;
        touch_pulse_state = state;
        if (xiu_btns != null)
        {
            foreach (Z_PulseXiuButtonLogic btn in xiu_btns)
            {
                btn.pointselect(id);
            }
        }
        RefreshInfo();
    }

    void RefreshInfo()
    {
        RefreshEnergy();
        if (yjcx_auto_go != null)
        {
            yjcx_auto_go.SetActive(m_isauto);
        }
        G_AcupointDynamicData data = GetControl().getAcupiontDynamicDataForId(touch_pulse_id);
        if (data == null || data.data == null)
        {
            return;
        }
        SetLabel(name_label, data.data.getName());
        SetLabel(rank_label, data.getRank() + "/" + data.data.getMaxlevel());
        SetLabel(probability_label, data.getCurrentProbability() + "%");
        SetLabel(gold_label, data.data.getGold_condition().ToString());
        SetLabel(xl_label, data.data.getXL_condition().ToString());
    }

    void RefreshEnergy()
    {
        G_PulseBaseData base_data = GetBaseData();
        if (base_data == null)
        {
            return;
        }
        int max = ChannelEnergy_data_Control.getInstants().GetMaxEnergyByLvVip(
            Z_Player_Manager.getInstants().getPlayeInfo().getActorlv(), Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
        SetLabel(energy_label, base_data.getEnergy() + "/" + max);
    }

    static void SetLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
