/*
 * Shows a purchase confirmation panel named StoreBuyPanel under the given parent, or under the UI
 * root when none is given, and creates it from a prefab on first use. show fills the four labels,
 * stores three callbacks and, when the level and hall managers both exist, registers hide with the
 * hall manager. OK and Cancel run their callback and then destroy the panel, while the extra
 * button only toggles a selection mark.
 */
using UnityEngine;
using System;

public class C_BuyQueRen : MonoBehaviour {
	public UILabel m_showlabel ;
	public UILabel m_tishilabel ;
	public UILabel m_oklabel ;
	public UILabel m_otherlabel ;
	public GameObject m_other_btn_go;
	public UISprite m_other_select;
	public UISprite m_tishilabel_bg;
	private Action m_okbtn ;
	private Action m_cancelbtn ;
	private Action m_otherbtn ;

	public void show(string showlabel , string tishilabel , string oklabel , string otherlabel,  Action okbtn , Action cancelbtn , Action otherbtn )
	{
		m_showlabel.text = showlabel ;
		m_tishilabel.text = tishilabel ;
		m_oklabel.text = oklabel ;
		m_otherlabel.text = otherlabel ;
		m_okbtn = okbtn ;
		m_cancelbtn = cancelbtn ;
		m_otherbtn = otherbtn ;
		
		m_other_select.enabled = false;

		// An empty hint text also hides its background sprite.
		if (tishilabel.Equals (string.Empty)) {
			m_tishilabel_bg.enabled =false;
		}
		transform.localPosition = new Vector3( 0.0f , 0.0f  ,-1500.0f  );

		if( G_LevelManager.instance != null && Z_Hall_MonoManager.Instance != null )
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(this.hide);
		}
	}

	public 	void OkBtn()
	{
		if (m_okbtn != null) {
			m_okbtn();		
		}

		hide();
	}
	
	public 	void CancelBtn()
	{
		if (m_cancelbtn != null) {
			m_cancelbtn();		
		}
		
		hide() ;
	}

	public 	void OtherBtn()
	{
		if (m_otherbtn != null) {
			m_otherbtn ();		
		}

		// The other button runs its callback without closing the panel, and each press flips the
		// selection sprite.
		if (m_other_select.enabled) {
			m_other_select.enabled = false;
		}
		else {
			m_other_select.enabled = true;
		}



	}

	public 	void	hide()
	{
		// Destroy takes effect at the end of the frame, so the deregistration below still runs on
		// this component.
		Destroy(gameObject);

		if( G_LevelManager.instance != null && Z_Hall_MonoManager.Instance != null )
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(this.hide);
		}

	}

	public static void	ShowParentBuyQueRen(string showlabel , string tishilabel , string oklabel ,string otherlabel, Action okbtn , Action cancelbtn , Action otherbtn , Transform parentform )
	{
		if (parentform == null) {
			parentform = G_PanelRoot.instance.uiRoot;
		}
		
		Transform transform = parentform.FindChild("StoreBuyPanel") ;
		if( transform == null ) {
			GameObject prefab = Z_Tools.LoadResourcesPrefab("UI/Base/StoreBuyPanel");
			transform =  ((GameObject)Instantiate(prefab)).transform ;
			transform.name = "StoreBuyPanel" ;
			
			transform.parent = parentform ;
			transform.localScale = Vector3.one ;
			transform.localPosition = new Vector3(0.0f , 0.0f  ,-1500.0f  );
		}
		
		C_BuyQueRen buy = transform.GetComponent("C_BuyQueRen") as C_BuyQueRen ;
		buy.show (showlabel ,tishilabel ,oklabel ,otherlabel, okbtn , cancelbtn , otherbtn) ;
	}
}
