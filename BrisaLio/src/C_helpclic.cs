/*
 * Help buttons that open or close a C_showhelp panel. Each method shows the panel with an id while
 * m_ispress is true and hides it otherwise. showsoul does nothing unless
 * C_SoulEaterManager.g_allenable is set. It then uses the soul help in soul-eater mode and the
 * equipment help outside it, so it opens and closes the panel that matches the current mode.
 */
using UnityEngine;

public class C_helpclic : MonoBehaviour
{

    public C_showhelp m_soulhelp;
    public C_showhelp m_equiphelp;
    public string m_myname;
    private bool m_ispress = false;
    void Start()
    {
    }

    public void showenhanced()
    {
        if (m_ispress)
        {
            m_equiphelp.show(14);
        }
        else
        {
            m_equiphelp.hide();
        }

    }

    public void showpluse()
    {
        if (m_ispress)
        {
            m_soulhelp.show(14);
        }
        else
        {
            m_soulhelp.hide();
        }
    }

    public void showskill()
    {
        if (m_ispress)
        {
            m_soulhelp.show(14);
        }
        else
        {
            m_soulhelp.hide();
        }
    }

    public void showsoul()
    {
        if (!C_SoulEaterManager.g_allenable)
        {
            return;
        }
        if (m_ispress)
        {
            if (C_SoulEaterManager.g_isSoulEater)
            {
                m_soulhelp.show(1);
            }
            else
            {
                m_equiphelp.show(6);
            }
        }
        else
        {
            if (C_SoulEaterManager.g_isSoulEater)
            {
                m_soulhelp.hide();
            }
            else
            {
                m_equiphelp.hide();
            }
        }
    }
}
