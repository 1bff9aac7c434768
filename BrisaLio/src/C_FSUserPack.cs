/*
 * Shows one player slot of a bracket match: a name, ready and in-battle markers, a marker for the
 * player's own slot, and greyed or normal colours. SetPosition must run before show, because it
 * stores m_qiang, the field size shown in an empty slot that is waiting for a player. show draws
 * an empty slot or the given member, and clicking a filled slot passes that member's id and name
 * to C_TeamPanelManager through its static fields.
 */
using UnityEngine;

public class C_FSUserPack : MonoBehaviour {


    public UISprite m_bg;
    public UILabel m_name;
    public UISprite m_yizhunbei;
    public UISprite m_zhandouzhong;
    public UISprite m_self;


    public GameObject m_shengobj;

    private GL_HolyBattleMember m_showmember;
    private GL_HolyBattleMatch.HolyBattleMatchStutes m_currentstate;

    private int m_qiang;

    private GL_HolyBattleMatch.HolyBattleMatchPosition m_selfposition;

    /// <summary>
    /// m_qiang depends on the arena type and the slot's tier: TOP slots use the base field, MID
    /// slots half of it, and FINAL a quarter. For example, type 2 and MID_A give 16. Arena type 0
    /// or an unknown value leaves m_qiang unchanged, at its default of 0 until first set.
    /// </summary>
    public void SetPosition(GL_HolyBattleMatch.HolyBattleMatchPosition selfposition)
    {
        m_selfposition = selfposition;

        switch (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype)
        {
            case 0:
                break;
            case 1:
                switch (m_selfposition)
                {
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_B:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_C:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_D:
                        m_qiang = 128;
                        break;
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_A:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_B:
                        m_qiang = 64;
                        break;
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.FINAL:
                        m_qiang = 32;
                        break;
                }
                break;
            case 2:
                switch (m_selfposition)
                {
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_B:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_C:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_D:
                        m_qiang = 32;
                        break;
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_A:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_B:
                        m_qiang = 16;
                        break;
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.FINAL:
                        m_qiang = 8;
                        break;
                }
                break;
            case 3:
                switch (m_selfposition)
                {
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_B:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_C:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_D:
                        m_qiang = 8;
                        break;
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_A:
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_B:
                        m_qiang = 4;
                        break;
                    case GL_HolyBattleMatch.HolyBattleMatchPosition.FINAL:
                        m_qiang = 2;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// m_shengobj is hidden on every call, and nothing here turns it back on.
    /// </summary>
    public void show(GL_HolyBattleMember showmember,GL_HolyBattleMatch.HolyBattleMatchStutes currentstate)
    {

        m_showmember = showmember;
        m_currentstate = currentstate;
        this.m_shengobj.SetActive(false);
        // An empty slot shows the pending text with m_qiang while the match is UN_MATCH, and the
        // "none" text otherwise. All markers are turned off.
        if (m_showmember == null)
        {
            if (m_currentstate == GL_HolyBattleMatch.HolyBattleMatchStutes.UN_MATCH)
            {
                m_name.text = Z_Tools.ui_chars_get("xxxqiangdaiding").Replace("[XXX]", m_qiang.ToString());
            }
            else
            {
                m_name.text = Z_Tools.ui_chars_get("wu");
            }
            
            m_yizhunbei.enabled = false;
            m_zhandouzhong.enabled = false;
            m_self.enabled = false;
            this.m_shengobj.SetActive(false);
            return;
        }
        m_name.text = m_showmember.GetName();

        if (m_showmember.GetMemberType() == GL_HolyBattleMember.MemberType.YES_READY)
        {
            m_yizhunbei.enabled = true;
        }
        else
        {
            m_yizhunbei.enabled = false;
        }
        if (m_showmember.GetMemberType() == GL_HolyBattleMember.MemberType.DOING)
        {
            m_zhandouzhong.enabled = true;
        }
        else
        {
            m_zhandouzhong.enabled = false;
        }
        // The self marker is set by comparing the member's UID with the logged-in player's id.
        if (m_showmember.GetUID().Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            m_self.enabled = true;
        }
        else
        {
            m_self.enabled = false;
        }


        // A finished match hides the ready and in-battle markers whatever the member's state.
        if (m_currentstate == GL_HolyBattleMatch.HolyBattleMatchStutes.BATTLEEND)
        {
            this.m_yizhunbei.enabled = false;
            this.m_zhandouzhong.enabled = false;
        }

    }

    /// <summary>
    /// Only the background, name and self marker are recoloured; the ready and in-battle sprites
    /// keep their colour.
    /// </summary>
    public void setcolor(bool isliang)
    {
        if (isliang)
        {
            m_bg.color = Color.white;
            m_name.color = Color.white;
            m_self.color = Color.white;
        }
        else
        {
            m_bg.color = Color.gray;
            m_name.color=Color.gray;
            m_self.color = Color.gray;
        }
    }

    /// <summary>
    /// Called by NGUI when the slot's collider is clicked. An empty slot does nothing, and a filled
    /// one stores the member's UID and name and sets the flag last.
    /// </summary>
    void OnClick()
    {
        if (m_showmember != null)
        {
            C_TeamPanelManager.g_waibuuserid = m_showmember.GetUID();
            C_TeamPanelManager.g_waibuusername = m_showmember.GetName();
            C_TeamPanelManager.g_waibudeatiluser = true;
        }
    }
}
