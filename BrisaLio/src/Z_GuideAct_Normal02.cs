/*
 * Fills a guide panel for one activity. Show hides all six title objects, then uses the getFunc
 * value to pick one title and the icon sprite. It then lists the reward items parsed from
 * getFuncjiangli. A value that matches no branch leaves every title hidden and the icon unchanged.
 */
using UnityEngine;

public class Z_GuideAct_Normal02 : MonoBehaviour {

    public UISprite icon_cp;  

    public GameObject title_zhenhun_go;             //  活动名字 ... 真魂   //997
    public GameObject title_fututa_go;               //  活动名字 ... 浮图塔   //17 14
    public GameObject title_tanbao_go;              //  活动名字 ...     //18
    public GameObject title_fuben_go;               //  活动名字 ...副本   //  995 994 993
    public GameObject title_digong_go;              //  活动名字 ...地宫   //19
    public GameObject title_duihuan_go;             //  活动名字 ...兑换   //992

    /// <summary>
    /// Sprite that varies by difficulty under the shared title_fuben_go.
    /// </summary>
    public UISprite fuben_wz_sp;

    public Z_GuideAct_Items items;

    /// <summary>
    /// Kept from the last Show call.
    /// </summary>
    private Func guide_data;

	void Start () {
	
	}

    public void Show(Func m_guide_data)
    {
        guide_data = m_guide_data;

        title_zhenhun_go.SetActive(false);
        title_fututa_go.SetActive(false);
        title_tanbao_go.SetActive(false);
        title_fuben_go.SetActive(false);
        title_digong_go.SetActive(false);
        title_duihuan_go.SetActive(false);
        // 14 and 17 share title_fututa_go and differ only in the icon.
        if (guide_data.getFunc() == 14)  //  活动名字 ... 浮图塔
        {
            title_fututa_go.SetActive(true);
            icon_cp.spriteName = "sp_qiandao";
        }
        else if (guide_data.getFunc() == 17)  //  活动名字 ... 浮图塔
        {
            title_fututa_go.SetActive(true);
            icon_cp.spriteName = "sp_futu";
        }
        else if (guide_data.getFunc() == 18) //  活动名字 ...  探宝
        {
            title_tanbao_go.SetActive(true);
            icon_cp.spriteName = "sp_tanbao";
        }
        else if (guide_data.getFunc() == 19) //  活动名字 ...  地宫
        {
            title_digong_go.SetActive(true);
            icon_cp.spriteName = "sp_cangbao";
        }
        else if (guide_data.getFunc() == 992) //  活动名字 ... 兑换
        {
            title_duihuan_go.SetActive(true);
            icon_cp.spriteName = "sp_duihuan";
        }
        else if (guide_data.getFunc() == 995)  //  活动名字 ...副本...困难
        {
            // 995, 994 and 993 all use title_fuben_go; they differ in the fuben_wz_sp sprite and
            // the icon.
            title_fuben_go.SetActive(true);
            fuben_wz_sp.spriteName = "ng_wz_kunnan";
            icon_cp.spriteName = "sp_kunnan";
        }
        else if (guide_data.getFunc() == 994)  //  活动名字 ...副本...精英
        {
            title_fuben_go.SetActive(true);
            fuben_wz_sp.spriteName = "ng_wz_jingying";
            icon_cp.spriteName = "sp_jingying";
        }
        else if (guide_data.getFunc() == 993)  //  活动名字 ...副本...领主
        {
            title_fuben_go.SetActive(true);
            fuben_wz_sp.spriteName = "ng_wz_shouling";
            icon_cp.spriteName = "sp_lingzhu";
        }
        else if (guide_data.getFunc() == 997)  //  活动名字 ...  真魂
        {
            title_zhenhun_go.SetActive(true);
            icon_cp.spriteName = "sp_zhenhun";
        }

        // Splits the reward string into item ids; it must yield at least one value. A first id of
        // 0 means no rewards, so the items are not re-initialised and keep their previous state.
        int[] items_ids = Z_Tools.SplitStringToIntArray(guide_data.getFuncjiangli());
        if (items_ids[0] != 0)
        {
            items.Init(items_ids);
        }
        
    }

}
