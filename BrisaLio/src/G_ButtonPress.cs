/*
 * Sets the sprite's name to pressIconName while pressed and back to defaultIconName on release;
 * with no sprite, nothing happens.
 */
using System;
using UnityEngine;

/// <summary>
/// 点击按钮时变化图标
/// </summary>
public class G_ButtonPress : MonoBehaviour {
	public UISprite sprite;
	public String defaultIconName;
	public String pressIconName;
	
	void OnPress(bool isPressed){
		if(null != sprite){
			if(isPressed){
				sprite.spriteName = pressIconName;
			}else{
				sprite.spriteName = defaultIconName;
			}
		}
	}
}
