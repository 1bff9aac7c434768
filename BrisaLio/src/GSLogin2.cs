/*
 * Shows a centred IMGUI window with a text field for a player account id and a button that loads
 * the next scene in build order, keeping the typed id in the static Playeraccountid so later
 * scenes can read it.
 */
using UnityEngine;

public class GSLogin2 : MonoBehaviour
{

    private static string playeraccountid = null;
    /// <summary>
    /// A null value reads as the device unique identifier; because the text field is seeded from
    /// this getter, the field holds the device id after the first frame unless edited.
    /// </summary>
    public static string Playeraccountid { get { if (playeraccountid == null) { return SystemInfo.deviceUniqueIdentifier; } else { return playeraccountid; } } set { if (value != playeraccountid || playeraccountid == null) playeraccountid = value; } }
    public static GSLogin2 Instance;


    private int winid;
    private Rect winRect;
    private bool isShow;

    private int count;
    void Awake()
    {
        Instance = this;
    }
    void OnDestroy()
    {
        if (this == Instance)
        {
            Instance = null;
        }

    }
    void Start()
    {
        isShow = true;
        winRect = new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.5f);
    }
    /// <summary>
    /// Recomputed every frame so the window stays centred at half the screen size after a
    /// resolution change, which also undoes any drag.
    /// </summary>
    void Update()
    {
        winRect.x = Screen.width * 0.25f;
        winRect.y = Screen.height * 0.25f;
        winRect.width = Screen.width * 0.5f;
        winRect.height = Screen.height * 0.5f;
    }
    void OnGUI()
    {
        if (isShow)
        {
            winRect = GUILayout.Window(0, winRect, loginWin, "想登陆什么号就登录什么号的界面");
        }
    }
    void loginWin(int windowid)
    {
        GUILayout.Label("玩家账号id");
        Playeraccountid = GUILayout.TextField(Playeraccountid, "Box", GUILayout.MinWidth(100));
        if (GUILayout.Button("登录指定id"))
        {
            // Loads the scene whose build index follows the current one.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
}
