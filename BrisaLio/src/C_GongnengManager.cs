/*
 * Shows a notice panel by moving it to the origin and hides it by moving it far off-screen. Actor
 * control is turned off while the panel shows.
 */
using UnityEngine;

/// <summary>
/// 功能预告
/// </summary>
public class C_GongnengManager : MonoBehaviour {

    public UILabel m_showlabel;
    public void show()
    {
        if (Const.GameActorControl)
        {
            m_iscontrol = true;
        }
        else
        {
            m_iscontrol = false;
        }
        Const.setGameActorControl(false);
        transform.localPosition = new Vector3(0, 0, -200);
    }

    public void show(string showtxt)
    {
        if (Const.GameActorControl)
        {
            m_iscontrol = true;
        }
        else
        {
            m_iscontrol = false;
        }
        m_showlabel.text = showtxt;
        Const.setGameActorControl(false);
        transform.localPosition = new Vector3(0, 0, -200);
    }

    /// <summary>
    /// Records whether actor control was on when show ran. hide turns control back on only in that
    /// case.
    /// </summary>
    private bool m_iscontrol;
    public void hide()
    {
        if (m_iscontrol)
        {
            Const.setGameActorControl(true);
        }
        transform.localPosition = new Vector3(-10000, -10000, -200);
    }
}
