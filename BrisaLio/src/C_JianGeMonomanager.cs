/// <summary>
/// Shows the sword-pavilion panel, starts the opponent search and sells extra revives. Network
/// results reach it through the static g_ flags, which Update reads once per frame. Each flag is
/// cleared before it is acted on, so one result is handled once. show and hide turn the actor
/// control off and back on around the panel. A revive purchase runs fuhuo, then the confirm
/// dialog's queding. The wait dialog that queding opens is closed in Update once g_recivefuhuo is
/// set.
/// </summary>
public class C_JianGeMonomanager : UnityEngine.MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        // A true g_result means an opponent was found. A false one only tips and closes the finder
        // if the finder panel is still open, so a late negative result after the panel was closed
        // stays silent.
        if (g_xunzhao)
        {
            g_xunzhao = false;
            if (g_result)
            {
                m_findmanager.showother(g_arenainfo);
                m_dontcontrol.SetActive(true);
            }
            else if (m_findmanager.gameObject.activeSelf)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("meiyousouxundaoduishou"), 0f, false);
                m_findmanager.hide();
            }
        }
        if (g_reciveinfo)
        {
            // g_reciveinfo is only reset here; nothing else happens on it.
            g_reciveinfo = false;
        }
        if (g_recivefuhuo)
        {
            g_recivefuhuo = false;
            // Closes the wait dialog that queding opened when the purchase was sent.
            C_WaiteControl.HideDialog();
        }
    }

    public void show()
    {
        // Actor control is turned off before the panel appears; hide restores it in the reverse
        // order.
        Const.setGameActorControl(false);
        gameObject.SetActive(true);
        m_jiangerankmanager.show();
        m_findmanager.hide();
    }

    public void TimeOut()
    {
    }

    public void start()
    {
        // An m_starttime of 0 is the condition under which play is allowed; fuhuo and
        // C_JiangeInfo.jiangebtn gate on it too.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == 0)
        {
            // When GetXuning is true, a cancel-registration message is sent before the finder
            // opens.
            if (C_Player_ArenaInfo.GetXuning())
            {
                ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", string.Empty);
            }
            m_findmanager.show();
            LogSender.getInstants().sendLog("jiange;xunzhao");
        }
    }

    /// <summary>
    /// Checks run in order: activity state, then remaining revives, then diamonds against price,
    /// then the confirm dialog. For example, with a price of 50, 49 diamonds shows the not-enough
    /// tip, while 50 opens the dialog.
    /// </summary>
    public void fuhuo()
    {
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == 0)
        {
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_relifetime == 0)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("fuhuocishuyiyongwan"), 0f, false);
                return;
            }
            int price = ClientConst.getInstants().getJiange_buy_3();
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < price)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
                return;
            }
            // The "[XXX]" placeholder in the localized text takes the price, for example "[XXX]"
            // becomes "50".
            string tip = Z_Tools.ui_chars_get("quedinghuafeixxxxuanshigoumai").Replace("[XXX]", price.ToString());
            C_AffirmManager.ShowAffirm(tip, queding, quxiao, string.Empty, string.Empty, true);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("huodongkaishihoucainenggoumai"), 0f, false);
        }
    }

    public void queding()
    {
        // The wait dialog stays up until g_recivefuhuo is set and Update hides it.
        NetworkManager.getInstants().BuyFuHuo();
        C_WaiteControl.ShowDialog();
    }

    public void quxiao()
    {
    }

    public void hide()
    {
        gameObject.SetActive(false);
        Const.setGameActorControl(true);
        m_findmanager.hide();
    }

    /// <summary>
    /// Opponent data handed to the finder when g_xunzhao and g_result are both set.
    /// </summary>
    public static C_Player_showInfo g_arenainfo = null;
    public static bool g_xunzhao;
    public static bool g_recivefuhuo;
    public static bool g_result;
    public static bool g_reciveinfo;
    public C_FindJiangePerson m_findmanager;
    public C_JianGe_RankManager m_jiangerankmanager;
    public UnityEngine.GameObject m_dontcontrol;

    public UISprite m_tiaozhan_bg;
    public UISprite m_tiaozhan_label;
    
}
