/*
 * Drains feng_sp's fill after StartAni, then enables hun_sp on the following frame. isStartAni is
 * 0 when idle, 1 while draining and 2 when the reveal is pending.
 */
using UnityEngine;

public class Z_FightUI_ZhenHun_FengHun : MonoBehaviour {

	public UISprite bg_sp;
	public UISprite feng_sp;
	public UISprite hun_sp;

	int isStartAni = 0;

	float feng_speed = 1.0f;

	// Use this for initialization
	void Start () {
	
	}

	public void StartAni(){
		// Arms only while there is fill left, so calls after the drain has finished do nothing.
		if(feng_sp.fillAmount > 0){
			isStartAni = 1;
		}

	}

	// Update is called once per frame
	void Update () {
		if(isStartAni == 1){
			// At speed 1.0, a full fill of 1 empties in about one second.
			feng_sp.fillAmount -= feng_speed * Time.deltaTime ;
			if(feng_sp.fillAmount <= 0){
				isStartAni = 2;
			}
		}else if(isStartAni == 2){
			hun_sp.enabled = true;
			isStartAni = 0;
		}
	}
}
