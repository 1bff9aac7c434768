/*
 * Shows a panel for choosing an avatar source and moves a selection marker over the chosen icon
 * button. show takes control away from the game actor and brings the panel to the front.
 * clickWeiBoIcon has no effect until getTexture has stored a texture and handed it to the sina
 * button. refreshWeiBoIcon and weiboLoginOutSuccess show and hide the shared wait control, but
 * only in city levels. The momo and weixin handlers only show a fixed text label.
 */
using UnityEngine;

public class C_ChangeTouXiang : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points to this object. That way,
	/// destroying an older copy cannot clear a newer copy that registered itself later.
	/// </summary>
	public static C_ChangeTouXiang instance;
	
	public WeiBoIconButton			game_icon_btn;
	public WeiBoIconButton			sina_icon_btn;
	public WeiBoIconButton			weixin_icon_btn;
	public WeiBoIconButton			momo_icon_btn;
	
	public Transform						selectIcon;
	
	private Texture2D						icon_texture;
	
	private bool 							isWaitRefresh;
	
	/// <summary>
	/// Index read by switchSelect: 0 game, 1 sina, 2 momo, 3 weixin. Only 0 and 1 are ever assigned
	/// in this class.
	/// </summary>
	private int								currentIndex;
	
	void Awake()
	{ 
		instance = this;
	}
	
	void OnDestroy()
	{
		if(this==instance) {
			instance = null;
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void show () {

        // The z value of -50 places the panel in front of the layers behind it.
        Const.setGameActorControl(false);
        transform.localPosition = new Vector3(0, 0, -50);	

	}
	
	public void hide () {
		
	}
	
	public void SinaBtn () {
		
	}	
	
	public void SinaLoginOut () {

    }
	
	
	/**
	 * 获取微博图片回调函数
	 *参数1：取图
	 */
	public void getWeiboInfoSuccess(bool result) {
	}
	
	/**
	 * 微博退出login回调函数
	 * 参数1：退出flag
	 */
	public void weiboLoginOutSuccess(bool result) {

        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY) {
            C_WaiteControl.mInstance.hide();
        }
    }
	
	/**
	 * 刷新微博图标
	 */
	public void refreshWeiBoIcon() {

            // The wait control is shown only in city levels, which matches the hide in
            // weiboLoginOutSuccess.
            if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY) {
                C_WaiteControl.mInstance.show();
            }

            isWaitRefresh = true;
	}
	
	/**
	 * 游戏头像点击
	 */
	public void clickGameIcon() {
		
		currentIndex = 0;
		switchSelect();
	}
	
	/**
	 * 微博头像点击
	 */
	public void clickWeiBoIcon() {
		
		// The weibo icon can only be selected once getTexture has supplied an image.
		if (null == icon_texture) {
			return;
		}
		currentIndex = 1;
		switchSelect();
	}
	
	/**
	 * 头像切换选择
	 */
	public void switchSelect() {
		
		Vector3 localPos = selectIcon.localPosition;
		// Defaults to the game icon, so any index outside 0 to 3 leaves the marker over the game
		// button.
		Vector3 iconPos = game_icon_btn.transform.localPosition;
		
		switch(currentIndex) {
			case 0:
				iconPos = game_icon_btn.transform.localPosition;
				break;
			case 1:
				iconPos = sina_icon_btn.transform.localPosition;
				break;
			case 2:
				iconPos = momo_icon_btn.transform.localPosition;
				break;
			case 3:
				iconPos = weixin_icon_btn.transform.localPosition;
				break;
		}
		
		// The marker sits one unit above the icon's y and keeps its own z so its draw order does
		// not change.
		selectIcon.localPosition = new Vector3(iconPos.x, iconPos.y + 1, localPos.z);
	}

	public void weiboLoginSuccess(bool result) {
	}

    public void MomoBtn () {
        C_SelectNumberMonoManager.showlabel (Z_Tools.ui_chars_get ("cigongnengzanweikaitong"));
    }

    public void WeiXinBtn () {
        C_SelectNumberMonoManager.showlabel (Z_Tools.ui_chars_get ("cigongnengzanweikaitong"));
    }

	/**
	 * 点击魔摩图标
	 */
	public void clickMoMoIcon() {
        C_SelectNumberMonoManager.showlabel (Z_Tools.ui_chars_get ("cigongnengzanweikaitong"));
	}
	
	/**
	 * 点击微信图标
	 */
	public void clickWeiXinIcon() {
        C_SelectNumberMonoManager.showlabel (Z_Tools.ui_chars_get ("cigongnengzanweikaitong"));
	}
	
	public void refreshMoMoIcon() {
        C_SelectNumberMonoManager.showlabel (Z_Tools.ui_chars_get ("cigongnengzanweikaitong"));
	}
	
	public void refreshWeiXinIcon() {
        C_SelectNumberMonoManager.showlabel (Z_Tools.ui_chars_get ("cigongnengzanweikaitong"));
	}

	/// <summary>
	/// Stores the texture that clickWeiBoIcon requires and shows it on the sina button.
	/// </summary>
	private void getTexture(Texture2D texture) {

        icon_texture = texture;
        sina_icon_btn.ChangeOtherIcon(icon_texture);

	}

}
