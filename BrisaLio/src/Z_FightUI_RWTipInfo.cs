/*
 * Shows the task list for the current level and difficulty in a panel that slides and scales in
 * and out. Start parks the panel at a fixed closed position, builds the task labels and writes the
 * level name with a difficulty suffix. UpdateMyTaskList fetches the tasks, and InitTaskList
 * replaces the label children under table_tran, stacking them downward. Update acts on static
 * flags: g_isfirst pops the panel open, isHaveLevelInfo forces a rebuild, and isUpdateTaskLabel
 * refreshes label text. LeftBtn and RightBtn page through task_Gos one entry at a time.
 */
using UnityEngine;
using System.Collections;
using System;

public class Z_FightUI_RWTipInfo : MonoBehaviour {
    public GameObject m_taskobj;

    public GameObject m_controlobj;
    /// <summary>
    /// Tasks for the current level and difficulty, replaced on each UpdateMyTaskList.
    /// </summary>
    private ArrayList task_list = new ArrayList();

    public Transform table_tran;
    public UITable m_table;
    private Transform myTransform;
    
    public GameObject left_btn_go;
    public GameObject right_btn_go;

    public GameObject LevelInfo_go;

    /// <summary>
    /// Label components refreshed when isUpdateTaskLabel is set.
    /// </summary>
    ArrayList task_label_list = new ArrayList();
    /// <summary>
    /// Every pageable object: LevelInfo_go first when present, then each task label.
    /// </summary>
    ArrayList task_Gos = new ArrayList();

    public UILabel m_showguanka;
    /// <summary>
    /// Index into task_Gos of the only object that UpdateShow leaves active. It wraps at both ends.
    /// </summary>
    int showIndex = 0;
    float resetTime = 10f;

    /// <summary>
    /// Static flags shared across instances. Update clears isHaveLevelInfo and isUpdateTaskLabel
    /// after handling them, and clears g_isfirst once its conditions hold.
    /// </summary>
    public static bool isHaveLevelInfo = false;
    public static bool isUpdateTaskLabel = false;
    public static bool g_isfirst = false;
    /// <summary>
    /// Seconds left before the auto-hide in Update. Both show and hide reset it to 2.
    /// </summary>
    private float m_hidetime = 2.0f;
    /// <summary>
    /// True while the panel is open, which lets the auto-hide countdown run; hide sets it false.
    /// </summary>
    private bool m_ishide = false;
    /// <summary>
    /// Closed position recorded in Start; hide animates back to it.
    /// </summary>
    public Vector3 m_oldposition;
	// Use this for initialization
	void Start () {
        // Copies m_taskobj's world position first and then forces only the local y to -47, so x
        // and z follow m_taskobj.
        m_controlobj.transform.position = m_taskobj.transform.position;

        m_controlobj.transform.localPosition = new Vector3(m_controlobj.transform.localPosition.x, -47, m_controlobj.transform.localPosition.z);

        m_oldposition = new Vector3(m_controlobj.transform.localPosition.x, -47, m_controlobj.transform.localPosition.z);

        myTransform = transform;
        UpdateMyTaskList();

        string nandu=string.Empty;
        // A difficulty outside 1 to 4 leaves the suffix empty, so the text becomes the name
        // followed by "()".
        switch (G_GameDataCentre.currentDifficulty)
        {
            case 1:
                nandu = Z_Tools.ui_chars_get("nanduputong");
                break;
            case 2:
                nandu = Z_Tools.ui_chars_get("nandukunnan");
                break;
            case 3:
                nandu = Z_Tools.ui_chars_get("nandujingying");
                break;
            case 4:
                nandu = Z_Tools.ui_chars_get("nandulingzhu");
                break;

        }

        C_Level_Status status = C_Level_Status_Control.getInstance().getLevelStatusForID(G_GameDataCentre.currentLevelID, 1);
        m_showguanka.text = status.getLevelName() + "(" + nandu + ")";
	}

    public void show()
    {
       // Moves to (0, -200, 0) and scales to full size over 0.5 s, then arms the two-second
       // auto-hide.
       Z_Tools.playPositionAnim(m_controlobj, 0.5f, m_controlobj.transform.localPosition, new Vector3(0,-200, 0),0);
       Z_Tools.playScaleAnim(m_controlobj, 0.5f, m_controlobj.transform.localScale, Vector3.one,0);
       m_hidetime = 2.0f;
       m_ishide = true;
    }

    public void hide()
    {
        m_hidetime = 2.0f;
        m_ishide = false;
        Z_Tools.playPositionAnim(m_controlobj, 0.5f, m_controlobj.transform.localPosition, m_oldposition,0);
        // Scaling to zero along with the move back hides the panel without deactivating it.
        Z_Tools.playScaleAnim(m_controlobj, 0.5f, m_controlobj.transform.localScale,Vector3.zero,0);
     
    }

    public void UpdateMyTaskList()
    {
        task_Gos.Clear();
        // task_Gos was cleared first, so it is rebuilt from scratch for the new list.
        task_list = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByLevelIDAndNandu(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDifficulty);

        if (isHaveLevelInfo)
        {

            // Added first, so level info is index 0 when paging.
            task_Gos.Add(LevelInfo_go);

        }

        InitTaskList();
    }

    public void InitTaskList()
    {
        task_label_list.Clear();
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // stable during this loop. Only children named taskLabel_ are removed; other children
        // stay.
        for (int i = 0; i < table_tran.childCount; i++)
        {
            Transform child = table_tran.GetChild(i);
            if (child.name.Contains("taskLabel_"))
            {
                Destroy(child.gameObject);
            }
        }


       // Labels stack downward from y = -10. A width above 30 from Z_Tools.GetLabelTextKuan moves
       // the next label down 50, otherwise 30. Example: widths 40, 20 and 10 place three labels at
       // -10, -60 and -90.
       int deta_y = -10;
       for(int i=0;i<task_list.Count;i++)
        {
            Z_Task task = (Z_Task)task_list[i];
            GameObject task_go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/TaskLabelGo")) as GameObject;
            Transform task_tran = task_go.transform;
            task_tran.name = "taskLabel_" + i;
            task_tran.parent = table_tran;
            task_tran.localPosition= new Vector3(110,deta_y,0);
            task_tran.localScale=Vector3.one;
            Z_FightUI_TaskLabel task_label = task_tran.GetComponent<Z_FightUI_TaskLabel>();
            // Task numbering shown on the label starts at 1.
            task_label.Init(task, i + 1);
           
            // task_label_list is cleared at each rebuild, so only the current labels are updated
            // when isUpdateTaskLabel is set.
            task_label_list.Add(task_label);
            task_Gos.Add(task_go);
            int num = Z_Tools.GetLabelTextKuan(task_label.task_des_label);
            task_label.task_des_label.transform.localPosition = new Vector3(-110,0,-40);
            if (num > 30)
            {
                deta_y -= 50;
            }
            else
            {
                deta_y -= 30;
            }
        }

       // The table is hidden when there is neither a task nor level info to show.
       if (task_Gos.Count > 0)
       {
           table_tran.gameObject.SetActive(true);
       }
       else
       {
           table_tran.gameObject.SetActive(false);
       }
    }

	// Update is called once per frame
	void Update () {

        // Opens the panel only outside loading, teach levels and trailer control, and only while
        // Const.GameActorControl is true.
        if (!G_LevelLoadingManager.isLoading && g_isfirst && !G_GameDataCentre.IsTeachLevel() && Const.GameActorControl && !G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
            // Cleared before the task check, so a level with no tasks, or of type
            // Const.LEVEL_STATUS_TYPE_PAOKU, uses up the flag without opening the panel.
            g_isfirst = false;
            if (task_list.Count != 0 && Const.LEVEL_STATUS_TYPE_PAOKU != G_GameDataCentre.currentStatusLevelType)
            {
                // Snaps open without animating and arms the auto-hide the same way show does.
                m_controlobj.transform.localPosition = new Vector3(0,0,0);
                m_controlobj.transform.localScale = Vector3.one;
                m_hidetime = 2.0f;
                m_ishide = true;
            }
        }
       
        if (isHaveLevelInfo)
        {
            // Rebuilds while the flag is still set so LevelInfo_go gets added, and only then
            // clears it.
            UpdateMyTaskList();
            isHaveLevelInfo = false;
        }
        if (isUpdateTaskLabel)
        {
            for (int i = 0; i < task_label_list.Count; i++)
            {
                Z_FightUI_TaskLabel task_label = (Z_FightUI_TaskLabel)task_label_list[i];
                task_label.UpdateLabel();
            }
            isUpdateTaskLabel = false;
        }
        // The countdown runs only while a trailer is being controlled. Otherwise the open panel
        // stays open and the timer keeps its value.
        if (m_ishide && G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
            m_hidetime -= Time.deltaTime;
            if (m_hidetime <= 0)
            {
                hide();
            }
        }
	}

    public void UpdateShow()
    {
        for (int i = 0; i < task_Gos.Count; i++)
        {
            GameObject t_go = (GameObject)task_Gos[i];
            // Afterwards exactly one object is active when showIndex is in range; an out-of-range
            // index leaves them all inactive.
            if (i == showIndex)
            {
                t_go.SetActive(true);
            }
            else
            {
                t_go.SetActive(false);
            }
        }

        resetTime = 10f;
    }

    public void ReSetShow()
    {
        showIndex = 0;
        UpdateShow();
    }

    void LeftBtn()
    {
        showIndex--;
        if (showIndex < 0)
        {
            // With an empty list this gives -1, and UpdateShow then activates nothing.
            showIndex = task_Gos.Count - 1;
        }
        UpdateShow();
    }

    void RightBtn()
    {
        showIndex++;
        if (showIndex >= task_Gos.Count)
        {
            showIndex = 0;
        }
        UpdateShow();
    }
}
