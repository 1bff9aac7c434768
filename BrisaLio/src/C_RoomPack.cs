/*
 * One room card. show(quality) shades the stars, picks a level label and fills the yield and time
 * labels from config arrays indexed by quality minus 1. zhanyong passes the stored quality to
 * C_LianQiGeManager and reports a guide event.
 */
using UnityEngine;

public class C_RoomPack : MonoBehaviour {

	public UILabel m_speed_label;
	public UILabel m_time_label;
	public UILabel m_lv_label;
	public UILabel[] m_showlabels;

	public UISprite[] m_xings;



	private int m_quality;
	void Start () {
		
	}

	public void show(int quality){
		m_quality=quality;
		// Quality 1 gives 3 white stars and quality 3 gives 1. The remaining stars are tinted
		// black at alpha 150/255.
		int whitexing = 4-m_quality;
		for(int i=0;i<whitexing;i++){
			m_xings[i].color=Color.white;
		}
		for(int i=whitexing;i<m_xings.Length ;i++){
			m_xings[i].color=new Color(0,0,0,150/255f);
		}
		string color = Lianqige.m_qualitycolors[m_quality-1];
		switch(m_quality){
		case 3:
			m_lv_label.text=color+Z_Tools.ui_chars_get("xia");
			break;
		case 2:
			m_lv_label.text=color+Z_Tools.ui_chars_get("zhong");
			break;
		case 1:
			m_lv_label.text=color+Z_Tools.ui_chars_get("shang");
			break;
		// Any other quality uses the same label key as quality 3.
		default:
			m_lv_label.text=color+Z_Tools.ui_chars_get("xia");
			break;
		}

		string pulseStr=ClientConst.getInstants().getPulseProducesOfRoom();
		int[] allpulses=Z_Tools.SplitStringToIntArray(pulseStr);
		m_speed_label.text=color+allpulses[m_quality-1]+Z_Tools.ui_chars_get("zhenqimeixiaoshi");

		string timestr=ClientConst.getInstants().getRoomOccupyTime();
		int[] alltimes=Z_Tools.SplitStringToIntArray(timestr);
		m_time_label.text=color+alltimes[m_quality-1]+Z_Tools.ui_chars_get("xiaoshi");



	}

	public void zhanyong(){
		C_LianQiGeManager.getInstance().zhanyong(m_quality);
		Z_Player_Manager.getInstants ().getPlayer_GuideInfo().UpdateGuideHideEvent("12","zhanyongclick");
	}
}
