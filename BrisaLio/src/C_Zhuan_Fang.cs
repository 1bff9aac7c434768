/*
 * Animates four UI sprites in a looping march: each sprite slides along one axis past a limit,
 * then snaps back to its starting point. Start records each sprite's initial local position and
 * hides them. SetStart shows them and launches the RefreshTime coroutine, which loops while
 * m_isstart is true. SetStop hides them and clears the flag, so the loop ends at its next check.
 * SetColor tints all four with a rank color from GetRankColor, which returns 0–255 components that
 * SetColor scales to the 0–1 range Color uses.
 */
using UnityEngine;
using System.Collections;

public class C_Zhuan_Fang : MonoBehaviour
{

    private bool m_isstart;
    /// <summary>
    /// RefreshTime indexes entries 0 through 3 directly, so all four must be assigned; sprite 0
    /// moves down, 1 left, 2 up and 3 right.
    /// </summary>
    public UISprite[] m_bians = new UISprite[4];

    /// <summary>
    /// Per-sprite limit on its moving axis: y for sprites 0 and 2, x for sprites 1 and 3. Passing
    /// the limit resets the sprite to its recorded start.
    /// </summary>
    public float[] m_endpositions = new float[4];
    public float m_speed = 100f;

    /// <summary>
    /// Filled in Start; these are the positions the sprites snap back to on each loop.
    /// </summary>
    private Vector3[] m_oldpositions = new Vector3[4];
    private bool m_xian = true;
    void Start () {
        for (int i = 0; i < m_bians.Length; i++)
        {
            m_oldpositions[i] = m_bians[i].transform.localPosition;
            m_bians[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置颜色
    /// </summary>
    /// <param name="rank"></param>
    public void SetColor(int rank)
    {
        Color color =GetRankColor(rank);
        // Only RGB is divided, so alpha stays 1. For rank 1, (0, 212, 255) becomes about (0,
        // 0.831, 1).
        color = new Color(color.r / 255f, color.g / 255f, color.b / 255f,color.a);
        for (int i = 0; i < m_bians.Length; i++)
        {
            m_bians[i].color = color;
        }
    }

    public void SetStart()
    {
        for (int i = 0; i < m_bians.Length; i++)
        {
            m_bians[i].gameObject.SetActive(true);
        }
        m_isstart = true;
        StartCoroutine("RefreshTime");
    }

    public void SetStop()
    {
        for (int i = 0; i < m_bians.Length; i++)
        {
            m_bians[i].gameObject.SetActive(false);
        }
        m_isstart = false;
    }

    IEnumerator RefreshTime()
    {
        while (m_isstart)
        {
            // Sprite 0 moves down by m_speed units per second and jumps back once its y drops
            // below the limit. For example, a speed of 100 with a 0.02 s frame moves it 2 units
            // per step.
            if (m_bians[0].transform.localPosition.y < m_endpositions[0])
            {
                m_bians[0].transform.localPosition = m_oldpositions[0];
            }
            else
            {
                m_bians[0].transform.localPosition = new Vector3(m_bians[0].transform.localPosition.x, m_bians[0].transform.localPosition.y - m_speed * Time.deltaTime, m_bians[0].transform.localPosition.z);
            }

            if (m_bians[1].transform.localPosition.x < m_endpositions[1])
            {
                m_bians[1].transform.localPosition = m_oldpositions[1];
            }
            else
            {
                m_bians[1].transform.localPosition = new Vector3(m_bians[1].transform.localPosition.x - m_speed * Time.deltaTime, m_bians[1].transform.localPosition.y, m_bians[1].transform.localPosition.z);
            }

            if (m_bians[2].transform.localPosition.y > m_endpositions[2])
            {
                m_bians[2].transform.localPosition = m_oldpositions[2];
            }
            else
            {
                m_bians[2].transform.localPosition = new Vector3(m_bians[2].transform.localPosition.x, m_bians[2].transform.localPosition.y + m_speed * Time.deltaTime, m_bians[2].transform.localPosition.z);
            }

            if (m_bians[3].transform.localPosition.x > m_endpositions[3])
            {
                m_bians[3].transform.localPosition = m_oldpositions[3];
            }
            else
            {
                m_bians[3].transform.localPosition = new Vector3(m_bians[3].transform.localPosition.x + m_speed * Time.deltaTime, m_bians[3].transform.localPosition.y, m_bians[3].transform.localPosition.z);
            }


            // Waits roughly one frame's duration between steps; because movement is scaled by
            // Time.deltaTime, speed stays close to m_speed units per second.
            yield return new WaitForSeconds(Time.deltaTime);
        }
        yield break;
    }

    /// <summary>
    /// 得到相应的颜色值
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static Color GetRankColor(int rank)
    {

        // Fallback for any rank outside 1–6, given in 0–255 units like the cases below, so callers
        // must divide by 255 as SetColor does.
        Color c = new Color(206f, 194f, 183f, 1);
        switch (rank)
        {
            case 1:
                c = new Color(0, 212f, 255f, 1);
                return c;
            case 2:
                c = new Color(249F, 46F, 227f, 1);
                return c;
            case 3:
                c = new Color(255f, 58f, 58, 1);
                return c;
            case 4:
                c = new Color(240f, 255f, 0, 1);
                return c;
            case 5:
                c = new Color(2f, 253f, 35f, 1);
                return c;
            case 6:
                c = new Color(255f, 202f, 57f, 1);
                return c;
        }
        return c;
    }
}
