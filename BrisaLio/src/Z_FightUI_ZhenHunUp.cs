/*
 * Animates a fill bar from its current fill up to a target set by Init, slides a marker along the
 * bar, and starts the child FengHun animations as the fill passes fixed thresholds. Init picks the
 * target from the open count (2 gives 0.30, 3 gives 0.58, 4 gives 1.0) and arms the animation.
 * Update then advances the fill each frame until it reaches the target.
 */
using UnityEngine;

public class Z_FightUI_ZhenHunUp : MonoBehaviour {
	public UISprite bg02_sp;
	public Transform xing_tran;

	public Z_FightUI_ZhenHun_FengHun[] fenghuns;

	int start_ani = 0;
	int zhenhun_open_num = 0;

	float bg02_fill_speed = 0.15f;
	float bg02_fill_end = 0.0f;

	float wait = 0.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	public void hide(){
		this.gameObject.SetActive(false);
	}

	public void Init(int m_zhenhun_open_num){
		// A count of 1 or less only shows the object and leaves the bar as it is.
		if(m_zhenhun_open_num > 1){
			start_ani = 1;
			zhenhun_open_num = m_zhenhun_open_num;
			if(zhenhun_open_num == 2){
				bg02_fill_end = 0.30f;
			}else if(zhenhun_open_num == 3){
				bg02_fill_end = 0.58f;
			}else if(zhenhun_open_num == 4){
			    bg02_fill_end = 1.0f;
			}

		}
		this.gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
		if(start_ani == 1){
			// At 0.15 per second, filling from 0 to 0.58 takes about 3.9 seconds.
			bg02_sp.fillAmount += bg02_fill_speed * Time.deltaTime;
			xing_tran.gameObject.SetActive(true);
			// The marker's x is 529 times the fill, so a fill of 0.5 puts it at 264.5.
			xing_tran.localPosition = new Vector3(529.0f * bg02_sp.fillAmount ,xing_tran.localPosition.y,xing_tran.localPosition.z);
			// The thresholds are 0.21, 0.45 and 0.71. A target of 0.30 reaches only the first,
			// 0.58 the first two, and 1.0 all three. StartAni is called again every frame past a
			// threshold, which FengHun tolerates.
			if(bg02_sp.fillAmount>(0.16f+(0.05f))){
				fenghuns[0].StartAni();
			}
			if(bg02_sp.fillAmount>(0.28f+0.17f)){
				fenghuns[1].StartAni();
			}
			if(bg02_sp.fillAmount>(0.43f+0.28f)){
				fenghuns[2].StartAni();
				// The marker disappears only after the third threshold, so it stays visible for
				// targets of 0.30 and 0.58.
				xing_tran.gameObject.SetActive(false);
			}
			// Clamps the last frame's overshoot to the target and stops the animation.
			if(bg02_sp.fillAmount >= bg02_fill_end){
				bg02_sp.fillAmount = bg02_fill_end;
				start_ani = 0;
			}
		}
	}
}
