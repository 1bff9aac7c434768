/*
 * Holds the equipment slots of a role panel and moves items between them and a pack panel
 * (S_PackManager) by drag and drop. Start gives every slot and collider the dropother and
 * dropremove callbacks. The first Update after Start or show copies the player's saved equipment
 * into the matching slots. Drag state is kept in static fields: dropother, packdown and waitsecond
 * read g_clickdata, which this class only clears, so it must be set before they run. Every equip
 * or removal writes the whole equip array back through saveEquip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class S_RoleMannager : MonoBehaviour
{

    public static GameObject g_clickpack;
    /// <summary>
    /// The item being dragged; it is dereferenced with no null check and reset to null once a drag
    /// resolves.
    /// </summary>
    public static S_PackMessage g_clickdata;
    /// <summary>
    /// Each entry whose m_packbox is the same box passed to GetPackData lowers that result's
    /// m_Number by one; dropother narrows the list to entries sharing the dragged item's m_PID.
    /// </summary>
    public static List<S_PackMessage> g_disequiplist;
    /// <summary>
    /// Atlas that packdown hands to C_UICursor.Set for the drag cursor image.
    /// </summary>
    public static UIAtlas g_clickatlas;
    /// <summary>
    /// Item last dropped onto a slot; FinishEnhanced reads its Z_Equip when g_result is set.
    /// </summary>
    public static S_PackMessage g_maindata;
    /// <summary>
    /// Set by every type-1 drop and cleared by show; while it is true, dropremove only flags a pack
    /// change.
    /// </summary>
    public static bool g_ismain;
    public UIButton shizhuang;
    public UIButton baoguo;
    /// <summary>
    /// Set by dropother so waitsecond can tell a release that ended in a drop from one that did
    /// not.
    /// </summary>
    bool m_dropother;
    public static int g_qianghuajinumber;
    /// <summary>
    /// Compared by reference with the slots (dropother) or the colliders (dropremove) to pick the
    /// target; cleared after a successful equip or removal.
    /// </summary>
    public static S_RoleDrop m_colliderTemp;
    public static List<S_PackMessage> zhuangbeiTemp;
    public static bool g_isreciveitem = false;
    /// <summary>
    /// When true, FinishEnhanced raises the dropped item's EnhancedLevel by one.
    /// </summary>
    public static bool g_result = false;
    public static bool g_checkfalse = false;
    bool m_issuccess = true;
    /// <summary>
    /// Update reads slot i for each non-empty saved entry i, and dropremove pairs slot j with
    /// m_collider[j], so the arrays are indexed together.
    /// </summary>
    public S_RoleDrop[] m_droppacks;
    public C_PackCollider[] m_collider;
    public S_PackManager m_packmanager;
    /// <summary>
    /// Nine entries indexed by the part number from getPart; the whole array is passed to saveEquip
    /// after each change.
    /// </summary>
    string[] equip = new string[9];
    public static bool g_allenable = true;
    public static int g_cailiaonumber = 1;
    public GameObject RoleAttribute;
    public GameObject Baoguo;
    public GameObject openShizhuang;
    private float m_gailv;
    private bool m_isstartenhaced;
    private float m_waitetime;

    private void Awake()
    {
        // Created in Awake so they exist before Start, show or any callback uses them.
        m_alldata = new ArrayList();
        showlist = new List<S_PackMessage>();
        ssss = new ArrayList();
    }
    /// <summary>
    /// Scratch list holding the single item around each getGoods call; it is cleared before and
    /// after.
    /// </summary>
    ArrayList ssss;
    ArrayList m_alldata;
    ArrayList tempShowList;
    List<S_PackMessage> showlist;
    private bool isUpdate;

    void Update()
    {
        // The flag is cleared first, so the sync runs on one frame only, after Start or show sets
        // it.
        if (isUpdate)
        {
            isUpdate = false;
            string[] tempEquip = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
            for (int i = 0; i < tempEquip.Length; i++)
            {
                // Empty ids and ids that item info cannot resolve are skipped, leaving that slot
                // as it is.
                if (tempEquip[i] != null && tempEquip[i] != string.Empty)
                {
                    itemObject itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(tempEquip[i]);
                    if (itemobj == null)
                    {
                        continue;
                    }
                    // Wrapping the id in a box with boxState 1 sends GetPackData down its
                    // non-empty branch.
                    PackageBox temp = new PackageBox();
                    temp.propID = itemobj.propID;
                    temp.boxState = 1;
                    S_PackMessage _temp = GetPackData(temp);
                    itemObject _itemobj = _temp.m_itemobj;
                    Z_Equip_data tempdata = (Z_Equip_data)_itemobj.Data;
                    // A slot is filled only when its id equals the item's part; for example, if
                    // m_droppacks[2].id is 2 and the item saved at index 2 reports part 2, it is
                    // placed, and if it reports 4 it is skipped.
                    if (m_droppacks[i].id == tempdata.getPart())
                    {
                        equip[m_droppacks[i].id] = _itemobj.propID;
                        Z_Player_Manager.getInstants().getPlayeInfo().saveEquip(equip);
                        m_droppacks[i].SetData(_temp);
                        m_droppacks[i].m_pak = _temp;
                    }
                }
            }

        }

    }

    void Start()
    {
        // Statics outlive instances, so Start resets the drag lists and the cleared click state
        // each time.
        zhuangbeiTemp = new List<S_PackMessage>();
        g_clickpack = null;
        g_clickpack = null;
        g_disequiplist = new List<S_PackMessage>();

        for (int i = 0; i < m_droppacks.Length; i++)
        {
            m_droppacks[i].Init(new System.Action(dropother), new System.Action(dropremove));
        }
        for (int i = 0; i < m_collider.Length; i++)
        {
            m_collider[i].Init(new System.Action(dropother), new System.Action(dropremove));
        }
        // Lets the first Update load the saved equipment into the slots.
        isUpdate = true;
    }
    /// <summary>
    /// Builds the display message for a pack box. A non-empty box (boxState not 0) is looked up by
    /// propID and filled with id, type, count, atlas and icon, plus a type-specific status. An
    /// empty box gets placeholder values: PID "-1", type -1 and count 0.
    /// </summary>
    public S_PackMessage GetPackData(PackageBox temp)
    {
        S_PackMessage dataModle = new S_PackMessage();

        // the item in this pack is not empty
        if (temp.boxState != 0)
        {
            if (temp.propID == null)
            {
            }
            itemObject itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(temp.propID);
            if (itemobj == null)
            {
            }
            {
                dataModle.m_PID = itemobj.propID;
                dataModle.m_Type = itemobj.type;
                dataModle.m_Number = itemobj.num;
                // resource name
                ArrayList resnames = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(itemobj.basicID));
                dataModle.m_atlasname = resnames[0].ToString();
                dataModle.m_IcoName = resnames[1].ToString();

                // The default status, kept unless a case below replaces it.
                dataModle.m_StatusName = "Transparent";
                switch (dataModle.m_Type)
                {
                    case 1:
                        Z_Equip item = (Z_Equip)itemobj.Item;

                        if (C_PacksManager.IsEquiped(itemobj.propID))
                        {
                            dataModle.m_StatusName = "wz_equiped";
                        }
                        break;
                    case 2:
                        break;
                    case 5:
                        break;
                    // Type 3 overrides the atlas and icon: the icon becomes getKind as text, the
                    // level comes from getKind1, and the atlas is fixed.
                    case 3:
                        if (C_PacksManager.IsInEquiped(itemobj.propID))
                        {
                            dataModle.m_StatusName = "wz_equiped";

                        }
                        Z_Soul Hunshu = (Z_Soul)itemobj.Item;
                        hunshuxing_Data Hunshuxing = (hunshuxing_Data)itemobj.Data;
                        int grade = Hunshu.lv;
                        dataModle.m_IcoName = Hunshuxing.getKind().ToString();
                        dataModle.m_itemlv = Hunshuxing.getKind1();
                        dataModle.m_atlasname = "Atlas_soul_1";
                        break;
                    // Any type other than 1, 2, 3 or 5 shows no count and no icon.
                    default:
                        dataModle.m_Number = 0;
                        dataModle.m_IcoName = "Transparent";
                        dataModle.m_StatusName = "Transparent";
                        break;
                }
                dataModle.m_packbox = temp;
                dataModle.m_itemobj = itemobj;
                // Matching uses reference equality on the box; for example, num 3 with two
                // matching entries gives m_Number 1.
                for (int j = 0; j < g_disequiplist.Count; j++)
                {
                    if (temp == g_disequiplist[j].m_packbox)
                    {
                        dataModle.m_Number--;
                    }
                }
            }
        }
        else
        {
            dataModle.m_PID = "-1";
            dataModle.m_Type = -1;
            dataModle.m_Number = 0;
            dataModle.m_StatusName = "Transparent";
            dataModle.m_IcoName = "Transparent";
            dataModle.m_atlasname = "Atlas_soul_1";

        }
        return dataModle;
    }
    /// <summary>
    /// Reopens the panel. It moves the panel back to x,y 0 (close moves it away), clears the slots
    /// and drag state, and rewires the pack's mouse callbacks before its Init. It also creates
    /// alredyEquip, which close clears, so show must run before close.
    /// </summary>
    public void show()
    {
        isUpdate = true;

        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);

        for (int i = 0; i < m_droppacks.Length; i++)
        {
            m_droppacks[i].Clear();
        }

        g_disequiplist.Clear();
        g_ismain = false;
        g_maindata = null;
        g_clickdata = null;
        g_clickpack = null;
        m_packmanager.SetMousefunction(new System.Action(packdown), new System.Action(packup));
        m_packmanager.Init();

        alredyEquip = new ArrayList();
    }

    public void ReturnEnhanced(bool reciveresult)
    {
        m_isstartenhaced = false;
        m_waitetime = 0;
    }
    /// <summary>
    /// Runs when a dragged item lands. A type-1 item becomes g_maindata and is equipped into the
    /// slot matching m_colliderTemp if that slot's id equals the item's part; any item already
    /// there goes back to the pack through changeYI. A mismatched slot shows a tip, except for slot
    /// id 7. Any other item type shows the tip and loses its entry in g_disequiplist.
    /// </summary>
    public void dropother()
    {
        m_dropother = true;
        if (g_clickdata.m_Type == 1)//IS EQUIP
        {
            if (g_ismain)
            {
                // Stepping the index back after RemoveAt rechecks the element that shifted into
                // place; for example, [A,B,A] with PID A removes B at index 1, rechecks index 1
                // and ends as [A,A].
                for (int i = 0; i < g_disequiplist.Count; i++)
                {
                    if (!g_clickdata.m_PID.Equals(g_disequiplist[i].m_PID))
                    {
                        g_disequiplist.RemoveAt(i);
                        i--;
                    }
                }
            }
            g_ismain = true;
            g_maindata = g_clickdata;
            for (int j = 0; j < g_disequiplist.Count; j++)
            {
                if (!g_clickdata.m_PID.Equals(g_disequiplist[j].m_PID))
                {
                    g_disequiplist.RemoveAt(j);
                    j--;
                }
            }
            for (int j = 0; j < m_collider.Length; j++)
            {
                // Only the slot that is m_colliderTemp is handled; every other slot in the loop
                // clears g_disequiplist and requests a pack refresh.
                if (m_colliderTemp == m_droppacks[j])
                {
                    itemObject itemobj = g_maindata.m_itemobj;
                    Z_Equip_data tempdata = (Z_Equip_data)itemobj.Data;
                    int num = tempdata.getPart();
                    if (m_droppacks[j].id == num)
                    {
                        if (m_droppacks[j].m_pak == null)
                        {
                            m_droppacks[j].m_pak = g_maindata;
                            m_droppacks[j].SetData(m_droppacks[j].m_pak);
                            //save info
                            equip[num] = m_droppacks[j].m_pak.m_PID;
                            // Equips the item in the package info, then saves the whole equip
                            // array.
                            Z_Player_Manager.getInstants().getPlayer_PackageInfo().equipItem(Z_Player_Manager.getInstants(), equip[num], num);
                            Z_Player_Manager.getInstants().getPlayeInfo().saveEquip(equip);

                            // Clearing m_colliderTemp afterwards keeps a later callback from
                            // targeting the same slot again.
                            FinishEnhanced(m_droppacks[j].m_pak.m_PID);
                            m_colliderTemp = null;
                        }
                        else
                        {
                            // The previous occupant is handed back to the pack before the new item
                            // replaces it.
                            changeYI(m_droppacks[j].m_pak);
                            m_droppacks[j].m_pak = g_maindata;
                            m_droppacks[j].SetData(m_droppacks[j].m_pak);
                            //save info
                            equip[num] = m_droppacks[j].m_pak.m_PID;
                            Z_Player_Manager.getInstants().getPlayer_PackageInfo().equipItem(Z_Player_Manager.getInstants(), equip[num], num);
                            Z_Player_Manager.getInstants().getPlayeInfo().saveEquip(equip);
                            FinishEnhanced(m_droppacks[j].m_pak.m_PID);
                            m_colliderTemp = null;
                        }
                    }
                    else if (m_droppacks[j].id == 7)
                    {
                        g_disequiplist.Clear();
                        S_PackManager.g_isRefreshData = true;
                        S_PackManager.g_isRefreshForm = true;
                    }
                    else
                    {
                        g_disequiplist.Clear();
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiangfangruzhengqueleixingdewupin"), 0f, false);
                        S_PackManager.g_isRefreshData = true;
                        S_PackManager.g_isRefreshForm = true;
                    }
                }
                else
                {
                    g_disequiplist.Clear();
                    S_PackManager.g_isRefreshData = true;
                    S_PackManager.g_isRefreshForm = true;

                }
            }
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiangfangruzhengqueleixingdewupin"), 0f, false);
            for (int j = 0; j < g_disequiplist.Count; j++)
            {
                if (g_clickdata.m_PID.Equals(g_disequiplist[j].m_PID))
                {
                    g_disequiplist.RemoveAt(j);
                    break;
                }

            }
        }
        // Every branch ends here, flagging a pack change and clearing the drag state.
        S_PackManager.g_change = true;
        g_clickpack = null;
        g_clickdata = null;

    }
    /// <summary>
    /// Runs when a slot's item is dragged out. When g_ismain is false, the collider equal to
    /// m_colliderTemp whose paired slot holds an item is emptied: the item returns through
    /// getGoods, its part entry in equip is cleared and saved, and the slot's m_pak is nulled.
    /// </summary>
    public void dropremove()
    {

        if (g_ismain)
        {
        }
        else
        {
            for (int j = 0; j < m_collider.Length; j++)
            {
                if (m_colliderTemp == m_collider[j] && m_droppacks[j].m_pak != null)
                {
                    itemObject _itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(m_droppacks[j].m_pak.m_PID);

                    itemObject itemobj = m_droppacks[j].m_pak.m_itemobj;
                    Z_Equip_data tempdata = (Z_Equip_data)itemobj.Data;
                    int num = tempdata.getPart();
                    ssss.Clear();
                    ssss.Add(itemobj);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(itemobj, Z_Player_Manager.getInstants(), true);
                    //save data
                    equip[num] = string.Empty;
                    Z_Player_Manager.getInstants().getPlayeInfo().saveEquip(equip);
                    ssss.Clear();
                    m_droppacks[j].m_pak = null;


                    m_colliderTemp = null;
                            S_PackManager.g_isRefreshData = true;
                            S_PackManager.g_isRefreshForm = true;

                }

            }
            m_gailv = 0;
        }
        S_PackManager.g_change = true;
    }

    /// <summary>
    /// Re-enables interaction through g_allenable and clears the enhancing flag and timer. It needs
    /// g_maindata set, which dropother does before calling it.
    /// </summary>
    public void FinishEnhanced(string m_pid)
    {
		g_allenable = true;
		        m_isstartenhaced=false;

        m_waitetime = 0;

        m_issuccess = true;
        if (g_result)
        {
            Z_Equip item = (Z_Equip)g_maindata.m_itemobj.Item;

            item.EnhancedLevel = item.EnhancedLevel + 1;
        }

        // The refresh flags are set once per entry, so they change only when g_disequiplist is
        // non-empty.
        for (int i = 0; i < g_disequiplist.Count; i++)
        {
            if (!g_maindata.m_PID.Equals(g_disequiplist[i].m_PID))
            {
            }
            S_PackManager.g_isRefreshData = true;
            S_PackManager.g_isRefreshForm = true;
        }
    }
    /// <summary>
    /// Returns temp's item to the pack and requests a refresh. Setting temp to null changes only
    /// the parameter, so callers replace the slot's m_pak themselves.
    /// </summary>
    public void changeYI(S_PackMessage temp)
    {
        itemObject itemobj = temp.m_itemobj;
        ssss.Clear();
        ssss.Add(itemobj);
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(itemobj, Z_Player_Manager.getInstants(), true);
        ssss.Clear();
        temp = null;




        S_PackManager.g_isRefreshData = true;
        S_PackManager.g_isRefreshForm = true;

    }

    /// <summary>
    /// Sets the cursor to the dragged item's image from g_clickatlas. Type 3 builds the sprite name
    /// from "itemstate_" plus m_itemlv (level 2 gives "itemstate_2") and passes getKind; other
    /// types use m_IcoName.
    /// </summary>
    public void packdown()
    {
        if (g_clickdata.m_Type == 3)
        {
            if (g_clickdata.m_Type == 3)
            {
                hunshuxing_Data Hunshuxing = (hunshuxing_Data)g_clickdata.m_itemobj.Data;
                C_UICursor.Set(g_clickatlas, "itemstate_" + g_clickdata.m_itemlv, Hunshuxing.getKind());
            }
        }
        else
        {
            C_UICursor.Set(g_clickatlas, g_clickdata.m_IcoName);
        }

        S_PackManager.g_change = true;

    }

    public void packup()
    {
        // Clears the cursor, then starts waitsecond by name so a drop callback can run first.
        C_UICursor.Clear(1);
        StartCoroutine("waitsecond");
    }

    IEnumerator waitsecond()
    {
        // The 0.2 second delay gives dropother time to set m_dropother. If it did, only the flag
        // is reset; otherwise the dragged item's first matching entry is removed and the drag
        // state is cleared.
        yield return new WaitForSeconds(0.2f);
        if (m_dropother)
        {
            m_dropother = false;
        }
        else
        {
            for (int i = 0; i < g_disequiplist.Count; i++)
            {
                if (g_clickdata.m_PID.Equals(g_disequiplist[i].m_PID))
                {
                    g_disequiplist.RemoveAt(i);
                    break;
                }

            }
            S_PackManager.g_change = true;
            g_clickpack = null;
            g_clickdata = null;


        }
    }
    /// <summary>
    /// Shows RoleAttribute, hides Baoguo, and hides openShizhuang if it is active.
    /// </summary>
    void openRoleAttribute()
    {
        if (openShizhuang.activeSelf == true)
        {
            openShizhuang.SetActive(false);
        }
        RoleAttribute.SetActive(true);
        Baoguo.SetActive(false);
    }
    /// <summary>
    /// Shows Baoguo and swaps which of the two buttons is visible; openShizhuangMethod does the
    /// reverse.
    /// </summary>
    void openBaoguo()
    {
        RoleAttribute.SetActive(false);
        Baoguo.SetActive(true);
        baoguo.gameObject.SetActive(false);
        shizhuang.gameObject.SetActive(true);
    }
    ArrayList alredyEquip;
    bool check()
    {

        return false;
    }
    /// <summary>
    /// Hides the panel by moving it to 10000,10000 rather than deactivating it, so the object and
    /// its Update keep running.
    /// </summary>
    void close()
    {
        transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
        if (check())
        {
        }
        alredyEquip.Clear();
    }
    void openShizhuangMethod()
    {
        Baoguo.SetActive(false);
        RoleAttribute.SetActive(false);
        openShizhuang.SetActive(true);
        shizhuang.gameObject.SetActive(false);
        baoguo.gameObject.SetActive(true);
    }
}
