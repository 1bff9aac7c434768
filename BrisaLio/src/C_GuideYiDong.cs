/*
 * Static flags let any code show or hide every object in m_guides. Update consumes each flag once.
 * If both flags are set in the same frame, hide runs second, so the guides end up hidden. Start
 * hides them all at first.
 */
using UnityEngine;
using LitJson;
//红点指引统一管理
public class C_GuideYiDong : MonoBehaviour
{
    public GameObject[] m_guides;

    public static bool g_show = false;
    public static bool g_hide;

    void Start()
    {
        for (int i = 0; i < m_guides.Length; i++)
        {
            m_guides[i].gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (g_show)
        {
            g_show = false;
            for (int i = 0; i < m_guides.Length; i++)
            {
                m_guides[i].gameObject.SetActive(true);
            }
        }

        if (g_hide)
        {
            g_hide = false;
            for (int i = 0; i < m_guides.Length; i++)
            {
                m_guides[i].gameObject.SetActive(false);
            }
        }
    }
}
