/*
 * Runs a confirm and cancel dialog that is built from one prefab and reused for item sales, plain
 * questions, countdowns and other prompts. Each static Show method looks for a panel with a fixed
 * name under the prompt root. If none exists, it instantiates the prefab there, then calls the
 * matching instance method, which stores the two callbacks, fills the labels and toggles the
 * price, timer and VIP parts. While a countdown is active, Update rewrites the timer label every
 * frame. OkBtn and CancelBtn run their callback and then call hide, which destroys the panel and,
 * when the level and hall managers both exist, removes hide from the hall manager's list where the
 * show methods added it.
 */
using UnityEngine;
using System;

public class Z_Tip_SellSecond : MonoBehaviour {

	//============================================


	public UILabel des_label;
	public UILabel price_label;

	public UILabel show_label;//显示的小标题

	/// <summary>
	/// Button callbacks; every show method overwrites both, so a panel reused for a new prompt
	/// keeps only the latest pair.
	/// </summary>
	private System.Action m_okbtn;
	private System.Action m_cancelbtn;

	public GameObject item_sell_go;

	public UILabel time_label;
	/// <summary>
	/// Prefix written before the countdown text; only the timed show overload sets it.
	/// </summary>
	private string ex_time_str = string.Empty;

	public GameObject vip_go;
	public Z_Tip_SellSecond_Vip my_vip;
	public Z_Tip_SellSecond_Vip next_vip;

	/// <summary>
	/// Only the timed show overload sets this flag; every other show method clears it, so Update
	/// stops rewriting the timer label.
	/// </summary>
	bool isUpdateTime = false;
	/// <summary>
	/// Seconds left on the countdown; Update decrements it and clamps it at zero.
	/// </summary>
	float t_time;



	//============================================



	//============================================

	public void show(System.Action okbtn , System.Action cancelbtn , itemObject io , int sell_price , int soul_num){

		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;

		// Wraps the item name in the color tag for its rank and closes it with "[-]"; io.Rank
		// indexes Const.item_rank_colors directly, so it must lie within that array.
		string str = Const.item_rank_colors[io.Rank] + io.item_name + "[-]";

		// A rank below 2 with a positive soul_num picks the first text key, and anything else
		// picks the second; for example, rank 1 with soul_num 3 takes the first, while rank 1 with
		// soul_num 0 or rank 3 with any count takes the second.
		if (io.Rank < 2 && soul_num > 0) {
			des_label.text = str + Z_Tools.ui_chars_get("shifuhunwupinquerenchushou");
		}else{
			des_label.text = str + Z_Tools.ui_chars_get("shixiyouwupinquerenchushou");
		}

		// Stops any countdown left over from an earlier use of this reused panel and hides its
		// label.
		isUpdateTime = false;
		time_label.enabled = false;

		price_label.text = sell_price.ToString();

		// Shows the sell block with the price and hides the VIP rows.
		item_sell_go.SetActive(true);
		vip_go.SetActive(false);

		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			// Registers hide with the hall manager's list; hide later removes the same delegate
			// under the same condition.
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}

	}

	/// <summary>
	/// Works like the item overload, but takes the description text ready-made instead of building
	/// it from an item's rank and name.
	/// </summary>
	public void show(System.Action okbtn , System.Action cancelbtn , string title , int sell_price){

		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;

		isUpdateTime = false;
		time_label.enabled = false;
		
		des_label.text = title;
		
		price_label.text = sell_price.ToString();
		
		item_sell_go.SetActive(true);
		vip_go.SetActive(false);
		
		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		
	}

    //使用解锁包物品数量确认弹框接口
    public void showUnlockedPackNums(System.Action okbtn, System.Action cancelbtn, string title ) {

        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;

        isUpdateTime = false;
        time_label.enabled = false;

        des_label.text = title;

        // Clears the price text and hides the sell block, so only the description and the two
        // buttons remain.
        price_label.text = string.Empty;

        item_sell_go.SetActive(false);
        vip_go.SetActive(false);

        // 武将界面专判处理
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }

    }

    //只有标准二次缺人确认弹框
    public void showLabel(System.Action okbtn, System.Action cancelbtn, string title) {

        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        
        isUpdateTime = false;
        time_label.enabled = false;
        
        des_label.text = title;

        // Disables the price label itself instead of clearing its text, unlike
        // showUnlockedPackNums.
        price_label.enabled = false;

        item_sell_go.SetActive(false);
        vip_go.SetActive(false);
        
        // 武将界面专判处理
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }
        
    }

	public void showGuaji(System.Action okbtn , System.Action cancelbtn , string title , int sell_price){
		
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;
		
		isUpdateTime = false;
		time_label.enabled = false;
		
		des_label.text = title;
		
		price_label.text = sell_price.ToString();

		// The sell block appears only for a positive price; zero or a negative value hides it,
		// although the price text is still written.
		if (sell_price > 0) item_sell_go.SetActive(true);
		else item_sell_go.SetActive(false);

		show_label.text = Z_Tools.ui_chars_get("xiaohao") + ":";
		vip_go.SetActive(false);

		// Replaces every "X" in the localized text with the maximum from ClientConst wrapped in a
		// green color tag; for example, a maximum of 8 puts "[00ff00]8[-]" where X was.
		string my_vip_str = Z_Tools.ui_chars_get("secondTipguaji01").Replace("X", "[00ff00]" + ClientConst.getInstants().getGuajiMax().ToString() + "[-]");

		// Level 0 goes to my_vip and level 1 to next_vip; for single-digit levels, Init hides the
		// units sprite and shows the digit on the tens sprite.
		my_vip.Init(0 , my_vip_str);
		next_vip.Init(1 , Z_Tools.ui_chars_get("vipfunction01"));

		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		
	}

	public void showVipBox(System.Action okbtn , System.Action cancelbtn , string title){
	
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;
		
		isUpdateTime = false;
		time_label.enabled = false;
		
		des_label.text = title;
		
		// vip_go and price_label are not touched here, so they keep whatever state an earlier use
		// of this panel left.
		item_sell_go.SetActive(false);

		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		
	}

	public void showTanBaoNoMove(System.Action okbtn , System.Action cancelbtn , string title){
		
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;
		
		isUpdateTime = false;
		time_label.enabled = false;
		
		des_label.text = title;
		
		// Like showVipBox, this changes only the callbacks, the text, the timer and the sell
		// block.
		item_sell_go.SetActive(false);
		
		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		
	}
	
	public void showCangBaoNoTimes(System.Action okbtn , System.Action cancelbtn , string title){
		
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;
		
		isUpdateTime = false;
		time_label.enabled = false;
		
		des_label.text = title;
		
		// Same handling as showTanBaoNoMove; only the text differs.
		item_sell_go.SetActive(false);
		
		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		
	}
	
	//============================================
	
	public void show(System.Action okbtn , System.Action cancelbtn , string des , float time){
		
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;
		
		// Starts the countdown from time seconds; for example, 90 first shows the prefix plus
		// GetTimeStr of about 90, then counts down each frame.
		t_time = time;
		isUpdateTime = true;
		time_label.enabled = true;
		ex_time_str = Z_Tools.ui_chars_get("shengyuzaixianshijian");
		
		des_label.text = des;
		
		// The timed variant hides both the sell block and the VIP rows, leaving the text, the
		// timer and the buttons.
		item_sell_go.SetActive(false);
		vip_go.SetActive(false);
		
		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
	}

	void Update () {
		
		if(isUpdateTime){
			
			// Subtracts frame time and clamps at zero, so the label stops at zero instead of going
			// negative; reaching zero invokes no callback and leaves the panel open.
			t_time -= Time.deltaTime;
			if(t_time <= 0){
				t_time = 0f;
			}
			
			string str = Z_Tools.GetTimeStr(t_time);
			
			// The label is rebuilt every frame while the flag is set, even after the time reaches
			// zero.
			time_label.text = ex_time_str + str;
		}
	}
	
	//==============================

	public void OkBtn(){

		// The callback runs before hide, while the panel still exists; with a null callback the
		// button just closes the dialog.
		if(m_okbtn != null)
			m_okbtn();

		// Both buttons close the dialog after their callback, so a callback that shows another
		// prompt under the same name finds this panel still present during the current frame.
		hide();
	}

	public void CancelBtn(){
		
		if(m_cancelbtn != null)
			m_cancelbtn();
		
		hide();
	}

	//==============================

	public void hide(){
		// Unity's Destroy takes effect at the end of the frame, so the code after it still runs
		// and removes hide from the hall manager's list.
		Destroy(gameObject);

		// 武将界面专判处理
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
	}

	//==============================static


	public static void ShowSellSecond(System.Action okbtn , System.Action cancelbtn , itemObject io , int sell_price , int soul_num = 0){

		// Looks up an existing panel named SellSecond so that repeated calls reuse one dialog; the
		// name assigned below is what lets the next lookup find it.
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("SellSecond");

		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}

		if(null == message){
			
			// Clones the prefab loaded from Resources; the script found below with GetComponent
			// must be on that prefab's root.
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "SellSecond";
			// The new panel is parented to the prompt root, the same node searched above, so a
			// later FindChild with this name returns it.
			message.parent = fu_node;
			message.localScale = Vector3.one;
			// Resets scale to one after parenting and places the panel at the origin with a local
			// z of -1500.
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		// soul_num defaults to 0, which always leads to the second description key.
		tip_second.show(okbtn , cancelbtn , io , sell_price , soul_num);

	}



	/// <summary>
	/// Uses the same lookup and creation as the item overload, then shows a caller-built
	/// description with a price.
	/// </summary>
	public static void ShowSellSecond(System.Action okbtn , System.Action cancelbtn , string title , int sell_price){
		
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("SellSecond");

		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "SellSecond";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		tip_second.show(okbtn , cancelbtn , title , sell_price);
		
	}

	public static void ShowSecondTip(System.Action okbtn , System.Action cancelbtn , string des){
		
		// Uses its own name, SecondTip, so this prompt exists apart from any SellSecond panel
		// while cloning the same prefab.
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("SecondTip");
		
		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "SecondTip";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		// Routes to showLabel, which disables the price label on this panel.
		tip_second.showLabel(okbtn , cancelbtn , des );
		
	}


    public static void ShowUnlockedPackSecond(System.Action okbtn, System.Action cancelbtn, string des, float time) {
        // Shares the SellSecond name, so an open sell dialog is reused and switched to the timed
        // variant.
        Transform message = G_PanelRoot.instance.promptRoot.FindChild("SellSecond");

        Transform fu_node = null;

        if (null == fu_node)
        {
            if (BattleZoneManager.getInstants().state != (int)BattleState.Entry)
            {
                fu_node = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                fu_node = G_PanelRoot.instance.promptRoot;
            }
        }

        if (null == message)
        {

            GameObject obj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
            message = obj.transform;
            message.name = "SellSecond";
            message.parent = fu_node;
            message.localScale = Vector3.one;
            message.localPosition = new Vector3(0, 0, -1500f);

        }

        Z_Tip_SellSecond tip_second = message.GetComponent<Z_Tip_SellSecond>();
        // Passes the time on to the countdown overload, which starts Update's timer.
        tip_second.show(okbtn, cancelbtn, des , time);

    }

    public static void ShowUnlockedPackNumsSecond(System.Action okbtn, System.Action cancelbtn, string des) {

        // Also shares the SellSecond name, so it replaces the content of an open sell dialog.
        Transform message = G_PanelRoot.instance.promptRoot.FindChild("SellSecond");

        Transform fu_node = null;

        if (null == fu_node) {
            if (BattleZoneManager.getInstants().state != (int)BattleState.Entry) {
                fu_node = G_PanelRoot.instance.promptRoot;
            }
            else {
                fu_node = G_PanelRoot.instance.promptRoot;
            }
        }

        if (null == message) {

            GameObject obj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
            message = obj.transform;
            message.name = "SellSecond";
            message.parent = fu_node;
            message.localScale = Vector3.one;
            message.localPosition = new Vector3(0, 0, -1500f);

        }

        Z_Tip_SellSecond tip_second = message.GetComponent<Z_Tip_SellSecond>();
        tip_second.showUnlockedPackNums(okbtn, cancelbtn, des);

    }

	public static void ShowGuaJiSecond(System.Action okbtn , System.Action cancelbtn , string des, int sell_price){
		
		// Uses the GuaJiSecond name, so it never reuses a sell dialog.
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("GuaJiSecond");
		
		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "GuaJiSecond";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		// showGuaji fills the VIP rows and the cost prefix on this panel.
		tip_second.showGuaji(okbtn , cancelbtn , des , sell_price );
		
	}

	public static void ShowVipBox(System.Action okbtn , System.Action cancelbtn , string des){
		
		// Uses the VipBoxSecond name; showVipBox leaves the VIP rows and price label as the prefab
		// or an earlier call left them.
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("VipBoxSecond");
		
		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "VipBoxSecond";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		tip_second.showVipBox(okbtn , cancelbtn , des );
		
	}

	public static void ShowTanBaoNoMove(System.Action okbtn , System.Action cancelbtn , string des){
		
		// Uses the TanBaoNoMove name, so it gets a separate panel from the same prefab.
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("TanBaoNoMove");
		
		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "TanBaoNoMove";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		tip_second.showTanBaoNoMove(okbtn , cancelbtn , des );
		
	}
	
	public static void ShowCangBaoNoTimes(System.Action okbtn , System.Action cancelbtn , string des){
		
		// Uses the CangBaoNoTimes name, so it gets a separate panel from the same prefab.
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("CangBaoNoTimes");
		
		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/SellSecond")) as GameObject;
			message       = obj.transform;
			message.name  = "CangBaoNoTimes";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_Tip_SellSecond tip_second  = message.GetComponent<Z_Tip_SellSecond>();
		tip_second.showCangBaoNoTimes(okbtn , cancelbtn , des );
		
	}





}
