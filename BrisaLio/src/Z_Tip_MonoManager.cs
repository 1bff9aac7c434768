/*
 * Drives floating tips each frame from flags set on the shared tip manager. When IsStartTipLabel
 * is set, it reuses a faded tip label or instantiates the prefab, places it at showposition,
 * initialises it and clears the flag. When Const.other_info_open is set, it shows another player's
 * info panel, creating it once under TipInfoGo. It then feeds fight roll messages from the
 * manager's list one at a time, spaced by per_max_label_time. Start caches the manager and clears
 * that list.
 */
using UnityEngine;
using System.Collections;

public class Z_Tip_MonoManager : MonoBehaviour
{
    private Z_Tip_Manager tip_manager;
    private GameObject TipLabelGo;
    private ArrayList TipLabelGoList = new ArrayList();
    public Color TipLabelColor;
    public float TipLabelMoveSpeed = 50f;

    private Transform myTransform;
    private GameObject tip_info_go = null;
    private Transform tip_info_parent;
    public C_TeamPanelManager team_manager;
    private bool is169 = false;
    private int ceng_index = 0;
    // Use this for initialization
    void Start()
    {
        
        // Clearing the manager's fight label list at start lets count_fight_label index a fresh
        // list from zero.
        myTransform = this.transform;
        tip_manager = Z_Tip_Manager.getInstants();
        tip_manager.fight_labels_list.Clear();
        tip_info_parent = myTransform.FindChild("TipInfoGo");
        // This is the integer ratio of height to width times 100. For example, 1024x768 gives 75
        // and leaves is169 false, while 1920x1080 gives 56 and sets it.
        int m_j = (Screen.height * 100 / Screen.width);
        if (m_j > 70 && m_j <= 75)
        {
            //4:3

        }
        else if (m_j > 58 && m_j <= 66)
        {
            //16:9

        }
        else
        {
            is169 = true;
        }
    }

    

    /// <summary>
    /// count_fight_label is the next index into the manager's fight label list, rl is the roll
    /// label shown last, and per_label_time counts down to the next message.
    /// </summary>
    ArrayList fight_roll_label_list = new ArrayList();
    GameObject fight_roll_label_go = null;
    int count_fight_label = 0;
    Z_FightUI_RollLabel rl = null;
    float per_label_time = 0f;

    // Update is called once per frame
	void Update ()
    {
        if (tip_manager != null && tip_manager.IsStartTipLabel)
        {
            // Clearing runs before the new label is placed, so the higher labels turn transparent
            // first and become reusable.
            if (tip_manager.isClearTipLabel)
            {
                ClearOtherLabelGo();
                tip_manager.isClearTipLabel = false;
            }
            GameObject go = GetTipLabelGo();
            if (go == null)
            {
                if (TipLabelGo == null)
                {
                    // The prefab is loaded once and kept for later instantiations.
                    TipLabelGo = Z_Tools.LoadResourcesPrefab("UI/Tip/TipLabel");
                }
                go = (GameObject)Instantiate(TipLabelGo);
            }
            go.SetActive(true);
            go.transform.name = "TipLabel";
            go.transform.parent = myTransform;
            go.transform.localPosition = tip_manager.showposition;
            go.transform.localScale = Vector3.one;
            // ceng_index grows with every spawned label, so each new label gets a higher index
            // than any label before it.
            ceng_index++;
            Z_Tip_TipLabel tiplabel = go.GetComponent<Z_Tip_TipLabel>();
            tiplabel.Init(ceng_index, tip_manager.ShowTipLabelText, tip_manager.str_color, tip_manager,this);
            // Reused labels are already in the list, and the Contains check keeps its entries
            // unique.
            if (!TipLabelGoList.Contains(go))
            {
                TipLabelGoList.Add(go);
            }
            // One request yields one label; if the text changes twice before Update runs, only the
            // last text is shown.
            tip_manager.IsStartTipLabel = false;
        }
        if (Const.other_info_open)//刷新属性界面
        {
            PlayerShowInfo show = NetworkManager.getInstants().getPlayerShowInfoByUid(Const.other_pid);
            if (null != show)
            {
                if (show.cPlayerShowInfo.getActorType() == 1)
                {
                    // For actor type 1 this clears other_info_open and returns from Update, so
                    // the roll messages skip this frame.
                    Const.other_info_open = false;
                    return;
                }
                // The info panel is created once under TipInfoGo and found by name afterwards.
                Transform info_t = tip_info_parent.FindChild("TipInfo");
                if (null == info_t)
                {
                    if (tip_info_go == null)
                    {
                        if (is169)
                        {
                            tip_info_go = Z_Tools.LoadResourcesPrefab("UI/Tip/TipInfo169");
                            
                        }
                        else
                        {
                            tip_info_go = Z_Tools.LoadResourcesPrefab("UI/Tip/TipInfo169");
                        }
                    }
                    
                    GameObject copy_go = (GameObject)Instantiate(tip_info_go);

                    info_t = copy_go.transform;
                    info_t.name = "TipInfo";
                    info_t.parent = tip_info_parent;
                    info_t.localScale = Vector3.one;
                    info_t.localPosition = new Vector3(1, 0, 0);
                }
                Z_Tip_InfoMonoManager manager = info_t.GetComponent<Z_Tip_InfoMonoManager>();
                manager.show(show, team_manager);


            }
            // The flag is cleared even when no player info was found, so the request is not
            // retried.
            Const.other_info_open = false;
        }

        UpdateFightRollLabel();
	}

    public void UpdateFightRollLabel()
    {
        // The countdown runs before the null check, so it keeps running even without a manager.
        per_label_time -= Time.deltaTime;
        if(tip_manager == null)
        {
            return;
        }
        if (count_fight_label < tip_manager.fight_labels_list.Count && per_label_time <= 0)
        {
            // A new message is shown only after the spacing time has elapsed and the roll label is
            // absent or hidden. With per_max_label_time 2, messages are at least 2 seconds apart.
            if (null == rl || rl.label_state == Z_FightUI_RollLabel.Label_State.hide)
            {
                string str = (string)tip_manager.fight_labels_list[count_fight_label];
                // Each entry must split into at least two strings, which are passed to Show as its
                // two texts.
                string[] arr = Z_Tools.SplitStringToArray(str);
                string get_str = arr[0];
                string other_str = arr[1];

                if(null == fight_roll_label_go)
                {
                    // A single roll label object is created once and reused for every message.
                    fight_roll_label_go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/TipFightRollLabel"));
                }

                fight_roll_label_go.transform.name = "TipFightRollLabel";
                fight_roll_label_go.transform.parent = myTransform;
                fight_roll_label_go.transform.localScale = Vector3.one;
                
                rl = fight_roll_label_go.GetComponent<Z_FightUI_RollLabel>();
                rl.Show(get_str, other_str);

                count_fight_label++;
                per_label_time = tip_manager.per_max_label_time;
            }
        }
    }

    public void ClearFightRollLabel()
    {
        for (int i = 0; i < fight_roll_label_list.Count; i++)
        {
            Z_FightUI_RollLabel rl = fight_roll_label_list[i] as Z_FightUI_RollLabel;
            rl.Clear();
        }
    }

    public GameObject GetFightRollLabelGo()
    {
        // Returns the first roll label in its hidden state, or null.
        for (int i = 0; i < fight_roll_label_list.Count; i++)
        {
            Z_FightUI_RollLabel rl = fight_roll_label_list[i] as Z_FightUI_RollLabel;
            if (rl.label_state == Z_FightUI_RollLabel.Label_State.hide)
            {
                return rl.gameObject;
            }
        }
        return null;
    }

    public void ClearOtherLabelGo()//隐藏较高Y坐标的其他飘字
    {
        for (int i = 0; i < TipLabelGoList.Count; i++)
        {
            GameObject go = TipLabelGoList[i] as GameObject;
            // Labels above local y 50 are made fully transparent rather than deactivated, which
            // GetTipLabelGo treats as free for reuse.
            if (go.transform.localPosition.y > 50f)
            {
                UILabel label = go.GetComponentInChildren<UILabel>();
                label.color = new Color(1, 1, 1, 0);
            }
        }
    }

    public GameObject GetTipLabelGo()
    {
        for (int i = 0; i < TipLabelGoList.Count; i++)
        {
            GameObject go = TipLabelGoList[i] as GameObject;
            UILabel label = go.GetComponentInChildren<UILabel>();
            // Returns the first label whose child text has faded to alpha 0 or below; a null
            // result makes Update instantiate a new one.
            if (label.color.a <= 0)
            {
                return go;
            }
        }
        return null;
    }

    
}
