/*
 * One pooled touch effect. ResetAni shrinks it to 0.1 scale, plays its legacy Animation and marks
 * it alive. Update shows the sprite while the animation runs and marks the effect dead when it
 * stops, so Z_Hall_TouchManager can reuse it.
 */
using UnityEngine;

public class Z_Hall_Touch : MonoBehaviour {

    public enum State
    { 
        alive,
        dead
    }

    public UISprite touch_sp;

    private Animation ani;

    private Transform myTransform;

    public State state = State.dead;

	// Use this for initialization
	void Start () {
        myTransform = transform;
        ani = animation;
	}

    public void ResetAni()
    {
        // Fetched here as well as in Start, so that ResetAni works if it runs first.
        if (ani == null)
        {
            ani = animation;
        }
        state = State.alive;
        myTransform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        ani.Play();
    }
	// Update is called once per frame
	void Update () {
	    
        if (!ani.isPlaying)
        {
            if (touch_sp.enabled)
            {
                touch_sp.enabled = false;
            }
            state = State.dead;
        }
        else
        {
            if (!touch_sp.enabled)
            {
                touch_sp.enabled = true;
            }
        }
	}
}
