/*
 * Fills one request row with the applicant's job icon, name, level, score, VIP level and online
 * text. It keeps the request so the tongyi and jujue handlers can send an accept or reject for
 * that player id and show the wait dialog.
 */
using UnityEngine;

public class C_ShenQingPack : MonoBehaviour {

	public UISprite m_touxiang;
	public UILabel m_dengji;
	public C_VipOne m_vip;
	public UILabel m_mingzi;
	public UILabel m_zhuangtai;
	public G_Number m_zhanli;

	private GuildEnterRequest m_showrequst;

	public void show(GuildEnterRequest showrequst){
		this.gameObject.SetActive (true);
		m_showrequst = showrequst;

		m_touxiang.spriteName = "icon_0"+showrequst.getJob ();
		m_mingzi.text = m_showrequst.getPlayerName ();
		m_dengji.text = "" + m_showrequst.getLevel ();
		m_zhanli.refreshShow (m_showrequst.getTotalScore ());
		m_vip.show (m_showrequst.getVipLevel ());
		// A value of 0 selects the "zaixian" text key, and any other value selects "lixian".
		if (m_showrequst.getIsOnline () == 0) {
			m_zhuangtai.text = Z_Tools.ui_chars_get ("zaixian");
		} else {
			m_zhuangtai.text = Z_Tools.ui_chars_get ("lixian");
		}

	}

	public void hide(){
		this.gameObject.SetActive (false);
		// After hide clears the request, tongyi and jujue need show to run again before they can
		// be used.
		m_showrequst = null;
	}

	public void tongyi(){
		GuildMessageSender.Instance ().operateGuildApply (m_showrequst.getPlayerId (), true);
		C_WaiteControl.ShowDialog ();
	}

	public void jujue(){
		GuildMessageSender.Instance ().operateGuildApply (m_showrequst.getPlayerId (), false);
		C_WaiteControl.ShowDialog ();
	}

}
