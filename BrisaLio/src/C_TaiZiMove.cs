/*
 * Moves the object back and forth along its local Y axis between its starting position and a point
 * m_moverange above it, at m_speed units per second. It pauses while
 * C_SoulEaterManager.g_allenable is false.
 */
using UnityEngine;

public class C_TaiZiMove : MonoBehaviour {

    public float m_speed;
    public float m_moverange;
    private Vector3 m_oldposition;
    private Vector3 m_destpostition;
    private bool m_shangyi = true;
	// Use this for initialization
	void Start () {
        m_oldposition = transform.localPosition;
        // The upper target is fixed once in Start, so later changes to m_moverange or to the base
        // position have no effect.
        m_destpostition = new Vector3(transform.localPosition.x, transform.localPosition.y + m_moverange, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
        if (!C_SoulEaterManager.g_allenable)
            return;
        // MoveTowards never overshoots, so the object reaches the target exactly. Unity's Vector3
        // equality is approximate. On the frame the flag flips, the second block below runs too
        // and starts the return trip at once.
        if (m_shangyi && m_destpostition != transform.localPosition)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, m_destpostition, Time.deltaTime * m_speed);
        }
        else if (m_shangyi && m_destpostition == transform.localPosition)
        {
            m_shangyi = false;
        }
        if (!m_shangyi && m_oldposition != transform.localPosition)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, m_oldposition, Time.deltaTime * m_speed);
        }
        else if (!m_shangyi && m_oldposition == transform.localPosition)
        {
            m_shangyi = true;
        }
	}
}
