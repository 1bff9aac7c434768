/*
 * Short-lived effect object that destroys its own GameObject once its lifetime, set by Init from
 * the effect kind, counts down to zero.
 */
using UnityEngine;

public class Z_Fight_OtherEffect : MonoBehaviour {
    public Z_Collider_Manager.SELF_OTHER_EFFECT self_other_effect_type = Z_Collider_Manager.SELF_OTHER_EFFECT.hit;
    /// <summary>
    /// Seconds left before the object is destroyed; kinds that Init does not list keep the current
    /// value.
    /// </summary>
    private float live_time = 1f;
	// Use this for initialization
	void Start () {
        
	}

    public void Init(Z_Collider_Manager.SELF_OTHER_EFFECT m_other_effect_type)
    {
        self_other_effect_type = m_other_effect_type;
        if(self_other_effect_type == Z_Collider_Manager.SELF_OTHER_EFFECT.hit)
        {
            live_time = 1;
        }
        else if (self_other_effect_type == Z_Collider_Manager.SELF_OTHER_EFFECT.ADDSP)
        {
            live_time = 1;
        }
    }

	// Update is called once per frame
	void Update () {
        // Counts down by frame time, so the object lives for about live_time seconds after it
        // becomes active.
        live_time -= Time.deltaTime;
        if(live_time <= 0)
        {
            Destroy(gameObject);
        }
	}
}
