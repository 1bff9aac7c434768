/*
 * Sub-panel for SHEN_QI that switches between a set list (shenqi_tao) and a detail view
 * (shenqi_info). show always opens the set list first; if the static showshenqi_tao_id is above 0,
 * it then goes straight to that set's details and resets the id to -1 so it applies only once.
 */
using UnityEngine;

public class Z_DuanZao_ShenQi : MonoBehaviour
{
    //管理
    public Z_DuanZaoNew_Manager duanzao_manager;
    //神器套装界面
    public Z_DuanZao_ShenQi_Tao shenqi_tao;
    //神器信息界面
    public Z_DuanZao_ShenQi_Info shenqi_info;

    //从装备界面那过来的，直接显示神器信息界面
    public static int showshenqi_tao_id = -1;
    void Start()
    {
    }

    public void show(Z_DuanZaoNew_Manager duanzao_manager)
    {
        this.duanzao_manager = duanzao_manager;

        gameObject.SetActive(true);

        show_tao();

        if(showshenqi_tao_id > 0)
        {
            show_info(showshenqi_tao_id);
            showshenqi_tao_id = -1;
        }
    }

    public void show_tao()
    {
        shenqi_tao.show(this);
        shenqi_info.hide();
    }

    public void show_info(int tao_id)
    {
        shenqi_tao.hide();
        shenqi_info.show(this,tao_id);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    //神器信息界面返回按钮
    void InfoBackBtn()
    {
        show_tao();
    }

    //神器打造按钮
    public void DaZaoBtn()
    {
        // An equip flag of 1 blocks the request with a tip; otherwise the detail view's job_data
        // and equipment pid go to DuanZao as a ChuanCheng request.
        if(shenqi_info.chuancheng_equip_isEquip == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duanzaoshenqinoequiptip"),0,false);
            return;
        }

        duanzao_manager.DuanZao(shenqi_info.job_data,true, shenqi_info.chuancheng_equip_pid);
    }
}
