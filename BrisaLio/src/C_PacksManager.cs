/*
 * Builds the scrollable inventory grid for the pack window. The tab in g_typeone and the
 * sub-filter in g_typetwo choose which player goods are fetched; each one becomes a C_PackData
 * shown in an instantiated prefab slot. Buttons and other callers never rebuild directly. They set
 * the static flags g_isRefreshData and g_isRefreshForm, and Update polls them each frame: it
 * reloads m_alldata only when both flags are set, and it rebuilds the slots whenever the form flag
 * is set. RefreshPack creates the new slots off-screen, then starts shuaxin to lay out the table
 * and restore the panel. Setting g_change makes Update rerun ResetNumber, which disables slots
 * listed in C_EnhancedManager.g_disequiplist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_PacksManager : MonoBehaviour {

    /// <summary>
    /// Static flags polled by Update. The form flag triggers a slot rebuild; the data flag is
    /// checked only inside that branch and also reloads goods from the player package first.
    /// </summary>
    public static bool g_isRefreshForm = false;
    public static bool g_isRefreshData = false;
    /// <summary>
    /// Current tab as set by the tab buttons: AllBtn 0, EquipBtn 1, MaterialBtn 2, PropBtn 3,
    /// SoulBtn 4. g_typetwo holds the popup sub-filter key, or -1 when none is picked.
    /// </summary>
    public static int g_typeone;
    public static int g_typetwo;
    /// <summary>
    /// When true, the next Update clears it and reruns ResetNumber without rebuilding slots.
    /// </summary>
    public static bool g_change = false;
	
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;
	public C_WaitForSeconed m_waite;
	public GameObject m_clearbtn;
	
	public GameObject m_shaixuan;
	public UIPopupList m_shaixuanlist;
	
	public UISprite m_quanbubg;
	public UISprite m_quanbulabel;
	
	public UISprite m_equipbg;
	public UILabel m_equiplabel;
	
	public UISprite m_materalbg;
	public UILabel m_materallabel;
	
	public UISprite m_propbg;
	public UISprite m_proplabel;
	
    public UISprite m_soulbg;
    public UISprite m_soullabel;
 
    public UILabel m_countlabel;

    #region var

    /// <summary>
    /// Sub-filter display names keyed by filter id and filled in Start from localized strings.
    /// refreshtypetwo lists their values in the popup, and OnTwoSelectionChange maps a chosen name
    /// back to its key.
    /// </summary>
    private Dictionary<int, string> m_souldic = new Dictionary<int, string>();
    private Dictionary<int, string> m_equipdic = new Dictionary<int, string>();
    private Dictionary<int, string> m_itemdic = new Dictionary<int, string>();
    private Dictionary<int, string> m_propdic = new Dictionary<int, string>();

    /// <summary>
    /// Slot prefab, loaded on the first rebuild and reused afterwards.
    /// </summary>
    private GameObject m_packprefab;
    /// <summary>
    /// m_packlist and m_packdatalist are index-aligned, so slot i shows entry i; ResetNumber relies
    /// on this.
    /// </summary>
    private List<GameObject> m_packlist;
    private List<C_PackData> m_packdatalist;
    /// <summary>
    /// PackageBox entries from the last data reload. They are kept between rebuilds, so a form-only
    /// refresh redraws them without querying the package.
    /// </summary>
    private ArrayList m_alldata;

    /// <summary>
    /// Callbacks handed to every slot in RefreshPack and set through SetMousefunction.
    /// </summary>
    private System.Action m_mousedown;
    private System.Action m_mouseup;

    /// <summary>
    /// Panel position and clip range captured in Start; shuaxin restores them after each rebuild so
    /// the scroll view returns to its starting view.
    /// </summary>
    private  Vector3 m_oldposition;
    private  Vector4 m_oldcliprange;

    #endregion

    /// <summary>
    /// Requests a full reload and rebuild on the next Update.
    /// </summary>
    public static void SetRefresh()
    {
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

	void Awake(){
        m_packlist = new List<GameObject>();
        m_packdatalist = new List<C_PackData>();
        // Resets the shared filters to the all tab with no sub-filter whenever an instance wakes.
        g_typeone = 0;
        g_typetwo = -1;

        m_alldata = new ArrayList();
    }

    void Start()
    {
        m_oldposition = this.transform.localPosition;
        UIPanel temp = (UIPanel)this.GetComponent("UIPanel");
        m_oldcliprange = temp.clipRange;

        // Soul names use keys 1 to 7, equipment 0 to 6 and items 1 to 4. Each lookup key is the
        // prefix plus the number, for example "equip-3", read through Z_Tools.ui_chars_get.
        for (int i = 1;i<8;i++)
        {
            string keyone = "hun-" + i;
            string str = Z_Tools.ui_chars_get(keyone);
            m_souldic.Add(i, str);
        }
        for (int i = 0; i < 7; i++)
        {
            string keyone = "equip-" + i;
            string str = Z_Tools.ui_chars_get(keyone);
            m_equipdic.Add(i, str);
        }
        for (int i = 1; i < 5; i++)
        {
            string keyone = "item-" + i;
            string str = Z_Tools.ui_chars_get(keyone);
            m_itemdic.Add(i, str);
        }
    }

    /// <summary>
    /// Opens the window on the equipment tab.
    /// </summary>
    public void Init()
    {
        EquipBtn();
    }

    void Update()
    {
        // The flag is cleared before the work starts, so each request produces one rebuild.
        if(g_isRefreshForm)
        {
            g_isRefreshForm = false;

            // Without the data flag, RefreshPack redraws the existing m_alldata.
            if (g_isRefreshData)
            {
                g_isRefreshData = false;
                m_alldata.Clear();
                // Each branch fetches one category list and wraps every entry in a PackageBox. A
                // real item gets its propID and boxState 1; a null entry becomes an empty box with
                // propID "-1" and boxState 0, so the slot count follows the list length.
                if (g_typeone == 0)
                {
                    // The all tab uses the combined equipment-and-item list and clears the count
                    // label; the filtered tabs leave that label untouched.
                    ArrayList all = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetEquipAndItem(Z_Player_Manager.getInstants());

                    for (int i = 0; i < all.Count; i++)
                    {
                        itemObject a = all[i] as itemObject;
                        if (a != null)
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = a.propID;
                            ttt.boxState = 1;
                            m_alldata.Add(ttt);
                        }
                        else
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = "-1";
                            ttt.boxState = 0;
                            m_alldata.Add(ttt);
                        }

                    }
                    m_countlabel.text = string.Empty;
                }
                else if (g_typeone == 1)
                {
                    // Tab 1 queries category 1 with g_typetwo as the sub-filter. On tabs 3 and 4
                    // the category differs from the tab number: they query 5 and 3.
                    ArrayList temp1 = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });//装备
                    for (int i = 0; i < temp1.Count; i++)
                    {
                        itemObject a = temp1[i] as itemObject;
                        if (a != null)
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = a.propID;
                            ttt.boxState = 1;
                            m_alldata.Add(ttt);
                        }
                        else
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = "-1";
                            ttt.boxState = 0;
                            m_alldata.Add(ttt);
                        }

                    }
                }
                else if (g_typeone == 2)
                {
                    ArrayList temp1 = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(2, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });//材料
                    for (int i = 0; i < temp1.Count; i++)
                    {
                        itemObject a = temp1[i] as itemObject;
                        if (a != null)
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = a.propID;
                            ttt.boxState = 1;
                            m_alldata.Add(ttt);
                        }
                        else
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = "-1";
                            ttt.boxState = 0;
                            m_alldata.Add(ttt);
                        }

                    }
                }
                else if (g_typeone == 3)
                {
                    ArrayList temp1 = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(5, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });//物品
                    for (int i = 0; i < temp1.Count; i++)
                    {
                        itemObject a = temp1[i] as itemObject;
                        if (a != null)
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = a.propID;
                            ttt.boxState = 1;
                            m_alldata.Add(ttt);
                        }
                        else
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = "-1";
                            ttt.boxState = 0;
                            m_alldata.Add(ttt);
                        }

                    }
                }
                else if (g_typeone == 4)
                {
                    ArrayList temp1 = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(3, Z_Player_Manager.getInstants(),new int[] { g_typetwo, -1 });//魂器
                    for (int i = 0; i < temp1.Count; i++)
                    {
                        itemObject a = temp1[i] as itemObject;
                        if (a != null)
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = a.propID;
                            ttt.boxState = 1;
                            m_alldata.Add(ttt);
                        }
                        else
                        {
                            PackageBox ttt = new PackageBox();
                            ttt.propID = "-1";
                            ttt.boxState = 0;
                            m_alldata.Add(ttt);
                        }

                    }
                }
            }

            RefreshPack();
        }

        // Handled separately from the rebuild, so both can run in the same frame.
        if (g_change)
        {
            g_change = false;
            ResetNumber();
        }
    }

	/// <summary>
	/// Rebuilds all slots. It destroys the previous ones, converts m_alldata into C_PackData, pads
	/// with blank transparent entries, instantiates one prefab per entry, then schedules layout and
	/// refreshes the enabled states.
	/// </summary>
	public void RefreshPack(){

        for (int i = 0; i < m_packlist.Count; i++)
        {
            Destroy(m_packlist[i]);
        }
        m_packlist.Clear();
        m_packdatalist.Clear();

        List<C_PackData> tempdata = new List<C_PackData>();

        // The all tab drops soul entries (type 3) and always appends 8 blank slots after the
        // items.
        if(g_typeone == 0)
        {
            for (int i = 0; i < m_alldata.Count;i++ )
            {
                PackageBox temp1 = m_alldata[i] as PackageBox;
                C_PackData packdata = GetPackData(temp1,Z_Player_Manager.getInstants());
                if (packdata.m_Type != 3)
                {
                    tempdata.Add(packdata);
                }
            }
            for (int i = 0; i < 8; i++)
            {
                C_PackData pack = new C_PackData();
                pack.m_PID = "-1";
                pack.m_Type = -1;
                pack.m_IcoName = "Transparent";
                pack.m_StatusName = "Transparent";
                pack.m_atlasname = "Atlas_soul_1";
                tempdata.Add(pack);
            }
        }
        else
        {
            for (int i = 0; i < m_alldata.Count; i++)
            {
                PackageBox temp1 = m_alldata[i] as PackageBox;
                C_PackData packdata = GetPackData(temp1, Z_Player_Manager.getInstants());
                tempdata.Add(packdata);
            }
            // Filtered tabs are padded up to 20 slots. With 5 items the loop runs i from 5 to 19
            // and adds 15 blanks; with 20 or more items nothing is added.
            if (tempdata.Count < 21)
            {
                for (int i = tempdata.Count; i < 20; i++)
                {
                    C_PackData pack = new C_PackData();
                    pack.m_PID = "-1";
                    pack.m_Type = -1;
                    pack.m_IcoName = "Transparent";
                    pack.m_StatusName = "Transparent";
                    pack.m_atlasname = "Atlas_soul_1";
                    tempdata.Add(pack);
                }
            }
        }

        // The padding means tempdata is never empty here, so the prefab is loaded during the first
        // rebuild.
        if (tempdata.Count > 0 && null == m_packprefab)
        {
            m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/commpack_prefab");
        }

        for (int i = 0; i < tempdata.Count; i++)
	    {
		    GameObject pack = Instantiate(m_packprefab , Vector3.zero, Quaternion.identity) as GameObject;

		    pack.transform.name = "pack"+i;
		    pack.transform.parent =  this.transform;
		    // Slots are parked far off-screen until shuaxin tells the table to reposition them.
		    pack.transform.localPosition = new Vector3 (10000, 10000, 0);
	        pack.transform.localScale = Vector3.one;
		    m_packlist.Add(pack);

		    C_PackData onedata = tempdata[i];
            m_packdatalist.Add(onedata);
            // Each slot receives its data and the stored mouse callbacks; these are null until
            // SetMousefunction has run.
            C_CommPackManage temp = (C_CommPackManage)pack.GetComponent("C_CommPackManage");
            temp.refresh(onedata,m_mousedown,m_mouseup);
	    }

        // Started by name, so the coroutine method must keep the name shuaxin.
        StartCoroutine("shuaxin");
        ResetNumber();
	}

    /// <summary>
    /// Fills the sub-filter popup for the current tab. It clears the popup, adds the localized all
    /// entry first, then the tab's dictionary values, and shows the popup with the all entry
    /// selected.
    /// </summary>
    private void refreshtypetwo()
    {
        switch (g_typeone)
        {
            case 0:break;
            case 1:
                // The i--, i++ step leaves i at 0, so each pass removes the first item until the
                // list is empty.
                for (int i = 0; i < m_shaixuanlist.items.Count; i--,i++)
                {
                    m_shaixuanlist.items.RemoveAt(i);
                }
                m_shaixuanlist.items.Add(Z_Tools.ui_chars_get("quanbu"));
                foreach (string str in m_equipdic.Values)
                {
                    m_shaixuanlist.items.Add(str);
                }break;
            case 2:
                for (int i = 0; i < m_shaixuanlist.items.Count; i--, i++)
                {
                    m_shaixuanlist.items.RemoveAt(i);
                }
                m_shaixuanlist.items.Add(Z_Tools.ui_chars_get("quanbu"));
                foreach (string str in m_itemdic.Values)
                {
                    m_shaixuanlist.items.Add(str);
                }break;
            case 3:
                for (int i = 0; i < m_shaixuanlist.items.Count; i--, i++)
                {
                    m_shaixuanlist.items.RemoveAt(i);
                }
                m_shaixuanlist.items.Add(Z_Tools.ui_chars_get("quanbu"));
                foreach (string str in m_propdic.Values)
                {
                    m_shaixuanlist.items.Add(str);
                }break;
            case 4:
                for (int i = 0; i < m_shaixuanlist.items.Count; i--, i++)
                {
                    m_shaixuanlist.items.RemoveAt(i);
                }
                m_shaixuanlist.items.Add(Z_Tools.ui_chars_get("quanbu"));
                foreach (string str in m_souldic.Values)
                {
                    m_shaixuanlist.items.Add(str);
                }break;
            default:break;
        }
        m_shaixuan.SetActive(true);
        m_shaixuanlist.selection = Z_Tools.ui_chars_get("quanbu");
    }


	/// <summary>
	/// Waits 0.1 s for the new slots to exist before repositioning the table. After 0.2 s more it
	/// resets the drag panel clipping and restores the saved position and clip range.
	/// </summary>
	public IEnumerator shuaxin(){
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping = true;
		this.transform.localPosition = m_oldposition;
		UIPanel temp = (UIPanel)this.GetComponent("UIPanel");
		temp.clipRange = m_oldcliprange;
	}
	
	public void EnableSpringPanel()
	{
		m_dragpanel.RestrictWithinBounds(true);
	}

    #region 静态方法

    /// <summary>
    /// Converts one PackageBox into display data. A boxState of 1 or more looks up the item and
    /// fills icon, count, rank and status; -1 gives the box_suo sprite; any other value gives a
    /// transparent empty slot with m_itemlv -1.
    /// </summary>
    public static C_PackData GetPackData(PackageBox temp, Z_Player_Manager player)
    {
        C_PackData packdata = new C_PackData();

        if (temp.boxState >= 1)
        {
            // Requires that propID resolve to an item, because the result is used without a check.
            itemObject useobj = player.getPlayer_ItemInfo().GetItemObjectByPropID(temp.propID);

            packdata.m_PID = temp.propID;
            packdata.m_Type = useobj.type;
            packdata.m_Number = useobj.num;
            // The goods resource string is split into a list: the first entry is the atlas name
            // and the second is the icon sprite name.
            ArrayList icolabel = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(useobj.basicID));
            packdata.m_atlasname = icolabel[0].ToString();
            packdata.m_IcoName = icolabel[1].ToString();
            packdata.m_StatusName = "Transparent";
            packdata.m_itemlv = 0;

            switch (packdata.m_Type)
            {
                case 1:
                    {
                        Z_Equip equip = (Z_Equip)useobj.Item;
                        // Equipment shows the wz_equiped status when its propID is in one of the
                        // player's equip slots.
                        if (C_PacksManager.IsEquiped(useobj.propID))
                        {
                            packdata.m_StatusName = "wz_equiped";
                        }
                        Z_Equip_data equipdata = (Z_Equip_data)useobj.Data;

                        packdata.m_itemlv = equipdata.getRank();
                        packdata.m_EnhancedLevel = equip.EnhancedLevel;
                    }
                    break;
                case 2://材料
                    {
                        Z_Item_data itemdata = (Z_Item_data)useobj.Data;
                        packdata.m_itemlv = itemdata.getRank();
                    }
                    break;

                case 5://消耗品
                    break;

                // Souls show the status when the item is no longer in the package. They also
                // replace the icon with the numeric kind on the soul atlas.
                case 3://魂仙
                    {
                        if (C_PacksManager.IsInEquiped(useobj.propID))
                        {
                            packdata.m_StatusName = "wz_equiped";
                        }
                        hunshuxing_Data odata
                = (hunshuxing_Data)useobj.Data;
                        packdata.m_itemlv = odata.getRank();
                        packdata.m_IcoName = odata.getKind().ToString();
                        packdata.m_atlasname = "Atlas_soul_1";
                    }
                    break;

                case 4:
                    {
                        Z_Item_data itemdata = (Z_Item_data)useobj.Data;
                        packdata.m_itemlv = itemdata.getRank();
                    }
                    break;

                default:
                    {
                        Z_Item_data itemdata = (Z_Item_data)useobj.Data;
                        packdata.m_itemlv = itemdata.getRank();
                    }
                    break;
            }

            // Only real items carry their PackageBox and itemObject; empty and locked results
            // leave these unset.
            packdata.m_packbox = temp;
            packdata.m_itemobj = useobj;

        }
        else if (temp.boxState == -1)
        {
            packdata.m_PID = "-1";
            packdata.m_Type = -1;
            packdata.m_Number = 0;
            packdata.m_StatusName = "Transparent";
            packdata.m_IcoName = "box_suo";
            packdata.m_atlasname = "Atlas_soul_1";
            packdata.m_itemlv = -1;
        }
        else
        {
            packdata.m_PID = "-1";
            packdata.m_Type = -1;
            packdata.m_Number = 0;
            packdata.m_StatusName = "Transparent";
            packdata.m_IcoName = "Transparent";
            packdata.m_atlasname = "Atlas_soul_1";
            packdata.m_itemlv = -1;
        }

        return packdata;
    }

    /// <summary>
    /// Scans the player's equip slot ids, skips empty strings and "0", and returns true on the
    /// first exact match with pid.
    /// </summary>
    public static bool IsEquiped(string pid)
    {
        string[] Equips = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();

        for (int i = 0; i < Equips.Length; i++)
        {
            if (!Equips[i].Equals(string.Empty) && !Equips[i].Equals("0"))
            {
                if (pid.Equals(Equips[i]))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when pid is not found in the package, which GetPackData treats as the soul being
    /// equipped.
    /// </summary>
    public static bool IsInEquiped(string pid)
    {
        return !Z_Player_Manager.getInstants().getPlayer_PackageInfo().isItemInPackage(pid, Z_Player_Manager.getInstants());
    }
    #endregion

    /// <summary>
    /// Stores the slot callbacks and requests a full refresh so the rebuilt slots receive them.
    /// </summary>
    public void SetMousefunction(System.Action mousedown, System.Action mouseup)
    {
        m_mousedown = mousedown;
        m_mouseup = mouseup;

        SetRefresh();
    }

    /// <summary>
    /// Disables every slot whose PID appears in C_EnhancedManager.g_disequiplist and enables all
    /// the others. It reads m_packdatalist by slot index, so both lists must have the same length.
    /// </summary>
    private void ResetNumber()
    {
        for (int i = 0; i < m_packlist.Count; i++)
        {
            bool isg = false;
            for (int j = 0; j < C_EnhancedManager.g_disequiplist.Count; j++)
            {
                if (m_packdatalist[i].m_PID.Equals(C_EnhancedManager.g_disequiplist[j].m_PID))
                {
                    isg = true;
                }
            }
           
            C_CommPackManage temp = (C_CommPackManage)m_packlist[i].GetComponent("C_CommPackManage");
            if (isg)
            {
                temp.SetEnable(false);
            }
            else
            {
                temp.SetEnable(true);
            }
        }
    }

    /// <summary>
    /// Maps the popup's display name back to its key in the current tab's dictionary. An unmatched
    /// name, or the all tab, leaves the filter at -1; a full reload is then requested.
    /// </summary>
    public void OnTwoSelectionChange(string name)
    {
        int m = -1;
        switch (g_typeone)
        {
            case 0: break;
            case 1:
                {
                    foreach (int i in m_equipdic.Keys)
                    {
                        if (name == m_equipdic[i])
                        {
                            m = i;
                            break;
                        }
                    }
                }break;
            case 2:
                {
                    foreach (int i in m_itemdic.Keys)
                    {
                        if (name == m_itemdic[i])
                        {
                            m = i;
                            break;
                        }
                    }
                }break;
            case 3:
                {
                    foreach (int i in m_propdic.Keys)
                    {
                        if (name == m_propdic[i])
                        {
                            m = i;
                            break;
                        }
                    }
                }break;
            case 4:
                {
                    foreach (int i in m_souldic.Keys)
                    {
                        if (name == m_souldic[i])
                        {
                            m = i;
                            break;
                        }
                    }
                }break;
            default: break;
        }
        g_typetwo = m;
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    #region 按钮事件

    /// <summary>
    /// Every tab button follows the same steps: set the tab, restyle the buttons, clear the
    /// sub-filter, rebuild or hide the popup, and request a full refresh.
    /// </summary>
    public void AllBtn()
    {
        g_typeone = 0;
        SetBg();
        g_typetwo = -1;
        m_shaixuan.SetActive(false);
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void EquipBtn()
    {
        g_typeone = 1;
        // SetBg and refreshtypetwo both read g_typeone, so the tab must be set before either runs.
        SetBg();
        g_typetwo = -1;
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void MaterialBtn()
    {
        g_typeone = 2;
        SetBg();
        g_typetwo = -1;
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void PropBtn()
    {
        g_typeone = 3;
        SetBg();
        g_typetwo = -1;
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void SoulBtn()
    {
        g_typeone = 4;
        SetBg();
        g_typetwo = -1;
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    /// <summary>
    /// Switches every tab background to its unselected sprite by replacing 1 with 2 in the name,
    /// then puts 1 back on the selected tab. Every "1" in a name is replaced, not only a suffix.
    /// Only the equipment and material labels also change colour, offset and scale.
    /// </summary>
    private void SetBg()
    {
        m_quanbubg.spriteName = m_quanbubg.spriteName.Replace("1", "2");
        m_equipbg.spriteName = m_equipbg.spriteName.Replace("1", "2");
        m_materalbg.spriteName = m_materalbg.spriteName.Replace("1", "2");
        m_propbg.spriteName = m_propbg.spriteName.Replace("1", "2");
        m_soulbg.spriteName = m_soulbg.spriteName.Replace("1", "2");

        m_equiplabel.color = Const.btn_white_label_color;
        m_equiplabel.transform.localPosition = new Vector3(-3,0,0);
        m_equiplabel.transform.localScale = Const.btn_hui_label_scal;

        m_materallabel.color = Const.btn_white_label_color;
        m_materallabel.transform.localPosition = new Vector3(-3, 0, 0);
        m_materallabel.transform.localScale = Const.btn_hui_label_scal;

        switch (g_typeone)
        {
            case 0:m_quanbubg.spriteName = m_quanbubg.spriteName.Replace("2", "1");break;
            case 1:
                m_equipbg.spriteName = m_equipbg.spriteName.Replace("2", "1");
                m_equiplabel.color = Const.btn_yellow_label_color;
                m_equiplabel.transform.localPosition = new Vector3(0, 0, 0);
                m_equiplabel.transform.localScale = Const.btn_xiao_select_label_scal;
                break;
            case 2:
                m_materalbg.spriteName = m_materalbg.spriteName.Replace("2", "1");
                m_materallabel.color = Const.btn_yellow_label_color;
                m_materallabel.transform.localPosition = new Vector3(0, 0, 0);
                m_materallabel.transform.localScale = Const.btn_xiao_select_label_scal;
                break;
            case 3:m_propbg.spriteName = m_propbg.spriteName.Replace("2", "1");break;
            case 4:m_soulbg.spriteName = m_soulbg.spriteName.Replace("2", "1");break;
            default:break;
        }
    }

    /// <summary>
    /// Shows the wait indicator and asks the package to clean up; no refresh flag is set here.
    /// </summary>
    public void ClearBtn()
    {
        m_waite.WaiteSeconed();
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().cleanUp(Z_Player_Manager.getInstants());
    }



    #endregion

}
