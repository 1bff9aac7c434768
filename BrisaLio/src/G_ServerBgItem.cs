/*
 * Sets a server-list row's background sprite, using bg_black on even indexes and bg_grey on odd
 * ones.
 */
using UnityEngine;

public class G_ServerBgItem : MonoBehaviour {

	public UISprite bg;

	private string bg_black = "bg_black";
	private string bg_grey = "bg_grey";

	/**
	 * 初始化
	 */
	public void init(int index) {
		if (index % 2 == 0) {
			bg.spriteName = bg_black;
		} else {
			bg.spriteName = bg_grey;
		}
	}
}
