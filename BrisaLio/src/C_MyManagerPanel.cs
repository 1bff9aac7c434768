/*
 * Drives the player's own profile panel. Update waits for the static g_reciveaddmood flag, closes
 * the waiting dialog and, when g_result is false, shows a localized network error tip. signbtn
 * opens the signature editor with an empty input. shuaxin lays out the table and then sets a fixed
 * position and clip range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_MyManagerPanel : MonoBehaviour
{
	public static bool g_result;	
		
	public UILabel m_namelabel;
	public UILabel m_levellabel;
	public UILabel m_timelabel;
	public UILabel m_signlabel;
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;
	
	private List<GameObject> m_comments = new List<GameObject>();
			
	public GameObject m_parent;
	public GameObject m_sigobj;
	
	public UIInput m_input;
	
	private bool m_iswaite = false;
	private float m_waitetime;
	
	public static bool g_reciveaddmood=false;
	
	void Update()
	{
		if(g_reciveaddmood)
		{
			C_WaiteControl.HideDialog();
			m_iswaite = false;
			m_waitetime = 0;
			g_reciveaddmood=false;
			if(g_result == false)
			{
				// Tip text is looked up by key.
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0,false);
			}
		}
	}

	public void PrivateBtn()
	{
	}
	
	public void TeamBtn()
	{
	}
	
	public void hide()
	{
		gameObject.SetActive(false);	
	}
	
	public void signbtn()
	{
		m_sigobj.SetActive(true);
		m_input.text = string.Empty;
	}
	
	public void CancleBtn()
	{
		m_sigobj.SetActive(false);
	}
	
	public IEnumerator shuaxin()
	{
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping = true;		
		// Fixed values are used here rather than saved ones; C_UserManager uses x -360 for its own
		// panel.
		m_parent.transform.localPosition = new Vector3(-340, 80, m_parent.transform.localPosition.z);
		UIPanel paneltemp = m_parent.GetComponent("UIPanel") as UIPanel;
		// An NGUI clip range holds centre x, centre y, width and height: here a 600 by 280 area
		// centred at (295, -135).
		paneltemp.clipRange = new Vector4(295,-135,600,280);
	}
}
