/*
 * Holds one shared request record that game code fills in and per-frame managers read and reset. A
 * request writes its data fields and raises a start flag instead of building UI itself.
 * Z_Tip_MonoManager reads IsStartTipLabel, isClearTipLabel, showposition, str_color and
 * ShowTipLabelText in its Update, then lowers the flag. It also walks fight_labels_list forward by
 * index, pacing entries by per_max_label_time. Item and equip requests first call the pop
 * managers' CheckIsExited, then raise IsStartTipPopItemInfo, IsStartTipPopEquipInfo or
 * IsOtherPopEquitInfo.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Shared tip state read each frame by the mono managers; requests set flags and fields here
/// instead of building UI directly.
/// </summary>
public class Z_Tip_Manager {
    /// <summary>
    /// The field is public and assignable, so any code can replace or null it; getInstants builds a
    /// new instance whenever it finds null.
    /// </summary>
    public static Z_Tip_Manager Instants = null;

    public static Z_Tip_Manager getInstants()
    {
        if (Instants == null)
        {
            // Lazy singleton with no locking, so it assumes use from the main thread.
            Instants = new Z_Tip_Manager();
        }
        return Instants;
    }

    //连续小飘字提示
    public bool isStartFightRollLabel = false;
    public string Fight_get_str;
    public string Fight_other_strs;
    /// <summary>
    /// Entries are appended by StartFightRollLabel and never removed here; Z_Tip_MonoManager clears
    /// the list in its Start and reads it with its own running index.
    /// </summary>
    public ArrayList fight_labels_list = new ArrayList();
    /// <summary>
    /// Seconds between roll messages; StartFightRollLabel changes it only for totals 2 to 4, so a
    /// later total of 1 or 5 keeps whatever value was last set.
    /// </summary>
    public float per_max_label_time = 0.5f;

    public string ShowTipLabelText = string.Empty;
    public bool IsStartTipLabel = false;
    public Color str_color;
    public float waitTime;

    public bool isClearTipLabel = false;

    public bool IsStartTipPopItemInfo = false;
    public int tippop_item_type;//0=无类型,1=物品,2=使用物品
    public string tippop_item_id = string.Empty;//弹出物品的ID
    public itemObject tippop_item_io;
    public string tippop_item_sell_pid;
    public Transform m_transBaoGuoItem;
    public System.Action m_useaction;
    public System.Action m_function;

    public bool isSetGameActorControl = false;
    public int buy_item_num = 0;

    public bool IsOtherPopEquitInfo = false;
    public bool IsStartTipPopEquipInfo = false;
    public bool isEquipT = false;
    public int tippop_equip_type;
    public string tippop_equip_id = string.Empty;
    public itemObject itemobjio;
    public bool isEquipCanSell;

    public bool IsHideAnyTouch = true;
    public System.Action m_qianghuaAction;


    /// <summary>
    /// 开始一个连续小飘字
    /// </summary>
    public void StartFightRollLabel(string get_str,string other_strs,int total_count)
    {
        
        // Both texts go into one entry; the consumer splits it with Z_Tools.SplitStringToArray and
        // expects at least two parts.
        string str = get_str + ";" + other_strs;
        fight_labels_list.Add(str);
        // For example, total_count 3 sets 1 second, so the next queued message can start no sooner
        // than 1 second after this one is shown.
        if(total_count==2)
        {
            per_max_label_time = 0.75f;
        }
        else if(total_count==3)
        {
            per_max_label_time = 1f;
        }
        else if(total_count==4)
        {
            per_max_label_time = 1.5f;
        }
    }

    public Vector3 showposition = Vector3.zero;
    public void StartTipLabel(string str, float wait_time = 0, bool m_isClearTipLabel = false, bool isencrypt = false)
    {
        // The network error text also plays the "sys04" sound effect.
        if (str.Equals(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo")))
        {
            G_MusicManager.playEffectMusic("sys04", true, false, 0, 0);
        }

        // Only one request is held per frame: a second call before Z_Tip_MonoManager's Update
        // overwrites the first.
        IsStartTipLabel = true;
        ShowTipLabelText = str;
        showposition = new Vector3(0, 0, -2000);
        str_color = new Color(1, 1, 1, 1);
        waitTime = wait_time;
        // Only this overload writes isClearTipLabel; the color and position overloads leave an
        // earlier clear request unchanged.
        isClearTipLabel = m_isClearTipLabel;
    }

    public void StartTipLabel(string str, Color color, float wait_time = 0)
    {
        IsStartTipLabel = true;
        ShowTipLabelText = str;
        showposition = new Vector3(0, 0, -2000);
        str_color = color;
        waitTime = wait_time;
    }

    public void StartTipLabel(string str, Vector3 curshowposition, float wait_time = 0)
    {
        if (str.Equals(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo")))
        {
            G_MusicManager.playEffectMusic("sys04", true, false, 0, 0);
        }
        IsStartTipLabel = true;
        ShowTipLabelText = str;
        // The caller's x and y are kept, but z is always forced to -2000.
        showposition = new Vector3(curshowposition.x, curshowposition.y, -2000);
        str_color = new Color(1, 1, 1, 1);
        waitTime = wait_time;
    }

    public void StartBuyNumTipPopItemInfo(string id, int num, itemObject io = null, string sell_pid = null)
    {
        // Each item request first checks for an open item pop-up, then fills the fields read when
        // IsStartTipPopItemInfo is set.
        Z_Tip_PopMonoManager.CheckIsExited(null);
        // buy_item_num is written only here, so the other item requests leave the previous count
        // in place.
        tippop_item_type = 1;
        buy_item_num = num;
        tippop_item_id = id;
        tippop_item_io = io;
        tippop_item_sell_pid = sell_pid;
        IsStartTipPopItemInfo = true;
    }

    public void StartTipPopItemInfo(int type, string id, itemObject io = null, string sell_pid = null)
    {
        Z_Tip_PopMonoManager.CheckIsExited(null);
        tippop_item_type = type;
        tippop_item_id = id;
        tippop_item_io = io;
        tippop_item_sell_pid = sell_pid;
        IsStartTipPopItemInfo = true;
    }

    public void StartTipPopItemInfo(int type, string id, System.Action function, itemObject io = null)
    {
        Z_Tip_PopMonoManager.CheckIsExited(null);
        tippop_item_type = type;
        tippop_item_id = id;
        tippop_item_io = io;
        // This overload clears sell_pid, but no item request resets m_function or m_useaction, so
        // callbacks from an earlier request stay in those fields.
        tippop_item_sell_pid = null;
        m_function = function;
        IsStartTipPopItemInfo = true;
    }

    public void StartTipPopItemInfo(int type, string id, Transform parentform, itemObject io = null, string sell_pid = null)
    {
        // parentform is passed only to CheckIsExited and is not stored in any field.
        Z_Tip_PopMonoManager.CheckIsExited(parentform);
        tippop_item_type = type;
        tippop_item_id = id;
        tippop_item_io = io;
        tippop_item_sell_pid = sell_pid;
        IsStartTipPopItemInfo = true;
    }

    public void StartTipUsePopItemInfo(string id, System.Action usebtn, Transform parentform = null, itemObject io = null, string sell_pid = null)
    {
        Z_Tip_PopMonoManager.CheckIsExited(parentform);
        // Type 2 is the use-item pop-up, paired with the use callback stored below.
        tippop_item_type = 2;
        tippop_item_id = id;
        tippop_item_io = io;
        tippop_item_sell_pid = sell_pid;
        m_useaction = usebtn;
        IsStartTipPopItemInfo = true;
    }

    public void StartTipPopEquipInfo(int type, string id, Transform parentform = null, bool isCanSell = false, bool m_IsHideAnyTouch = true)
    {
        // isEquipCanSell and IsHideAnyTouch are shared with StartTipPopOtherEquipInfo, so the
        // latest equip request of either kind decides them.
        Z_Tip_PopEquipMonoManager.CheckIsExited(parentform);
        tippop_equip_type = type;
        tippop_equip_id = id;
        isEquipCanSell = isCanSell;
        IsStartTipPopEquipInfo = true;
        IsHideAnyTouch = m_IsHideAnyTouch;
    }

    public void StartTipPopEquipInfo_Qianghua(int type, string id, System.Action qianghua_action)
    {
        // Sets the enhance callback after the normal request; plain StartTipPopEquipInfo never
        // clears it.
        StartTipPopEquipInfo(type, id);
        m_qianghuaAction = qianghua_action;
    }

    /// <summary>
    /// This path carries the item object in itemobjio instead of an id and raises
    /// IsOtherPopEquitInfo rather than IsStartTipPopEquipInfo.
    /// </summary>
    public void StartTipPopOtherEquipInfo(int type, itemObject io, bool isCanSell = false, bool m_IsHideAnyTouch = true)
    {
        Z_Tip_PopEquipMonoManager.CheckIsExited(null);
        tippop_equip_type = type;
        itemobjio = io;
        isEquipCanSell = isCanSell;
        IsOtherPopEquitInfo = true;
        IsHideAnyTouch = m_IsHideAnyTouch;
    }
    
    public void StartTipPopGoldAndExp(int type)
    {
        // Forwards straight to C_GoldAndExpManager without setting any flag in this record.
        C_GoldAndExpManager.Showdetailmiaoshu(type);
    }
}
