/*
 * One row in the revenge list. Init stores the record and the parent manager and fills the label.
 * FuchouButton starts a revenge refresh if uses remain, hides the melee panel and shows a wait
 * dialog.
 */
using UnityEngine;

public class Z_LuanDouUI_FuchouInfo : MonoBehaviour {

    public UILabel info_label;
    public UILabel cut_jiangpai_label;
    public UILabel des_info_label;
    private Z_LuanDou_Fuchou fuchou;
    private Z_LuanDouUIManager luan_manager;
    /*
     * 
     * unity生命周期-初始化
     */
    void Start()
    {
       
    }

    public void Init(Z_LuanDou_Fuchou m_fuchou, Z_LuanDouUIManager l_manager)
    {
        luan_manager = l_manager;
        fuchou = m_fuchou;

        // The count is shown as an absolute value, so -15 and 15 both replace "XX" with 15.
        info_label.text = fuchou.fuchou_name + Z_Tools.ui_chars_get("luandoufuchoudesinfo").Replace("XX", Mathf.Abs(fuchou.fuchou_jiangpai_num) + "");
    }

    public void FuchouButton() {
        // Compares revenge uses so far with the configured maximum. When the maximum is reached, a
        // tip is shown instead.
        if (Z_Luandou.getInstants().getFuchou_num() < ClientConst.getInstants().getLuandou_max_fuchou_num())
        {
            NetworkManager.getInstants().refreshLuandou(LuandouRefreshType.ResetFuCHou, fuchou.getFuchou_uid());
            luan_manager.hide();
            C_WaiteControl.ShowDialog();
        }
        else {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("fuchoucishuyongwan"), 0, false);
        }
    }	
}
