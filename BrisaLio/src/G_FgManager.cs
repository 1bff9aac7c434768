using UnityEngine;

/// <summary>
///前景管理 采用alpha配合未进入人物不透明 进入人物透明的变化来做到有层次感的场景设计
/// </summary>
public class G_FgManager : MonoBehaviour {

	/// <summary>
	/// 类型
	/// 默认是sprite类型
	/// </summary>
	public FgType type;

	public enum FgType{
		sprite,
		model
	}
	
	/// <summary>
	/// Bounds are computed once in Start, so the object must not move after that.
	/// </summary>
	private Bounds bounds;
	
	private Color32 showColor = new Color32(255,255,255,255);

	/// <summary>
	/// Alpha 150 makes the foreground see-through while the player is behind it.
	/// </summary>
	private Color32 hideColor = new Color32(255,255,255,150);


	
	// Use this for initialization
	void Start () {
		switch (type) {
			case FgType.sprite:
				UISprite sprite=GetComponent<UISprite>();
				bounds = NGUIMath.CalculateAbsoluteWidgetBounds(sprite.transform);
				break;
			case FgType.model:
				bounds = this.renderer.bounds;
				break;
		}
	}
	
	bool checkPlayerIn(){
		bool isIn = false ;
		if (null != G_GameDataCentre.mainPlayer) {
			Vector3 playerPos = G_GameDataCentre.mainPlayer.transform.position;
			Vector3 minPos = bounds.min;
			Vector3 maxPos = bounds.max ;
			// Tests only x and y; the player's world position is compared against world bounds.
			isIn = (minPos.x <= playerPos.x && minPos.y <= playerPos.y && 
			        maxPos.x >= playerPos.x && maxPos.y >= playerPos.y);
		}
		return isIn;
	}
	
	// Update is called once per frame
	void Update () {
		if(checkPlayerIn()){
			switch (type) {
			case FgType.sprite:
				UISprite sprite=GetComponent<UISprite>();
				sprite.color = hideColor;
				break;
			case FgType.model:
				this.renderer.material.color = hideColor;
				break;
			}
		}
		else {
			switch (type) {
			case FgType.sprite:
				UISprite sprite=GetComponent<UISprite>();
				sprite.color = showColor;
				break;
			case FgType.model:
				this.renderer.material.color = showColor;
				break;
			}

		}
	}
}
