/*
 * Drives the DuanZao panel. A DUANZAO_TYPE value picks which of two sub-panels is shown and which
 * left-hand func_btns entry is highlighted, and material, bag-space and gold checks run before a
 * request goes to NetworkManager. show and the FuncBtn methods all go through SetDuanZaoType,
 * which stores the type, updates the buttons, calls UpdatePage and raises the static
 * isUpdateCaiLiaoItem flags so the sub-panels rebuild their material view on their next Update.
 * DuanZao stores job_data and chuancheng_equip_pid in fields because the ChuanCheng path only
 * finishes later, when the confirmation tip calls DuanZaoChuanCheng. Other code can set the static
 * isUpdateFuncBtnsNum flag to ask for a refresh of the button counts, which Update serves once.
 */
using UnityEngine;

/// <summary>
/// 锻造界面 新 管理类
/// </summary>
public class Z_DuanZaoNew_Manager : MonoBehaviour
{
    //锻造功能类型
    public enum DUANZAO_TYPE
    {
        /// <summary>
        /// NONE marks a closed panel: hide resets to it, and show then falls back to MO_TIE_SHI.
        /// </summary>
        NONE = 0,
        MO_TIE_SHI = 1,
        AO_YI = 2,
        SHEN_QI = 3
    }
    /// <summary>
    /// Current page, written only by SetDuanZaoType or reset to NONE by hide.
    /// </summary>
    public DUANZAO_TYPE dz_type;

    //是否显示功能类型
    public bool isShowDefine_type = false;

    //磨貼拾，奥義组件
    public Z_DuanZao_MT_AY motie_aoyi;
    //神器组件
    public Z_DuanZao_ShenQi shenqi;
    //左侧功能按钮结构
    public Z_DuanZao_FuncBtn[] func_btns;
    //上次选中的原料id
    public int select_item_id = 0;
    //当前创建生产职业数据
    private SL_JobProduction_Data job_data;
    //传承的装备的唯一id
    private string chuancheng_equip_pid = string.Empty;

    //更新功能按钮数字
    public static bool isUpdateFuncBtnsNum = false;
    void Start()
    {
    }

    /// <summary>
    /// However many times the static flag was set since the last frame, the buttons refresh once
    /// and the flag is cleared.
    /// </summary>
    void Update()
    {
        //功能按钮数字
        if (isUpdateFuncBtnsNum)
        {
            for(int i = 0; i < func_btns.Length; i++)
            {
                func_btns[i].UpdateFuncNum();
            }
            isUpdateFuncBtnsNum = false;
        }
    }

    //设置锻造类型
    public void SetDuanZaoType(DUANZAO_TYPE dz_type)
    {
        this.dz_type = dz_type;

        //界面id对应左侧按钮
        for(int i = 0; i < func_btns.Length; i++)
        {
            // Each button highlights itself only if its own btn_type equals the new type.
            func_btns[i].Select(dz_type);
        }

        //根据不同的类型，更新内容
        UpdatePage();

        //材料改变后，更新右边物品
        Z_DuanZao_MT_AY.isUpdateCaiLiaoItem = true;
        Z_DuanZao_ShenQi_Info.isUpdateCaiLiaoItem = true;
    }

    //显示页面
    public void show()
    {
        // A panel closed by hide has type NONE, so reopening starts on MO_TIE_SHI; otherwise the
        // last type is shown again.
        if (dz_type == DUANZAO_TYPE.NONE)
        {
            SetDuanZaoType(DUANZAO_TYPE.MO_TIE_SHI);
        }
        else
        {
            SetDuanZaoType(dz_type);
        }

        // Undoes the off-screen offset used by hide while keeping the current z.
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        gameObject.SetActive(true);

        isShowDefine_type = false;
    }

    //更新页面
    public void UpdatePage()
    {
        // MO_TIE_SHI and AO_YI share the motie_aoyi sub-panel, which reads dz_type itself to pick
        // its item list; NONE shows and hides nothing.
        if(dz_type == DUANZAO_TYPE.MO_TIE_SHI)
        {
            motie_aoyi.show(this);
            shenqi.hide();
        }
        else if(dz_type == DUANZAO_TYPE.AO_YI)
        {
            motie_aoyi.show(this);
            shenqi.hide();
        }
        else if(dz_type == DUANZAO_TYPE.SHEN_QI)
        {
            shenqi.show(this);
            motie_aoyi.hide();
        }
    }

    //隐藏页面
    public void hide()
    {
        // Hides by moving the object far off-screen while leaving it active.
        transform.localPosition = new Vector3(100000, 100000, 0);
        gameObject.SetActive(true);

        dz_type = DUANZAO_TYPE.NONE;
    }

    //功能按钮01 磨貼拾
    public void FuncBtn01()
    {
        SetDuanZaoType(DUANZAO_TYPE.MO_TIE_SHI);
    }

    //功能按钮02 奥義
    public void FuncBtn02()
    {
        SetDuanZaoType(DUANZAO_TYPE.AO_YI);
    }

    //功能按钮03 神器
    public void FuncBtn03()
    {
        SetDuanZaoType(DUANZAO_TYPE.SHEN_QI);
    }

    //锻造
    public void DuanZao(SL_JobProduction_Data job_data , bool isChuanCheng = false , string chuancheng_equip_pid = "")
    {
        // A null job_data logs an error and sends nothing.
        if(job_data == null)
        {
            Debug.LogError("job_data is null");
            return;
        }

        // Stored for DuanZaoChuanCheng, which the confirmation tip calls later without arguments.
        this.job_data = job_data;
        this.chuancheng_equip_pid = chuancheng_equip_pid;

        Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
        //包裹空间是否充足
        bool hasEnoughSpace = player_manager.getPlayer_PackageInfo().hasEnoughSpace(job_data.getJobpro_id(), 1, player_manager);
        //原料不足
        int[] source_material = Z_Tools.SplitStringToIntArray(job_data.getJobpro_level());
        // The parsed array is read in pairs of item id and required count; for example
        // [5001,2,5002,1] needs two of 5001 and one of 5002. If several items are short, the tip
        // names the last one found.
        bool source_material_hasEnough = true;
        int source_material_nohasEnough = 0;
        for (int i = 0; i < source_material.Length; i += 2)
        {
            int item_id = source_material[i];
            int item_num = source_material[i + 1];
            int hasItem_num = player_manager.getPlayer_PackageInfo().getItemNum(item_id, player_manager);
            if (hasItem_num < item_num)
            {
                source_material_nohasEnough = item_id;
                source_material_hasEnough = false;
            }
        }
        // Checks run in the order materials, bag space, gold, and only the first one that fails
        // shows a tip.
        if (source_material_hasEnough)
        {
            if (hasEnoughSpace)
            {
                int gold = player_manager.getPlayeInfo().getActorgold();
                int price = job_data.getJobpro_price();
                if (gold >= price)
                {
                    // The ChuanCheng path only opens a confirmation here; the request itself is
                    // sent by DuanZaoChuanCheng if the tip invokes it.
                    if (isChuanCheng)
                    {
                        string chuancheng_title_str = Z_Tools.ui_chars_get("duanzaochuanchengtitle");
                        string[] content_strs = new string[4];
                        // The old name comes from the owned item with chuancheng_equip_pid, and
                        // the new name from the product id.
                        itemObject io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(chuancheng_equip_pid);
                        string old_i_name = io.item_name;
                        string new_i_name = Z_Tools.GetGoodsNameByID(job_data.getJobpro_id(), true);
                        // Each of the four tip lines replaces its XX placeholder with, in order,
                        // the new name, the old name, the price and the new name again.
                        content_strs[0] = Z_Tools.ui_chars_get("duanzaochuanchengtip01").Replace("XX", new_i_name);
                        content_strs[1] = Z_Tools.ui_chars_get("duanzaochuanchengtip02").Replace("XX", old_i_name);
                        content_strs[2] = Z_Tools.ui_chars_get("duanzaochuanchengtip03").Replace("XX", price.ToString());
                        content_strs[3] = Z_Tools.ui_chars_get("duanzaochuanchengtip04").Replace("XX", new_i_name);
                        Z_DuanZaoChuanChengTip.ShowTip01(DuanZaoChuanCheng, null, content_strs, chuancheng_title_str);
                    }
                    else
                    {
                        //向服务器发锻造请求
                        NetworkManager.getInstants().handDuanzao("duanzao", job_data.getJobpro_id());
                    }
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tongbibuzu"), 0, false);
                }
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
            }
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.GetGoodsNameByID(source_material_nohasEnough, true) + Z_Tools.ui_chars_get("cailiaobuzu"), 0, false);
        }
    }

    //锻造传承
    public void DuanZaoChuanCheng()
    {
        //向服务器发锻造请求
        NetworkManager.getInstants().handDuanzaoChuanCheng("chuancheng", job_data.getJobpro_id() , chuancheng_equip_pid);
    }
}
