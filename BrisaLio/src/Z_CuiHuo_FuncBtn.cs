/*
 * Tab button that switches the forge panel between its CUIHUO_TYPE modes. Select shows the button
 * as active or inactive by comparing its own cuihuo_type with the manager's. OnClick clears the
 * manager's selection and calls SetCuiHuoType, which redraws the left panel, and that in turn
 * calls Select on every tab.
 */
using UnityEngine;

/// <summary>
/// 淬火界面各个按钮
/// 时间 2014年12月17日15:13:25
/// </summary>
public class Z_CuiHuo_FuncBtn : MonoBehaviour 
{
    /// <summary>
    /// 淬火类型
    /// </summary>
    public Z_CuiHuo_Manager.CUIHUO_TYPE cuihuo_type;
    /// <summary>
    /// Its cuihuo_manager field is assigned only in Z_CuiHuo_LeftInfo.show, so OnClick needs show
    /// to have run first.
    /// </summary>
    public Z_CuiHuo_LeftInfo left_info;

    public UISprite bg_sp;
    public UILabel label;
    
    public UISprite wz_sp;

	// Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// The active tab gets sprite btn_lan01, y offsets 0 and -5 and label scale 18; the others get
    /// btn_lan02, -2, -7 and 16. Only the y of each position changes.
    /// </summary>
    public void Select(Z_CuiHuo_Manager.CUIHUO_TYPE cuihuo_type)
    {
        if(this.cuihuo_type==cuihuo_type)
        {
            bg_sp.spriteName="btn_lan01";
            wz_sp.transform.localPosition = new Vector3(wz_sp.transform.localPosition.x, 0, wz_sp.transform.localPosition.z);
            label.transform.localPosition = new Vector3(label.transform.localPosition.x, -5, label.transform.localPosition.z);
            label.transform.localScale = new Vector3(18, 18, 1);
        }
        else
        {
            bg_sp.spriteName="btn_lan02";
            wz_sp.transform.localPosition = new Vector3(wz_sp.transform.localPosition.x, -2, wz_sp.transform.localPosition.z);
            label.transform.localPosition = new Vector3(label.transform.localPosition.x, -7, label.transform.localPosition.z);
            label.transform.localScale = new Vector3(16, 16, 1);
        }

    }

    public void OnClick()
    {
        if (cuihuo_type == Z_CuiHuo_Manager.CUIHUO_TYPE.AOYI)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "aoyishow");
        }
        // With no selection, SetCuiHuoType starts from the first equipment of the new mode rather
        // than the one chosen in the previous mode.
        left_info.cuihuo_manager.select_io = null;
        left_info.cuihuo_manager.SetCuiHuoType(cuihuo_type);
    }
}
