/*
 * Shows one entry in a list of rooms, built from a GrabRoomRecord. shownull shows "?" placeholders
 * and drops the record, so the entry can be seen but not acted on. lueduo passes the stored record
 * to the C_LianQiGeManager singleton.
 */
using UnityEngine;


public class C_Lueduoroompack:MonoBehaviour {
	public UILabel m_name;
	public UILabel m_fightnum;
	public UILabel m_getnum;

	private GrabRoomRecord m_roorecord;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void show(GrabRoomRecord roorecord)
	{
		gameObject.SetActive (true);
		m_roorecord = roorecord;
		m_name.text = m_roorecord.getName () + "  LV." + m_roorecord.getLevel ();
		m_fightnum.text = m_roorecord.getTotalScore () + "";
		m_getnum.text = m_roorecord.getGrabNum () + "";
	}

	public void shownull()
	{
		gameObject.SetActive (true);
		m_roorecord = null;
		m_name.text = "?";
		m_fightnum.text = "?";
		m_getnum.text = "?";
	}

	public void hide()
	{
		gameObject.SetActive (false);
	}

	public void lueduo()
	{
		// A placeholder entry holds no record, so pressing lueduo does nothing.
		if (m_roorecord == null) {
			return;
		}
		C_LianQiGeManager.getInstance ().lueduo (m_roorecord);
	}

}
