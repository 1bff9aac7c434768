/*
 * Animates a Filled UISprite's fillAmount from startValue up to 1 by rescheduling animHandler with
 * Invoke every 0.02 seconds; sprites of other types are ignored.
 */
using UnityEngine;

/// <summary>
/// 图标动画
/// </summary>
public class G_IconAnim : MonoBehaviour
{
	private UISprite sprite;
	private float startValue;
	private float currentValue;
	private float refreshTime = 0.02f ;
	private float speed = 0.04f;
	private float maxValue = 1.0f;
	
	public void showAnim(){
		UISprite sprite = gameObject.GetComponent<UISprite>();
		if(null != sprite){
			showAnim(sprite);
		}
	}
	
	public void showAnim(float totalTime){
		UISprite sprite = gameObject.GetComponent<UISprite>();
		if(null != sprite){
			showAnim(sprite, totalTime);
		}
	}
	
	public void showAnim(UISprite sprite){
		if(sprite.type == UISprite.Type.Filled){
			CancelInvoke("animHandler");
			this.sprite = sprite;
			currentValue = startValue;
			animHandler();
		}
	}
	
	public void showAnim(UISprite sprite, float totalTime){
		if(sprite.type == UISprite.Type.Filled){
			CancelInvoke("animHandler");
			// totalTime 2 gives speed 0.01, about 100 steps; otherwise the previous speed stays,
			// by default 0.04, about 25 steps.
			if(0 != totalTime && totalTime > refreshTime){
				speed = refreshTime / totalTime;
			}
			this.sprite = sprite;
			currentValue = startValue;
			animHandler();
		}
	}
	
	/// <summary>
	/// Each step shows the current value before adding speed, and the last step clamps to maxValue.
	/// </summary>
	public void animHandler(){
		sprite.fillAmount = currentValue;
		currentValue += speed;
		if(currentValue <= maxValue){
			Invoke("animHandler",refreshTime);
		} else {
			sprite.fillAmount = maxValue;
		}
	}
	
	/// <summary>
	/// Takes effect on the next scheduled tick, which fills the sprite fully and stops.
	/// </summary>
	public void skipAnim(){
		currentValue = maxValue;
	}	
}
