/*
 * Sets the fill fraction of luzi_bg02, from 0 (empty) to 1 (full).
 */
using UnityEngine;

public class Z_FightUI_Luzi : MonoBehaviour {
	public UISprite luzi_bg02;

	void Start () {
	
	}

	public void UpdateFill(float fl) {
		luzi_bg02.fillAmount = fl;
	}
}
