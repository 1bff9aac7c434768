/*
 * Spins a sprite about its z axis and pulses its alpha, and hides the sprite while
 * G_GameDataCentre.g_isautofindpath is set.
 */
using UnityEngine;

public class C_XunZhuan : MonoBehaviour {
    public UISprite m_xuanzhuan;
    public float m_speed = 300;
    private bool m_isxian;
    private float m_aplat = 1;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (G_GameDataCentre.g_isautofindpath)
        {
            m_xuanzhuan.enabled = false;
        }
        else
        {
            // Each frame the colour is reset to white and then the alpha from m_aplat is
            // reapplied. The spin is -m_speed degrees per second. m_isxian chooses between alpha
            // rising by deltaTime until it reaches 1 and alpha falling while above 1, and the flag
            // flips at that bound.
            m_xuanzhuan.enabled = true;
            m_xuanzhuan.color = Color.white;
            transform.Rotate(0, 0, -m_speed * Time.deltaTime);

            if (m_isxian)
            {
                if (m_aplat >= 1)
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
                if (m_aplat <= 1)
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
}
