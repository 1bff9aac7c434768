/*
 * Runs the step that follows each star animation of the HeCheng manager. When the manager's star
 * queue is empty, it shows the result popup. For recipe ids from 100000 to 199999, this is an
 * equipment popup with a star effect that uses and then clears the static goods pid. For ids of
 * 200000 and up, it is an item popup. Either way, it then asks the manager to play its star
 * animation. Start caches the manager, and PlayStarBoom plays a particle child.
 */
using UnityEngine;

public class SL_StateDiagram_GongFangStarAnimationManager : MonoBehaviour 
{
    public Transform m_tranHeCheng = null;

    [HideInInspector]
    public SL_StateDiagram_GongFangHeChengManager m_cHeChengManager = null;

    public Transform m_tranStarBoomEffect;

    public static string s_strHeChengGoodsPid = null;
	// Use this for initialization
	void Start () 
    {
        m_cHeChengManager = m_tranHeCheng.GetComponent<SL_StateDiagram_GongFangHeChengManager>();
	}

    public void PlayNextStarAnimation()
    {
        if (m_cHeChengManager.m_listTranStarAnimation.Count == 0)
        {
            //合成
            if (m_cHeChengManager.m_cProductionInfo.getM_nID() >= 100000 && m_cHeChengManager.m_cProductionInfo.getM_nID() < 200000)
            {
                Z_Tip_PopEquipMainManager.ShowEffectXing();
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, s_strHeChengGoodsPid, G_PanelRoot.instance.promptRoot, false, false);
                s_strHeChengGoodsPid = null;              

            }
            else if (m_cHeChengManager.m_cProductionInfo.getM_nID() >= 200000)
            {
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,m_cHeChengManager.m_cProductionInfo.getM_nID().ToString(), G_PanelRoot.instance.promptRoot, null, null);
            }
        }

        m_cHeChengManager.PlayAnimationStar();
    }

    

    public void PlayStarBoom()
    {
        Transform tranParticle = m_tranStarBoomEffect.FindChild("Particle");
        ParticleSystem particle = tranParticle.GetComponent<ParticleSystem>();
        particle.Play();

    }
}
