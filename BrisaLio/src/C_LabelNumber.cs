/*
 * Counts a label up from a shown number to a target, one step at a time. show sets the start,
 * refreshnum sets the target and starts counting in Update, and skipnum jumps straight to the
 * target.
 */
using UnityEngine;

public class C_LabelNumber : MonoBehaviour {

    public UILabel m_num_label;
    private int m_startnum;
    private int m_endnum;
    public float m_speed = 10;
    private bool m_isstart = false;

    private float m_time;

	void Start () {
	
	}

    void Update () {
        if (m_isstart)
        {
            // With m_speed 10, m_time reaches 1 about every 0.1 s, adding one each time. Any
            // leftover above 1 is dropped on reset.
            m_time += Time.deltaTime * m_speed;
            if (m_time >= 1)
            {
                m_time = 0;
                m_startnum += 1;
                m_num_label.text = m_startnum.ToString();
            }
            if (m_startnum == m_endnum)
            {
                m_isstart = false;
            }
        }
	}

    public void show(int num)
    {
        m_startnum = num;
        m_num_label.text = m_startnum.ToString();
    }

    public void refreshnum(int endnum)
    {
        this.m_endnum = endnum;
        this.m_time = 0;
        this.m_isstart = true;
        // A target at or below the current number does not count.
        if (m_endnum <= m_startnum)
        {
            this.m_isstart = false;
        }
    }

    public void skipnum()
    {
        this.m_isstart = false;
        this.m_time = 0;
        this.m_startnum = this.m_endnum;
        m_num_label.text = m_startnum.ToString();
    }

    public float getfinishtime()
    {
        // Reduces to (end − start) / m_speed seconds; e.g. 50 steps at speed 10 take about 5 s.
        return (1 / (Time.deltaTime * m_speed)) * Time.deltaTime * (m_endnum - m_startnum);
    }

}
