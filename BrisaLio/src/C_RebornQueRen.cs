/*
 * Shows the dialog named Reborn under the prompt root. ShowReborn finds or instantiates it and
 * calls showForWorldBoss in world-boss levels or show elsewhere. Both forms store the OK and
 * cancel callbacks, set the button text from the price when the icon is icon_diamond (fixed text
 * otherwise), and start the timers that Update advances. Update also reacts to three static flags
 * set by other code: a one-shot diamond refresh, a close request, and a request to keep the dialog
 * off screen. Closing through either button runs its callback and then destroys the GameObject.
 */
using UnityEngine;
using System.Collections;
using System;

public class C_RebornQueRen : MonoBehaviour {

    /// <summary>
    /// Set elsewhere to make the next Update reload the diamond count into m_numlabel; Update then
    /// clears it.
    /// </summary>
    public static bool isUpdateRebornDiamondNum = false;
	/// <summary>
	/// While true, each Update hides the dialog. OnDestroy sets it and each show form clears it, so
	/// a newly created dialog is not closed by a flag left over from the previous one.
	/// </summary>
	public static bool isCloseRebornUI = false;
	public static bool HideInAccount = false;
	public static void SetHideInAccount(bool hide_in_a){
		HideInAccount = hide_in_a;
	}
	public UILabel m_showlasttime;
	public UILabel m_showlabel ;
	public UILabel btn_label;
	public UILabel m_numlabel ;
	public UISprite m_ico ;
	public Transform btn_label_tran;
	private Action m_okbtn ;
	private Action m_cancelbtn;
	private int m_defaulttime;
	private bool m_isstart = false;
	private float m_waitetime = 0.0f;
	
	Z_Player_Manager player_manager;

	public GameObject vip_go;
	public Z_Tip_SellSecond_Vip my_vip;
	public Z_Tip_SellSecond_Vip next_vip;

	public GameObject time_go;

	public UISprite time_ten_sp;
	public UISprite time_one_sp;

	private float baseY;

	private bool isShow = false;

	private float time_dead;
	private int time_type;

    void Update () {
		if (m_isstart) {
			// This countdown only updates m_showlasttime; running past m_defaulttime triggers
			// nothing here.
			if( m_waitetime > m_defaulttime){

			}else{
				m_waitetime += Time.deltaTime;
				int waitValue = m_defaulttime - (int)m_waitetime;
				m_showlasttime.text = waitValue.ToString();
				if(waitValue <= 0){
					m_showlasttime.text = string.Empty;
				}
			}
		}

		//time
		if (time_type == 1) {
			time_dead -= Time.deltaTime;
			if (time_dead <= 0) {
				time_dead = 0;
				if(G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
				{
					hide ();
				}
				CancelBtn();
			}
			string tmp = ((int)time_dead).ToString("d2");
			time_ten_sp.spriteName = tmp.Substring(0, 1);
			time_one_sp.spriteName = tmp.Substring(1, 1);
		}

		if(isUpdateRebornDiamondNum)
		{
			int intDiamond_value = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
			m_numlabel.text = "x" + intDiamond_value.ToString();
			isUpdateRebornDiamondNum = false;
		}

		// Position is rewritten every frame. The off-screen state therefore lasts only while
		// HideInAccount stays true, and otherwise the dialog is placed at (0, baseY), replacing
		// the placement from ShowReborn.
		if (isCloseRebornUI) {
			hide();
		}
		//是否等待账号管理面板关闭后再显示
		else if (HideInAccount) {
			transform.localPosition = new Vector3( 100000.0f , 100000.0f ,transform.localPosition.z);
		}
		else {
			transform.localPosition = new Vector3( 0.0f , baseY ,transform.localPosition.z);
		}
	}

	//世界boss用的重生
	public 	void	showForWorldBoss( string showlabel, Action okbtn, Action cancelbtn ,int timewait , UIAtlas icoatlas ,string iconame , int num , Z_Player_Manager player , int diamond_price, int dead_type)
	{
		//排版高度200
		BoxCollider box = GetComponent<BoxCollider> ();
		// The collider height is set to 200 before the isShow check, so it applies even when the
		// rest of the call is ignored.
		if( box != null){
			Vector3 size_v = box.size;
			size_v.y = 200;
			box.size = size_v;
		}

		// While a dialog is already showing, further show calls are ignored until hide resets
		// isShow.
		if(isShow)
		{
			return;		
		}

		//time
		time_dead = timewait;
		// The world-boss timer starts from timewait and its display is switched on; baseY is left
		// as it was.
		time_type = 1;
		if (!time_go.activeSelf) {
			time_go.SetActive(true);
		}

		player_manager = player;

		isCloseRebornUI = false;
		
		isShow = true;
		m_showlabel.text = showlabel ;

		m_okbtn = okbtn ;
		m_cancelbtn = cancelbtn ;
		m_defaulttime = timewait;
		
		vip_go.SetActive (false);
		if (iconame.Equals("icon_diamond"))
		{
			m_ico.enabled = true;
			m_numlabel.enabled = true;
			m_ico.spriteName = iconame ;
			m_numlabel.text = "x" + num.ToString();
			btn_label.text = Z_Tools.ui_chars_get ("fuhuo") + ":" + diamond_price;
			// Shifts the button text by 3.5 units per price digit: a price of 50 gives -14 + 2 ×
			// 3.5 = -7, and a price of 1000 gives 0.
			btn_label_tran.localPosition = new Vector3(-14 + diamond_price.ToString().Length * 3.5f ,0,0); 
		}
		
		else
		{
			btn_label.text = Z_Tools.ui_chars_get ("mianfeifuhuo");
			btn_label_tran.localPosition = new Vector3( 6 ,0,0); 
			m_ico.enabled = false;
			m_numlabel.enabled = false;
			vip_go.SetActive (false);
			
			if (player_manager != null && vip_go.activeSelf) {
				Vip cur_vip = null;
				Vip next_vip_j = null;
				int now = player_manager.GetVIPManager ().GetVipNum ();
				int next_vip_value = 0;
				//当前奖励的免费复活次数
				int now_free = ClientConst.getInstants().getReliveCoin();
				//可升级到的奖励的免费复活次数
				int next_free = ClientConst.getInstants().getReliveCoin();
				if(now == 0)
				{
					cur_vip = VipControl.getInstance().getVipByVipNum(1);
				}
				else
				{
					//当前vip
					next_vip_j = VipControl.getInstance().getVipByVipNum(now);
					//增加额外的免费复活
					now_free += next_vip_j.getFunction12();
					ArrayList vips = VipControl.getInstance().getVipList();
					for (int i = 0; i < vips.Count; i++)
					{
						Vip s = (Vip)vips[i];
						if(s.getFunction12() > next_vip_j.getFunction12())
						{
							cur_vip = s;
							break;
						}
					}
				}
				//如果当前的vip是最高级的
				if(cur_vip == null)
				{
					this.next_vip.gameObject.SetActive(false);
				}
				else
				{
					this.next_vip.gameObject.SetActive(true);
					next_vip_value = cur_vip.getViplv();
					next_free += cur_vip.getFunction12();
				}
				
				string now_a = Z_Tools.ui_chars_get ("secondTipFuhuo01").Replace ("X" , "[00ff00]" + now_free.ToString () + "[-]");
				string next_b = Z_Tools.ui_chars_get ("secondTipFuhuo02").Replace ("X" , "[00ff00]" + next_free.ToString () + "[-]");
				my_vip.Init (now , now_a);
				this.next_vip.Init (next_vip_value , next_b);
				
			}
		}
		
		m_isstart = true;
		m_waitetime = 0.0f;

	}

	//显示玩家充值提示框
	public 	void	show( string showlabel, Action okbtn, Action cancelbtn ,int timecount ,UIAtlas icoatlas ,string iconame , int num , Z_Player_Manager player , int diamond_price, int dead_type)
	{
		if(isShow)
		{
			return;		
		}

		//time
		time_type = 0;
		// dead_type 1 selects a fixed 30-second death countdown and lowers the dialog to y -60 to
		// make room for it. Any other value hides the timer and keeps y at 0.
		baseY = 0;
		//判断时间倒计时复活
		if (dead_type == 1) {
			time_dead = 30;
			time_type = 1;
		}
		if (time_type == 1) {
			baseY = -60;
			if (!time_go.activeSelf) {
				time_go.SetActive(true);
			}
		}
		else {
			if (time_go.activeSelf) {
				time_go.SetActive(false);
			}
		}

		player_manager = player;
		
		isCloseRebornUI = false;
		
		isShow = true;
		m_okbtn = okbtn ;
		m_cancelbtn = cancelbtn ;
		// m_defaulttime drives the m_showlasttime countdown, which is separate from the death
		// countdown above.
		m_defaulttime = timecount;

		vip_go.SetActive (false);
		if (iconame.Equals("icon_diamond"))
		{
			m_ico.enabled = true;
			m_numlabel.enabled = true;
			m_ico.spriteName = iconame ;
			m_numlabel.text = "x" + num.ToString();
			btn_label.text = Z_Tools.ui_chars_get ("fuhuo") + ":" + diamond_price;
			btn_label_tran.localPosition = new Vector3(-14 + diamond_price.ToString().Length * 3.5f ,0,0); 
		}

		else
		{
			btn_label.text = Z_Tools.ui_chars_get ("mianfeifuhuo");
			btn_label_tran.localPosition = new Vector3( 6 ,0,0); 
			m_ico.enabled = false;
			m_numlabel.enabled = false;
			vip_go.SetActive (false);
			
			if (player_manager != null && vip_go.activeSelf) {
				Vip cur_vip = null;
				Vip next_vip_j = null;
				int now = player_manager.GetVIPManager ().GetVipNum ();
				int next_vip_value = 0;
				//当前奖励的免费复活次数
				int now_free = ClientConst.getInstants().getReliveCoin();
				//可升级到的奖励的免费复活次数
				int next_free = ClientConst.getInstants().getReliveCoin();
				if(now == 0)
				{
					cur_vip = VipControl.getInstance().getVipByVipNum(1);
				}
				else
				{
					//当前vip
					next_vip_j = VipControl.getInstance().getVipByVipNum(now);
					//增加额外的免费复活
					now_free += next_vip_j.getFunction12();
					ArrayList vips = VipControl.getInstance().getVipList();
					for (int i = 0; i < vips.Count; i++)
					{
						Vip s = (Vip)vips[i];
						if(s.getFunction12() > next_vip_j.getFunction12())
						{
							cur_vip = s;
							break;
						}
					}
				}
				//如果当前的vip是最高级的
				if(cur_vip == null)
				{
					this.next_vip.gameObject.SetActive(false);
				}
				else
				{
					this.next_vip.gameObject.SetActive(true);
					next_vip_value = cur_vip.getViplv();
					next_free += cur_vip.getFunction12();
				}

				string now_a = Z_Tools.ui_chars_get ("secondTipFuhuo01").Replace ("X" , "[00ff00]" + now_free.ToString () + "[-]");
				string next_b = Z_Tools.ui_chars_get ("secondTipFuhuo02").Replace ("X" , "[00ff00]" + next_free.ToString () + "[-]");
				my_vip.Init (now , now_a);
				this.next_vip.Init (next_vip_value , next_b);

			}
		}


		

		
		m_isstart = true;
		m_waitetime = 0.0f;
	}
	
	public 	void OkBtn()
	{
		if (m_okbtn != null) {
			m_okbtn();		
		}
		
		hide();
	}

	/// <summary>
	/// Marks the dialog closed for any code that polls isCloseRebornUI.
	/// </summary>
	void OnDestroy()
	{
		isCloseRebornUI = true;
	}
	
	public 	void CancelBtn()
	{
		if (m_cancelbtn != null) {
			m_cancelbtn();		
		}
		
		hide() ;
	}

	public 	void	hide()
	{
		// Destroy is deferred to the end of the frame, so code after a hide call in the same frame
		// still runs on this component.
		isShow = false;
		Destroy(gameObject);
	}

	//控制
	public static void	ShowReborn( string showlabel, Action okbtn, Action cancelbtn ,int timecount ,UIAtlas icoatlas ,string iconame , int num , Z_Player_Manager player , int diamond_price, int dead_type)
	{
		Debug.Log ("self dead3");
		// Only the first call creates the dialog. Its z of -400 is kept, while Update later
		// rewrites x and y.
		Transform transform = G_PanelRoot.instance.promptRoot.FindChild("Reborn") ;
		if( transform == null) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/Reborn");
			transform = ((GameObject) Instantiate(prefab)).transform ;
			transform.name = "Reborn" ;
			
			transform.parent = G_PanelRoot.instance.promptRoot ;
			transform.localScale = Vector3.one ;
			transform.localPosition = new Vector3(0.0f , 0.0f  ,-400.0f) ;
		}
		
		C_RebornQueRen reborn = transform.GetComponent ("C_RebornQueRen") as C_RebornQueRen ;
		if(G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
		{
			reborn.showForWorldBoss (showlabel , okbtn , cancelbtn , timecount ,icoatlas , iconame , num , player, diamond_price, dead_type);
		}
		else
		{
			reborn.show (showlabel , okbtn , cancelbtn , timecount ,icoatlas , iconame , num , player, diamond_price, dead_type);
		}
	}
}
