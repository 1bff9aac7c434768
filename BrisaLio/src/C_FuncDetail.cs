/*
 * Shows a guide's text in a dialog with an optional dark backdrop and click-blocking collider,
 * plus a 3D NPC portrait held by Shop_3DNPCIcon. show stores the C_Guide whose data fills the
 * label, and hide relies on that stored guide, so calling hide before show returns without doing
 * anything. hide gives actor control back, reports the click to the player's guide info, and
 * destroys the portrait and the dialog object.
 */
using UnityEngine;
/// <summary>
/// 功能开启介绍

/// 选中人物后的文本框按钮功能
/// </summary>
public class C_FuncDetail : MonoBehaviour {

    public UISprite m_heibg;
    public BoxCollider m_colider;
    public UILabel m_showlabel;
    public UILabel m_npcname;
    public Shop_3DNPCIcon npc3dicon;
    private C_Guide m_showguide;

    public void show(C_Guide showguide,bool isshow = true,bool iscollider = true,int npcid = 10207)
    {
        m_showguide = showguide;
        m_showlabel.text = m_showguide.m_guide_data.getGuide_value();
        m_heibg.enabled = isshow;
        m_colider.enabled = iscollider;
    }

    public void hide()
    {
        if (m_showguide == null)
        {
            return;
        }
        // Only guide 74 also sets the two path-finding globals and then starts auto path-finding.
        if (m_showguide.m_ID == 74)
        {
            G_GameDataCentre.g_showid = 10205;//炼解红的位置
            G_GameDataCentre.g_findpathtype = 7;
            C_AutoFindPath.SetStart();
        }
        Const.setGameActorControl(true);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "detailclick");

        destroynpc();

        Destroy(this.gameObject);
    }

    public void shownpc(int npcid)
    {
        // Builds a new portrait when a different NPC is requested or none exists yet; otherwise it
        // reuses the current one through Show.
        if (npc3dicon.LastNPCName != "NPC_" + npcid || !npc3dicon.hasNPCGo)
        {
            npc3dicon.Set3dSpeakerIcon("NPC_" + npcid);
        }
        else
        {
            npc3dicon.Show();
        }
    }

    public void hidenpc()
    {
        npc3dicon.Hide();
    }
    public void destroynpc()
    {
        if (npc3dicon.LastNPCGO)
        {
            Destroy(npc3dicon.LastNPCGO);
        }
    }
}
