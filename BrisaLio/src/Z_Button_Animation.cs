/*
 * Gives a button a press animation, a sound and a sprite swap. Start sets up the required NGUI
 * components and caches the background sprite. OnPress swaps to the pressed sprite, and OnClick
 * plays the clip and sound and restores the sprite.
 */
using UnityEngine;

//function:btn Animation 3.5
[RequireComponent (typeof (Animation))]
[RequireComponent (typeof (UIButton))]
[RequireComponent (typeof (UIButtonScale))]
[RequireComponent (typeof (UIButtonSound))]
public class Z_Button_Animation : MonoBehaviour {
	public bool OnlyAnimation;
	public bool OnlySound;
	
	public string btn_sound = "sys27";

	private Animation anim;
	
	UIButton button_color;
	UIButtonScale button_scale;
	UIButtonSound button_sound;
	UIButtonOffset button_offset;
	
	public string bg_str = "Background";
	
	UISprite background_sp;
	
	string background_sp_name;
	
	public bool Up_Back = true;
	
	// Use this for initialization
	void Start () {
		AnimationClip my_animation;
		my_animation = Resources.Load("Prefabs/Effect/Animation/Button") as AnimationClip;
		anim = animation;
		anim.AddClip(my_animation, "Button");
		anim.playAutomatically = false;
		
		//color
		button_color = transform.GetComponent<UIButton>();
		button_color.hover = Color.white;
		button_color.pressed = Color.red;
		// Colour tinting is configured but then switched off, leaving scale and animation as the
		// press feedback.
		button_color.enabled = false;
		
		//scale
		button_scale = transform.GetComponent<UIButtonScale>();
		button_scale.hover = Vector3.one ;
		button_scale.pressed = new Vector3(1.1f,1.1f,1.1f);
		
		button_offset = transform.GetComponent<UIButtonOffset>();
		if(button_offset != null){
			button_offset.enabled = false;
		}
		
		if(!OnlyAnimation){
			Transform m_bg = transform.FindChild(bg_str);
			if(m_bg != null){
				background_sp = m_bg.GetComponent<UISprite>();
				background_sp_name = background_sp.spriteName;
			}
			
		}
	}
	
	void OnPress(bool isPressed){
		if(!OnlyAnimation){
			if(isPressed){
				if(background_sp != null){
					string new_Sprname = background_sp.spriteName;
					// Every "1" in the sprite name becomes "2", e.g. btn_1 becomes btn_2 and
					// btn_11 becomes btn_22. The swap only happens if the atlas has that sprite.
					new_Sprname = new_Sprname.Replace("1","2");
					if(background_sp.atlas.GetSprite(new_Sprname) != null){
						background_sp.spriteName = new_Sprname;
					}
				}
			}else{
				// With Up_Back false, the pressed sprite stays after release.
				if(background_sp != null && Up_Back){
					background_sp.spriteName = background_sp_name;
				}
			}
		}
	}

	void OnClick() {
		// OnlySound skips the clip but still plays btn_sound.
		if (anim != null && !OnlySound) {
			anim.Play("Button");
		}
		G_MusicManager.playEffectMusic(btn_sound, true, false, 0, 0);				
	
		if(!OnlyAnimation){
			if(background_sp != null && Up_Back){
				background_sp.spriteName = background_sp_name;
			}
		}
	}
	
}
