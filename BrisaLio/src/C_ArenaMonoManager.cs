/*
 * Runs an arena lobby screen. On wake it shows the zhenwu info panel and switches the chat
 * manager's selected tab to 4, saving the previous tab so exit can restore it before going back to
 * the city. Each frame it checks for a pending request to show the continue-signup prompt.
 */
using UnityEngine;

public class C_ArenaMonoManager : MonoBehaviour {

    public static bool g_recivearena = false;
    public static bool g_result = false;
    public static bool g_reciveend = false;
    public static bool g_recivestart = false;
    public static bool g_reciveaddmodel = false;
    public static bool g_showisjixu = false;
    public C_ZhenwuInfo m_zhenwuinfo;
    public C_JiangeInfo m_jiangeinfo;
    public C_JianGeMonomanager m_jiangemanager;
    public C_JianGeWanfa m_wanfamanager;
    public System.DateTime m_starttime;
    private float m_waitetime = 0;
    private bool m_isstart = false;
    private int nexttype = 1;
    private string m_selectmodel = "nomodel";
	void Awake()
	{
        m_zhenwuinfo.show();
        // Saved here because the next line overwrites the shared value, and exit writes this copy
        // back.
        nexttype = C_ChatManager.g_selectqieye;
        C_ChatManager.g_selectqieye = 4;
	}
	// Update is called once per frame
	void Update () {
        // Nothing in this class sets the flag true. Clearing it first makes the prompt appear once
        // per setting, and only after level loading has finished.
        if(g_showisjixu && !G_LevelLoadingManager.isLoading)
        {
            g_showisjixu = false;
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("nishifoujixubaomingjingjichang"), m_zhenwuinfo.xunzhaobtn, null,Z_Tools.ui_chars_get("jixubaoming"), Z_Tools.ui_chars_get("tuichu"), false);
        }
    }
    public void zhenwu()
    {
        C_Player_ArenaInfo.m_selectarena = 1;
    }
    public void exit()
    {
        C_ChatManager.g_selectqieye = nexttype;
        G_SceneManager.toCity();
    }

    public void wanfashow()
    {
    }
    public void chakan()
    {
        G_RankListPanelManager.getInstance().showArena();
    }
}
