/*
 * Builds the function-unlock display for one guide entry. The function id selects an icon prefab,
 * the icon sprite and up to three title sprites. The prefab is then instantiated under
 * m_iconparent, and the reward list decides the layout. The created icon is kept in m_icoobj so
 * C_FunctionActivateManager can destroy it on hide; each call instantiates a new icon and
 * overwrites that reference.
 */
using UnityEngine;

/// <summary>
/// 普通１形态功能开启管理器
/// 加载动态图片
/// </summary>
public class C_GuideAct_Normal01 : MonoBehaviour {

    /// <summary>
    /// Parent of the instantiated icon; its x is set to -140 or 0 depending on whether rewards
    /// exist.
    /// </summary>
    public Transform m_iconparent;
    public UISprite m_functionname1;
    public UISprite m_functionname2;
    public UISprite m_functionname3;
    /// <summary>
    /// Reward list; it is shown and filled only when the first reward value is non-zero.
    /// </summary>
    public Z_GuideAct_Items items;
    /// <summary>
    /// 动态加载的图片
    /// </summary>
    public GameObject m_icoobj;

    public void Show(Func guide_data)
    {
        // Defaults are two visible title sprites and a hidden third. Only case 17 enables the
        // third, and only case 990 hides the second.
        m_functionname2.enabled = true;
        m_functionname3.enabled = false;


        // icopath names a prefab under Prefabs/UI/NewbieGuide, and spname names the sprite set on
        // that prefab's ico child. Ids without a case, and id 8, keep ico_hall with an empty
        // sprite name and leave the title sprites with their previous names.
        string icopath = "ico_hall";
        string spname = string.Empty;
        
        // Each case sets the icon prefab, the icon sprite and the title sprite names together, so
        // adding a function id means setting all of them here.
        switch (guide_data.getFunc())
        {
            case 1:
        icopath = "ico_hall";
        spname = "sp_jineng";
              
                m_functionname1.spriteName = "wz_title_jineng";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 2:
        icopath = "ico_hall";
        spname = "sp_shihun";

                m_functionname1.spriteName = "wz_title_shihun";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 3:
        icopath = "ico_role";
        spname = "role_btn_qianghua";
           

                m_functionname1.spriteName = "wz_title_qianghua";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 4:
        icopath = "ico_hall";
        spname = "sp_jingjie";
              
                m_functionname1.spriteName = "wz_title_jingjie";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 5:
        icopath = "ico_hall";
        spname = "sp_jingmai";

                m_functionname1.spriteName = "wz_title_jingmai";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 6:
        icopath = "ico_hall";
        spname = "sp_jiagong";

                m_functionname1.spriteName = "wz_title_jiagng";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            // Id 8 sets nothing, so it ends up like the default case.
            case 8:
            //角色
                break;
            case 13:
        icopath = "ico_hall";
        spname = "sp_paimai";
             
                m_functionname1.spriteName = "wz_title_paimai";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 14:
        icopath = "ico_role";
        spname = "role_btn_tupo";
               
                m_functionname1.spriteName = "wz_title_tupo";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 16:
        icopath = "ico_hall";
        spname = "sp_jingji";
               
                m_functionname1.spriteName = "wz_title_zhenwu";
                m_functionname2.spriteName = "wz_title_jingji";
                break;
            // The only case that uses all three title sprites.
            case 17:
        icopath = "ico_meiri";
        spname = "new_hd_fututa";
          
                m_functionname1.spriteName = "wz_title_shiba";
                m_functionname2.spriteName = "wz_title_cengdi";
                m_functionname3.enabled = true;
                m_functionname3.spriteName = "wz_title_yu";
                break;
            case 18:
        icopath = "ico_role";
        spname = "role_btn_chenghao";

                m_functionname1.spriteName = "wz_title_chenghao";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 20:
        icopath = "ico_hall";
        spname = "sp_fengsheng";
                
                m_functionname1.spriteName = "wz_title_fengsheng";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 19:
        icopath = "ico_meiri";
        spname = "new_hd_kuangdong";
               
                m_functionname1.spriteName = "wz_title_yunling";
                m_functionname2.spriteName = "wz_title_kuangdong";
                break;
            case 978:
        icopath = "ico_hall";
        spname = "sp_xuemeng";
             
                m_functionname1.spriteName = "wz_title_xuemeng";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 981:
        icopath = "ico_meiri";
        spname = "new_hd_shijieBOSS";
             
                m_functionname1.spriteName = "wz_title_shenmo";
                m_functionname2.spriteName = "wz_title_fusu";
                break;
            case 982:
        icopath = "ico_hall";
        spname = "sp_bianqiang";

                m_functionname1.spriteName = "wz_title_honghuang";
                m_functionname2.spriteName = "wz_title_zhushou";
                break;
            case 985:
        icopath = "ico_meiri";
        spname = "new_hd_digong";
               
                m_functionname1.spriteName = "wz_title_longxue";
                m_functionname2.spriteName = "wz_title_baozang";
                break;
            case 986:
        icopath = "ico_hall";
        spname = "sp_libao";
              
                m_functionname1.spriteName = "wz_title_lingjiang";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 987:
        icopath = "ico_meiri";
        spname = "new_hd_jietouzhengba";
               
                m_functionname1.spriteName = "wz_title_wangcheng";
                m_functionname2.spriteName = "wz_title_zhengba";
                break;
            case 988:
        icopath = "ico_hall";
        spname = "sp_xuyuan";

                m_functionname1.spriteName = "wz_title_tianji";
                m_functionname2.spriteName = "wz_title_xuyuan";
                break;
            case 989:
        icopath = "ico_hall";
        spname = "sp_huoyue";

                m_functionname1.spriteName = "wz_title_huodong";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            // The only case with a single title sprite; the second one is hidden.
            case 990:
        icopath = "ico_hall";
        spname = "sp_shangdian";
               
                m_functionname1.spriteName = "wz_title_shangcheng";
                m_functionname2.enabled = false;
                break;
            case 991:
        icopath = "ico_role";
        spname = "role_btn_chengjiu";

                m_functionname1.spriteName = "wz_title_chengjiu";
                m_functionname2.spriteName = "wz_title_xitong";
                break;
            case 994:
        icopath = "ico_hall";
        spname = "sp_kunnan";
              
                m_functionname1.spriteName = "wz_title_jingying";
                m_functionname2.spriteName = "wz_title_nandu";
                break;
            case 995:
        icopath = "ico_hall";
        spname = "sp_jingying";
                
                m_functionname1.spriteName = "wz_title_maoxian";
                m_functionname2.spriteName = "wz_title_nandu";
                break;
            default:
                break;
        }
        
        // The load path is built from icopath; for example, case 3 loads
        // Prefabs/UI/NewbieGuide/ico_role.
        GameObject go = Instantiate(Resources.Load("Prefabs/UI/NewbieGuide/" + icopath)) as GameObject;

        // Setting the parent first makes the following local scale and position relative to
        // m_iconparent.
        go.transform.parent = m_iconparent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, 0, -15);
        go.name = "icoshow";
        // Stored so the owning manager can destroy it later; the newest icon replaces any earlier
        // reference.
        m_icoobj = go;

        // The prefab must contain a child named ico that carries a UISprite.
        UISprite icomyspO = m_icoobj.transform.FindChild("ico").GetComponent<UISprite>();
        icomyspO.spriteName = spname;
        // Id 16 alone gets an explicit sprite size of 109 by 96.
        if (guide_data.getFunc() == 16)
        {
            icomyspO.transform.localScale = new Vector3(109, 96, 1);
        }
        // The reward string is split into ints. Only the first element is tested here, and the
        // whole array goes to items.Init. A first value of 0 keeps the icon at x 0 and hides the
        // list; any other value moves the icon to x -140 and shows the list.
        int[] jiangli = Z_Tools.SplitStringToIntArray(guide_data.getFuncjiangli());
        if (jiangli[0] != 0)
        {
            m_iconparent.localPosition = new Vector3(-140, m_iconparent.localPosition.y, m_iconparent.localPosition.z);

            items.gameObject.SetActive(true);
            items.Init(jiangli);
        }
        else
        {
            // Only x changes and y and z are kept, so repeated calls switch cleanly between the
            // two layouts.
            m_iconparent.localPosition = new Vector3(0, m_iconparent.localPosition.y, m_iconparent.localPosition.z);
            items.gameObject.SetActive(false);
        }
    }
}
