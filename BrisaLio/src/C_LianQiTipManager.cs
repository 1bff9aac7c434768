/*
 * Shows a popup after a lueduo or duohui battle. show picks the title, the status line and the
 * amount template from the mode and the win flag, and then puts the amount in place of "[XXX]".
 * hide destroys the object rather than deactivating it. OnDestroy then clears the static
 * reference, so the next getInstance builds a fresh popup.
 */
using System;
using UnityEngine;


public class C_LianQiTipManager:MonoBehaviour {
	public UILabel m_title;
	public UILabel m_showlabel;
	public UILabel m_showstatus;

	private static C_LianQiTipManager instance;
	public static C_LianQiTipManager getInstance(){
		if (null == instance) {
			var obj = UnityEngine.Object.Instantiate (Resources.Load ("Prefabs/UI/LianQiGe/LianQiTip")) as GameObject;
			obj.transform.parent = G_PanelRoot.instance.promptRoot;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3 (0f, 0f, -30f);
			instance = obj.GetComponent<C_LianQiTipManager> ();
		}
		return instance;
	}

	void OnDestroy()
	{
		if (this == instance) 
		{
			instance = null;
		}
	}

	public void show(bool islueduo,bool iswin,int addenery)
	{
		// Turns off actor control while the popup is open; nothing in this class turns it back on.
		Const.setGameActorControl (false);
		string str = Z_Tools.ui_chars_get ("lueduozhenqixxx");
		if (islueduo) 
		{
			if (iswin) {
				m_showstatus.text = Z_Tools.ui_chars_get ("lueduochenggong");
			} else {
				// A failed result is shown with a grey colour tag in front of the text.
				m_showstatus.text = "[989898]" + Z_Tools.ui_chars_get ("lueduoshibai");
			}
			m_title.text = Z_Tools.ui_chars_get ("lueduojiesuan");
		} 
		else 
		{
			if (iswin) {
				m_showstatus.text = Z_Tools.ui_chars_get ("duohuichenggong");
			} else {
				m_showstatus.text = "[989898]" + Z_Tools.ui_chars_get ("duohuishibai");
			}
			m_title.text = Z_Tools.ui_chars_get ("duohuijiesuan");
			str = Z_Tools.ui_chars_get ("duohuizhenqixxx");
		}

		// Wraps the amount in a white colour tag, and "[-]" ends the tag so the rest of the text
		// keeps its colour.
		str = str.Replace ("[XXX]", "[ffffff]" + addenery.ToString () + "[-]");
		m_showlabel.text = str;
	}

	public void hide()
	{
		UnityEngine.Object.Destroy (gameObject);
	}
	/// <summary>
	/// Opens the settlement panel under the prompt root first, then destroys this popup.
	/// </summary>
	void OkBtn(){
		C_JiangeJiesuanManager.ShowJieSuan (G_PanelRoot.instance.promptRoot, 0);
		hide ();
	}
}
