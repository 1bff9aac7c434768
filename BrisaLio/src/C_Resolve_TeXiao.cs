/*
 * Animates m_left and m_right apart and back together in local space. fenjie moves both from their
 * start points to the split points and then calls its callback. huifu moves them back and calls
 * its own callback. Awake sets the four positions, and Init snaps both objects to the start
 * points.
 */
using UnityEngine;
using System;

public class C_Resolve_TeXiao : MonoBehaviour {

    public GameObject m_left;
    public GameObject m_right;
    public GameObject m_streagthbtn;
    /// <summary>
    /// Movement speed in units per second. Left travels from (-12.5, 30) to (-110, -25), about 112
    /// units, so the split takes roughly 0.56 s. Right covers the same distance by symmetry.
    /// </summary>
    private float m_speed = 200.0f;
    private Vector3 m_leftoldposition;
    private Vector3 m_rightoldposition;
    private Vector3 m_leftdestion;
    private Vector3 m_rightdestion;
    private bool m_yidong;
    private bool m_huifu;
    private Action m_fenjiefinish;
    private Action m_huifufinish;
    // Use this for initialization
    void Awake()
    {
        m_leftdestion = new Vector3(-110.0f, -25.0f, -4.0f);
        m_leftoldposition = new Vector3(-12.5f, 30.0f, -4.0f);
        m_rightdestion = new Vector3(110.0f, 25.0f, -4.0f);
        m_rightoldposition = new Vector3(12.5f, -30.0f, -4.0f);
    }

    public void Init()
    {
        m_left.transform.localPosition = m_leftoldposition;
        m_right.transform.localPosition = m_rightoldposition;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_yidong)
        {
            // Movement continues only while both objects are short of their targets. Both have
            // equal distances and speed, so they arrive in the same frame, and completion is
            // tested on the left one.
            if (m_left.transform.localPosition != m_leftdestion && m_right.transform.localPosition != m_rightdestion)
            {
                m_left.transform.localPosition = Vector3.MoveTowards(m_left.transform.localPosition, m_leftdestion, Time.deltaTime * m_speed);
                m_right.transform.localPosition = Vector3.MoveTowards(m_right.transform.localPosition, m_rightdestion, Time.deltaTime * m_speed);
            }
            else if(m_left.transform.localPosition == m_leftdestion)
            {
                // The flag is cleared before the callback runs, so the callback fires once rather
                // than every frame.
                m_yidong = false;
                if (m_fenjiefinish != null)
                {
                    m_fenjiefinish();
                }
            }
        }


        if (m_huifu)
        {
            // Runs the reverse path back to the start positions set in Awake. It finishes only
            // when both objects sit exactly on them.
            if (m_left.transform.localPosition != m_leftoldposition && m_right.transform.localPosition != m_rightoldposition)
            {
                m_left.transform.localPosition = Vector3.MoveTowards(m_left.transform.localPosition, m_leftoldposition, Time.deltaTime * m_speed);
                m_right.transform.localPosition = Vector3.MoveTowards(m_right.transform.localPosition, m_rightoldposition, Time.deltaTime * m_speed);
            }
            else if (m_left.transform.localPosition == m_leftoldposition && m_right.transform.localPosition == m_rightoldposition)
            {
                m_huifu = false;
                if (m_huifufinish != null)
                {
                    m_huifufinish();
                }

            }
        }
    }

    /// <summary>
    /// Each call replaces the stored callback. Movement begins on the next Update.
    /// </summary>
    public void fenjie(Action fenjiefinish)
    {
        m_fenjiefinish = fenjiefinish;
        m_yidong = true;
    }

    /// <summary>
    /// Each call replaces the stored callback. The return starts on the next Update.
    /// </summary>
    public void huifu(Action huifufinish)
    {
        m_huifufinish = huifufinish;
        m_huifu = true;
    }
}
