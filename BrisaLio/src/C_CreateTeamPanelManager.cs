/*
 * Runs the create-team dialog. The player fills in a name, ticks the options, picks a team size of
 * 2 to 4 and can open a C_LevelSelect list. CreateTeamBtn checks the name, sends the request
 * through ChatManager and shows a wait dialog. Update then polls static flags that are set outside
 * this class and closes the dialog or shows a failure tip. Static fields carry data between
 * classes: C_Fubenpack and C_LevelSelect write g_showname, and fubenclick reads it.
 */
using UnityEngine;
using System;

public class C_CreateTeamPanelManager : MonoBehaviour
{
    /// <summary>
    /// Reply flag polled by Update. It is cleared as soon as it is handled, so each reply is acted
    /// on once.
    /// </summary>
    public static bool g_recivecreate = false;
    public static string g_showname = string.Empty;
    /// <summary>
    /// CreateTeamBtn sets this to 1 before sending. Update only handles replies while it is still
    /// 1.
    /// </summary>
    public static int g_recivetype = 1;
    public static bool g_result = false;

    public UICheckbox m_autocheckbox;
    public UICheckbox m_applycheckbox;
    public UIInput m_teamname;
    public UILabel m_fubenname;
    public UILabel m_teamcountlabel;

    public C_LevelSelect m_levelselect;

    public C_TeamNumSelect m_teamnumselect;

    private int m_teamcount = 4;

    private int teamnametype = 1;

    void Start()
    {
    }

    /// <summary>
    /// Clears the reply flag before acting on it. A success closes the panel, and hide also resets
    /// the form; a failure leaves the panel open and shows a localized tip.
    /// </summary>
    void Update()
    {
        if (g_recivecreate && g_recivetype == 1)
        {
            C_WaiteControl.HideDialog();
            g_recivecreate = false;
            if (g_result)
            {
                hide();
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuangjianduiwushibai"), 0, false);
            }
        }
    }

    /// <summary>
    /// Activates the panel and then resets every field through Clear.
    /// </summary>
    public void show()
    {
        gameObject.SetActive(true);
        GetTeamName();
        Clear();
    }

    /// <summary>
    /// Restores the defaults: auto checked, apply unchecked, size 4, both pickers hidden, and a
    /// default team name built from the player's name plus a localized suffix.
    /// </summary>
    public void Clear()
    {
        m_teamname.text = string.Empty;
        m_autocheckbox.isChecked = true;
        m_applycheckbox.isChecked = false;
        m_teamcount = 4;
        m_teamcountlabel.text = m_teamcount.ToString();
        m_levelselect.hide();
        m_teamnumselect.hide();
        m_teamname.text = Z_Player_Manager.getInstants().getPlayeInfo().getName(false) + Z_Tools.ui_chars_get("deduiwu");
        m_fubenname.text = string.Empty;
    }

    public void hide()
    {
        gameObject.SetActive(false);
        Clear();
    }

    public void showfuben()
    {
        m_levelselect.show(fubenclick);
    }

    public void twoteam()
    {
        m_teamcount = 2;
        m_teamcountlabel.text = m_teamcount.ToString();
    }

    public void threeteam()
    {
        m_teamcount = 3;
        m_teamcountlabel.text = m_teamcount.ToString();
    }

    public void fourteam()
    {
        m_teamcount = 4;
        m_teamcountlabel.text = m_teamcount.ToString();
    }

    /// <summary>
    /// Called by C_LevelSelect after it has written g_showname, so the label shows the level that
    /// was just picked.
    /// </summary>
    public void fubenclick()
    {
        m_levelselect.hide();
        m_fubenname.text = g_showname;
    }

    /// <summary>
    /// The name must be at least 3 characters long and pass the sensitive-word check before
    /// anything is sent. The auto checkbox maps inverted, so checked sends 0 and unchecked sends 1.
    /// The password is always empty here.
    /// </summary>
    public void CreateTeamBtn()
    {
        string teamname = m_teamname.text;
        string password = string.Empty;
        int automatic;
        if (m_autocheckbox.isChecked)
        {
            automatic = 0;
        }
        else
        {
            automatic = 1;
        }
        if (teamname.Length < 3)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duiwumingchengweisanzhishiwei"), 0f, false);
            return;
        }

        if (Z_Tools.checkHasSensitiveWord(teamname))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duiwumingchengbaohanfeifazifu"), 0, false);
            m_teamname.text = string.Empty;
            return;
        }

        // This is set before sending so that the matching reply is picked up by Update.
        g_recivetype = 1;
        ChatManager.getInstance().bulidTeam(Z_Player_Manager.getInstants().getU_id(), automatic, password, (short)m_teamcount, Z_Player_Manager.getInstants().getPlayeInfo().getName(true), teamname);

        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// Together with SubNumber, this keeps m_teamcount in the range 2 to 4. For example, 4 plus
    /// AddNumber stays 4, and 2 plus SubNumber stays 2.
    /// </summary>
    public void AddNumber()
    {
        if (m_teamcount < 4)
        {
            m_teamcount += 1;
            m_teamcountlabel.text = m_teamcount.ToString();
        }
    }

    public void SubNumber()
    {
        if (m_teamcount > 2)
        {
            m_teamcount -= 1;
            m_teamcountlabel.text = m_teamcount.ToString();
        }
    }

    /// <summary>
    /// Returns the last 8 decimal digits of the current tick count. For example, ticks
    /// 638123456712345678 give "12345678". Current tick values have far more than 8 digits, so the
    /// Substring start is never negative.
    /// </summary>
    public static string GetTeamName()
    {
        long ticks = DateTime.Now.Ticks;
        string randstr = ticks.ToString();
        randstr = randstr.Substring(randstr.Length - 8, 8);
        return randstr;
    }

}
