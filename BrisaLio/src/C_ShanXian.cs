/*
 * Makes its UISprite transparent at start and can flash it white a set number of times.
 */
using UnityEngine;
using System.Collections;

public class C_ShanXian : MonoBehaviour {
    public int m_shanxiancount = 1;
    public float m_waitetime = 0.2f;
    private int m_currentcount;
    private UISprite m_bg;
    // Use this for initialization
    void Start()
    {
        m_bg = gameObject.GetComponent( "UISprite" )as UISprite;
        m_bg.color = Color.clear;
    }

    public void SetStart()
    {

    }

    /// <summary>
    /// Each flash is white then clear, for m_waitetime each, so two flashes at 0.2 seconds take 0.8
    /// seconds.
    /// </summary>
    private IEnumerator RefreshTime()
    {
        while (m_currentcount < m_shanxiancount)
        {
            m_bg.color = Color.white;
            yield return new WaitForSeconds(m_waitetime);
            m_bg.color = Color.clear;
            yield return new WaitForSeconds(m_waitetime);
            m_currentcount++;
        }
    }
}
