/*
 * Animates a level-and-experience bar. init sets the bars and the name label for a starting level
 * and experience. addexp banks gained experience, works out how many level-ups it causes and
 * starts the animation. Update plays those level-ups one by one, filling m_current_exp to full,
 * resetting it and raising the shown level, then fills it to the final fraction of the current
 * level and calls the end action. m_add_exp and m_add_bai jump straight to each target while
 * m_add_bai blinks, so the gain shows ahead of the slower current fill.
 */
using UnityEngine;

public class C_ExpSlider : MonoBehaviour {

    public UISprite m_current_exp;
    public UISprite m_add_exp;
    public UISprite m_add_bai;
    public UILabel m_name;

    public Animator m_shengji;

    /// <summary>
    /// Level shown in the label; it lags m_lv while queued level-ups are still being animated.
    /// </summary>
    private int m_showlv;
    /// <summary>
    /// Level after all banked experience; addexp raises it at once, before any animation.
    /// </summary>
    private int m_lv;
    private int m_exp;
    private int m_maxlv;
    public float m_speed = 5;

    private bool m_isstart = false;
    /// <summary>
    /// Level-ups still to animate. addexp adds to it, so a second call during an animation queues
    /// more.
    /// </summary>
    private int m_addlvnum;

    /// <summary>
    /// While set, m_add_bai blinks; m_shantime counts seconds into the blink.
    /// </summary>
    private bool m_isshan;
    private float m_shantime;

    private System.Action m_endaction;
	void Start () {

        m_shengji.Play("default");
	}

    void Update () {
        if (m_isstart)
        {
            if (m_addlvnum > 0)
            {//  先升级
                // Each level-up first shows the gain bars full, restarting the blink when they
                // change.
                if(m_add_exp.fillAmount != 1)
                {
                    m_add_bai.fillAmount = 1;
                    m_add_exp.fillAmount = 1;
                    m_shantime = 0;
                    m_isshan = true;
                }
                // At 0.9 per second one full level takes about 1.1 s.
                m_current_exp.fillAmount += 0.9f * Time.deltaTime;
                if (m_current_exp.fillAmount >= 1)
                {
                    m_shengji.Play("shengji");
                    m_current_exp.fillAmount = 0;
                    m_addlvnum -= 1;
                    m_showlv = m_showlv + 1;
                    m_name.text = Z_Player_Manager.getInstants().getPlayeInfo().getName(true)+"    LV."+ m_showlv;
                }
            }
            else
            {
                float lvall = Z_Actorlv_data_Control.getInstants().getUpLvExp(m_lv);
                // Float division gives the fraction, e.g. 30 of 120 gives 0.25.
                float now_bai = m_exp / lvall;
                if (m_add_exp.fillAmount != now_bai)
                {
                    m_add_bai.fillAmount = now_bai;
                    m_add_exp.fillAmount = now_bai;
                    m_shantime = 0;
                    m_isshan = true;
                }
                // The final fill is slower: 0.34 per second, so going from 0 to 0.25 takes about
                // 0.74 s.
                m_current_exp.fillAmount += 0.34f * Time.deltaTime;
                if (m_current_exp.fillAmount >= now_bai)
                {
                    // Snaps to the exact target, then stops the animation and syncs the shown
                    // level.
                    m_current_exp.fillAmount = now_bai;
                    m_showlv = m_lv;
                    m_isstart = false;
                    m_name.text = Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "    LV." + m_showlv;
                    if (m_endaction != null)
                    {
                        m_endaction();
                    }
                }
            }

            // Visible for 0–0.2 s, hidden for 0.2–0.4, visible for 0.4–0.6, hidden for 0.6–0.8,
            // visible for 0.8–1.0, then hidden and stopped. It advances only while the animation
            // runs.
            if (m_isshan)
            {
                m_shantime += Time.deltaTime;
                if (m_shantime < 0.2f)
                {
                    m_add_bai.enabled = true;
                }
                else if (m_shantime < 0.4f)
                {
                    m_add_bai.enabled = false;
                }
                else if (m_shantime < 0.6f)
                {
                    m_add_bai.enabled = true;
                }
                else if (m_shantime < 0.8f)
                {
                    m_add_bai.enabled = false;
                }
                else if (m_shantime < 1f)
                {
                    m_add_bai.enabled = true;
                    
                }
                else
                {
                    m_add_bai.enabled = false;
                    m_shantime = 0;
                    m_isshan = false;
                }

            }
        }

    }

    /// <summary>
    /// Sets the bars with no animation. Call it before addexp so m_maxlv and the level are set.
    /// </summary>
    public void init(int lv, int exp)
    {
        m_lv = lv;
        m_showlv = m_lv;
        m_exp = exp;
        m_maxlv = Z_Actorlv_data_Control.getInstants().getMaxLv();
        // At or above the maximum level, the current bar shows full and the gain bar empty.
        if (m_lv >= m_maxlv)
        {
            m_current_exp.fillAmount = 1;
            m_add_exp.fillAmount = 0;
        }
        else
        {
            int a = Z_Actorlv_data_Control.getInstants().getUpLvExp(m_lv);
            float bai = m_exp * 1f / (a * 1f);
            m_current_exp.fillAmount = bai;
            m_add_exp.fillAmount = bai;
        }

        m_name.text = Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "    LV." + m_showlv;
        
    }

    /// <summary>
    /// Example: at a level needing 100 with 80 banked, adding 150 gives 230. The loop takes 100
    /// (130 left, one level up); if the next level needs 120 it takes that too (10 left, a second
    /// level up). That queues two level-ups, and the bar ends at 10 out of the new level's need.
    /// Each call replaces any earlier end action.
    /// </summary>
    public void addexp(int exp,System.Action endaction = null)
    {
        m_endaction = endaction;
        int lvexp = Z_Actorlv_data_Control.getInstants().getUpLvExp(m_lv);
        m_exp += exp;
        int lvsum = 0;
        while (m_exp >= lvexp)
        {
            m_exp = m_exp - lvexp;
            AddLv(1, m_maxlv);
            lvsum++;
            // On reaching the maximum level, leftover experience is dropped and the loop stops.
            if (m_lv >= m_maxlv)
            {
                m_exp = 0;
                break;
            }
            lvexp = Z_Actorlv_data_Control.getInstants().getUpLvExp(m_lv);
        }
        m_isstart = true;

        m_addlvnum += lvsum;
    }

    /// <summary>
    /// Raises the level by num, capped at maxLv.
    /// </summary>
    public void AddLv(int num, int maxLv)
    {
        this.m_lv += num;

        if (this.m_lv > maxLv)
        {
            this.m_lv = maxLv;
        }
    }

}
