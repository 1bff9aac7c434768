/*
 * Shows a floating "+N" label that holds still for one second, then drifts toward end_pos while
 * fading, and hides itself on arrival. show starts the sequence and Update advances it each frame.
 */
using UnityEngine;

public class Z_FightUI_HPSPAddLabel : MonoBehaviour {
	public UILabel add_label;
	public Vector3 end_pos = new Vector3(0, 0, 0);
	public Color label_color;
	

	Transform myTransform;

	/// <summary>
	/// 1 means holding for one second and 2 means moving and fading. Any other value, including the
	/// initial 0 and the final 3, leaves Update idle.
	/// </summary>
	int anim_index;//动画播放状态
	float wait_time;

	float speed = 100;
	float label_a = 1;

	void Start() {
		gameObject.SetActive(false);
	}

	public void show(int add_num) {
		myTransform = transform;
		gameObject.SetActive(true);
		myTransform.localPosition = Vector3.zero;
		add_label.text = "+" + add_num;
		add_label.color = label_color;
		label_a = 1;
		anim_index = 1;
		wait_time = 0;
	}

	void Update() {
		if(anim_index == 1) {
			wait_time += Time.deltaTime;
			if(wait_time >= 1) {
				wait_time = 0;
				anim_index = 2;
			}
		} else if(anim_index == 2) {
			myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition,end_pos,speed * Time.deltaTime);
			// Alpha falls by 1 per second, so the label is fully transparent after one second of
			// movement.
			label_a -= Time.deltaTime;
			add_label.color = new Color(label_color.r,label_color.g,label_color.b,label_a);
			if(myTransform.localPosition.y == end_pos.y) {
				anim_index = 3;
				gameObject.SetActive(false);
			}
		}
	}
}
