/*
 * Shows a timed PVP panel named PVP01 under the prompt root, in a sender form (showsend) and a
 * receiver form (showrecive). Both forms split the text into three labels, store callbacks, move
 * the panel on screen and start a countdown that Update advances each frame. When the countdown
 * runs out, the default action runs and hide moves the panel off screen. The countdown flag and
 * the visible flag are static, so HidePVP01Send and other code can stop or query the panel without
 * a reference to it.
 */
using UnityEngine;
using System;

/// <summary>
/// 发送pvp邀请框
/// </summary>
public class C_PVPQueRen : MonoBehaviour {

	public static bool isShowPVP01 = false;

	public UILabel m_showlasttime;
	public UILabel m_showlabel01 ;
	public UILabel m_showlabel02 ;
	public UILabel m_showlabel03 ;
	public GameObject m_quxiaobtnobj ;
	public GameObject m_okbtnobj ;
	public GameObject m_cacelbtnobj ;
	private Action m_okbtn ;
	private Action m_cancelbtn;
	private Action m_quxiaobtn ;
	private Action m_defaultaction;
	private int m_defaulttime;
	/// <summary>
	/// Static, so every instance shares it and HidePVP01Send can clear it.
	/// </summary>
	private static bool m_isstart = false;
	private float m_waitetime = 0.0f;

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
		if (m_isstart) {
			// The timeout fires once elapsed time exceeds the limit. Until then the label shows
			// whole seconds left; for example, a limit of 10 after 3.4 s shows 7. The label is
			// blanked when the value reaches 0.
			if( m_waitetime > m_defaulttime){
				if( m_defaultaction != null){
					m_defaultaction();
				}
				hide();
				m_isstart = false;
				m_waitetime = 0.0f;
			}else{
				m_waitetime += Time.deltaTime;
				int waitValue = m_defaulttime - (int)m_waitetime;
				m_showlasttime.text = waitValue.ToString();
				if(waitValue <= 0){
					m_showlasttime.text = string.Empty;
				}
			}
		}
	}

	public void	   showsend( string showlabel, Action okbtn , int timecount)
	{
		// The text must split into at least three parts, one per label line.
		string[] statusArray = Z_Tools.SplitStringToArray (showlabel);
		m_showlabel01.text = statusArray [0];
		m_showlabel02.text = statusArray [1];
		m_showlabel03.text = statusArray [2];

		// The sender form shows no buttons. Its callback serves both as the Quxiao action and as
		// the default run on timeout.
		m_quxiaobtn = okbtn ;
		m_defaulttime = timecount;
        
		m_okbtnobj.SetActive(false);
        m_cacelbtnobj.SetActive(false);
        m_quxiaobtnobj.SetActive(false);

		transform.localPosition = new Vector3( 0.0f , 0.0f  , transform.localPosition.z);
		m_isstart = true;
		m_waitetime = 0.0f;

		m_defaultaction = okbtn;

		isShowPVP01 = true;
	}

	/// <summary>
	/// Receiver form: only the OK button is shown. The cancel callback also serves as the Quxiao
	/// action and the timeout default, so letting the timer expire takes the cancel path.
	/// </summary>
	public void	   showrecive( string showlabel, Action okbtn, Action cancelbtn , int timecount)
	{
		string[] statusArray = Z_Tools.SplitStringToArray (showlabel);
		m_showlabel01.text = statusArray [0];
		m_showlabel02.text = statusArray [1];
		m_showlabel03.text = statusArray [2];

		m_okbtn = okbtn ;
		m_cancelbtn = cancelbtn ;
		m_defaulttime = timecount;
		
		m_okbtnobj.SetActive(true);
		m_cacelbtnobj.SetActive(false);
		m_quxiaobtnobj.SetActive(false);
		
		transform.localPosition = new Vector3( 0.0f , 0.0f  , transform.localPosition.z);
		m_isstart = true;
		m_waitetime = 0.0f;

		m_defaultaction = cancelbtn;

		m_cancelbtn = cancelbtn;
		m_quxiaobtn = cancelbtn;
		isShowPVP01 = true;
	}

	public 	void OkBtn()
	{
		if (m_okbtn != null) {
			// In the city level, the player's position is saved before the accept callback runs.
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY && G_GameDataCentre.mainPlayer != null) {
				G_PlayerPrefsHandler.getInstance().updatePlayerPos(G_GameDataCentre.mainPlayer.transform.localPosition);
			}
			m_okbtn();		
		}

		hide();
	}

	public 	void Quxiao()
	{
		if (m_quxiaobtn != null) {
			m_quxiaobtn();		
		}
		
		hide() ;
	}
	
	public 	void CancelBtn()
	{
		if (m_cancelbtn != null) {
			m_cancelbtn();		
		}
		
		hide() ;
	}

	/// <summary>
	/// Destroying the panel while it is still pending runs the cancel callback. hide clears
	/// m_cancelbtn, so a panel closed through hide does not fire it again.
	/// </summary>
	void OnDestroy(){
		if( m_cancelbtn != null){
			m_cancelbtn();
		}
	}

	public 	void	hide()
	{
		transform.localPosition = new Vector3( 10000.0f , 10000.0f ,transform.localPosition.z);
		
		isShowPVP01 = false;
		m_isstart = false;
		m_cancelbtn = null;
	}

	/// <summary>
	/// Moves the panel off screen and stops the shared countdown without running any callback.
	/// </summary>
	public static void	HidePVP01Send()
	{
		Transform transform = G_PanelRoot.instance.promptRoot.FindChild("PVP01") ;
		if( transform != null ) {
			transform.localPosition = new Vector3( 10000.0f , 10000.0f , transform.localPosition.z );
		}

		isShowPVP01 = false;
		m_isstart = false;
	}
	
	public static void	ShowPVP01Send(string showlabel , Action okbtn , int timecount  )
	{
		Transform transform = G_PanelRoot.instance.promptRoot.FindChild("PVP01") ;
		if( transform == null ) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/PVP01");
			transform =  ((GameObject)Instantiate(prefab)).transform ;
			transform.name = "PVP01" ;
			
			transform.parent = G_PanelRoot.instance.promptRoot ;
			transform.localScale = Vector3.one ;
			transform.localPosition = new Vector3(0.0f , 0.0f  , transform.localPosition.z) ;
		}
		
		C_PVPQueRen pvp = transform.GetComponent("C_PVPQueRen") as C_PVPQueRen ;
		pvp.showsend (showlabel , okbtn , timecount);
		G_MusicManager.playEffectMusic ("sys17");
	}

	public static void	ShowPVP01Reciv(string showlabel , Action okbtn , Action cancelbtn , int timecount  )
	{
		Transform transform = G_PanelRoot.instance.promptRoot.FindChild("PVP01") ;
		if( transform == null ) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/PVP01");
			transform =  ((GameObject)Instantiate(prefab)).transform ;
			transform.name = "PVP01" ;
			
			transform.parent = G_PanelRoot.instance.promptRoot ;
			transform.localScale = Vector3.one ;
			transform.localPosition = new Vector3(0.0f , 0.0f  ,transform.localPosition.z) ;
		}
		
		C_PVPQueRen pvp = transform.GetComponent("C_PVPQueRen") as C_PVPQueRen ;
		pvp.showrecive (showlabel , okbtn , cancelbtn , timecount );
		G_MusicManager.playEffectMusic ("sys17");
	}




}
