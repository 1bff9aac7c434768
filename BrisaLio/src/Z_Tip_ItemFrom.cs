/*
 * Shows a prompt panel listing where an item can be obtained, with one row per matching level
 * entry. ShowItemFrom finds or creates the single "ItemFrom" object under the prompt root. It
 * stores the entry strings, basic_id and num on that object, opens it on the LEVEL_KUNNAN tab and
 * registers hide with the hall manager. show rebuilds the rows for one difficulty, and the two tab
 * buttons call show with their own type. hide resets show_type to NONOE, and the early return in
 * show relies on this so that the next opening rebuilds the rows.
 */
using UnityEngine;
using System.Collections;

public class Z_Tip_ItemFrom : MonoBehaviour
{

    public GameObject item_from_info_res_go;


    public UITable table;
    public UIScrollBar scroll_bar;

    public enum SHOW_TYPE
    {
        NONOE = 0,
        LEVEL_KUNNAN = 1,
        LEVEL_JINGYING,//精英FORM
	}
    public SHOW_TYPE show_type = SHOW_TYPE.NONOE;
    public Z_Tip_ItemFrom_FuncBtn func_btn_jingying;
    public Z_Tip_ItemFrom_FuncBtn func_btn_lingzhu;

    private int kunnan_num = 0;
    private int jingying_num = 0;

    private ArrayList itemfrom_info_list = new ArrayList();
    public ArrayList info_list;
    public int basic_id;
    public int num;

    // Use this for initialization
    void Start ()
    {
	    
	}
	
    public void show(SHOW_TYPE s_type)
    {
        // Asking for the type already on screen does nothing, so clicking the active tab keeps its
        // rows; the rows are rebuilt only after hide or a tab change.
        if (show_type == s_type)
        {
            return;
        }
        gameObject.SetActive(true);
        //隐藏原有的
        for (int i = 0; i < this.table.transform.childCount; i++)
        {
            // Rows are deactivated rather than destroyed, so the lookup by name below can reuse
            // them.
            this.table.transform.GetChild(i).gameObject.SetActive(false);
        }
        itemfrom_info_list.Clear();
        show_type = s_type;
        func_btn_jingying.gameObject.SetActive(false);
        func_btn_lingzhu.gameObject.SetActive(false);
        // A tab button appears only when its difficulty has entries: difficulty 2 entries enable
        // func_btn_jingying and difficulty 3 entries enable func_btn_lingzhu.
        GetAllTypeNum();
        if (kunnan_num > 0)
        {
            func_btn_jingying.gameObject.SetActive(true);
        }
        if (jingying_num > 0)
        {
            func_btn_lingzhu.gameObject.SetActive(true);
        }
        //构建新的

        for (int i = 0; i < info_list.Count; i++)
        {
            string s = (string)info_list[i];
            // Each entry parses to integers, where index 0 is the source type and index 2 the
            // difficulty; only type 0 entries can produce a row.
            int[] arr = Z_Tools.SplitStringToIntArray(s);
            int type = arr[0];
            bool pass = false;
            if (type==0)//关卡
            {
                int diff_id = arr[2];
                if (show_type == SHOW_TYPE.LEVEL_KUNNAN)
                {
                    if (diff_id == 2)
                    {
                        pass = true;
                        // num is overwritten per difficulty, replacing the value given to
                        // ShowItemFrom: 1 for difficulty 2 and 3 for difficulty 3. The field keeps
                        // that value afterwards.
                        num = 1;
                    }
                }
                else if (show_type == SHOW_TYPE.LEVEL_JINGYING)
                {
                    if (diff_id == 3)
                    {
                        pass = true;
                        num = 3;
                    }
                }
            }
            if (pass)
            {
                // Rows are named by the entry's index in info_list with at least two digits, so
                // entry 7 gives "ItemFrom_Info07" and finds its row again on the next show.
                Transform info_t = this.table.transform.FindChild("ItemFrom_Info" + i.ToString("d2"));
                if(info_t==null)
                {
                    GameObject copy_info = (GameObject)Instantiate(item_from_info_res_go);
                    info_t = copy_info.transform;
                }
                info_t.gameObject.SetActive(true);
                info_t.name = "ItemFrom_Info" + i.ToString("d2");
                // Parenting happens after instantiation, and local position and scale are then
                // reset; table.Reposition below lays the rows out.
                info_t.parent = table.transform;
                info_t.localPosition = Vector3.zero;
                info_t.localScale = Vector3.one;

                Z_Tip_ItemFrom_Info info_go = info_t.GetComponent<Z_Tip_ItemFrom_Info>();
                info_go.Init(s,basic_id,num);
                itemfrom_info_list.Add(info_go);
            }
        }

        if (show_type == SHOW_TYPE.LEVEL_KUNNAN)
        {
            func_btn_jingying.Select(true);
            func_btn_lingzhu.Select(false);
        }
        else if (show_type == SHOW_TYPE.LEVEL_JINGYING)
        {
            func_btn_jingying.Select(false);
            func_btn_lingzhu.Select(true);
        }
        table.Reposition();
        scroll_bar.scrollValue = 0;

    }

    public void GetAllTypeNum()
    {
        // Counters restart at zero on each call. Only type 0 entries are counted, and an entry
        // with a difficulty other than 2 or 3 counts toward neither.
        kunnan_num = 0;
        jingying_num = 0;
        for (int i = 0; i < info_list.Count; i++)
        {
            string s = (string)info_list[i];
            int[] arr = Z_Tools.SplitStringToIntArray(s);
            int type = arr[0];
            if (type == 0)//关卡
            {
                int diff_id = arr[2];
                if(diff_id==2)
                {
                    kunnan_num++;
                }
                if (diff_id == 3)
                {
                    jingying_num++;
                }
            }
        }
    }

    public void hide()
    {
        show_type = SHOW_TYPE.NONOE;
        this.gameObject.SetActive(false);
        // The hide action is removed from the hall manager only when both the level manager and
        // the hall manager instances exist.
        if(null!=G_LevelManager.instance&&null!=Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

    public static void ShowItemFrom(System.Collections.ArrayList level_list,int basic_id,int num)
    {
        // An existing "ItemFrom" child under the prompt root is reused; a new one is created from
        // the prefab at local z -800 only when none is found.
        Transform copy_t = G_PanelRoot.instance.promptRoot.FindChild("ItemFrom");
        Transform parent_transform = null;
        if (null == parent_transform)
        {
            if (BattleZoneManager.getInstants().state != 6)
            {
                parent_transform = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                parent_transform = G_PanelRoot.instance.promptRoot;
            }
        }
        if (copy_t == null)
        {
            GameObject copy_go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/ItemFrom"));
            copy_t = copy_go.transform;
            copy_t.name = "ItemFrom";
            copy_t.parent = parent_transform;
            copy_t.localScale = Vector3.one;
            copy_t.localPosition = new Vector3(0, 0, -800);
            
        }
        Z_Tip_ItemFrom item =  copy_t.GetComponent<Z_Tip_ItemFrom>();
        item.info_list = level_list;
        item.basic_id = basic_id;
        item.num = num;
        // Always opens on the LEVEL_KUNNAN tab, even when only difficulty 3 entries exist.
        item.show(SHOW_TYPE.LEVEL_KUNNAN);


        // Registration depends on the city manager existing, while hide checks the level manager
        // before unregistering.
        if (null != G_CityManager.getInstance())
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(item.hide);
        }

    }


}
