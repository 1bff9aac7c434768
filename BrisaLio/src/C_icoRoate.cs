/*
 * Spins its transform around the z axis at m_speed degrees per second while started; the default
 * of 300 turns a full circle in 1.2 seconds.
 */
using UnityEngine;

public class C_icoRoate : MonoBehaviour {

    public float m_speed = 300f;

	// Update is called once per frame
    bool m_isstart = false;
	void Update () {
        if (m_isstart)
        {
            transform.Rotate(0, 0, m_speed * Time.deltaTime);
        }
	}
    public void StartRote()
    {
        m_isstart = true;
    }
    public void StopRote()
    {
        m_isstart = false;
    }
}
