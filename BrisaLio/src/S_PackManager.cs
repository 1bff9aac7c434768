/*
 * Builds and refreshes the bag grid. Start and Update fill m_alldata with PackageBox entries from
 * the player's package info, filtered by the tab in g_typeone and the sub-filter in g_typetwo.
 * RefreshPack turns each entry into an S_PackMessage through GetPackData and creates one S_Pack
 * cell for it. The tab buttons, the filter popup, SetMousefunction and the static SetRefresh only
 * raise static flags, and the next Update does the work, so several requests in one frame cost one
 * rebuild. ResetNumber dims cells whose PID is in S_RoleMannager.g_disequiplist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class S_PackManager : MonoBehaviour
{
	public UILabel m_countlabel;

    /// <summary>
    /// When set, the next Update rebuilds the cells; on its own it reuses m_alldata without
    /// fetching again.
    /// </summary>
    public static bool g_isRefreshForm;

    /// <summary>
    /// When set, the next Update fetches m_alldata again; it is only read while g_isRefreshForm is
    /// also set.
    /// </summary>
    public static bool g_isRefreshData = false;

    /// <summary>
    /// Current tab: 0 all, 1 equipment, 2 item, 3 ROUDE, 4 HUN, matching the button handlers below.
    /// </summary>
    public static int g_typeone;
    /// <summary>
    /// Key from the current tab's dictionary, or -1 for no sub-filter.
    /// </summary>
    public static int g_typetwo;

    /// <summary>
    /// When set, the next Update only runs ResetNumber, without rebuilding cells.
    /// </summary>
    public static bool g_change = false;

    public C_WaitForSeconed m_waite;

    public GameObject m_clearbtn;

    public GameObject m_shaixuan;

    public UIPopupList m_shaixuanlist;

    public UISprite m_quanbulabel;
    public UISprite m_equiplabel;
    public UISprite m_materallabel;
    public UISprite m_proplabel;
    public UISprite m_soullabel;

    private GameObject m_packprefab;
    /// <summary>
    /// m_packlist and m_packdatalist stay index-aligned, so entry i of each describes the same
    /// cell; ResetNumber relies on this.
    /// </summary>
    private List<GameObject> m_packlist;
    private List<S_PackMessage> m_packdatalist;

    /// <summary>
    /// Holds PackageBox entries in grid order for the current tab and sub-filter.
    /// </summary>
    private System.Collections.ArrayList m_alldata;


    private System.Action m_mousedown; 

    private System.Action m_mouseup;

    /// <summary>
    /// Filter labels keyed by sub-type id; the popup shows the values and OnTwoSelectionChange maps
    /// a chosen label back to its key.
    /// </summary>
    private Dictionary<int, string> m_souldic = new Dictionary<int, string>();
    
    private Dictionary<int, string> m_equipdic = new Dictionary<int, string>();

    private Dictionary<int, string> m_itemdic = new Dictionary<int, string>();

    private Dictionary<int, string> m_propdic = new Dictionary<int, string>();
 
    /// <summary>
    /// 能否要刷新数据
    /// </summary>
    public static void SetRefresh()
    {
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start and before any button handler, so the lists exist and the tab
        // starts at all with no sub-filter.
        m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/RoleBaoguo_Pack");
        m_packlist = new List<GameObject>();
        m_packdatalist = new List<S_PackMessage>();
        g_typeone = 0;
        g_typetwo = -1;
        m_alldata = new System.Collections.ArrayList();
    }

    void Start()
    {

        string soulstr = "";
        // Soul labels use keys 1 to 7, equipment 0 to 6 and item 1 to 4; each loop adds distinct
        // keys, so Add does not meet a repeated key.
        for (int s = 1; s < 8; s++)
        {
            soulstr = "hun-" + s;
            string name = Z_Tools.ui_chars_get(soulstr);
            m_souldic.Add(s, name);
        }
        string equipstr = "";
        for (int s = 0; s < 7; s++)
        {
            equipstr = "equip-"+s;
            string name = Z_Tools.ui_chars_get(equipstr);
            m_equipdic.Add(s, name);
        }
        string itemstr = "";
        for (int s = 1; s < 5; s++)
        {
            itemstr = "item-" + s;
            string name = Z_Tools.ui_chars_get(itemstr);
            m_itemdic.Add(s, name);
        }
        // The first load matches the tab set in Awake: every goods type, no sub-filter.
        System.Collections.ArrayList temp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)PackType.PackType_NOTHING, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
        for (int i = 0; i < temp.Count; i++)
        {
            itemObject temp1 = temp[i] as itemObject;
            // A null entry becomes a placeholder box with PID "-1" and state 0, so that slot still
            // takes a grid cell.
            if (temp1 != null)
            {
                PackageBox l_PackageBox = new PackageBox();
                l_PackageBox.propID = temp1.propID;
                l_PackageBox.boxState = 1;
                m_alldata.Add(l_PackageBox);
            }
            else
            {
                PackageBox l_PackageBox = new PackageBox();
                l_PackageBox.propID = "-1";
                l_PackageBox.boxState = 0;
                m_alldata.Add(l_PackageBox);
            }

        }

        // Start calls RefreshPack directly rather than through the flags, so the grid exists
        // before the first Update.
        RefreshPack();

    }
    

    public void Init()
    {
        AllBtn();
    }

    // Update is called once per frame
    void Update()
    {
        if (g_isRefreshForm)
        {
            // Flags are cleared before the work, so a request raised during the rebuild stays set
            // for the next frame.
            g_isRefreshForm = false;

            if (g_isRefreshData)
            {
                g_isRefreshData = false;

                m_alldata.Clear();


                // Each tab branch repeats the same fill with a different pack type, passing the
                // sub-filter in the first slot of the int pair; a g_typeone outside 0 to 4 leaves
                // m_alldata empty and the grid blank.
                if (0 == g_typeone)//全部
                {
                    System.Collections.ArrayList temp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)PackType.PackType_NOTHING, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
                    for (int i = 0; i < temp.Count; i++)
                    {
                        itemObject temp1 = temp[i] as itemObject;
                        if (temp1 != null)
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = temp1.propID;
                            l_PackageBox.boxState = 1;
                            m_alldata.Add(l_PackageBox);
                        }
                        else
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = "-1";
                            l_PackageBox.boxState = 0;
                            m_alldata.Add(l_PackageBox);
                        }

                    }

                    // Only the all tab clears the count label.
                    m_countlabel.text = string.Empty;
                }
                else if (1 == g_typeone)//装备
                {
                    System.Collections.ArrayList temp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)PackType.PackType_EQUIPMENT, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    for (int i = 0; i < temp.Count; i++)
                    {
                        itemObject temp1 = temp[i] as itemObject;
                        if (temp1 != null)
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = temp1.propID;
                            l_PackageBox.boxState = 1;
                            m_alldata.Add(l_PackageBox);
                        }
                        else
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = "-1";
                            l_PackageBox.boxState = 0;
                            m_alldata.Add(l_PackageBox);
                        }

                    }
                }
                else if (2 == g_typeone)
                {
                    System.Collections.ArrayList temp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)PackType.PackType_ITEM, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    for (int i = 0; i < temp.Count; i++)
                    {
                        itemObject temp1 = temp[i] as itemObject;
                        if (temp1 != null)
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = temp1.propID;
                            l_PackageBox.boxState = 1;
                            m_alldata.Add(l_PackageBox);
                        }
                        else
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = "-1";
                            l_PackageBox.boxState = 0;
                            m_alldata.Add(l_PackageBox);
                        }

                    }
                }
                else if (3 == g_typeone)
                {
                    System.Collections.ArrayList temp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)PackType.PackType_ROUDE, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    for (int i = 0; i < temp.Count; i++)
                    {
                        itemObject temp1 = temp[i] as itemObject;
                        if (temp1 != null)
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = temp1.propID;
                            l_PackageBox.boxState = 1;
                            m_alldata.Add(l_PackageBox);
                        }
                        else
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = "-1";
                            l_PackageBox.boxState = 0;
                            m_alldata.Add(l_PackageBox);
                        }

                    }
                }
                else if (4 == g_typeone)
                {
                    System.Collections.ArrayList temp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)PackType.PackType_HUN, Z_Player_Manager.getInstants(), new int[] { g_typetwo, -1 });
                    for (int i = 0; i < temp.Count; i++)
                    {
                        itemObject temp1 = temp[i] as itemObject;
                        if (temp1 != null)
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = temp1.propID;
                            l_PackageBox.boxState = 1;
                            m_alldata.Add(l_PackageBox);
                        }
                        else
                        {
                            PackageBox l_PackageBox = new PackageBox();
                            l_PackageBox.propID = "-1";
                            l_PackageBox.boxState = 0;
                            m_alldata.Add(l_PackageBox);
                        }

                    }
                }
            }

            // Runs whenever g_isRefreshForm was set, even without new data, so a form-only request
            // redraws the cells from the cached m_alldata.
            RefreshPack();
        }

        // Checked after the rebuild, so when both flags are set ResetNumber runs twice in one
        // frame, once inside RefreshPack and once here.
        if (g_change)
        {
            g_change = false;
            ResetNumber();
        }

    }

    public void RefreshPack()
    {
        // Unity's Destroy takes effect at the end of the frame, so for the rest of this frame the
        // old cells still sit under this transform beside the new ones.
        for (int i = 0; i < m_packlist.Count; i++)
        {
            GameObject.Destroy(m_packlist[i]);
        }
        m_packlist.Clear();
        m_packdatalist.Clear();

        List<S_PackMessage> tempdata = new List<S_PackMessage>();

        // Both branches build the same list; filtering already happened when m_alldata was filled.
        if (g_typeone == 0)
        {
            for (int i = 0; i < m_alldata.Count; i++)
            {
                PackageBox temp = m_alldata[i] as PackageBox;

                S_PackMessage tempd = GetPackData(temp, Z_Player_Manager.getInstants());

                tempdata.Add(tempd);
            }
        }
        else
        {
            for (int i = 0; i < m_alldata.Count; i++)
            {

                PackageBox temp = m_alldata[i] as PackageBox;

                S_PackMessage tempd = GetPackData(temp, Z_Player_Manager.getInstants());

                Debug.Log("S_PackMessage tempd = GetPackData(temp,Z_Player_Manager.getInstants());");

                tempdata.Add(tempd);
            }
        }

        // Puts the scroll view back to its start position and clip area on every rebuild.
        transform.localPosition = new Vector3(-56, 200, transform.localPosition.z);
        UIPanel p = this.GetComponent("UIPanel") as UIPanel;
		p.clipRange = new Vector4 (210, -192, 320, 240);
		for (int i = 0; i < tempdata.Count; i++)
        {
            GameObject temp = GameObject.Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
            temp.transform.name = "pack"+i;
            temp.transform.parent = this.transform;
            // Five cells per row, 65 units apart: cell 7 falls in column 2, row 1, at (210, -165).
            temp.transform.localPosition = new Vector3(80 + (i % 5) * 65, -100 + (i / 5) * (-65));
            temp.transform.localScale = Vector3.one;
			
            m_packlist.Add(temp);
            S_PackMessage data = tempdata[i];
            m_packdatalist.Add(data);
            S_Pack dt = temp.GetComponent("S_Pack") as S_Pack;
            // Cells get the manager's current callbacks, which is why SetMousefunction asks for a
            // rebuild.
            dt.refresh(data, this.m_mousedown, this.m_mouseup);            
			
        }
        // Applies the carried-item dimming to the newly built cells.
        ResetNumber();
    }

	/// <summary>
	/// Rebuilds the filter popup for the current tab: the selection goes back to the "quanbu"
	/// label, every other entry is removed, and the tab's labels are appended in dictionary order.
	/// Tab 0 leaves the popup alone, since AllBtn hides it.
	/// </summary>
	private void refreshtypetwo()
	{
		switch(g_typeone)
		{
			case 0:
			       break;
			case 1:
	           m_shaixuanlist.selection = Z_Tools.ui_chars_get("quanbu");

                for (int i = 0; i < m_shaixuanlist.items.Count; i++)
                {
                    if (Z_Tools.ui_chars_get("quanbu") != m_shaixuanlist.items[i])
                    {
                        m_shaixuanlist.items.RemoveAt(i);
                        // Stepping back after RemoveAt keeps the entry that moved into slot i from
                        // being skipped.
                        i--;
                    }
                }

                foreach (string name in m_equipdic.Values)
                {
                    m_shaixuanlist.items.Add(name);
                }
		           break;
			case 2:
			 m_shaixuanlist.selection = Z_Tools.ui_chars_get("quanbu");

             for (int i = 0; i < m_shaixuanlist.items.Count; i++)
             {
                 if (Z_Tools.ui_chars_get("quanbu") != m_shaixuanlist.items[i])
                 {
                     m_shaixuanlist.items.RemoveAt(i);
                     i--;
                 }
             }

             foreach (string name in m_itemdic.Values)
             {
                 m_shaixuanlist.items.Add(name);
             }
				break;
			case 3:
			 m_shaixuanlist.selection = Z_Tools.ui_chars_get("quanbu");

             for (int i = 0; i < m_shaixuanlist.items.Count; i++)
             {
                 if (Z_Tools.ui_chars_get("quanbu") != m_shaixuanlist.items[i])
                 {
                     m_shaixuanlist.items.RemoveAt(i);
                     i--;
                 }
             }

             foreach (string name in m_propdic.Values)
             {
                 m_shaixuanlist.items.Add(name);
             }
				break;
			case 4:
			 m_shaixuanlist.selection = Z_Tools.ui_chars_get("quanbu");

             for (int i = 0; i < m_shaixuanlist.items.Count; i++)
             {
                 if (Z_Tools.ui_chars_get("quanbu") != m_shaixuanlist.items[i])
                 {
                     m_shaixuanlist.items.RemoveAt(i);
                     i--;
                 }
             }

             foreach (string name in m_souldic.Values)
             {
                 m_shaixuanlist.items.Add(name);
             }
				break;
			default:
			       break;
			
		}
	}

    /// <summary>
    /// Turns one box into display data according to its state. An occupied box looks up its
    /// itemObject by PID and takes atlas and icon from the first two entries of the goods resource
    /// list; the item type then sets the status overlay and the level.
    /// </summary>
    public static S_PackMessage GetPackData(PackageBox temp, Z_Player_Manager player)
    {
        S_PackMessage result = new S_PackMessage();
        if (temp.boxState == (int)PackeState.PackeState_ANLY)
        {
            itemObject item = player.getPlayer_ItemInfo().GetItemObjectByPropID(temp.propID);
            result.m_PID = temp.propID;
            result.m_Type = item.type;
            result.m_Number = item.num;

            ArrayList goodsresource = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(item.basicID));

            result.m_atlasname = goodsresource[0].ToString();

            result.m_IcoName = goodsresource[1].ToString();

            // The overlay is hidden by default; equipment and souls switch it to "wz_equiped" when
            // the item is in use.
            result.m_StatusName = "Transparent";
            switch (result.m_Type)
            {
                case (int)PackType.PackType_EQUIPMENT:
                    Z_Equip temp1 = (Z_Equip)item.Item;
                    if (C_PacksManager.IsEquiped(item.propID))
                    {
                        result.m_StatusName = "wz_equiped";
                    }
                    Z_Equip_data iitem = (Z_Equip_data)item.Data;
                    result.m_itemlv = System.Convert.ToInt32(iitem.getRank());
                    break;
                case (int)PackType.PackType_ITEM:
                    Z_Item_data icitem = (Z_Item_data)item.Data;
                    result.m_itemlv = System.Convert.ToInt32(icitem.getRank());
                    break;
                // ROUDE entries keep m_itemlv at its default 0, so the cell shows "itemstate_0"
                // unless its count is zero.
                case (int)PackType.PackType_ROUDE://宝箱
                    break;
                case (int)PackType.PackType_HUN:
                     // Souls check IsInEquiped instead of IsEquiped, and take level, icon and
                     // atlas from the soul data instead of the goods resource.
                     if (C_PacksManager.IsInEquiped(item.propID))
                    {
                        result.m_StatusName = "wz_equiped";
                    }
                    hunshuxing_Data ihitem = (hunshuxing_Data)item.Data;
                    result.m_itemlv = ihitem.getKind1();
                    // The icon sprite name is the kind number as text, so kind 5 gives sprite "5".
                    result.m_IcoName = ihitem.getKind().ToString();
                    result.m_atlasname = "Atlas_soul_1";




                    break;
                case (int)PackType.PackType_PROPS:
                    Z_Item_data piitem = (Z_Item_data)item.Data;
                    result.m_itemlv = System.Convert.ToInt32(piitem.getRank());
                    break;
                default:
                    break;
                    
            }
            // Only occupied boxes fill m_packbox and m_itemobj; locked and empty results leave
            // them null, so S_RoleDrop.SetData needs an occupied entry.
            result.m_packbox = temp;
            result.m_itemobj = item;


        }
        else if (temp.boxState == (int)PackeState.PackeState_LOCKED)
        {
            // Locked and empty slots share PID "-1", which stops S_Pack's carry and tip, and level
            // -1, which hides the badge; only the icon differs.
            result.m_PID = "-1";
            result.m_Type = -1;
            result.m_Number = 0;
            result.m_StatusName = "Transparent";
            result.m_IcoName = "box_suo";
            result.m_atlasname = "Atlas_soul_1";
            result.m_itemlv = -1;
        }
        else
        {
            result.m_PID = "-1";
            result.m_Type = -1;
            result.m_Number = 0;
            result.m_StatusName = "Transparent";
            // "Transparent" makes S_Pack.refresh set the icon alpha to 0.
            result.m_IcoName = "Transparent";
            result.m_atlasname = "Atlas_soul_1";
            result.m_itemlv = -1;
        }
        return result;
    }

    /// <summary>
    /// 设置方法
    /// </summary>
    /// <param name="mousedown"></param>
    /// <param name="mouseup"></param>
    public void SetMousefunction(System.Action mousedown, System.Action mouseup)
    {
        // Existing cells get the new callbacks only after the rebuild that SetRefresh schedules.
        this.m_mousedown = mousedown;
        this.m_mouseup = mouseup;
        SetRefresh();
    }

    /// <summary>
    /// 重置不能改变的数量
    /// </summary>
    private void ResetNumber()
    {
        // Compares every cell's PID with every carried PID, so the cost is cells times list
        // length. A match sets icon alpha 0 and blocks carrying; no match gives full alpha and
        // allows it, so a cell whose PID was carried stays dimmed while its PID is in the list.
        for (int i = 0; i < m_packlist.Count; i++)
        {
            bool istrue = false;
            for (int j = 0; j < S_RoleMannager.g_disequiplist.Count; j++)
            {
                if (m_packdatalist[i].m_PID.Equals(S_RoleMannager.g_disequiplist[j].m_PID))
                {
                    istrue = true;
                }
            }

            S_Pack pack = m_packlist[i].GetComponent("S_Pack") as S_Pack;

            if (istrue)
            {
                pack.SetEnable(false,0);
            }
            else
            {
                pack.SetEnable(true, 1);
            }

            
        }


    }

	public void OnTwoSelectionChange(string name)
	{
		// A label with no match, such as "quanbu", leaves -1, so the tab shows everything of its
		// type; tab 0 always gives -1.
		int realcid = -1;
		switch(g_typeone)
		{
			case 0:
			       break;
			case 1:
			
         	    foreach (int key in m_equipdic.Keys)
                {
                    if (name == m_equipdic[key])
                    {
						realcid = key;
                        break;
                    }
                }
		           break;
			case 2:
            	
         	    foreach (int key in m_itemdic.Keys)
                {
                    if (name == m_itemdic[key])
                    {
						realcid = key;
                        break;
                    }
                }
				break;
			case 3:
            	
         	    foreach (int key in m_propdic.Keys)
                {
                    if (name == m_propdic[key])
                    {						
						realcid = key;
                        break;
                    }
                }
				break;
			case 4:
			 
               
         	    foreach (int key in m_souldic.Keys)
                {
                    if (name == m_souldic[key])
                    {						
						realcid = key;
                        break;
                    }
                }
				break;
			default:
			       break;
			
		}
        // Raising both flags makes the next Update fetch again with the new sub-filter.
        g_typetwo = realcid;
        g_isRefreshData = true;
        g_isRefreshForm = true;


	}

    public void AllBtn()
    {
        // SetBg and refreshtypetwo read g_typeone, so it has to be set before they run.
        g_typeone = 0;
        SetBg();
        g_typetwo = -1;
        // The all tab has no sub-filter, so the popup is hidden.
        m_shaixuan.SetActive(false);
        g_isRefreshData = true;
        g_isRefreshForm = true;

    }

    public void EquipBtn()
    {
        g_typeone = 1;
        SetBg();
        g_typetwo = -1;
        m_shaixuan.SetActive(true);
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void MaterialBtn()
    {
        g_typeone = 2;
        SetBg();
        g_typetwo = -1;
        m_shaixuan.SetActive(true);
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void PropBtn()
    {
        g_typeone = 3;
        SetBg();
        g_typetwo = -1;
        m_shaixuan.SetActive(true);
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    public void SoulBtn()
    {
        g_typeone = 4;
        SetBg();
        g_typetwo = -1;
        m_shaixuan.SetActive(true);
        refreshtypetwo();
        g_isRefreshData = true;
        g_isRefreshForm = true;
    }

    private void SetBg()
    {
        // Every tab first gets its _02 sprite and then the current one gets _01, so exactly one
        // tab is highlighted for values 0 to 4 and none otherwise.
        m_quanbulabel.spriteName = "wz_quanbu_02";
        m_equiplabel.spriteName = "wz_xiao_zhuangbei_02";
        m_materallabel.spriteName = "wz_xiao_cailiao_02";
        m_proplabel.spriteName = "wz_xiao_daoju_02";
        m_soullabel.spriteName = "wz_xiao_hun_02";

        switch (g_typeone)
        {
            case 0:
                m_quanbulabel.spriteName = "wz_quanbu_01";
                break;
            case 1:
                m_equiplabel.spriteName = "wz_xiao_zhuangbei_01";
                break;
            case 2:
                m_materallabel.spriteName = "wz_xiao_cailiao_01";
                break;
            case 3:
                m_proplabel.spriteName = "wz_xiao_daoju_01";
                break;
            case 4:
                m_soullabel.spriteName = "wz_xiao_hun_01";
                break;
            default:
                break;
        }
    }

	public void ClearBtn()
	{
		// This method raises no refresh flag itself; the grid changes only after a flag is set.
		m_waite.WaiteSeconed();
		Z_Player_Manager.getInstants ().getPlayer_PackageInfo ().cleanUp(Z_Player_Manager.getInstants());
	}
}

/// <summary>
/// Display record for one bag slot, built by GetPackData and read by S_Pack and S_RoleDrop.
/// </summary>
public class S_PackMessage
{
    /// <summary>
    /// "-1" for locked or empty slots; S_Pack also treats "0" as no item.
    /// </summary>
    public string m_PID;

    /// <summary>
    /// A PackType value, or -1 for locked and empty slots.
    /// </summary>
    public int m_Type;

    public int m_Number;

    /// <summary>
    /// Sprite name within the atlas named by m_atlasname; "Transparent" hides the icon.
    /// </summary>
    public string m_IcoName;

    public string m_StatusName;

    public string m_atlasname;

    public PackageBox m_packbox;

    public itemObject m_itemobj;

    /// <summary>
    /// -1 hides the level badge; any other value picks sprite "itemstate_" followed by the number.
    /// </summary>
    public int m_itemlv;

}
