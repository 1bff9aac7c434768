/*
 * Fills a panel with the given friend's name, level and profession icon, and turns its two action
 * buttons on or off by online status. Given no friend, it hides itself.
 */
using UnityEngine;

/// <summary>
/// 朋友信息显示面板
/// </summary>
public class C_FriendInfoShow : MonoBehaviour {

    public UILabel m_namelabel;
    public UILabel m_lv;
    public UISprite m_ico;
    public GameObject m_siliaobtn;
    public UISprite m_siliaobg;
    public UISprite m_siliaolabel;
    public BoxCollider m_siliaocolider;
    public UISprite m_teambg;
    public UISprite m_teamlabel;
    public BoxCollider m_teamcolider;
    public GameObject m_teambtn;
    public UILabel m_yanglabel;
    public UILabel m_yinlabel;

    private Friend m_frienddata;
    
	void Start () {
	}
	
	void Update () {
	}

    public void show(Friend showfriend)
    {
        m_frienddata = showfriend;
        // A null friend hides the whole panel, which is how callers clear it.
        if (m_frienddata == null)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            m_namelabel.text = m_frienddata.getName();
            // The icon name is built by appending the profession number; for example, profession 2
            // gives icon_02.
            m_ico.spriteName = "icon_0" + m_frienddata.getProfession();
            // Appending an empty string turns the level number into text.
            m_lv.text = m_frienddata.getLevel() + "";
            //是否在线
            if (m_frienddata.getStatus() == 1)
            {
                // Only status 1 counts as online. In that case the siliao and team buttons turn
                // white and their colliders are enabled.
                m_siliaobg.color = Color.white;
                m_siliaolabel.color = Color.white;
                m_siliaocolider.enabled = true;
                m_teambg.color = Color.white;
                m_teamlabel.color = Color.white;
                m_teamcolider.enabled = true;
            }
            else
            {
                m_siliaobg.color = Color.gray;
                m_siliaolabel.color = Color.gray;
                // Disabling the colliders stops the buttons from receiving clicks, not just from
                // looking grey.
                m_siliaocolider.enabled = false;
                m_teambg.color = Color.gray;
                m_teamlabel.color = Color.gray;
                m_teamcolider.enabled = false;
            }
            // Both labels are set to 0 followed by the same localized unit text, whatever the
            // friend's data.
            m_yanglabel.text = "0" + Z_Tools.ui_chars_get("ge");
            m_yinlabel.text = "0" + Z_Tools.ui_chars_get("ge");
        }
    }
}
