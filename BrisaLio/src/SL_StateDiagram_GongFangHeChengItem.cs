/*
 * Drives one entry in a workshop crafting list. Clicking its info area shows an equipment or item
 * tip, chosen by the ID's range. Clicking the entry selects it in the owning manager, but only
 * when the recipe is unlocked and the crafting panel is idle. While its teaching frame is visible,
 * a click also advances a tutorial step kept in player config.
 */
using UnityEngine;

public class SL_StateDiagram_GongFangHeChengItem : MonoBehaviour
{
    [HideInInspector]
    public SL_StateDiagram_GongFangManager m_cGongFangManager;
    [HideInInspector]
    public SL_StateDiagramGongFangProduction_Info m_cProduction;

    public UISprite m_sprBackground;
    public UISprite m_sprRank;
    public UISprite m_sprIcon;
    public UILabel m_labelName;
    public UILabel m_labelEffect;
    public UILabel m_labelCaiLiao;
    public UILabel m_labelShuLianDu;
    public UILabel m_labelNeedLv;
    public GameObject m_objTeachFrame;
    public GameObject taozhuang_eff_go;

    void Start()
    {

    }

    void OnClickLookItem()
    {
        if (!SL_StateDiagram_GongFangHeChengManager.s_bHasShowItemTips)
            return;
        int nItemId = m_cProduction.getM_nID();
        // IDs 100000–199999 open an equipment tip, 200000 and above an item tip, and anything
        // below 100000 shows nothing.
        if (nItemId >= 100000 && nItemId < 200000)
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, nItemId.ToString(), G_PanelRoot.instance.promptRoot, false, true);
        else if (nItemId >= 200000)
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, nItemId.ToString(), G_PanelRoot.instance.promptRoot, null, null);
    }

    void OnClick()
    {
        // Selection is ignored while star animations are queued or the crafting progress bar is
        // partly filled, so a fillAmount of 0.3 blocks the click.
        if (m_cProduction.isM_bUnLock() &&
            m_cGongFangManager.m_cHeChengManager.m_listTranStarAnimation.Count == 0 && SL_StateDiagram_GongFangHeChengManager.s_bHasShowItemTips && m_cGongFangManager.m_cHeChengManager.m_sprHeChengProcess.fillAmount == 0)
        {
            m_cGongFangManager.UpdateProductContainer();
            m_cGongFangManager.SetSelectProductionUI(this, m_cProduction);
        }

        if (m_objTeachFrame.activeSelf)
        {
            // Tutorial step 1 becomes 2 and step 2 becomes 0, while any other value leaves the
            // frame shown. Each change is saved at once.
            if (SL_PlayerConfig.s_nShowGongFangTeachProcess == 1 || SL_PlayerConfig.s_nShowGongFangTeachProcess == 2)
            {
                if (SL_PlayerConfig.s_nShowGongFangTeachProcess == 1)
                    SL_PlayerConfig.s_nShowGongFangTeachProcess = 2;
                else if (SL_PlayerConfig.s_nShowGongFangTeachProcess == 2)
                    SL_PlayerConfig.s_nShowGongFangTeachProcess = 0;
                m_objTeachFrame.SetActive(false);
                SL_PlayerConfig.SavePlayerConfig();
            }
        }
    }
}
