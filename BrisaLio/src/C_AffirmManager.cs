/*
 * Manages one reusable confirmation dialog under the prompt root. The static ShowAffirm and
 * ShowBreakAffirm helpers find or instantiate the child named AffirmPanel, move it on screen, and
 * hand the text and callbacks to an instance show overload. OkBtn or CancelBtn runs the stored
 * callback, and hide then moves the panel off screen instead of destroying it. error_code_str is
 * set by a caller before show and consumed by it, and showChongZhiTips builds a top-up message
 * before passing it to ShowAffirm.
 */
using UnityEngine;
using System;

public class C_AffirmManager : MonoBehaviour {
	public UILabel m_showlabel ;
	public GameObject m_cacelbtn ;
	public UILabel m_oklabel ;
	public UILabel m_cancellabel ;
	/// <summary>
	/// One-shot extra text. The next show call displays it in error_code_label when it is
	/// non-empty. When error_code_label is assigned, show then clears it, so it does not carry over
	/// to a later dialog.
	/// </summary>
	public string error_code_str = string.Empty;
	private Action m_okbtn ;
	private Action m_cancelbtn ;
	public UILabel error_code_label;
	
	private bool isShow = false;
	
	void	Update()
	{
		if (isShow == true) {
		}
	}

	/// <summary>
	/// Two-button form: the cancel button is made visible. An empty oklabel or cancellabel keeps
	/// the text the label already has. Both strings must be non-null, because Equals is called on
	/// them.
	/// </summary>
	public void	    show( string showlabel, Action okbtn, Action cancelbtn ,string oklabel ,string cancellabel,bool isconst)
	{
		m_showlabel.text = showlabel ;
		m_cacelbtn.SetActive(true);
		m_okbtn = okbtn ;
		m_cancelbtn = cancelbtn ;

		if(!oklabel.Equals(string.Empty))
		{
			m_oklabel.text = oklabel ;
		}

		if(!cancellabel.Equals(string.Empty))
		{
			m_cancellabel.text = cancellabel ;
		}

		if (error_code_label != null) {
			if (string.IsNullOrEmpty (error_code_str)) {
				error_code_label.gameObject.SetActive(false);
			} else {
				error_code_label.gameObject.SetActive(true);
				error_code_label.text = error_code_str;
			}

			error_code_str = string.Empty;
		}

		isShow = isconst ;
	}

	public void	    show( string showlabel , Action okbtn)
	{
		m_showlabel.text = showlabel ;
		m_cacelbtn.SetActive(false);
		m_okbtn = okbtn ;

		if (error_code_label != null) {
			if (string.IsNullOrEmpty (error_code_str)) {
				error_code_label.gameObject.SetActive(false);
			} else {
				error_code_label.gameObject.SetActive(true);
				error_code_label.text = error_code_str;
			}
			
			error_code_str = string.Empty;
		}
		
		isShow = true ;

	}

	//显示充值提示框
	public static void showChongZhiTips(DemonStore_Data data,Action okbtn, bool isShuangBeiChongZhi)
	{
		// The message depends on the item's function string: "yueka", one of three "touzi" names
		// whose success text gets 3, 4 or 5 in place of XX, or otherwise the diamond count. A
		// function that contains "touzi" but matches none of the three names shows no dialog.
		if (data.getFunction().Equals("yueka")) {
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("chongzhiyuekachenggongstr"), okbtn);
		} else if (data.getFunction().Contains("touzi")) {
			if (data.getFunction().Equals("touzi01")) 
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("chongzhitouzichenggongstr").Replace("XX","3"), okbtn);
			}
			else if (data.getFunction().Equals("touzi02")) 
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("chongzhitouzichenggongstr").Replace("XX","4"), okbtn);					
			}
			else if (data.getFunction().Equals("touzi03")) 
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("chongzhitouzichenggongstr").Replace("XX","5"), okbtn);
			}
		} else {
			// When isShuangBeiChongZhi is set, the count is doubled before substitution; for
			// example, getCount 60 shows 120.
			int addDia = data.getCount();
			if (isShuangBeiChongZhi) {
				addDia = addDia * 2;
			}
			C_AffirmManager.ShowAffirm (Z_Tools.ui_chars_get("chongzhichenggongstr").Replace("XX","" + addDia), okbtn);
		}
	}
	public 	void OkBtn()
	{
		if (m_okbtn != null) {
			m_okbtn();		
		}

		// Runs after the callback. hide clears both callbacks, so neither can run again until the
		// next show.
		hide();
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
		isShow = false ;
		m_cancelbtn = null ;
		m_okbtn 	= null ;
		
		// Hiding only moves the panel far off screen. The GameObject stays under the prompt root,
		// so the static helpers can find it by name and reuse it.
		transform.localPosition = new Vector3( 10000.0f , 10000.0f , -1000.0f );
		
	}
	
	public static Transform getPanelRoot() {
		if (null == G_PanelRoot.instance) {
			return null;
		}
		
		return G_PanelRoot.instance.promptRoot;
	}

	public static void ShowAffirm(string showlabel , Action okbtn  ,  Action cancelbtn ,string oklabel = "",string cancellabel = ""  , bool isconst = true )
	{
		Transform uiPanelRoot = getPanelRoot ();
		if (uiPanelRoot == null) {
			return ;		
		}
		
		// Reuses an existing AffirmPanel child. Only the first call loads the prefab, renames the
		// clone so later FindChild calls match it, and parents it with unit scale.
		Transform transform = uiPanelRoot.FindChild("AffirmPanel") ;
		if( transform == null ) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/AffirmPanel");
			transform =  ((GameObject)Instantiate(prefab)).transform ;
			transform.name = "AffirmPanel" ;
			
			transform.parent = uiPanelRoot ;
			transform.localScale = Vector3.one ;
		}

		// Applied on every call, which undoes the off-screen position that hide set.
		transform.localPosition = new Vector3( 0.0f , 0.0f  ,-1000.0f );

		C_AffirmManager affirm = transform.GetComponent("C_AffirmManager") as C_AffirmManager ;
		affirm.show (showlabel ,okbtn ,cancelbtn ,oklabel ,cancellabel,isconst) ;
	}

	public static void ShowAffirm(string showlabel , Action okbtn = null )
	{
		Transform uiPanelRoot = getPanelRoot ();
		if (uiPanelRoot == null) {
			return ;		
		}
		
		Transform transform = uiPanelRoot.FindChild("AffirmPanel") ;
		if( transform == null ) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/AffirmPanel");
			transform =  ((GameObject)Instantiate(prefab)).transform ;
			transform.name = "AffirmPanel" ;
			
			transform.parent = uiPanelRoot ;
			transform.localScale = Vector3.one ;
		}
		
		transform.localPosition = new Vector3( 0.0f , 0.0f  ,-1000.0f  );

		C_AffirmManager affirm = transform.GetComponent("C_AffirmManager") as C_AffirmManager ;
		affirm.show (showlabel ,okbtn ) ;
	}

	//显示破坏性提示
	public static void ShowBreakAffirm(string showlabel , Action okbtn )
	{
		Transform uiPanelRoot = getPanelRoot ();
		if (uiPanelRoot == null) {
			return ;		
		}
		
		Transform transform = uiPanelRoot.FindChild("AffirmPanel") ;
		if( transform == null ) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/AffirmPanel");
			transform =  ((GameObject)Instantiate(prefab)).transform ;
			transform.name = "AffirmPanel" ;
			
			transform.parent = uiPanelRoot ;
			transform.localScale = Vector3.one ;
		}
		
		transform.localPosition = new Vector3( 0.0f , 0.0f  ,-2500.0f  );
		
		C_AffirmManager affirm = transform.GetComponent("C_AffirmManager") as C_AffirmManager ;
		// The first part of the split text is the message. When there are exactly two parts, the
		// second becomes the one-shot error code, and this panel is placed at z -2500 rather than
		// -1000.
		string[] infos = Z_Tools.SplitStringToArray (showlabel);
		string target = infos[0];
		if(infos.Length == 2)
		{
			affirm.error_code_str = infos[1];
		}
		affirm.show (target ,okbtn ) ;
	}

	/// <summary>
	/// Hides the shared panel if it exists and drops its callbacks without running them.
	/// </summary>
	public static void hideAffirm(){
		Transform uiPanelRoot = getPanelRoot ();
		if (uiPanelRoot != null) {
			Transform transform = uiPanelRoot.FindChild("AffirmPanel");
			if(transform != null )
			{
				C_AffirmManager affirm = transform.GetComponent("C_AffirmManager") as C_AffirmManager ;
				affirm.hide () ;
			}
		}
	}
}
