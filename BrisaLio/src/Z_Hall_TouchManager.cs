/*
 * Consumes the global hall touch request in Const. When is_touch_hall is set, the first dead
 * effect among the first touch_max is moved to the touch x and z at height 16 and restarted, and
 * the flag is cleared.
 */
using UnityEngine;

public class Z_Hall_TouchManager : MonoBehaviour {

    public Z_Hall_Touch[] Touches;

    /// <summary>
    /// Touches must hold at least this many entries.
    /// </summary>
    private int touch_max = 5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Const.is_touch_hall)
        {
            for (int i = 0; i < touch_max; i++)
            {
                Z_Hall_Touch m_touch = Touches[i];
                if (m_touch.state == Z_Hall_Touch.State.dead)
                {
                    m_touch.transform.position = new Vector3(Const.touch_hall_pos.x, 16, Const.touch_hall_pos.z);
                    m_touch.ResetAni();
                    // If all five effects are alive, the flag stays set and the request is retried
                    // next frame.
                    Const.is_touch_hall = false;
                    break;
                }
            }
        }
	}
}
