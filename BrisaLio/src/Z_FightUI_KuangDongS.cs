/*
 * Lights the first num star sprites and shows the background sprite on the rest; for example, num
 * 2 of 5 lights two stars.
 */
using UnityEngine;

public class Z_FightUI_KuangDongS : MonoBehaviour {
	public UISprite[] star_sps;
	int current_num = -1;

	void Start () {
	
	}
	
	public void ShowStars(int num) {
		if(current_num == num) {
			current_num = num;
			return;
		}

		for(int i = 0;i < star_sps.Length;i++) {
			if(i < num) {
				star_sps[i].spriteName = "huan_status";
			} else {
				star_sps[i].spriteName = "huan_bg";
			}
		}
	}
}
