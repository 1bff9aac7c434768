/*
 * Pulses a sprite's alpha while it is enabled: alpha rises at a_speed per second to 1, then falls
 * to end_a and rises again. show and hide only toggle the sprite.
 */
using UnityEngine;

public class Z_SpShanShuo : MonoBehaviour {

	public UISprite sp;
	bool aup;
	float a;
	public float end_a;
	public float a_speed = 1;

	// Use this for initialization
	void Start () {
	
	}

	public void show() {
		sp.enabled = true;
	}

	public void hide() {
		sp.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (sp.enabled) {
			if (aup) {
				a += a_speed * Time.deltaTime;
				if (a >= 1f) {
					aup = false;
				}
			} else {
				a -= a_speed * Time.deltaTime;
				if (a <= end_a) {
					aup = true;
				}
			}
			sp.color = new Color(sp.color.r,sp.color.g,sp.color.b,a);
		}
	}
}
