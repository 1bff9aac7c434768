/*
 * Plays the arena result screen as a chain of timed steps. ShowSettleAccount instantiates the
 * prefab and calls show. show fills each row's name, icon, win or loss sprite, title and rank
 * sprite from the shared settlement data, then ShowUser slides the rows in one by one. Invoke then
 * runs ShowHongdi and ShowStatus, then ShowHeidi, ShowInfo, ShowAdd, and finally EndCount, which
 * reveals the exit button. ExitBtn runs the caller's callback, clears the settlement data and
 * destroys the screen. While the screen is enabled, Update keeps player actor control switched
 * off.
 */
using UnityEngine;

public class C_ArenaSettleAccountsManager : MonoBehaviour {
    public UIAnchor[] m_anchors;
    public GameObject[] m_users;
    public GameObject[] m_results;
    public G_IconAnim m_hongdi;
    public G_IconAnim[] m_heidi;
    public G_Number[] m_addvalus;
    public GameObject[] m_infos;
    public GameObject m_exitbtn;
    private bool m_isstart = false;
    /// <summary>
    /// Start positions are captured in Awake so Init can reset rows and info panels before a
    /// replay. These arrays hold four entries, so m_users may have at most four elements, and
    /// m_infos and m_results need at least as many as m_users.
    /// </summary>
    private Vector3[] m_userpositions = new Vector3[4];
    private Vector3[] m_infopositions = new Vector3[4];
    private UILabel[] m_usernames = new UILabel[4];
    private UISprite[] m_userchenghao = new UISprite[4];
    private UISprite[] m_userpklv = new UISprite[4];
    private UISprite[] m_userico = new UISprite[4];
    private UISprite[] m_resultsprits = new UISprite[4];
    /// <summary>
    /// m_showindex is the row ShowUser animates next. m_showcount is how many rows take part, reset
    /// from the settlement data in show.
    /// </summary>
    private int m_showindex = 0;
    private int m_showcount = 4;
	void Awake () {
        // Every anchor is bound to the scene object named Camera so the layout is computed against
        // that camera.
        Camera camera = GameObject.Find("Camera").camera;
        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].uiCamera = camera;
        }

        for (int i = 0; i < m_users.Length; i++)
        {
            m_userpositions[i] = m_users[i].transform.localPosition;
            m_infopositions[i] = m_infos[i].transform.localPosition;
            m_usernames[i] =m_users[i].transform.FindChild("name").GetComponent<UILabel>();
            m_userico[i] = m_users[i].transform.FindChild("ico").GetComponent<UISprite>();
            m_resultsprits[i] = m_results[i].transform.FindChild("Sprite").GetComponent<UISprite>();

            m_userchenghao[i] = m_infos[i].transform.FindChild("chenghao").GetComponent<UISprite>();
            m_userpklv[i] = m_infos[i].transform.FindChild("pklv").GetComponent<UISprite>();
        }
        Init();
	}
    void Update()
    {
        // Switches actor control off on every frame the component is enabled, so anything else
        // turning it back on is overridden until ExitBtn runs.
        if (Const.GameActorControl)
        {
            Const.setGameActorControl(false);
        }
    }
    public void  Init()
    {
        for (int i = 0; i < m_users.Length; i++)
        {
            m_users[i].transform.localPosition = m_userpositions[i];
            m_infos[i].transform.localPosition = m_infopositions[i];
            m_heidi[i].gameObject.SetActive(false);
            m_results[i].SetActive(false);
            m_addvalus[i].gameObject.SetActive(false);
        }
        m_hongdi.gameObject.SetActive(false);
        m_exitbtn.SetActive(false);
    }
    private System.Action m_exit;
    public void show(System.Action exit)
    {
        m_exit = exit;
        // m_isstart blocks a restart while a sequence is running, and EndCount clears it. A repeat
        // call during a run only replaces the exit callback.
        if (!m_isstart)
        {
            m_isstart = true;
            Init();
            m_showindex = 0;
            // The row count is the number of uids. Names, professions, wins, points and title
            // values are read with the same index, so each list must be at least that long, and
            // the count must not exceed four.
            m_showcount = C_SettleAccountData.getInstants().m_uid.Count;
            for (int i = 0; i < m_showcount; i++)
            {
                m_usernames[i].text = C_SettleAccountData.getInstants().m_names[i];
                m_userico[i].spriteName = "icon_0" + C_SettleAccountData.getInstants().m_professions[i];
                if (C_SettleAccountData.getInstants().m_wins[i])
                {
                    m_resultsprits[i].spriteName = "wz_sheng";
                }
                else
                {
                    m_resultsprits[i].spriteName = "wz_bai";
                }
                // The level derived from the title points picks a tier in steps of five: 1–5
                // douzhe, 6–10 mingren, 11–15 yinghao, 16–20 zhanhun, 21–25 bawang, 26–30
                // wushuang. Levels of 31 or more keep the douzhe defaults.
                int chenghaoid = Arena_Data_Control.getInstance().getLv(C_SettleAccountData.getInstants().m_chenghaos[i]);
                string chenghao = "douzhe";
                string lvsp = "pk_lv_1_0";
                if (chenghaoid < 6)
                {
                    chenghao = "douzhe";
                    lvsp = "pk_lv_1_0";
                }
                else if (chenghaoid < 11)
                {
                    chenghao = "mingren";
                    lvsp = "pk_lv_2_0";
                }
                else if (chenghaoid < 16)
                {
                    chenghao = "yinghao";
                    lvsp = "pk_lv_3_0";
                }
                else if (chenghaoid < 21)
                {
                    chenghao = "zhanhun";
                    lvsp = "pk_lv_4_0";
                }
                else if (chenghaoid < 26)
                {
                    chenghao = "bawang";
                    lvsp = "pk_lv_5_0";
                }
                else if (chenghaoid < 31)
                {
                    chenghao = "wushuang";
                    lvsp = "pk_lv_6_0";
                }

                m_userchenghao[i].spriteName = chenghao;
                // The rank within a tier is level mod 5, with 0 mapped to 5. For example, level 12
                // gives yinghao and sprite pk_lv_3_02, while level 15 gives pk_lv_3_05.
                int lv = chenghaoid % 5;
                if (lv == 0)
                {
                    lv = 5;
                }
                m_userpklv[i].spriteName = lvsp + lv;
            }
            ShowUser();
        }
    }
    public void ShowUser()
    {
        // Slides the current row 450 units right over 0.5 s and schedules the next row 0.1 s
        // later. After the last row it resets the index and schedules ShowHongdi at 0.3 s and
        // ShowStatus at 0.5 s, so the two overlap.
        Z_Tools.playPositionAnim(m_users[m_showindex], 0.5f, m_users[m_showindex].transform.localPosition, new Vector3(m_users[m_showindex].transform.localPosition.x + 450, m_users[m_showindex].transform.localPosition.y, 0), 0); 
        if (m_showcount > m_showindex + 1)
        {
            m_showindex++;
            Invoke("ShowUser",0.1f);
        }
        else
        {
            m_showindex = 0;
            Invoke("ShowStatus", 0.5f); 
            Invoke("ShowHongdi", 0.3f);
        }
    }
    public void ShowHongdi()
    {
        m_hongdi.gameObject.SetActive(true);
        m_hongdi.showAnim();
    }
    public void ShowStatus()
    {
        for (int i = 0; i < m_showcount; i++)
        {
            m_showindex = i;
            m_results[m_showindex].SetActive(true);
            // Each result badge starts from its own offset point and flies to the same local point
            // (130, 8), while the next call shrinks it from scale 10 to 1, both over 0.15 s.
            if (m_showindex == 0)
            {
                Z_Tools.playPositionAnim(m_results[m_showindex], 0.15f, new Vector3(320, -120, 0), new Vector3(130, 8, 0), 0); 
            }
            else if (m_showindex == 1)
            {
                Z_Tools.playPositionAnim(m_results[m_showindex], 0.15f, new Vector3(370, -10, 0), new Vector3(130, 8, 0), 0); 
            }
            else if (m_showindex == 2)
            {
                Z_Tools.playPositionAnim(m_results[m_showindex], 0.15f, new Vector3(415, 100, 0), new Vector3(130, 8, 0), 0); 
            }
            else if (m_showindex == 3)
            {
                Z_Tools.playPositionAnim(m_results[m_showindex], 0.15f, new Vector3(465, 210, 0), new Vector3(130, 8, 0), 0); 
            }
            Z_Tools.playScaleAnim(m_results[m_showindex], 0.15f, new Vector3(10, 10, 10), new Vector3(1, 1, 1), 0);
        }
        m_showindex = 0;
        Invoke("ShowHeidi", 0.3f); 
    }
    public void ShowHeidi()
    {
        for (int i = 0; i < m_showcount; i++)
        {
            m_heidi[i].gameObject.SetActive(true);
            m_heidi[i].showAnim();
        }
        Invoke("ShowInfo", 0.5f); 
    }
    public void ShowInfo()
    {
        for (int i = 0; i < m_showcount; i++)
        {
            // Panels move 735 units right from wherever they currently are, so Init's reset to the
            // stored positions is what keeps a replay from drifting further.
            Z_Tools.playPositionAnim(m_infos[i], 0.5f, m_infos[i].transform.localPosition, new Vector3(m_infos[i].transform.localPosition.x + 735, m_infos[i].transform.localPosition.y, 0), 0); 
        }
            Invoke("ShowAdd", 0.5f);
      
    }
    public void ShowAdd()
    {
        for (int i = 0; i < m_showcount; i++)
        {
            m_addvalus[i].gameObject.SetActive(true);

            // Both branches pass the same point value. Only the symbol type differs: plus for a
            // win, reduce for a loss.
            if (C_SettleAccountData.getInstants().m_wins[i])
            {
                m_addvalus[i].symbolType = G_Number.SymbolType.plus;
                m_addvalus[i].showNum(C_SettleAccountData.getInstants().m_points[i]);
            }
            else
            {
                m_addvalus[i].symbolType = G_Number.SymbolType.reduce;
                m_addvalus[i].showNum(C_SettleAccountData.getInstants().m_points[i]);
            }
        }
        Invoke("EndCount", 0.5f);
    }
    public void EndCount()
    {
        m_isstart = false;
        m_exitbtn.SetActive(true);
    }
    /// <summary>
    /// The callback runs before the settlement data is cleared, so it still sees the results.
    /// Disabling the component stops Update from switching control off again before Destroy takes
    /// effect at the end of the frame.
    /// </summary>
    public void ExitBtn()
    {
        if (m_exit != null)
        {
            m_exit();
        }
        C_SettleAccountData.getInstants().ClearData();
        enabled = false;
		Destroy(gameObject);
        Const.setGameActorControl(true);
    }
    public static void ShowSettleAccount(Transform parent, System.Action exitaction)
    {
        // Loads the prefab from Resources, attaches it under parent with unit scale at z -1000,
        // and starts the sequence immediately.
        GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Pack/ArenaSettleAccounts")) as GameObject;
        Transform tran = go.transform;
        tran.name = "ArenaSettleAccounts";
        tran.parent = parent;
        tran.localScale = Vector3.one;
        tran.localPosition = new Vector3( 0, 0, -1000);
        C_ArenaSettleAccountsManager manager = tran.GetComponent<C_ArenaSettleAccountsManager>();
        manager.show(exitaction); 
    }
}
