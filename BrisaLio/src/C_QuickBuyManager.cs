/*
 * Shows a quick-purchase panel listing store items for one of four categories, and keeps the
 * player's diamond and energy figures current while it is open. ShowQuickBuy or
 * ShowQuikBuyForBasicID instantiates the prefab and calls show or showBuyGoods, which hand a list
 * of item IDs to m_paks. Each frame Update polls two public static flags: g_refreshdata redraws
 * the packs, and g_reciveserver pushes g_basids and g_nums into m_paks.RefreshXianGou. hide runs
 * the close callback and destroys the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_QuickBuyManager : MonoBehaviour {

    public C_BuyPacks m_paks;

    private int m_current_type = 1;

    public UILabel m_goldlabel;

    public UILabel m_title;

    //关闭回调
    private System.Action m_closeaction;

    public UILabel m_zhenqilabel;
    public UILabel m_xiuweilabel;

    // Update is called once per frame
    void Update() {
        // Rewritten every frame, so the diamond count and energy value follow changes made while
        // the panel is open.
        m_goldlabel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString();
        ArrayList tmparr = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList();
        // Energy comes from the first entry of the pulse base data list, so that list must hold at
        // least one element.
        G_PulseBaseData m_data = (G_PulseBaseData)tmparr[0];
        m_zhenqilabel.text = m_data.getEnergy() + "";
        // Each flag is cleared before its refresh runs, so setting it once causes exactly one
        // refresh on the next frame.
        if (g_refreshdata)
        {
            g_refreshdata = false;
            m_paks.Refresh();
        }
        if (g_reciveserver)
        {
            g_reciveserver = false;
            m_paks.RefreshXianGou(g_basids, g_nums);
        }
    }

    //刷新
    public static bool g_refreshdata = false;
    //是否收到一次限购数据，而不是全部数据（为了做一次快速购买，不刷新界面）
    public static bool g_reciveserver = false;
    public static List<int> g_basids = new List<int>();
    public static List<int> g_nums = new List<int>();

    /// <summary>
    /// 显示购买界面
    /// </summary>
    /// <param name="type">1 强化包 2 修为药品 3 真气药品 4 淬炼容器</param>
    public void show(int type, System.Action closeaction)
    {
        // Clears a g_reciveserver value left from before the panel opened, so the first Update
        // does not apply stale purchase-limit data.
        g_reciveserver = false;
        m_current_type = type;
        m_closeaction = closeaction;
        // Both counter labels start hidden, each toggled through its parent object; only type 2
        // re-shows the xiuwei label and only type 3 the zhenqi label.
        m_xiuweilabel.transform.parent.gameObject.SetActive(false);
        m_zhenqilabel.transform.parent.gameObject.SetActive(false);
        // A type outside 1 to 4 matches no branch, leaving the title unchanged and giving m_paks
        // no new list.
        if (m_current_type == 1)
        {
            m_title.text = Z_Tools.ui_chars_get("qianghuawupingoumai");
            List<int> ids = new List<int>();
            // IDs are a base plus index: here 610001 and 610002, then the next loop adds 620001
            // through 620005, in that order.
            for (int index = 1; index < 3; index++)
            {
                int basic_id = 610000 + index;
                Store_Data store_data = Store_Data_Control.getInstance().GetDataByItemID(basic_id);
                // An ID with no store entry is skipped, so the list can be shorter than the range
                // or even empty.
                if (store_data == null)
                {
                    continue;
                }
                ids.Add(basic_id);

            }
            for (int index = 1; index < 6; index++)
            {
                int basic_id = 620000 + index;
                Store_Data store_data = Store_Data_Control.getInstance().GetDataByItemID(basic_id);
                if (store_data == null)
                {
                    continue;
                }
                ids.Add(basic_id);
            }
            m_paks.show(ids);
        }
        else if (m_current_type == 2)
        {
            m_title.text = Z_Tools.ui_chars_get("xiuweiyaopingoumai");
            m_xiuweilabel.transform.parent.gameObject.SetActive(true);
            List<int> ids = new List<int>();
            for (int index = 1; index < 7; index++)
            {
                int basic_id = 210010 + index;
                Store_Data store_data = Store_Data_Control.getInstance().GetDataByItemID(basic_id);
                if (store_data == null)
                {
                    continue;
                }
                ids.Add(basic_id);
            }
            m_paks.show(ids);
        }
        else if (m_current_type == 3)
        {
            m_title.text = Z_Tools.ui_chars_get("zhenqiyaopingoumai");
            m_zhenqilabel.transform.parent.gameObject.SetActive(true);
            List<int> ids = new List<int>();
            for (int index = 1; index < 4; index++)
            {
                int basic_id = 210020 + index;
                Store_Data store_data = Store_Data_Control.getInstance().GetDataByItemID(basic_id);
                if (store_data == null)
                {
                    continue;
                }
                ids.Add(basic_id);
            }
            m_paks.show(ids);
        }
        else if (m_current_type == 4)
        {
            m_title.text = Z_Tools.ui_chars_get("duanzaorongjigoumai");
            List<int> ids = new List<int>();
            // This loop uses <= 5, so it covers 430001 through 430005.
            for (int index = 1; index <= 5; index++)
            {
                int basic_id = 430000 + index;
                Store_Data store_data = Store_Data_Control.getInstance().GetDataByItemID(basic_id);
                if (store_data == null)
                {
                    continue;
                }
                ids.Add(basic_id);
            }
            m_paks.show(ids);
        }
        // hide is registered only when both the level manager and the hall manager exist; hide
        // removes it under the same check.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }
    }

    /// <summary>
    /// Shows a caller-supplied ID list under a fixed title; unlike show, it leaves label visibility
    /// and g_reciveserver as they are and does not register hide.
    /// </summary>
    public void showBuyGoods(List<int> basicIDList, int type, System.Action closeaction)
    {
        m_current_type = type;
        m_closeaction = closeaction;
        m_title.text = Z_Tools.ui_chars_get("xiuweiyaopingoumai");
        m_paks.show(basicIDList);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        // The close callback runs first; Unity destroys the object at frame end, so the
        // unregistration below still runs on this live component.
        if (m_closeaction != null)
            m_closeaction();
        Destroy(gameObject);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }


    /// <summary>
    /// 调用快速购买
    /// </summary>
    /// <param name="type">1 强化包 2 修为药品 3 真气药品</param>
    /// <param name="closeaction">关闭回调</param>
    public static void ShowQuickBuy(int type, System.Action closeaction)
    {
        // Clears a pending redraw request before the panel exists; g_reciveserver is cleared later
        // inside show.
        g_refreshdata = false;
        GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/QuickBuy")) as GameObject;
        go.name = "QuickBuy";
        go.transform.parent = G_PanelRoot.instance.promptRoot;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, 0, -700);
        C_QuickBuyManager qbm = go.GetComponent<C_QuickBuyManager>();
        qbm.show(type, closeaction);
    }

    public static void ShowQuikBuyForBasicID(List<int> basicIDList, int type, System.Action closeaction) 
    {
        g_refreshdata = false;
        GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/QuickBuy")) as GameObject;
        go.name = "QuickBuy";
        go.transform.parent = G_PanelRoot.instance.promptRoot;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, 0, -700);
        C_QuickBuyManager qbm = go.GetComponent<C_QuickBuyManager>();
        qbm.showBuyGoods(basicIDList, type, closeaction);
    }
}
