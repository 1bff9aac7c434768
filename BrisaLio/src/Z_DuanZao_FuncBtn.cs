/*
 * Left-hand type button for the manager. Select swaps the background sprite depending on whether
 * the chosen type equals btn_type, Open records whether clicks are allowed and sets an open or
 * locked sprite, and OnClick passes btn_type to SetDuanZaoType only when the button is open.
 * UpdateFuncNum scans the productions that can currently be made and shows wancheng_go when any of
 * them falls in this button's id group.
 */
using System.Collections;
using UnityEngine;

public class Z_DuanZao_FuncBtn : MonoBehaviour
{
    public Z_DuanZaoNew_Manager manager;

    //背景
    public UISprite bg_sp;
    public Z_DuanZaoNew_Manager.DUANZAO_TYPE btn_type;

    //完成状态
    public GameObject wancheng_go;

    //是否被选中
    bool isSelect = false;
    //是否开放
    bool isOpen = true;

    void Start()
    {
    }

    public void UpdateFuncNum()
    {
        //如果这个模块有可以打造的东西，就显示打造模块
        int item_count = 0;

        ArrayList all_list = SL_JobProduction_Data_Control.GetInstance().GetCanDuanZaoList();

        for (int i = 0; i < all_list.Count; i++)
        {
            SL_JobProduction_Data job_data = all_list[i] as SL_JobProduction_Data;

            // Ids are matched by group: AO_YI takes the three listed ids, MO_TIE_SHI the range
            // 920005 to 920010 inclusive, and SHEN_QI any id whose integer division by 100000
            // gives 1, that is 100000 to 199999; NONE counts nothing.
            if (btn_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.AO_YI)
            {
                if (job_data.getJobpro_id() == 910003 || job_data.getJobpro_id() == 910004 || job_data.getJobpro_id() == 920001)
                {
                    item_count++;
                }
            }
            else if (btn_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.MO_TIE_SHI)
            {
                if (job_data.getJobpro_id() >= 920005 && job_data.getJobpro_id() <= 920010)
                {
                    item_count++;
                }
            }
            else if (btn_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.SHEN_QI)
            {
                if (job_data.getJobpro_id() / 100000 == 1)
                {
                    item_count++;
                }
            }
        }

        // Only zero versus non-zero matters, because the count itself is never displayed.
        if(item_count == 0)
        {
            wancheng_go.SetActive(false);
        }
        else
        {
            wancheng_go.SetActive(true);
        }
    }

    //功能按钮选中
    public void Select(Z_DuanZaoNew_Manager.DUANZAO_TYPE btn_type)
    {
        //选中状态
        if (this.btn_type == btn_type)
        {
            isSelect = true;
        }
        else
        {
            isSelect = false;
        }

        //状态图片
        if (isSelect)
        {
            bg_sp.spriteName = "new_ui_btn_bgA_02";
        }
        else
        {
            bg_sp.spriteName = "new_ui_btn_bgA_01";
        }
    }

    //按钮开放
    public void Open(bool isOpen)
    {
        // Open and Select both write bg_sp, so whichever runs last decides the sprite.
        this.isOpen = isOpen;

        if (isOpen)
        {
            bg_sp.spriteName = "new_ui_btn_bgA_01";
        }
        else
        {
            bg_sp.spriteName = "new_ui_btn_bgA_03";
        }
    }

    void OnClick()
    {
        // A locked button ignores clicks.
        if (isOpen)
        {
            manager.SetDuanZaoType(btn_type);
        }
    }
}
