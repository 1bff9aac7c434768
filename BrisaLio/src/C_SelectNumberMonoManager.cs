/*
 * Runs a shared number-picker panel through static fields. Callers invoke show with a range, two
 * callbacks and prompt text; show stores them in statics, makes sure the panel exists and raises
 * g_isshow. On its next Update the panel copies the prompt and starting number into its widgets
 * and moves on-screen. The plus, minus and OK buttons first clamp the typed text into
 * [g_minnumber, g_maxnumber]. hide and OK move the panel far off-screen rather than destroying it.
 * The class also hosts static openers for two other panels.
 */
using UnityEngine;

public class C_SelectNumberMonoManager : MonoBehaviour
{
    public static System.Action g_okaction;
    public static System.Action g_cancelaction;
    public static int g_selectnumber = 0;
    public static int g_maxnumber=0;
    public static int g_minnumber=0;
    public static string g_showtxt = string.Empty;
    public static bool g_isshow = false;

    public UIInput m_numberinput;
    public UILabel m_showtitle;

    void Start()
    {

    }

    void Update()
    {
        // The flag is cleared here, so the widgets are filled once per show call even though the
        // statics are set from outside any instance.
        if (g_isshow)
        {
            g_isshow = false;
            m_showtitle.text = g_showtxt;
            m_numberinput.text = g_selectnumber + "";
            transform.localPosition = new Vector3(0, 0, -700);
        }
    }

    #region 选数字调用接口
    public static void show(int minnumber, int maxnumber, System.Action okaction, System.Action cancelaction, string showtxt, int shownum = 0)
    {
        g_maxnumber = maxnumber;
        g_minnumber = minnumber;
        if (shownum == 0)
        {
            // A shownum of 0 means "start at the maximum", so show(1, 5, ...) opens on 5 and 0 can
            // never be asked for as the starting value.
            shownum = g_maxnumber;
        }
        g_selectnumber = shownum;
        g_okaction = okaction;
        g_cancelaction = cancelaction;
        g_showtxt = showtxt;
        // The panel is created before the flag is raised, so it is already in the scene when the
        // next frame reads the flag.
        CheckIsExited();
        g_isshow = true;
    }
    #endregion

    #region 这个界面的这个窗口
    public void hide()
    {
        // Leaving through hide runs the cancel callback, and the statics keep their values after
        // the panel is moved away.
        if (g_cancelaction != null)
        {
            g_cancelaction();
        }
        this.transform.localPosition = new Vector3(10000, 10000, -50);
    }

    public void AddBtn()
    {
        OnSubmit(m_numberinput.text);
        if (g_selectnumber < g_maxnumber)
        {
            g_selectnumber++;
        }
        m_numberinput.text = g_selectnumber + "";
    }

    public void SubBtn()
    {
        OnSubmit(m_numberinput.text);
        if (g_selectnumber > g_minnumber)
        {
            g_selectnumber--;
        }
        m_numberinput.text = g_selectnumber + "";
    }

    public void OnSubmit(string inputtext)
    {
        g_selectnumber = 0;
        // The field's own text is parsed, whatever the parameter holds. Empty or unparsable text
        // gives 0, which is raised to the minimum: "abc" with range 1..10 becomes 1, and "25"
        // becomes 10.
        if (int.TryParse(m_numberinput.text, out g_selectnumber))
        { }
        if (g_selectnumber > g_maxnumber)
        {
            g_selectnumber = g_maxnumber;
        }
        else if (g_selectnumber < g_minnumber)
        {
            g_selectnumber = g_minnumber;
        }
        m_numberinput.text = g_selectnumber + "";
    }

    public void OKBtn()
    {
        OnSubmit(m_numberinput.text);
        
        // With no OK callback the panel stays on-screen.
        if (g_okaction != null)
        {    
            g_okaction();
            this.transform.localPosition = new Vector3(10000, 10000, -50);
        }
    }

    #endregion

    #region 这个界面的父窗口
    public static void CheckIsExited()
    {
        // Looks the panel up by name under the UI root, so at most one SelectNumberPanel is
        // created and an existing one is left as it is.
        Transform _panel = G_PanelRoot.instance.uiRoot.FindChild("SelectNumberPanel");
        if (_panel == null)
        {
            GameObject _o = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SelectNumber/SelectNumberPanel")) as GameObject;
            _panel = _o.transform;
            _panel.name = "SelectNumberPanel";
            _panel.parent = G_PanelRoot.instance.uiRoot;
            _panel.localScale = Vector3.one;
            _panel.localPosition = new Vector3(0, 0, -700);
        }
    }
    #endregion

    #region 更换头像
    public static void ShowChangeTouXiang()
    {
        Transform _panel = G_PanelRoot.instance.uiRoot.FindChild("ChangeTouxiang");
        if (_panel == null)
        {
            GameObject _o = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Jingjie/ChangeTouxiang")) as GameObject;
            _panel = _o.transform;
            _panel.name = "ChangeTouxiang";
            _panel.parent = G_PanelRoot.instance.uiRoot;
            _panel.localScale = Vector3.one;
            _panel.localPosition = new Vector3(0, 0, -50);
        }
        // The component is fetched by its type name, and show runs on every call, whether the
        // panel was just built or already existed.
        C_ChangeTouXiang change_t = _panel.GetComponent("C_ChangeTouXiang") as C_ChangeTouXiang;
        change_t.show();
    }
    #endregion

    #region 升级我要变强跳转
    /// <summary>
    /// 打开我要变强
    /// </summary>
    public static void showlabel(string showlabel)
    {
        Transform _panel = G_PanelRoot.instance.uiRoot.FindChild("GongNengPanel");
        if (_panel == null)
        {
            GameObject _o = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Hall/GongNengPanel")) as GameObject;
            _panel = _o.transform;
        }
        // Unlike the other openers, this one reapplies the name, parent, scale and a z of -400 to
        // an existing panel too before telling the manager which label to open.
        _panel.name = "GongNengPanel";
        _panel.parent = G_PanelRoot.instance.uiRoot;
        _panel.localScale = Vector3.one;
        _panel.localPosition = new Vector3(0, 0, -400);
        C_GongnengManager gongnengmanager = _panel.GetComponent<C_GongnengManager>();
        gongnengmanager.show(showlabel);
    }
    #endregion
}
