/*
 * Slides an arrow back and forth between m_oldposition and a point m_moverange away in one of four
 * directions. SetStart(type) rotates the sprite and computes the destination from m_oldposition,
 * so SetOldPosition must come first. Update then moves toward the destination at m_speed units per
 * second, flips m_shangyi on arrival, and heads back.
 */
using UnityEngine;
//来回移动的箭头
public class C_Guide_Jiantou : MonoBehaviour
{
    public UISprite m_jiantou;

    public float m_speed;
    public float m_moverange;

    public int m_defaulttype;

    private bool m_isstart = false;

    private Vector3 m_oldposition;   //箭头原始位置
    private Vector3 m_destpostition;  //箭头目标位置

    private bool m_shangyi = true;
    void Start()
    {
        // A later SetOldPosition call replaces this captured start point.
        m_oldposition = this.transform.localPosition;
    }
    void Update()
    {
        if (m_isstart)
        {
            // MoveTowards lands exactly on its target, so the equality checks are reached on
            // arrival. When the arrow arrives, m_shangyi flips and the return leg below starts in
            // the same frame.
            if (m_shangyi && m_destpostition != this.transform.localPosition)
            {
                this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition,
                                                        m_destpostition, Time.deltaTime * m_speed);
            }
            else if (m_shangyi && m_destpostition == this.transform.localPosition)
            {
                m_shangyi = false;
            }

            if (!m_shangyi && m_oldposition != this.transform.localPosition)
            {
                this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition,
                                                        m_oldposition, Time.deltaTime * m_speed);
            }
            else if (!m_shangyi && m_oldposition == this.transform.localPosition)
            {
                m_shangyi = true;
            }
        }
    }
    //设置红点箭头位置
    public void SetOldPosition(Vector3 oldposition)
    {
        m_oldposition = oldposition;
        this.transform.localPosition = m_oldposition;
    }
    //默认方向开始
    public void SetStart()
    {
        SetStart(m_defaulttype);
    }
    //设置方向开始
    public void SetStart(int type)
    {
        m_jiantou.enabled = true;
        m_jiantou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

        // Example: with an old position of (0,0,0) and a range of 20, type 1 gives a destination
        // of (20,0,0) with no rotation. Type 2 gives (0,-20,0) with the arrow turned 90. Other
        // type values keep the previous destination but still start the motion.
        if (type == 1)
        {
            m_destpostition = new Vector3(m_oldposition.x + m_moverange,
                                       m_oldposition.y, m_oldposition.z);
        }
        else if (type == 2)
        {
            m_jiantou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
            m_destpostition = new Vector3(m_oldposition.x,
                                       m_oldposition.y - m_moverange, m_oldposition.z);
        }
        else if (type == 3)
        {
            m_jiantou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180.0f);
            m_destpostition = new Vector3(m_oldposition.x - m_moverange,
                                       m_oldposition.y, m_oldposition.z);
        }
        else if (type == 4)
        {
            m_jiantou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 270.0f);
            m_destpostition = new Vector3(m_oldposition.x,
                                       m_oldposition.y + m_moverange, m_oldposition.z);
        }

        m_isstart = true;
    }
    //停止
    public void SetStop()
    {
        m_isstart = false;
        m_jiantou.enabled = false;
        // The arrow is parked at the local origin, not at m_oldposition. m_shangyi keeps its
        // value, so a restart resumes whichever leg the arrow was on.
        this.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }
    //获取是否开始
    public bool GetISStart()
    {
        return m_isstart;
    }
}
