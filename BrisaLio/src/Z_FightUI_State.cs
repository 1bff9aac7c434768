/*
 * Shows a row of buff icons under a UITable and rebuilds it only on the frame after SetMyStete
 * hands in a new buff list. Each rebuild hides all children, then reuses or creates icons named
 * state_icon00, state_icon01 and so on in list order. It starts each icon with its buff, stack
 * count and a sprite name built from the buff's goal, then repositions the table.
 */
using System.Collections;
using UnityEngine;

//显示buff的图标
public class Z_FightUI_State : MonoBehaviour
{
    /// <summary>
    /// 是否需要刷新开关
    /// </summary>
    private bool update_state;

    /// <summary>
    /// 图标预制体
    /// </summary>
    private GameObject state_icon_go;
    private Transform myTransform;
    private UITable table;

    /// <summary>
    /// 当前数据集合
    /// </summary>
    private ArrayList my_temp_list = new ArrayList();

    private bool isMonsterSate = false;
    public bool isSelfState = false;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        table = myTransform.GetComponent<UITable>();
        state_icon_go = Z_Tools.LoadResourcesPrefab("UI/Fight/state_icon");
    }

    public void SetMyStete(ArrayList temp_state_info_list, bool m_isMonsterSate = false)
    {
        // The list is kept by reference and read at the next Update, not during this call. The
        // monster flag mirrors icons horizontally.
        my_temp_list = temp_state_info_list;
        update_state = true;
        isMonsterSate = m_isMonsterSate;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateMyState();
    }

    public void UpdateMyState()
    {
        if (update_state)
        {
            // count advances only for buffs that have data, so names stay consecutive; three valid
            // buffs use state_icon00 to state_icon02.
            int count = 0;

            for (int i = 0; i < myTransform.childCount; i++)
            {
                myTransform.GetChild(i).gameObject.SetActive(false);
            }

            foreach (RENLETEC_Buff state_info in my_temp_list)
            {
                Transform temp_tran = myTransform.FindChild("state_icon" + count.ToString("d2"));
                if (temp_tran == null)
                {
                    // New icons come from the prefab loaded in Start and are parented and named
                    // below, so later rebuilds find and reuse them by name.
                    temp_tran = ((GameObject)Instantiate(state_icon_go)).transform;
                }

                temp_tran.gameObject.SetActive(true);
                temp_tran.parent = myTransform;
                temp_tran.name = "state_icon" + count.ToString("d2");
                temp_tran.localPosition = Vector3.zero;
                temp_tran.localScale = Vector3.one;
                if (isMonsterSate)
                {
                    temp_tran.localScale = new Vector3(-1f, 1f, 1f);
                }
                Z_FightUI_StateIcon my_icon = temp_tran.GetComponent<Z_FightUI_StateIcon>();
                if (state_info == null || state_info.data == null)
                    
                    continue;
                string sp_name = "state_"+state_info.data.getGoal();
                my_icon.Init(state_info,state_info.ceng,sp_name);
                count++;
            }
            table.Reposition();
            update_state = false;
        }
    }
}
