/*
 * Runs the match-confirmation popup with a ten-second countdown. Other code raises the static g_
 * flags, and Update checks each one per frame, clears it, and updates buttons, labels and local
 * state, so a flag raised several times before a frame is handled once. The g_breakline block runs
 * first and resets everything. The confirmation blocks run before the match-received blocks, so
 * flags set by those later blocks are only seen on a later frame. Button handlers send requests
 * through ChatManager.playerAreanSystem and open the wait dialog, and the matching flag block
 * closes it.
 */
using UnityEngine;

public class C_PiPeiManager : MonoBehaviour {

	public static bool g_recivepipei = false;
	public static bool g_recivepipeiai=false;
	public GameObject m_citybtn;
	public UILabel m_nownum;

	public GameObject m_pipeiobj;
	public GameObject m_statusobj;
	public GameObject m_querenbtn;
	public GameObject m_jixubtn;
	public GameObject m_quxiaobtn;
	public UILabel m_selftime;
	public UILabel m_othertime;
	public UILabel m_otherlabel;
	public UILabel m_otherstatus;
	/// <summary>
	/// Seconds left on the countdown. show sets it to 10, and Update subtracts frame time while
	/// m_isstart is true.
	/// </summary>
	private float m_waitetime=10.0f;

	public static bool g_selfqueren =false;
	public static bool g_selfquxiaobaoming=false;
	public static bool g_otherqueren=false;
	public static bool g_otherquxiao = false;
	public static bool g_refreshnum=false;

	private bool m_isstart=false;
	private bool m_selfqueren=false;
	private bool m_otherqueren=false;


	/// <summary>
	/// Set for an AI match, so queren starts the fight locally instead of sending playerGetReady.
	/// </summary>
	private bool m_isai=false;
	
	public Transform ComMainBg_tran;
	public static bool g_breakline = false;

	/// <summary>
	/// A one-shot callback that runs and is cleared when g_selfquxiaobaoming is handled.
	/// quxiaobaoming clears it before sending, so a cancel started there runs no callback.
	/// </summary>
	public static System.Action g_quxiaoaction = null;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(g_breakline)
		{
			g_breakline = false;
			C_Player_ArenaInfo.SetXuning(false);
			C_Player_ArenaInfo.m_xunstatus = 0;
			C_Player_ArenaInfo.m_usernum = 0;
			m_pipeiobj.SetActive(false);
			m_statusobj.SetActive(false);
			m_selfqueren=false;
			m_otherqueren=false;
			m_isstart=false;
			g_refreshnum=false;
			g_recivepipei = false;
			g_selfqueren =false;
			g_selfquxiaobaoming=false;
			g_otherqueren=false;
			g_otherquxiao = false;
		}
		if(g_refreshnum)
		{
			g_refreshnum=false;
			m_nownum.text=C_Player_ArenaInfo.m_usernum.ToString();
		}
		// When both sides have confirmed, whichever of the two blocks runs second stops the
		// countdown. If both flags arrive in one frame, the self block sees m_otherqueren already
		// true.
		if(g_otherqueren)
		{
			g_otherqueren=false;
			m_otherqueren=true;
			m_othertime.enabled=false;
			m_otherstatus.enabled=true;
			m_otherstatus.text=Z_Tools.ui_chars_get("yiqueren");
			m_otherlabel.color=Color.green;
			m_otherstatus.color=Color.green;
			if(m_selfqueren)
			{
				m_jixubtn.SetActive(false);
				m_isstart=false;
			}
		}
		if(g_otherquxiao)
		{
			g_otherquxiao=false;
			m_querenbtn.SetActive(false);
			m_jixubtn.SetActive(true);
			m_quxiaobtn.SetActive(true);
			m_othertime.enabled=false;
			m_otherstatus.enabled=true;
			m_otherstatus.text=Z_Tools.ui_chars_get("yijujue");
			m_otherlabel.color=Color.red;
			m_otherstatus.color=Color.red;

			m_isstart=false;
			m_selftime.enabled=false;
		}
		if(g_selfqueren)
		{
			C_WaiteControl.HideDialog();
			g_selfqueren=false;
			m_selfqueren=true;
			m_querenbtn.SetActive(false);
			m_quxiaobtn.SetActive(false);
			m_selftime.enabled = false;
			if(m_otherqueren)
			{
				m_jixubtn.SetActive(false);
				m_isstart=false;
			}
		}
		if(g_selfquxiaobaoming)
		{
			g_selfquxiaobaoming=false;
			C_WaiteControl.HideDialog();
			m_selfqueren=false;
			m_otherqueren=false;
			m_isstart=false;

			if(g_quxiaoaction != null)
			{
				g_quxiaoaction();
				g_quxiaoaction = null ;
			}

			m_pipeiobj.SetActive(false);

			if(m_statusobj!=null)
			{
				nowhide();
			}
		}
		if(m_isstart)
		{
			m_waitetime-=Time.deltaTime;
			// On expiry, playerCancelMatch is sent and the jixu and quxiao buttons replace queren.
			if(m_waitetime<0F)
			{
				m_waitetime=0F;
				m_selfqueren=false;
				m_otherqueren=false;
				m_isstart=false;
				m_selftime.enabled = false;
				m_othertime.enabled=false;
				ChatManager.getInstance().playerAreanSystem("playerCancelMatch", string.Empty);
				m_querenbtn.SetActive(false);
				m_jixubtn.SetActive(true);
				m_quxiaobtn.SetActive(true);
			}
			else
			{
				// The cast truncates, so 9.4 seconds left displays as "9s".
				m_selftime.text=(int)m_waitetime+"s";
				m_othertime.text=(int)m_waitetime+"s";
			}
		}

		// Keeps the city button in step with GetXuning, changing it only when its state differs.
		if(null != m_citybtn && C_Player_ArenaInfo.GetXuning() && !m_citybtn.activeSelf)
		{
			m_citybtn.SetActive(true);
			m_nownum.text=C_Player_ArenaInfo.m_usernum.ToString();
		}
		if(null != m_citybtn && !C_Player_ArenaInfo.GetXuning() && m_citybtn.activeSelf)
		{
			m_citybtn.SetActive(false);
		}
		if(g_recivepipei)
		{
			g_recivepipei=false;
			m_isai=false;
			m_isstart=false;
			show();
			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(85))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(85);
			}
		}

		// Works like a normal match, but also raises g_otherqueren, so the next frame shows the
		// other side as confirmed.
		if(g_recivepipeiai)
		{
			g_recivepipeiai=false;
			m_isai=true;
			m_isstart=false;
			show();
			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(85))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(85);
			}
			g_otherqueren=true;
		}

	}
	public void show()
	{
		m_pipeiobj.SetActive(true);
		m_querenbtn.SetActive(true);
		m_jixubtn.SetActive(false);
		m_waitetime=10.0f;
		m_selftime.enabled=true;
		m_othertime.enabled=true;
		m_otherstatus.enabled=false;
		m_otherlabel.color=Color.white;
		m_otherstatus.color=Color.white;
		m_selftime.text=(int)m_waitetime+"s";
		m_othertime.text=(int)m_waitetime+"s";
		m_selfqueren=false;
		m_otherqueren=false;
		m_isstart=true;
	}
	public void hide()
	{
		// Status 1 sends playerCancelMatch and status 2 sends findOpponent. Any other value sends
		// nothing before the popup closes.
		if(C_Player_ArenaInfo.m_xunstatus==1)
		{
			ChatManager.getInstance().playerAreanSystem("playerCancelMatch", string.Empty);
		}
		else if(C_Player_ArenaInfo.m_xunstatus==2)
		{
			ChatManager.getInstance().playerAreanSystem("findOpponent", string.Empty);
		}

		m_selfqueren=false;
		m_otherqueren=false;
		m_isstart=false;
		m_waitetime=0.0f;
		m_isai=false;
		m_pipeiobj.SetActive(false);
	}

	public void queren()
	{
		if(m_isai)
		{
			m_isstart=false;
			// The AI fight uses the uid held in C_JianGeMonomanager.g_arenainfo, then deactivates
			// this object.
			BattleZoneManager.getInstants().ZhenwuPK(C_JianGeMonomanager.g_arenainfo.getM_uid());
			gameObject.SetActive(false);
		}
		else
		{
			ChatManager.getInstance().playerAreanSystem("playerGetReady", string.Empty);
			// The dialog stays open until g_selfqueren is handled in Update.
			C_WaiteControl.ShowDialog();
		}
	}
	public void jixu()
	{
		m_selfqueren=false;
		m_otherqueren=false;
		m_isstart=false;
		m_waitetime=0.0f;
		m_pipeiobj.SetActive(false);
		//任何情况都可以点击继续（这是需求保证回归游戏的时候也可以继续匹配）
		
		ChatManager.getInstance().playerAreanSystem("findOpponent", string.Empty);
	}
	public void quxiaobaoming()
	{
		// playerCancelMatch goes out first only while the status is 1. The wait dialog closes when
		// g_selfquxiaobaoming is handled.
		if(C_Player_ArenaInfo.m_xunstatus==1)
		{
			ChatManager.getInstance().playerAreanSystem("playerCancelMatch", string.Empty);
		}
		ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", string.Empty);
		g_quxiaoaction=null;
		C_WaiteControl.ShowDialog();
	}
	/// <summary>
	/// showstatus and nowhide work as a pair: opening the status panel turns actor control off, and
	/// closing it turns actor control back on.
	/// </summary>
	public void showstatus()
	{
		Const.setGameActorControl(false);
		m_statusobj.SetActive(true);
	}
	public void nowhide()
	{
		Const.setGameActorControl(true);
		m_statusobj.SetActive(false);
	}

	void OnDestroy()
	{
		// If this is destroyed mid-countdown, cancel the match and send findOpponent.
		if(m_isstart)
		{
			ChatManager.getInstance().playerAreanSystem("playerCancelMatch", string.Empty);
			ChatManager.getInstance().playerAreanSystem("findOpponent", string.Empty);
		}
	}


	public void bianqiang()
	{
		// Returns early when actor control is already off and g_selecttype is -1.
		if(Const.GameActorControl == false && C_GameHelper.g_selecttype == -1)
			return;
		
		Const.setGameActorControl(false);
		
		Z_Tip_InfoMonoManager.HideTipInfo = true;

		// Reuses an existing GameHelperPanel child. Otherwise a new prefab instance is renamed
		// below, so the next FindChild finds it.
		Transform panel = ComMainBg_tran.FindChild("GameHelperPanel");
		if(panel == null)
		{
			GameObject endslave = Instantiate(Z_Tools.LoadResourcesPrefab("UI/GameHelperPanel")) as GameObject ;
			panel = endslave.transform;
		}

		panel.name = "GameHelperPanel";
		panel.parent = ComMainBg_tran;

		panel.localScale = Vector3.one;
		panel.localPosition = new Vector3(0, 0, -15);

		C_GameHelper helper = panel.GetComponent<C_GameHelper>();
		helper.show();
		// hide may also send a cancel or findOpponent request, depending on m_xunstatus.
		hide();
	}
}
