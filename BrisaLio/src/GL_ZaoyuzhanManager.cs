/*
 * Runs one random encounter battle, from the trigger check to the result screen. JianCeZaoYuZhan
 * saves the caller's parameters when an encounter fires. ChuFaPanel freezes player control and
 * shows the warning panel. ChuFaZhanDou records the two fighters and parses a random dialog.
 * ChuFaDuiHua and Update then step through the lines until DuiHuaJieShu starts the fight, and
 * Update watches both HP values to pick the result. The lists index the player at 0 and the
 * opponent at 1, so later steps depend on ChuFaZhanDou having run. Clear resets all state for the
 * next encounter.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GL_ZaoyuzhanManager
{
    private static GL_ZaoyuzhanManager s_Manager = null;
    /// <summary>
    /// Probability threshold that JianCeZaoYuZhan compares against a uniform draw in [0,1].
    /// </summary>
    private const float ZAOYU_GAILV = 0.0f;

    /// <summary>
    /// Set by JianCeZaoYuZhan and read by ChuFaJieSuan, which parses element 0 as an int and, if
    /// present, element 1 as a float.
    /// </summary>
    private string[] m_parameters = null;
    public bool m_bZaoyuzhan = false;
    public bool m_bShengLi = false;
    public bool m_bPanel = false;

    private bool m_bDuiHua = false;
    private bool m_bZhanDou = false;

    /// <summary>
    /// m_iDialogNum is the line now shown, and stays -1 until the first ChuFaDuiHua.
    /// m_iDiaLogLength is the index of the last parsed line, so -1 means no dialog; three parsed
    /// lines give 2.
    /// </summary>
    private int m_iDialogNum = -1;
    private int m_iDiaLogLength = -1;

    /// <summary>
    /// Actors of ActorType 3, whose AI SetGuyongAI pauses and resumes as a group.
    /// </summary>
    private List<RENLETEC_ActorControl> m_guyong = new List<RENLETEC_ActorControl>();
    /// <summary>
    /// Same order as m_control (0 player, 1 opponent); the values in m_touxiang index into both
    /// lists.
    /// </summary>
    private List<GameObject> m_objTouxiang = new List<GameObject>();
    private List<string> m_dialog = new List<string>();
    private List<int> m_touxiang = new List<int>();

    public List<RENLETEC_ActorControl> m_control = new List<RENLETEC_ActorControl>();

    public bool JianCeZaoYuZhan(string[] parameters)
    {
        //系数ZAOYU_GAILV
        if ((UnityEngine.Random.Range(0f, 1f) < GL_ZaoyuzhanManager.ZAOYU_GAILV))
        {
            ArrayList list = RENLETEC_WorldManager.getInstance().ActorList;
            // Collects every actor of type 3; if any exist the encounter is refused and the list
            // is emptied again.
            for (int i=0;i<list.Count;++i)
            {
                RENLETEC_ActorControl control = (RENLETEC_ActorControl)list[i];
                if (control.ActorType == 3)
                {
                    m_guyong.Add(control);
                }
            }
            if (m_guyong.Count != 0)
            {
                m_guyong.Clear();
                return false;
            }
            // Kept for ChuFaJieSuan once the encounter is over.
            m_parameters = parameters;
            BattleZoneManager.getInstants().ShuaxinDuishou();
            return true;
        }
        return false;
    }

    public void ChuFaPanel()
    {
        Const.setGameActorControl(false);
        Z_FightUI_Manager.instance.SetAiControl(false);
        m_bZaoyuzhan = true;
        Z_FightUI_BossComing.Show(1);
        m_bPanel = true;
        SetGuyongAI(true);
    }
    
    public void ChuFaZhanDou(RENLETEC_ActorControl control)
    {
        Debug.Log("~~~遭遇战对手等级:" + control.getPlayerManager().getPlayeInfo().getActorlv());
        Z_Player_Manager.getInstants().actor_control.direction = 1;
        // Fixes the order: m_control[0] is the player and m_control[1] is the opponent, which
        // DuiHua and Update rely on.
        m_control.Add(Z_Player_Manager.getInstants().actor_control);
        m_control.Add(control);
        m_objTouxiang.Add(Z_Player_Manager.getInstants().actor_control.myGameObject.transform.FindChild("HeadCamera").gameObject);
        m_objTouxiang.Add(m_control[1].myGameObject.transform.FindChild("HeadCamera").gameObject);
        // If a head-camera object is missing, neither the layer setup nor dialog parsing happens.
        if (null == m_objTouxiang[0] || null == m_objTouxiang[1])
        {
            return;
        }
        NGUITools.SetLayer(m_control[0].myGameObject.transform.FindChild("Name").gameObject, 13);
        NGUITools.SetLayer(m_objTouxiang[1].transform.parent.gameObject, 14);
        // Adds layer 16 to the main camera's culling mask and leaves the layers it already
        // renders.
        Camera.mainCamera.cullingMask |= 1 << 16;

        JiexiDuihua();
    }

    private void JiexiDuihua()
    {
        int num = ZaoYu_Dialog_Data_Control.getInstance().zaoyu_Data_list.Count;
        // The int overload of Random.Range excludes the upper bound, so this picks an index from 0
        // to Count-1.
        num = UnityEngine.Random.Range(0, num);
        ZaoYu_Dialog_Data dialogData = ZaoYu_Dialog_Data_Control.getInstance().zaoyu_Data_list[num];

        try
        {
            string dialog1 = dialogData.getDialog1();
            // The value "0" ends the dialog early, so a record can hold one to four lines.
            if ("0" == dialog1)
            {
                return;
            }
            // The counter goes up before the line is added, so it ends as the index of the last
            // stored line.
            m_iDiaLogLength++;
            // Element 0 is the spoken text and element 1 is the speaker index (0 player, 1
            // opponent).
            string[] dialog1_0 = Z_Tools.SplitStringToArray(dialog1);
            m_dialog.Add(dialog1_0[0]);
            m_touxiang.Add(int.Parse(dialog1_0[1]));

            string dialog2 = dialogData.getDialog2();
            if ("0" == dialog2)
            {
                return;
            }
            m_iDiaLogLength++;
            string[] dialog2_0 = Z_Tools.SplitStringToArray(dialog2);
            m_dialog.Add(dialog2_0[0]);
            m_touxiang.Add(int.Parse(dialog2_0[1]));

            string dialog3 = dialogData.getDialog3();
            if ("0" == dialog3)
            {
                return;
            }
            m_iDiaLogLength++;
            string[] dialog3_0 = Z_Tools.SplitStringToArray(dialog3);
            m_dialog.Add(dialog3_0[0]);
            m_touxiang.Add(int.Parse(dialog3_0[1]));

            string dialog4 = dialogData.getDialog4();
            if ("0" == dialog4)
            {
                return;
            }
            m_iDiaLogLength++;
            string[] dialog4_0 = Z_Tools.SplitStringToArray(dialog4);
            m_dialog.Add(dialog4_0[0]);
            m_touxiang.Add(int.Parse(dialog4_0[1]));
        }
        catch
        {
            // Any parse error is logged and swallowed, and whatever was already added stays in
            // place.
            Debug.Log("~~~遭遇战对话解析失败！");
        }
    }

    public void ChuFaDuiHua()
    {
        // Only advances the index and raises a flag; the line is shown by DuiHua on the next
        // Update.
        m_iDialogNum++;
        m_bDuiHua = true;
    }

    private void DuiHua()
    {
        // No parsed dialog, so the fight starts at once.
        if (m_iDiaLogLength == -1)
        {
            DuiHuaJieShu();
            return;
        }

        int num = m_touxiang[m_iDialogNum];
        BrisaLio.TrailerTool_AdjustCamera CameraSetting = BrisaLio.TrailerAnimPlay_RENLETECActorBase.GetOrAddScript<BrisaLio.TrailerTool_AdjustCamera>(m_objTouxiang[num]);
        CameraSetting.SetActor(m_control[num]);
        // The speaker index chooses the actor, its head camera and whether the player's dialog
        // style is used.
        bool bPlayer = (num == 0) ? true : false;

        // Each line's close callback shows the next one, until the last index, whose callback
        // starts the fight. With two lines the length is 1: index 0 chains on and index 1 ends.
        if (m_iDiaLogLength != m_iDialogNum)
	    {
            G_LevelManager.instance.showDialog(m_dialog[m_iDialogNum], m_control[num], m_objTouxiang[num], bPlayer, () =>
            {
                ChuFaDuiHua();
            }, true);
        } else {
            G_LevelManager.instance.showDialog(m_dialog[m_iDialogNum], m_control[num], m_objTouxiang[num], bPlayer, () =>
            {
                DuiHuaJieShu();
            }, true);
        }
    }

    public void DuiHuaJieShu()
    {
        // Unpauses the opponent and the grouped actors, gives control back to the player and
        // starts HP tracking in Update.
        m_control[1].Aicontrol.setPauseAI(false);
        SetGuyongAI(false);
        Const.setGameActorControl(true);
        m_bZhanDou = true;
    }

    public void Update()
    {
        // Clears the panel flag once the warning animation reports it has ended.
        if ((Z_FightUI_BossComing.isEnd) && (m_bPanel))
        {
            m_bPanel = false;
        }

        if (m_bDuiHua)
        {
            m_bDuiHua = false;
            DuiHua();
        }

        // HP checks run only between DuiHuaJieShu and the end of the fight.
        if (!m_bZhanDou || (null == m_control))
        {
            return;
        }

        float player = Z_Player_Manager.getInstants().GetCurrentHp();
        float hero = m_control[1].battleInfo.battleValue.Current_hp;

        // The opponent is checked first, so if both reach zero in the same frame the result is a
        // win.
        if (0f >= hero)
        {
            m_control[1].Aicontrol.setPauseAI(true);
            SetGuyongAI(true);
            // Clearing m_bZhanDou makes the result fire only once.
            m_bZhanDou = false;
            m_bShengLi = true;
            m_control[0].buffManager.recivebuf(null, 288, 1, 0f, false);
            ZaoYuJieGuo();
            return;
        }

        if (0f >= player)
        {
            m_control[1].Aicontrol.setPauseAI(true);
            SetGuyongAI(true);
            m_bZhanDou = false;
            m_bShengLi = false;
            ZaoYuJieGuo();
        }
    }

    public void ZaoYuJieGuo()
    {
        // Opens the result panel as a sibling of the FightUI object and clears special states on
        // both fighters.
        GameObject zaoyu_panel = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Zaoyuzhan/Zaoyuzhan_Panel")) as GameObject;
        GameObject fightUIPanel = GameObject.Find("FightUI");
        zaoyu_panel.transform.parent = fightUIPanel.transform.parent;
        zaoyu_panel.transform.localPosition = Vector3.zero;
        m_control[0].buffManager.ClearAllSpecialState();
        m_control[1].buffManager.ClearAllSpecialState();
    }

    public void ChuFaJieSuan()
    {
        // After a defeat the player is revived and the opponent hidden before the follow-up UI
        // opens.
        if (0f >= Z_Player_Manager.getInstants().GetCurrentHp())
        {
            m_control[0].actor_control_ui.Reborn(null);
            m_control[1].myGameObject.SetActive(false);
        }
        // With one parameter the float argument defaults to 0.
        if (m_parameters.Length > 1)
        {
            G_LevelManager.instance.openUI(int.Parse(m_parameters[0]), float.Parse(m_parameters[1]), false);
        }
        else
        {
            G_LevelManager.instance.openUI(int.Parse(m_parameters[0]), 0.0f, false);
        }
    }

    private void SetGuyongAI(bool bPause)
    {
        for (int i=0;i<m_guyong.Count;++i)
        {
            m_guyong[i].Aicontrol.setPauseAI(bPause);
        }        
    }

    /// <summary>
    /// Returns every field to its starting value, including the -1 dialog indices that DuiHua
    /// checks.
    /// </summary>
    public void Clear()
    {
        m_parameters = null;
        m_bZaoyuzhan = false;
        m_bPanel = false;
        m_bZhanDou = false;
        m_bDuiHua = false;
        m_bShengLi = false;
        m_iDialogNum = -1;
        m_iDiaLogLength = -1;
        m_dialog.Clear();
        m_objTouxiang.Clear();
        m_touxiang.Clear();
        m_control.Clear();
        m_guyong.Clear();
    }

    /// <summary>
    /// Lazy singleton, created on first call and shared afterwards.
    /// </summary>
    public static GL_ZaoyuzhanManager GetInstance()
    {
        if (s_Manager == null)
        {
            s_Manager = new GL_ZaoyuzhanManager();
        }
        return s_Manager;
    }
}
