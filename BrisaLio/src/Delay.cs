/*
 * Hides every listed object at start, then shows each one once the accumulated smoothed frame time
 * reaches its matching entry in m_times, so m_times needs one entry per object.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
	public GameObject[] m_objs;
	public float[] m_times;
	bool[] m_checks;
	float timeCount = 0;
	// Use this for initialization
	void Start ()
	{
		if (m_objs != null) {
			m_checks = new bool[m_objs.Length];
			for (int i = 0; i < m_checks.Length; i++) {
				m_checks [i] = false;
				m_objs [i].SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeCount += Time.smoothDeltaTime;
		for (int i = 0; i < m_checks.Length; i++) {
			// m_checks keeps an already shown object from being re-activated each frame.
			if (m_times [i] <= timeCount && !m_checks [i]) {
				m_objs [i].SetActive (true);
				m_checks [i] = true;
			}
		}
	}
}
