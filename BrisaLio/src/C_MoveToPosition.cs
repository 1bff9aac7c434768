/*
 * Slides the object toward a fixed local point, then hides it and puts it back where it started.
 */
using UnityEngine;
using System.Collections;

public class C_MoveToPosition : MonoBehaviour
{
    public float m_speed;

    bool m_isstart;
    Vector3 m_oldposition;
    Vector3 m_destpostition;

    void Start()
    {
		// The start position is captured here, so hide always returns the object to where it was
		// at Start.
		m_destpostition = new Vector3 (330, -230, -1);
        m_oldposition = transform.localPosition;
    }

    public void SetStart()
    {
        m_isstart = true;
        // The coroutine starts only when the object is active; on an inactive object only the flag
        // is set.
        if (gameObject.activeSelf)
        {
            StartCoroutine("RefreshTime");
        }
    }

    IEnumerator RefreshTime()
    {
        while (m_isstart)
        {
            if (m_destpostition != transform.localPosition)
            {
                // Each 0.02 s step moves at most 0.02*m_speed units, so a speed of 500 gives 10
                // units per step. MoveTowards lands exactly on the target, which ends the loop.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, m_destpostition, 0.02F * m_speed);
            }
            else if (m_destpostition == transform.localPosition)
            {
                m_isstart = false;
                hide();
            }
            yield return new WaitForSeconds(0.02F);
        }
    }

    public void hide()
    {
        transform.localPosition = m_oldposition;
        gameObject.SetActive(false);
    }
}
