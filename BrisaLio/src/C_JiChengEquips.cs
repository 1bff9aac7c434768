/*
 * Fills a scrollable grid with pack cells for equipment taken from two sources: the player's worn
 * equipment IDs and the package list from GetPartOfGoodsList. showqianghua keeps items whose
 * EnhancedLevel is at least 7. showjicheng keeps items other than the given one that share its
 * part and meet or exceed its level and rank. Both turn the matches into PackageBox entries,
 * resolve them to C_PackData through C_PacksManager, and reuse or create forgepack cells whose
 * click handlers are told whether a click picks the father or the son item. Cells are pooled
 * across calls in two parallel lists, and the panel springs back to its Awake position shortly
 * after each refill.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class C_JiChengEquips : MonoBehaviour
{
    public UIDraggablePanel m_dragpanel;
    /// <summary>
    /// Grid that parents every created cell; setting repositionNow asks it to lay out the active
    /// children again.
    /// </summary>
    public UIGrid m_table;
    /// <summary>
    /// Loaded the first time a cell has to be created and kept for later creations.
    /// </summary>
    private UnityEngine.GameObject m_packprefab;

    /// <summary>
    /// Pooled cells indexed in step with m_mouselist: entry i of each list sits on the same created
    /// object, so the two lists must only ever grow together.
    /// </summary>
    private List<C_Forge_Pack> m_showpacklist = new List<C_Forge_Pack>();
    private List<C_JiCheng_Pack_MouseDown> m_mouselist = new List<C_JiCheng_Pack_MouseDown>();
    /// <summary>
    /// Local position captured once in Awake and used by shuaxin as the spring target.
    /// </summary>
    private Vector3 m_localposition;

    void Awake()
    {
        m_localposition = transform.localPosition;
    }

    void Start()
    {

    }
    void Update()
    {

    }
    /// <summary>
    /// Lists equipment with EnhancedLevel 7 or higher, and initialises each cell's click handler
    /// with isfather true so that a click sets the father equip.
    /// </summary>
    public void showqianghua() {
        gameObject.SetActive(true);
        ArrayList packboxarraylist = new ArrayList();

        // Worn equipment arrives as prop ID strings; entries that are empty or "0" are skipped
        // before any lookup.
        string[] arr = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
        for (int i = 0; i < arr.Length; i++) {
            if (!arr[i].Equals(string.Empty) && !arr[i].Equals("0")) {
                itemObject itemObject = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(arr[i]);
                // IDs with no matching item object are dropped without adding a cell.
                if (itemObject != null) {
                    Z_Equip z_Equip = itemObject.Item as Z_Equip;
                    if (z_Equip.EnhancedLevel >= 7) {
                        PackageBox packageBox = new PackageBox();
                        packageBox.propID = itemObject.propID;
                        packageBox.boxState = 1;
                        packboxarraylist.Add(packageBox);
                    }
                }
            }
        }

        ArrayList item_package_li;
        // The same filter is applied to the package list, and since worn items were added first,
        // cell order is worn equipment followed by package items.
        item_package_li = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[2] { -1, -1 });

        for (int i = 0; i < item_package_li.Count; i++) {
            itemObject itemObject = item_package_li[i] as itemObject;
            if (itemObject != null) {
                Z_Equip z_Equip = itemObject.Item as Z_Equip;
                if (z_Equip.EnhancedLevel >= 7) {
                    PackageBox packageBox = new PackageBox();
                    packageBox.propID = itemObject.propID;
                    packageBox.boxState = 1;
                    packboxarraylist.Add(packageBox);
                }
            }
        }
        // Each PackageBox, marked with boxState 1, is resolved to the display data that both the
        // cell and its click handler receive.
        List<C_PackData> packdatalist = new List<C_PackData>();
        for (int i = 0; i < packboxarraylist.Count; i++) {
            PackageBox packBox = packboxarraylist[i] as PackageBox;
            C_PackData packdata = C_PacksManager.GetPackData(packBox, Z_Player_Manager.getInstants());
            packdatalist.Add(packdata);
        }
        // The pool grows only when there are more matches than cells: with 3 cells pooled and 5
        // matches, cells 3 and 4 are instantiated as forgepack3 and forgepack4, and the first
        // three are just refreshed.
        for (int i = 0; i < packdatalist.Count; i++) {
            if (i >= m_showpacklist.Count) {
                if (null == m_packprefab) {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/forgepack");
                }
                UnityEngine.GameObject forgepackobj = UnityEngine.GameObject.Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as UnityEngine.GameObject;
                forgepackobj.transform.name = "forgepack" + i;
                forgepackobj.transform.parent = m_table.transform;
                // New cells start at (269, -10000) until the grid reposition requested below lays
                // them out.
                forgepackobj.transform.localPosition = new Vector3(269, -10000, 0);
                forgepackobj.transform.localScale = Vector3.one;
                C_Forge_Pack up = forgepackobj.GetComponent<C_Forge_Pack>();
                m_showpacklist.Add(up);
                // The click handler is added at runtime, so it is created together with each new
                // cell and appended to m_mouselist at the same index.
                C_JiCheng_Pack_MouseDown down = forgepackobj.AddComponent<C_JiCheng_Pack_MouseDown>();
                m_mouselist.Add(down);
            }
            m_showpacklist[i].gameObject.SetActive(true);
            m_showpacklist[i].show(packdatalist[i], 0);
            m_mouselist[i].Init(packdatalist[i], true);
        }
        // Surplus pooled cells are hidden, not destroyed: with 5 cells and 2 matches, cells 2 to 4
        // are deactivated and stay available for a later call.
        for (int i = packdatalist.Count; i < m_showpacklist.Count; i++) {
            m_showpacklist[i].gameObject.SetActive(false);
        }
        m_table.repositionNow = true;
        // Runs shuaxin 0.2 seconds later instead of immediately, after the grid reposition has
        // been requested.
        base.Invoke("shuaxin", 0.2f);
    }

    public void shuaxin()
    {
        // Springs the panel back to the position captured in Awake with strength 13, clearing any
        // scroll offset left from an earlier list.
        SpringPanel.Begin(this.gameObject, m_localposition, 13);
    }
    /// <summary>
    /// Lists candidates to pair with qianghuaitem: items other than it whose part equals its part
    /// and whose level and rank are each at least its own. Handlers are initialised with isfather
    /// false, so a click sets the son equip.
    /// </summary>
    public void showjicheng(itemObject qianghuaitem) {
        gameObject.SetActive(true);
        Z_Equip_data qianghuaequipdata = qianghuaitem.Data as Z_Equip_data;
        int lv = qianghuaequipdata.getLevel();
        int rank = qianghuaequipdata.getRank();
        int part = qianghuaequipdata.getPart();

        ArrayList packboxarraylist = new ArrayList();
        string[] arr = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
        for (int i = 0; i < arr.Length; i++) {
            if (!arr[i].Equals(string.Empty) && !arr[i].Equals("0")) {
                itemObject itemObject = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(arr[i]);
                // Comparing propID keeps the given item itself out of the list, in both the worn
                // and the package pass.
                if (itemObject != null && itemObject.propID != qianghuaitem.propID) {
                    Z_Equip_data equipData = itemObject.Data as Z_Equip_data;
                    int chuanchenglv = equipData.getLevel();
                    int chuanchengrank = equipData.getRank();
                    int chuanchengpart = equipData.getPart();
                    // Example: for a given item of level 40, rank 2, part 3, an item of level 45,
                    // rank 2, part 3 is kept, while level 45 with rank 1, or with part 4, is
                    // rejected.
                    if (chuanchenglv >= lv && chuanchengrank >= rank && chuanchengpart == part) {
                        PackageBox packageBox = new PackageBox();
                        packageBox.propID = itemObject.propID;
                        packageBox.boxState = 1;
                        packboxarraylist.Add(packageBox);
                    }
                }

            }
        }

        ArrayList item_package_li;
        item_package_li = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[2] { -1, -1 });

        for (int i = 0; i < item_package_li.Count; i++) {
            itemObject itemObject = item_package_li[i] as itemObject;
            if (itemObject != null && itemObject.propID != qianghuaitem.propID) {
                Z_Equip_data equipData = itemObject.Data as Z_Equip_data;
                int chuanchenglv = equipData.getLevel();
                int chuanchengrank = equipData.getRank();
                int chuanchengpart = equipData.getPart();
                if (chuanchenglv >= lv && chuanchengrank >= rank && chuanchengpart == part) {
                    PackageBox packageBox = new PackageBox();
                    packageBox.propID = itemObject.propID;
                    packageBox.boxState = 1;
                    packboxarraylist.Add(packageBox);
                }
            }
        }
        List<C_PackData> packdatalist = new List<C_PackData>();
        for (int i = 0; i < packboxarraylist.Count; i++) {
            PackageBox packBox = packboxarraylist[i] as PackageBox;
            C_PackData packdata = C_PacksManager.GetPackData(packBox, Z_Player_Manager.getInstants());
            packdatalist.Add(packdata);
        }
        for (int i = 0; i < packdatalist.Count; i++) {
            if (i >= m_showpacklist.Count) {
                if (null == m_packprefab) {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/forgepack");
                }
                UnityEngine.GameObject forgepackobj = UnityEngine.GameObject.Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as UnityEngine.GameObject;
                forgepackobj.transform.name = "forgepack" + i;
                forgepackobj.transform.parent = m_table.transform;
                forgepackobj.transform.localPosition = new Vector3(269, -10000, 0);
                forgepackobj.transform.localScale = Vector3.one;
                C_Forge_Pack up = forgepackobj.GetComponent<C_Forge_Pack>();
                m_showpacklist.Add(up);
                C_JiCheng_Pack_MouseDown down = forgepackobj.AddComponent<C_JiCheng_Pack_MouseDown>();
                m_mouselist.Add(down);
            }
            m_showpacklist[i].gameObject.SetActive(true);
            m_showpacklist[i].show(packdatalist[i], 0);
            m_mouselist[i].Init(packdatalist[i], false);
        }
        for (int i = packdatalist.Count; i < m_showpacklist.Count; i++) {
            m_showpacklist[i].gameObject.SetActive(false);
        }
        m_table.repositionNow = true;
        base.Invoke("shuaxin", 0.2f);
    }

    public void hide() {
        gameObject.SetActive(false);
    }
}
