/*
 * Plays a staged enhancement effect, driven frame by frame by flags in Update. yidong slides
 * m_left and m_right inward to meet, then hides m_streagthbtn. Next this object spins for 0.5 s,
 * the particle plays, and it spins another 0.5 s. huifu then shows the button, calls fenstart,
 * resets the rotation and slides the pieces back out. It also starts finish, which after one
 * second snaps the pieces home and calls finishanim. m_zhuantime is the timer shared by both spin
 * stages.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

public class C_Streagth_TeXiao : MonoBehaviour {

    public ParticleSystem m_particle;
    public GameObject m_left;
    public GameObject m_right;
    public GameObject m_parent;
    public GameObject m_streagthbtn;//强化的时候需要关闭
    /// <summary>
    /// The same value drives movement (200 units per second) and spin (200 × 1.8 = 360 degrees per
    /// second). Each 0.5 s spin stage therefore turns about 180 degrees. The inward slide from
    /// (-110, -25) to (-15, 0) is about 98 units, roughly 0.49 s.
    /// </summary>
    private float m_speed = 200.0f;
    private Vector3 m_leftoldposition;
    private Vector3 m_rightoldposition;
    private Vector3 m_leftdestion;
    private Vector3 m_rightdestion;
    private bool m_yidong;
    private bool m_zhuan;
    private bool m_xiazhuan;
    /// <summary>
    /// Timer shared by both spin stages. It is reset to 0 when each stage starts and when it ends.
    /// </summary>
    private float m_zhuantime;
    private bool m_huifu;
    private Action m_fenstart;
    private Action m_finishanim;

    // Use this for initialization
    void Awake () {
        m_leftoldposition = new Vector3(-110.0f, -25.0f, -4.0f);
        m_leftdestion = new Vector3(-15.0f, 0.0f, -4.0f);
        m_rightoldposition = new Vector3(110.0f, 25.0f, -4.0f);
        m_rightdestion = new Vector3(15.0f, 0.0f, -4.0f);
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
            if (m_left.transform.localPosition != m_leftdestion && m_right.transform.localPosition != m_rightdestion)
            {
                m_left.transform.localPosition = Vector3.MoveTowards(m_left.transform.localPosition, m_leftdestion, Time.deltaTime * m_speed);
                m_right.transform.localPosition = Vector3.MoveTowards(m_right.transform.localPosition, m_rightdestion, Time.deltaTime * m_speed);
            }
            else if (m_left.transform.localPosition == m_leftdestion)
            {
                m_yidong = false;
                m_zhuantime = 0;
                m_zhuan = true;
                // The button is hidden once the pieces meet and shown again in huifu.
                m_streagthbtn.SetActive(false);
            }

           
        }


        if (m_huifu)
        {
            if (m_left.transform.localPosition != m_leftoldposition && m_right.transform.localPosition != m_rightoldposition)
            {
                m_left.transform.localPosition = Vector3.MoveTowards(m_left.transform.localPosition, m_leftoldposition, Time.deltaTime * m_speed);
                m_right.transform.localPosition = Vector3.MoveTowards(m_right.transform.localPosition, m_rightoldposition, Time.deltaTime * m_speed);
            }
            else if (m_left.transform.localPosition == m_leftoldposition && m_right.transform.localPosition == m_rightoldposition)
            {
                m_huifu = false;
            }
        }

        if (m_zhuan)
        {
            if (m_zhuantime < 0.5f)
            {
                m_zhuantime += Time.deltaTime;
                // Rotates this component's own transform, not the pieces. huifu zeroes the angle.
                transform.Rotate(0, 0, Time.deltaTime * m_speed * 1.8f);
            }
            else
            {
                m_zhuan = false;
                m_zhuantime = 0;
                // The second spin stage starts only after the particle is played.
                m_particle.Play();
                m_xiazhuan = true;
                //这个时候播放粒子
            }
          
        }

        if (m_xiazhuan)
        {
            if (m_zhuantime < 0.5f)
            {
                m_zhuantime += Time.deltaTime;
                transform.Rotate(0, 0, Time.deltaTime * m_speed * 1.8f);
            }
            else
            {
                m_xiazhuan = false;
                m_zhuantime = 0;
                // Starts the return after the second spin stage ends.
                huifu();
            }

        }
    }


    public void yidong(Action fenstart, Action finishanim)
    {
        m_yidong = true;
        m_fenstart = fenstart;
        m_finishanim = finishanim;
    }

    public void huifu()
    {
        m_streagthbtn.SetActive(true);
        if (m_fenstart != null)
        {
            m_fenstart();
        }
        m_yidong = false;
        transform.localEulerAngles = new Vector3(0, 0, 0);
        m_huifu = true;
        // The coroutine is started by name, so the string must match the method name exactly.
        StartCoroutine("finish");
    }


    public IEnumerator finish()
    {
        yield return new WaitForSeconds(1.0f);
        // If finishanim is null, the move back is left to Update. Otherwise the move is stopped
        // after one second, the pieces snap to their start points and the callback runs. With
        // about 0.49 s of travel, they have normally arrived by then.
        if (m_finishanim != null)
        {
            m_huifu = false;
            m_left.transform.localPosition = m_leftoldposition;
            m_right.transform.localPosition = m_rightoldposition;
            m_finishanim();
        }
    }
}
