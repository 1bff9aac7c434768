/// <summary>
/// Shows the result screen after a fight. ShowJieSuan creates it from a prefab under the given
/// parent, unless the sub type is 2 or 18, and calls show. show only stores the type and sets a
/// wait flag. Update then waits until C_SettleAccountData has names, or the type is 0, before
/// calling realshow. realshow fills the winner (index 0) and loser (index 1) and slides both panels
/// in. It then schedules the background fill at 0.8 seconds and the points at 1.2 seconds. hide
/// clears the settlement data and leaves the fight.
/// </summary>
public class C_JiangeJiesuanManager : UnityEngine.MonoBehaviour
{
    public UISprite m_bg;
    public UnityEngine.GameObject m_win;
    public UnityEngine.GameObject m_lose;

    public UILabel m_winname;
    public UISprite m_winico;
    public G_Number m_winnum;

    public UILabel m_losename;
    public UISprite m_loseico;
    public G_Number m_losenum;

    public UISprite[] m_jingji;
    public UISprite[] m_jiange;

    private void Start()
    {
        // Looks up the scene object named "Camera" and assigns its camera to every anchor in
        // m_anchors.
        UnityEngine.Camera camera = UnityEngine.GameObject.Find("Camera").camera;
        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].uiCamera = camera;
        }
    }

    private void Update()
    {
        if (m_iswaite)
        {
            // Type 0 reads no settlement data, so it does not wait for names.
            if (C_SettleAccountData.getInstants().m_names.Count > 0 || m_type == 0)
            {
                m_iswaite = false;
                realshow();
            }
        }
    }
    private bool m_iswaite = false;

    public UnityEngine.GameObject m_exitbtn;

    public UIAnchor[] m_anchors;

    private int m_type = 0;

    public void show(int sub_type) //1竞技2竞戈
    {
        m_type = sub_type;
        // Drawing is deferred: Update calls realshow on the first frame the data condition holds,
        // and clears the flag so realshow runs once.
        m_iswaite = true;
    }

    public void realshow()
    {
        if (0 == m_type)
        {
            // Type 0 gets only the exit button and the auto return to the city.
            m_exitbtn.SetActive(true);
            if (Z_FightUI_Manager.instance)
            {
                Z_FightUI_Manager.instance.SetAutoBackCity(1);
            }
        }
        else
        {
            // Only the names count is checked in Update, yet index 1 of the names, professions and
            // points is read here, so all three need two entries.
            m_winname.text = C_SettleAccountData.getInstants().m_names[0];
            m_winico.spriteName = "icon_0" + C_SettleAccountData.getInstants().m_professions[0];
            m_winnum.symbolType = G_Number.SymbolType.plus;

            xianshihuodong_go.SetActive(false);
            // The extra activity marker is shown only when server event 4 is on.
            if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(4))
            { xianshihuodong_go.SetActive(true); }
            else
            { xianshihuodong_go.SetActive(false); }

            m_losename.text = C_SettleAccountData.getInstants().m_names[1];
            m_loseico.spriteName = "icon_0" + C_SettleAccountData.getInstants().m_professions[1];

            // A loser with 0 points shows no sign; any other value shows a minus.
            if (0 == C_SettleAccountData.getInstants().m_points[1])
            {
                m_losenum.symbolType = G_Number.SymbolType.none;
            }
            else
            {
                m_losenum.symbolType = G_Number.SymbolType.reduce;
            }

            // Slides m_win to x 150 over 0.4 seconds and m_lose to x 240 over 0.8 seconds, keeping
            // y and z. The fill starts as the second slide ends, and the numbers follow 0.4
            // seconds later.
            Z_Tools.playPositionAnim(m_win, 0.4f, m_win.transform.localPosition, new UnityEngine.Vector3(150, m_win.transform.localPosition.y, m_win.transform.localPosition.z), 0);
            Z_Tools.playPositionAnim(m_lose, 0.8f, m_lose.transform.localPosition, new UnityEngine.Vector3(240, m_lose.transform.localPosition.y, m_lose.transform.localPosition.z), 0);
            Invoke("showfillamount", 0.8f);
            Invoke("shownum", 1.2f);

            // Type 1 enables the m_jingji sprites and any other non-zero type enables m_jiange;
            // both arrays are indexed by m_jingji.Length.
            if (1 == m_type) //竞技
            {
                for (int i = 0; i < m_jingji.Length; i++)
                {
                    m_jingji[i].enabled = true;
                    m_jiange[i].enabled = false;
                }
            }
            else //竞戈
            {
                for (int i = 0; i < m_jingji.Length; i++)
                {
                    m_jingji[i].enabled = false;
                    m_jiange[i].enabled = true;
                }
            }
        }
    }

    public void shownum()
    {
        m_winnum.showNum(C_SettleAccountData.getInstants().m_points[0]);
        m_losenum.showNum(C_SettleAccountData.getInstants().m_points[1]);
        // For non-zero types, the exit button and the auto return appear only here, after the
        // numbers.
        m_exitbtn.SetActive(true);
        if (Z_FightUI_Manager.instance)
        {
            Z_FightUI_Manager.instance.SetAutoBackCity(1);
        }
    }

    public void showfillamount()
    {
        // Adds twice the frame time, then calls itself again one frame later. At about 60 fps each
        // step adds about 0.033, so the fill takes about half a second. m_fillamount is never
        // reset, so a later call on the same instance completes at once.
        m_fillamount += UnityEngine.Time.deltaTime * 2f;
        if (m_fillamount < 1f)
        {
            m_bg.fillAmount = m_fillamount;
            Invoke("showfillamount", UnityEngine.Time.deltaTime);
        }
        else
        {
            m_bg.fillAmount = 1f;
        }
    }

    public void hide()
    {
        // Clearing the data before leaving means a later screen waits for fresh names again.
        C_SettleAccountData.getInstants().ClearData();
        G_SceneManager.leaveFight(false);
    }

    public static void ShowJieSuan(UnityEngine.Transform parent, int sub_type)
    {
        // Sub types 2 and 18 get no result screen.
        if (2 == sub_type || 18 == sub_type)
        {
            return;
        }
        else
        {
            UnityEngine.GameObject battle = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Pack/jiesuan")) as UnityEngine.GameObject;
            UnityEngine.Transform jiesuan = battle.transform;
            jiesuan.name = "jiesuan";
            jiesuan.parent = parent;
            jiesuan.localScale = UnityEngine.Vector3.one;
            // The instance is named "jiesuan" and placed at z -1000 under the parent.
            jiesuan.localPosition = new UnityEngine.Vector3(0.0f, 0.0f, -1000f);
            C_JiangeJiesuanManager m_jiesuan = jiesuan.GetComponent<C_JiangeJiesuanManager>();
            m_jiesuan.show(sub_type);
        }
    }

    public UnityEngine.GameObject xianshihuodong_go;
    private float m_fillamount = 0;
}
