/*
 * Hosts the hire dialog. The static ShowHireTalk instantiates the prefab under the UI root only
 * when no child named HireTalk exists, so repeated calls reuse the one instance. Start binds the
 * anchors to the object named "Camera" and disables them. Update polls Z_TaskCompleteManager to
 * show the dialog, and reacts to the static g_recivehire and g_result flags by closing the wait
 * dialog. CompleteButton sends the employ request for the stored npc id and shows the wait dialog.
 * hide restores actor control and destroys the dialog.
 */
using System;
using UnityEngine;

public class C_HireTalkMonoManager : MonoBehaviour
{
    static public bool g_result;
    public UIAnchor[] m_anchors;
    public UISprite m_icon;
    public UILabel m_des;
    public UILabel m_need;
    private bool m_isstart;
    private float m_waitetime;

    public static bool g_recivehire = false;

    // Use this for initialization
    void Start()
    {
        Camera uicamera = GameObject.Find("Camera").camera;

        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].uiCamera = uicamera;
            m_anchors[i].enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is consumed right after show, so each request opens the dialog once.
        if (Z_TaskCompleteManager.getInstants().m_IsStartHireTalk)
        {
            show();
            Z_TaskCompleteManager.getInstants().m_IsStartHireTalk = false;
        }

        if (g_recivehire)
        {
            C_WaiteControl.HideDialog();
            m_isstart = false;
            m_waitetime = 0;
            g_recivehire = false;
            if (!g_result)
            {
                // A failed result (g_result false) is passed on to
                // C_NewbieGuideManager.SetBreakLine.
                C_NewbieGuideManager.SetBreakLine(2, "10");
            }
        }

    }


    /// <summary>
    /// Anchors are enabled only here, so layout is applied when the dialog actually appears. Actor
    /// control stays off until hide.
    /// </summary>
    public void show()
    {
        Const.setGameActorControl(false);
        Const.talk_link = false;
        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].enabled = true;
        }

        Z_Npc_data npcdata = Z_Npc_control.getInstants().getNpcDataForID(Z_TaskCompleteManager.getInstants().m_npcid);
        string icon = npcdata.Npc_graphic;
  
    }


    public void hide()
    {
        Const.setGameActorControl(true);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    void CompleteButton()
    {
        NetworkManager.getInstants().PlayerEmployAPC(Z_TaskCompleteManager.getInstants().m_npcid);
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_isstart = true;
    }




    static public void ShowHireTalk()
    {
        Transform parent = G_PanelRoot.instance.uiRoot;

        Transform temp = parent.FindChild("HireTalk");
        if (temp == null)
        {
            GameObject prefab = (GameObject)GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/HireTalk"));
            temp = prefab.transform;

            temp.name = "HireTalk";

            temp.parent = parent;
            temp.localScale = new Vector3(1, 1, 1);
            temp.localPosition = new Vector3(0, 0, -100);

        }
    }
}
