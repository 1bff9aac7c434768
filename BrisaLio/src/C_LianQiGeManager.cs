/*
 * Runs a singleton panel that shows how many occupy and grab uses are left today and switches
 * between a main view and three sub-views: room select, fight select and the player's own view. It
 * also drives a countdown for the occupied room. showmain reads the Lianqige state; when
 * getIsfinish() is 1 it works out the seconds left and sets m_start, and Update then ticks the
 * clock down each frame. Button handlers send network requests (getMyRoom, occupyRoom, startGrap)
 * or join a battle, and each one shows the waiting dialog. Before a battle, oklueduo or duohui
 * fills m_uids and the static guard id and mode flag, which getuids, getguardID and getislueduo
 * hand back later. oklueduo reads the record that lueduo stored, so lueduo must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class C_LianQiGeManager:MonoBehaviour {
	public UILabel m_cishu_label;
	public UILabel m_fight_cishu;
	public GameObject m_mainobj;
	public C_RoomSelectManager m_roommanager;
	public C_FightSelectManager m_fightmanager;
	public C_MyLianQiGeManager m_mylianqige;
	public UIButtonMessage m_hidemessage;
	public UISprite m_hidesprite;
	public UISprite m_lueduobg;
	public UISprite m_lueduolabel;

	public GameObject m_tanhao;

	public GameObject m_yiwancheng;
	public GameObject m_jinxingzhong;

	public GameObject m_timeobj;

	public UISprite m_shi_shi;
	public UISprite m_shi_ge;
	public UISprite m_fen_shi;
	public UISprite m_fen_ge;
	public UISprite m_miao_shi;
	public UISprite m_miao_ge;

	/// <summary>
	/// True only while a countdown is running; showmain sets it and Update clears it at zero.
	/// </summary>
	private bool m_start;
	/// <summary>
	/// Seconds left in the countdown, as a float so Time.deltaTime can be subtracted each frame.
	/// </summary>
	private float m_chamiao;
	/// <summary>
	/// Full length of the countdown in seconds, used only as the denominator of the progress fill.
	/// </summary>
	private float m_zongtime;
	public static C_LianQiGeManager instance;

	/// <summary>
	/// Creates the panel from its Resources prefab on first use and parents it under the hall
	/// background. It resets the scale and sets z to -15; every later call returns the cached
	/// instance.
	/// </summary>
	public static C_LianQiGeManager getInstance()
	{
		if (null == instance) 
		{
			var obj = UnityEngine.Object.Instantiate (Resources.Load ("Prefabs/UI/LianQiGePanel")) as GameObject;
			obj.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3 (0f, 0f, -15);
			instance = obj.GetComponent<C_LianQiGeManager> ();
		}
		return instance;
	}

	private int m_selectquality;
	private GrabRoomRecord m_roorecord;
	/// <summary>
	/// User ids handed to the battle through getuids: for lueduo the room owner and then its
	/// invitees, for duohui only the attacker.
	/// </summary>
	private List<string> m_uids = new List<string>();
	/// <summary>
	/// Static, so the guard id and mode flag keep their values after the panel is destroyed and
	/// recreated.
	/// </summary>
	private static string m_guardId = string.Empty;
	private static bool m_islueduo = true;

	public static bool g_showresult = false;

	void OnDestroy()
	{
		// Clears the static reference only when this object is the registered one, so destroying a
		// duplicate leaves the live panel reachable.
		if (this == instance) 
		{
			instance = null;
		}
	}

	void Update()
	{
		if (m_start) 
		{
			m_chamiao -= Time.deltaTime;
			// At zero, clamps the value and stops the timer, then shows the completed state with
			// all digits at "00". Finally it asks C_JingMaiManager to refresh its count.
			if (m_chamiao <= 0) 
			{
				m_chamiao = 0;
				m_start = false;
				m_mylianqige.m_time_label.text = "00:00:00";
				m_mylianqige.m_timesprite.fillAmount = 1;
				m_mylianqige.m_lingqu.SetActive (true);
				m_tanhao.SetActive (true);

				m_yiwancheng.SetActive (true);
				m_jinxingzhong.SetActive (false);

				m_shi_shi.spriteName = "00";
				m_shi_ge.spriteName = "00";
				m_fen_shi.spriteName = "00";
				m_fen_ge.spriteName = "00";
				m_miao_shi.spriteName = "00";
				m_miao_ge.spriteName = "00";

				C_JingMaiManager.getInstance ().refreshnum ();
			}
			else
			{
				int min = 0;
				int hour = 0;
				// Splits whole seconds into h:m:s. For example, 3725.4 gives miao 3725, then min
				// 62 and miao 5, then hour 1 and min 2, which displays "01:02:05".
				int miao = (int)m_chamiao;
				if (m_chamiao >= 60) 
				{
					min = (int)m_chamiao / 60;
					miao = (int)m_chamiao % 60;
				}
				if (min >= 60) 
				{
					hour = min/ 60;
					min = min % 60;
				}
				m_mylianqige.m_time_label.text =  hour.ToString( "d2" ) + ":" + min.ToString( "d2" )   + ":" + miao.ToString( "d2" ) ;
			
				// Each digit becomes a two-character sprite name: a digit of 7 selects sprite
				// "07", so the digit sprites are named "00" to "09".
				int shi = hour / 10;
				int ge = hour % 10;
				m_shi_shi.spriteName = shi.ToString("d2");
				m_shi_ge.spriteName = ge.ToString ("d2");

				shi = min / 10;
				ge = min % 10;
				m_fen_shi.spriteName = shi.ToString("d2");
				m_fen_ge.spriteName = ge.ToString ("d2");

				shi = miao / 10;
				ge = miao % 10;
				m_miao_shi.spriteName = shi.ToString("d2");
				m_miao_ge.spriteName = ge.ToString ("d2");

				// Fraction already elapsed. For example, a total of 7200 with 1800 left gives
				// 0.75, so the fill grows toward 1 as time runs out.
				float time = (m_zongtime - m_chamiao) / m_zongtime;
				m_mylianqige.m_timesprite.fillAmount = time;
			}
		}
	}

	/// <summary>
	/// Rebuilds the main view before activating the panel, then requests the player's room from the
	/// server; the reply is handled outside this class.
	/// </summary>
	public void show()
	{
		showmain ();
		gameObject.SetActive (true);
		NetworkManager.getInstants ().getMyRoom ();
		C_WaiteControl.ShowDialog ();
	}

	/// <summary>
	/// Puts the main view back and hides every sub-view, so the next time the panel opens it starts
	/// from the main view.
	/// </summary>
	public void hide()
	{
		gameObject.SetActive (false);
		m_mainobj.SetActive (true);
		m_roommanager.hide ();
		m_fightmanager.hide ();
		m_mylianqige.hide ();
	}

	/// <summary>
	/// Called after the room or fight sub-view closes. With nothing in progress it refills the
	/// count label from the grab times and returns to the main view; otherwise it opens the
	/// player's own view.
	/// </summary>
	public void checkshow()
	{
		if (Lianqige.getInstance ().getIsfinish () == 0) 
		{
			if (Lianqige.getInstance ().getGrabtimes () >= ClientConst.getInstants ().getLianqigeMaxUseTimes ()) 
			{
				m_cishu_label.text = "[ff0000]0/" + ClientConst.getInstants ().getLianqigeMaxUseTimes ();
			}
			else
			{
				m_cishu_label.text = (ClientConst.getInstants ().getLianqigeMaxUseTimes () - Lianqige.getInstance ().getGrabtimes ()) + "/" + ClientConst.getInstants ().getLianqigeMaxUseTimes ();
			}
			m_mainobj.SetActive (true);
			m_roommanager.hide ();
			m_fightmanager.hide ();
			m_mylianqige.hide ();
		}
		else
		{
			m_mainobj.SetActive (false);
			m_roommanager.hide ();
			m_fightmanager.hide ();
			m_mylianqige.show ();
		}
		// UIButtonMessage calls the method named here on its target, so each view rewires the
		// shared back/close button by changing this name.
		m_hidemessage.functionName = "hide";
	}

	/// <summary>
	/// Goes back to the main view and reports the "fanhuiclick" event for guide step "12".
	/// </summary>
	public void fanhui()
	{
		showmain ();
		Z_Player_Manager.getInstants ().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fanhuiclick");
	}

	public void showmain()
	{
		// Remaining uses are max minus used, so a max of 3 with 1 used shows "2/3". At or past the
		// limit it shows a colour-tagged "0/max" instead of a negative number.
		if (Lianqige.getInstance ().getOccupytimes () >= ClientConst.getInstants ().getLianqigeMaxUseTimes ()) 
		{
			m_cishu_label.text = "[ff0000]0/" + ClientConst.getInstants ().getLianqigeMaxUseTimes ();
		}
		else
		{
			m_cishu_label.text = (ClientConst.getInstants ().getLianqigeMaxUseTimes () - Lianqige.getInstance ().getOccupytimes ()) + "/" + ClientConst.getInstants ().getLianqigeMaxUseTimes ();
		}

		if (Lianqige.getInstance ().getGrabtimes () >= ClientConst.getInstants ().getLianqigeMaxUseTimes ()) 
		{
			m_fight_cishu.text = "[ff0000]0/" + ClientConst.getInstants ().getLianqigeMaxUseTimes ();
		}
		else
		{
			m_fight_cishu.text = (ClientConst.getInstants ().getLianqigeMaxUseTimes () - Lianqige.getInstance ().getGrabtimes ()) + "/" + ClientConst.getInstants ().getLianqigeMaxUseTimes ();
		}

		m_mainobj.SetActive (true);
		m_roommanager.hide ();
		m_fightmanager.hide ();
		m_mylianqige.hide ();
		m_hidemessage.functionName = "hide1";
		m_hidesprite.spriteName = "com_x1";
		m_tanhao.SetActive (false);

		C_JingMaiManager.getInstance ().refreshnum ();

		// A value of 0 means nothing is in progress: the buttons get full colour and the timer is
		// hidden. Any other value greys out the lueduo button and shows the timer.
		if (Lianqige.getInstance ().getIsfinish () == 0) 
		{
			m_lueduobg.color = Color.white;
			m_lueduolabel.color = Color.white;
			m_yiwancheng.SetActive (false);
			m_jinxingzhong.SetActive (false);

			m_timeobj.SetActive (false);
		}
		else
		{
			m_lueduobg.color = Color.gray;
			m_lueduolabel.color = Color.gray;

			m_timeobj.SetActive (true);

			if (Lianqige.getInstance ().getIsfinish () == 1) 
			{
				// The start time is multiplied by 1000 before conversion, while the server time is
				// passed in unscaled.
				DateTime oldTime = Z_Tools.secondToDataTime (true, Lianqige.getInstance ().getStartime () * 1000L);
				string timestr = ClientConst.getInstants ().getRoomOccupyTime ();
				// Hours per quality come from a config string, indexed by quality minus 1. If the
				// second entry is 2, quality 2 starts at 7200 seconds; a quality outside the
				// array's range throws.
				int[] times = Z_Tools.SplitStringToIntArray (timestr);
				m_chamiao = times [Lianqige.getInstance ().getQuality () - 1] * 3600;
				m_zongtime = m_chamiao;
				DateTime serTime = Z_Tools.secondToDataTime (true, TimeManager.mainZoneInstance.getServerTime ());
				TimeSpan ts = serTime - oldTime;
				// Subtracts the time elapsed since the start. Only a positive remainder starts the
				// Update countdown and hides the claim button.
				m_chamiao -= (float)ts.TotalSeconds;
				if (m_chamiao > 0) {
					m_yiwancheng.SetActive (false);
					m_jinxingzhong.SetActive (true);
					m_start = true;
					m_mylianqige.m_lingqu.SetActive (false);
				} else {
					m_yiwancheng.SetActive (true);
					m_jinxingzhong.SetActive (false);
					m_mylianqige.m_time_label.text = "00:00:00";

					m_shi_shi.spriteName = "00";
					m_shi_ge.spriteName = "00";
					m_fen_shi.spriteName = "00";
					m_fen_ge.spriteName = "00";
					m_miao_shi.spriteName = "00";
					m_miao_ge.spriteName = "00";

					m_mylianqige.m_timesprite.fillAmount = 1;
					m_mylianqige.m_lingqu.SetActive (true);
					m_tanhao.SetActive (true);
				}
			}
			else
			{
				m_yiwancheng.SetActive (true);
				m_jinxingzhong.SetActive (false);
				m_mylianqige.m_time_label.text = "00:00:00";

				m_shi_shi.spriteName = "00";
				m_shi_ge.spriteName = "00";
				m_fen_shi.spriteName = "00";
				m_fen_ge.spriteName = "00";
				m_miao_shi.spriteName = "00";
				m_miao_ge.spriteName = "00";

				m_mylianqige.m_timesprite.fillAmount = 1;
				m_mylianqige.m_lingqu.SetActive (true);
				m_tanhao.SetActive (true);
			}
		}
	}

	public void showmy()
	{
		m_mainobj.SetActive (false);
		m_roommanager.hide ();
		m_fightmanager.hide ();
		m_mylianqige.show ();
		m_hidemessage.functionName = "showmain";
		m_hidesprite.spriteName = "icon_rmb";
	}

	/// <summary>
	/// While a room is in progress, the room button opens the player's own view instead of the room
	/// list.
	/// </summary>
	public void roombtn()
	{
		if (Lianqige.getInstance ().getIsfinish () != 0) 
		{
			showmy ();
			return;
		}
		m_mainobj.SetActive (false);
		m_roommanager.show ();
		m_hidemessage.functionName = "showmain";
		m_hidesprite.spriteName = "icon_rmb";
	}

	public void roomhide()
	{
		m_roommanager.hide ();
		checkshow ();
	}

	/// <summary>
	/// While a room is in progress, the fight view is blocked and a tip is shown instead.
	/// </summary>
	public void figthbtn()
	{
		if (Lianqige.getInstance ().getIsfinish () != 0) 
		{
			Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("zhengzaixiulian"), 0f, false);
			return;
		}
		m_mainobj.SetActive (false);
		m_fightmanager.show ();
		m_hidemessage.functionName = "showmain";
		m_hidesprite.spriteName = "icon_rmb";
	}

	public void fighthide()
	{
		m_fightmanager.hide ();
		checkshow ();
	}

	public void lingjiang()
	{
	}
	public void paiming()
	{

	}

	/// <summary>
	/// Stops with a tip once occupy uses reach the limit; otherwise it stores the quality and sends
	/// the request at once.
	/// </summary>
	public void zhanyong(int quality)
	{
		if (Lianqige.getInstance().getOccupytimes() >= ClientConst.getInstants().getLianqigeMaxUseTimes()) 
		{
			string str =  Z_Tools.ui_chars_get("jinrilianqicishuyiyongwan");
			Z_Tip_Manager.getInstants ().StartTipLabel (str, 0f, false);
			return;
		}
		m_selectquality = quality;
		okzhanyong ();
	}

	/// <summary>
	/// Sends whatever m_selectquality was last stored, so when it is called on its own it resends
	/// the previous choice.
	/// </summary>
	public void okzhanyong()
	{
		NetworkManager.getInstants ().occupyRoom (m_selectquality);
		C_WaiteControl.ShowDialog ();
	}

	/// <summary>
	/// Stops with a tip once grab uses reach the limit. It keeps the record because oklueduo later
	/// builds the battle uid list from it.
	/// </summary>
	public void lueduo(GrabRoomRecord roorecord)
	{
		if (Lianqige.getInstance ().getGrabtimes () >= ClientConst.getInstants ().getLianqigeMaxUseTimes ()) 
		{
			string str =  Z_Tools.ui_chars_get("jinrilianqicishuyiyongwan");
			Z_Tip_Manager.getInstants ().StartTipLabel (str, 0f, false);
			return;
		}
		m_roorecord = roorecord;

		NetworkManager.getInstants ().startGrap(m_roorecord.getUid());
		C_WaiteControl.ShowDialog ();
	}

	/// <summary>
	/// Reports the daily activity, then records the guard id and fills m_uids with the room owner
	/// followed by each invitee. Setting the mode flag to true comes before joining the battle, so
	/// the battle side reads lueduo mode.
	/// </summary>
	public void oklueduo(string guardId)
	{
		Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_lianqige,0,1);

		m_guardId = guardId;
		m_uids.Clear ();
		m_uids.Add (m_roorecord.getUid ());
		for(int i = 0;i < m_roorecord.getinvites().Count;i++)
		{
			m_uids.Add (m_roorecord.getinvites () [i]);
		}
		m_islueduo = true;

		BattleZoneManager.getInstants ().playerJoinBattle (0, 2090101, 290101, "", 5, 16, 0);

		C_WaiteControl.ShowDialog ();
	}

	/// <summary>
	/// Has side effects: it hides C_JingMaiManager every time, and hides C_FangWeiManager as well
	/// when the mode is duohui.
	/// </summary>
	public List<string> getuids()
	{
		if (!m_islueduo) {
			C_FangWeiManager.getInstance ().hide();
		}
		C_JingMaiManager.getInstance ().hide ();
		return m_uids;
	}

	public static string getguardID()
	{
		return m_guardId;
	}

	public static bool getislueduo()
	{
		return m_islueduo;
	}

	/// <summary>
	/// Sets up duohui mode: only the attacker goes into m_uids, the guard id comes from the
	/// selected record, and the flag is false, so getuids will also hide C_FangWeiManager.
	/// </summary>
	public void duohui(GuardRecord selectrecord)
	{
		m_uids.Clear ();
		m_uids.Add (selectrecord.getAttacker());
		m_guardId = selectrecord.getId ();
		m_islueduo = false;
		BattleZoneManager.getInstants ().playerJoinBattle (0, 2090101, 290101, "", 5, 16, 0);
		C_WaiteControl.ShowDialog ();
	}

	/// <summary>
	/// Passes the totals straight to the player's own view, which displays them.
	/// </summary>
	public void showresult(int zong,int diushi,int huode)
	{
		m_mylianqige.showresult (zong, diushi, huode);
	}

	public void setling(string lingid)
	{
		m_mylianqige.setling (lingid);
	}
}
