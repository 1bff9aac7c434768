/*
 * Shows a two-tab popup, with the static g_select (1 or 2) storing the chosen tab so it survives
 * between instances. ShowXiuWeiAndZhenqi sets it and instantiates the prefab under the UI root,
 * and Start then draws it through show. show locks actor control, and hide unlocks it while
 * destroying the popup. TiaoZhuan writes path-finding fields in G_GameDataCentre before closing.
 */
using UnityEngine;

public class C_XiuweiAndZhenqi : MonoBehaviour
{


    public Transform m_xiuweibtn;
    public Transform m_zhenqibtn;


    public UISprite m_xiuweibg;
    public UISprite m_xiuweiico;
    public UISprite m_xiuweilabel;
    public UISprite m_xiuweiico2;

    public UISprite m_zhenqibg;
    public UISprite m_zhenqiico;
    public UISprite m_zhenqilabel;
    public UISprite m_zhenqiico2;

    public GameObject m_xiuwei;
    public GameObject m_zhenqi;
    public UILabel m_tiaozhuanlabel;

    public static int g_select = 1;
    void Start()
    {
        show(g_select);
    }
    /// <summary>
    /// Tab 1 raises the zhenqi button, shows m_zhenqi and gates the jump button on
    /// function_open[1]; tab 2 mirrors this for xiuwei with function_open[0]. Any value other than
    /// 1 is treated as tab 2.
    /// </summary>
    public void show(int type)
    {
        g_select = type;
        if (g_select == 1)
        {

            m_xiuweibtn.localPosition = new Vector3(35, 85, -2);
            m_xiuweibg.spriteName = "tip_anjiu_03";
            m_xiuweiico.spriteName = "tip_bagua_hui";
            m_xiuweilabel.spriteName = "tip_wz_xiuweizhi_02";
            m_xiuweiico2.gameObject.SetActive(false);

            m_zhenqibtn.localPosition = new Vector3(-35, 70, -5);
            m_zhenqibg.spriteName = "tip_anjiu_01";
            m_zhenqiico.spriteName = "tip_bagua_zhenqi";
            m_zhenqilabel.spriteName = "tip_wz_zhenqizhi_01";
            m_zhenqiico2.gameObject.SetActive(true);
            if (Z_Player_Function.getInstants().function_open[1] > 0)
            {
                m_tiaozhuanlabel.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                m_tiaozhuanlabel.transform.parent.gameObject.SetActive(false);
            }
            // Insert puts a space after the first character of the looked-up text and throws if
            // that text is empty.
            m_tiaozhuanlabel.text = Z_Tools.ui_chars_get("jingmai").Insert(1, " ");
            m_xiuwei.SetActive(false);
            m_zhenqi.SetActive(true);
        }
        else
        {

            m_xiuweibtn.localPosition = new Vector3(35, 70, -5);
            m_xiuweibg.spriteName = "tip_anjiu_01";
            m_xiuweiico.spriteName = "tip_bagua_xiuwei";
            m_xiuweilabel.spriteName = "tip_wz_xiuweizhi_01";
            m_xiuweiico2.gameObject.SetActive(true);

            m_zhenqibtn.localPosition = new Vector3(-35, 85, -2);
            m_zhenqibg.spriteName = "tip_anjiu_03";
            m_zhenqiico.spriteName = "tip_bagua_hui";
            m_zhenqilabel.spriteName = "tip_wz_zhenqizhi_02";
            m_zhenqiico2.gameObject.SetActive(false);
            if (Z_Player_Function.getInstants().function_open[0] > 0)
            {
                m_tiaozhuanlabel.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                m_tiaozhuanlabel.transform.parent.gameObject.SetActive(false);
            }
            m_tiaozhuanlabel.text = Z_Tools.ui_chars_get("jingjie").Insert(1, " ");
            m_xiuwei.SetActive(true);
            m_zhenqi.SetActive(false);
        }

        // Every call to show, including a tab switch, disables actor control again; only hide
        // re-enables it.
        Const.setGameActorControl(false);
    }

    public void hide()
    {
        // Destroy takes effect at the end of the frame, so the next line still runs.
        Destroy(gameObject);
        Const.setGameActorControl(true);
    }

    public void TiaoZhuan()
    {
        if (g_select == 1)
        {
            // The target id depends on the tab: 2 for tab 1 and 3 for tab 2.
            G_GameDataCentre.g_showid = 2;
        }
        else
        {
            G_GameDataCentre.g_showid = 3;
        }
        G_GameDataCentre.g_findpathtype = 4;
        G_GameDataCentre.g_isautofindpath = true;
        hide();
    }

    /// <summary>
    /// XiuWei selects tab 2 and ZhenQi selects tab 1, matching which panel show activates.
    /// </summary>
    public void XiuWei()
    {
        show(2);
    }

    public void ZhenQi()
    {
        show(1);
    }
    /// <summary>
    /// Uses quick buy type 3 for tab 1 and type 2 otherwise.
    /// </summary>
    public void BuyButton()
    {
        if (g_select == 1)
        {
            C_QuickBuyManager.ShowQuickBuy(3, null);
        }
        else
        {
            C_QuickBuyManager.ShowQuickBuy(2, null);
        }
    }

    public static void ShowXiuWeiAndZhenqi(int type)
    {
        g_select = type;
        GameObject _obj = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Jingjie/xiuweiandzhenqi")) as GameObject;
        Transform _temptr = _obj.transform;
        _temptr.name = "xiuweiandzhenqi";
        // The popup is parented under the UI root at scale one and z -50.
        _temptr.parent = G_PanelRoot.instance.uiRoot;
        _temptr.localScale = Vector3.one;
        _temptr.localPosition = new Vector3(0, 0, -50);
    }
}
