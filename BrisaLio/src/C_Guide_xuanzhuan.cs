/*
 * Spins the sprite about z by -m_speed degrees per second while pulsing its alpha between 0 and 1.
 * The alpha changes by one unit per second, with m_isxian choosing fade-in or fade-out. SetStart
 * turns it on and SetStop hides the sprite.
 */
using UnityEngine;
//旋转指引
public class C_Guide_xuanzhuan : MonoBehaviour
{
    public UISprite m_xuanzhuan;

    private bool m_isxian;
    public bool m_isstart;
    public float m_speed = 300.0f;
    private float m_aplat = 1.0f;
    void Start()
    {
    }
    void Update()
    {
        if (m_isstart)
        {
            // Resetting to white restores full RGB each frame; the alpha is then overwritten from
            // m_aplat.
            m_xuanzhuan.color = Color.white;
            this.transform.Rotate(0.0f, 0.0f, -(m_speed * Time.deltaTime));


            if (m_isxian)
            {
                // The direction flips only after the limit is passed, so alpha can overshoot by
                // one frame's step. For example, 0.98 plus a frame time of 0.05 gives 1.03.
                if (m_aplat >= 1.0f)
                {
                    m_isxian = false;
                }
                else
                {
                    m_aplat += Time.deltaTime;
                }

                m_xuanzhuan.color = new Color(m_xuanzhuan.color.r, m_xuanzhuan.color.g, m_xuanzhuan.color.b, m_aplat);
            }
            else
            {
                if (m_aplat <= 0.0f)
                {
                    m_isxian = true;
                }
                else
                {
                    m_aplat -= Time.deltaTime;
                }

                m_xuanzhuan.color = new Color(m_xuanzhuan.color.r, m_xuanzhuan.color.g, m_xuanzhuan.color.b, m_aplat);
            }

        }
    }

    /// <summary>
    /// m_aplat is not reset here, so after the first frame the pulse continues from its last value.
    /// </summary>
    public void SetStart()
    {
        m_xuanzhuan.enabled = true;
        m_xuanzhuan.color = Color.white;
        m_isstart = true;
    }

    public void SetStart(Vector3 position)
    {
        m_xuanzhuan.transform.localPosition = position;
        m_xuanzhuan.enabled = true;
        m_xuanzhuan.color = Color.white;
        m_isstart = true;
    }

    public void SetStop()
    {
        m_isstart = false;
        m_xuanzhuan.enabled = false;
    }

    public bool GetIsStrart()
    {
        return m_isstart;
    }
}
