/*
 * Sets a portrait sprite from a profession number and shows a level, e.g. profession 3 uses
 * "icon_03".
 */
using UnityEngine;

public class C_UserTouXiang : MonoBehaviour {

	public UISprite m_ico;
	public UILabel m_lv;

	public UISprite m_ico_bg;
	public UISprite m_lv_bg;

	public void show(int professon , int lv){
		m_ico.spriteName = "icon_0"+professon;
		m_lv.text = lv +"";
	}
}
