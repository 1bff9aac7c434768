/*
 * Waiting screen with animated dots and a countdown. Index 1 shows the visitor view; any other
 * index shows the register view. Update animates both while m_isstart is set. Only in visitor mode
 * does the countdown end by sending the visitor login, and it sends it once. The buttons leave
 * either back to login or to visitor binding through the system manager.
 */
using UnityEngine;

public class C_YouKeDengLuing: MonoBehaviour
{
    public UILabel m_youke_dian_label;
    public UILabel m_zhuce_dian_label;
    public UILabel m_daojishi_label;
    public GameObject m_youkeobj;
    public GameObject m_zhuceobj;
    bool m_isstart;
    float m_count;
    int m_index;
    float m_daojishi = 4.0f;
    void Update () 
    {
        if (m_isstart)
        {
            // m_count grows by 15 per second, so each dot stage lasts about 1/15 s and the
            // four-stage cycle about 0.27 s.
            m_count += Time.deltaTime * 15.0f;
            if (m_count < 1.0f)
            {
                m_youke_dian_label.text = ".";
                m_zhuce_dian_label.text = ".";
            }
            else if (m_count < 2.0f)
            {
                m_youke_dian_label.text = "..";
                m_zhuce_dian_label.text = "..";
            }
            else if (m_count < 3.0f)
            {
                m_youke_dian_label.text = "...";
                m_zhuce_dian_label.text = "...";
            }
            else if (m_count < 4.0f)
            {
                m_youke_dian_label.text = string.Empty;
                m_zhuce_dian_label.text = string.Empty;
            }
            else if (m_count > 4.0f)
            {
                // The reset happens only above 4, so the frame that crosses 4 keeps the previous
                // text.
                m_count = 0.0f;
            }

            // The label shows truncated seconds before the decrement, so starting from 4 it reads
            // 4 down to 1.
            m_daojishi_label.text = string.Empty + (int)m_daojishi;
            m_daojishi -= Time.deltaTime;

            // Clamping to 1 and clearing m_isstart makes the visitor login fire only once; other
            // modes never stop on their own.
            if (m_index == 1 && m_daojishi <= 1.0f)
            {
                m_daojishi = 1.0f;
                m_isstart = false;
                AlsaVel.C2S_LoginVisitor();
            }
        }
    }

    public void show(int index)
    {
        m_index = index;
        if (m_index == 1)
        {
            m_youkeobj.SetActive(true);
            m_zhuceobj.SetActive(false);
        }
        else
        {
            m_youkeobj.SetActive(false);
            m_zhuceobj.SetActive(true);
        }
        
        // Every show restarts both the dots and the 4-second countdown.
        m_daojishi = 4.0f;
        m_count = 0.0f;
        m_isstart = true;
        m_daojishi_label.text = string.Empty + (int)m_daojishi;

        gameObject.SetActive(true);
    }

    public void hide()
    {
        // Clearing m_isstart stops Update's countdown, so no login is sent after the screen is
        // closed.
        m_isstart = false;
        gameObject.SetActive(false);
    }

    public void fanhui()
    {
        hide();
        C_DengLuXiTongManager.getInstance().fanhui();
    }

    public void bangding()
    {
        hide();
        C_DengLuXiTongManager.getInstance().youkebangding();
    }
}
