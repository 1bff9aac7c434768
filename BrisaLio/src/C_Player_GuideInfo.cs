using System;
using System.Collections;

/// <summary>
/// The player's newbie guides (the step-by-step teaching hints), the counterpart of
/// C_Player_GuideFunctionInfo for C_Guide. Every row of GuideControl becomes one C_Guide in the
/// pending list; show and hide events from the game move them through their conditions, and
/// finished guides move to the finished list. C_NewbieGuideManager polls the current and finished
/// guide and draws them.
/// </summary>
public class C_Player_GuideInfo
{
    /// <summary>
    /// Guides not finished yet, in table order; each element is a C_Guide.
    /// </summary>
    public ArrayList m_weizuo_guides = new ArrayList();

    /// <summary>
    /// Guides finished, in the order they finished. ResetGuide moves one back.
    /// </summary>
    public ArrayList m_finish_guides = new ArrayList();

    /// <summary>
    /// The guide whose show event fired last; C_NewbieGuideManager prefers it over the first
    /// showable guide.
    /// </summary>
    public C_Guide m_show_guide;

    /// <summary>
    /// The pending guide of guide type 1 (the kind that counts its show triggers in
    /// m_updatecount), chosen by SetStreagthGuide.
    /// </summary>
    public C_Guide m_streagth_guide;

    public C_Player_GuideInfo()
    {
    }

    /// <summary>
    /// Rebuilds the pending list from the guide table; nothing is finished afterwards.
    /// </summary>
    public void init()
    {
        m_weizuo_guides.Clear();
        m_finish_guides.Clear();
        m_show_guide = null;
        m_streagth_guide = null;
        ArrayList allGuide = GuideControl.getInstance().getGuideList();
        for (int i = 0; i < allGuide.Count; i++)
        {
            Guide item = allGuide[i] as Guide;
            if (item == null)
            {
                continue;
            }
            C_Guide guide = new C_Guide();
            guide.Init(item);
            m_weizuo_guides.Add(guide);
        }
        SetStreagthGuide();
    }

    /// <summary>
    /// Picks the first pending guide of guide type 1 as the strength guide, or null.
    /// </summary>
    public void SetStreagthGuide()
    {
        m_streagth_guide = null;
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.m_guide_data.getGuide_type() == 1)
            {
                m_streagth_guide = guide;
                break;
            }
        }
    }

    /// <summary>
    /// When the given strength guide is gone (null or finished), the next one is chosen.
    /// </summary>
    public void ChecOther(C_Guide guide)
    {
        if (guide == null || !m_weizuo_guides.Contains(guide))
        {
            SetStreagthGuide();
        }
    }

    /// <summary>
    /// Asks C_NewbieGuideManager to look at the strength guide again on its next pass.
    /// </summary>
    public void CheckGuide()
    {
        C_NewbieGuideManager.g_streagthupdate = true;
    }

    /// <summary>
    /// Feeds a show event (type and value, both as the table writes them) to every pending guide.
    /// The last guide whose show condition matched is returned and kept in m_show_guide, and the
    /// manager is told to pick the current guide again; null when none matched.
    /// </summary>
    public C_Guide UpdateGuideShowEvent(string type, string changevalue)
    {
        C_Guide changed = null;
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.UpdateShowState(type, changevalue))
            {
                changed = guide;
            }
        }
        if (changed != null)
        {
            m_show_guide = changed;
            C_NewbieGuideManager.g_updateshow = true;
            if (changed.m_guide_data.getGuide_type() == 1)
            {
                C_NewbieGuideManager.g_streagthupdate = true;
            }
        }
        return changed;
    }

    /// <summary>
    /// Feeds a hide event to the pending guides and returns the first guide whose hide condition
    /// matched (null when none did); one that has met all its conditions is finished at once, so
    /// its next guide shows. The drawn hints are hidden and the current guide picked again.
    /// </summary>
    public C_Guide UpdateGuideHideEvent(string type, string changevalue)
    {
        C_Guide changed = null;
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.UpdateHideState(type, changevalue))
            {
                changed = guide;
                break;
            }
        }
        if (changed != null)
        {
            if (changed.GetIsFinsh())
            {
                GuideFinish(changed);
            }
            C_NewbieGuideManager.g_updatehide = true;
            C_NewbieGuideManager.g_updateshow = true;
        }
        return changed;
    }

    /// <summary>
    /// The first pending guide that may show now, or null.
    /// </summary>
    public C_Guide GetCurrentGuide()
    {
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.GetIsShow())
            {
                return guide;
            }
        }
        return null;
    }

    /// <summary>
    /// The first pending guide whose conditions are all met, or null.
    /// </summary>
    public C_Guide GetFinishGuide()
    {
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.GetIsFinsh())
            {
                return guide;
            }
        }
        return null;
    }

    /// <summary>
    /// Moves a guide to the finished list and marks the table's next guide (if any) as shown.
    /// </summary>
    public void GuideFinish(C_Guide finishguide)
    {
        if (finishguide == null)
        {
            return;
        }
        m_weizuo_guides.Remove(finishguide);
        if (!m_finish_guides.Contains(finishguide))
        {
            m_finish_guides.Add(finishguide);
        }
        if (m_show_guide == finishguide)
        {
            m_show_guide = null;
        }
        int next = finishguide.m_guide_data.getNextguide();
        if (next > 0)
        {
            C_Guide nextguide = GetWeizuoGuide(next);
            if (nextguide != null)
            {
                nextguide.SetShow();
                C_NewbieGuideManager.g_updateshow = true;
            }
        }
        ChecOther(m_streagth_guide);
    }

    /// <summary>
    /// Finishes the pending guide with this id, if there is one.
    /// </summary>
    public void FinishGuideById(int id)
    {
        FinishGuides(delegate(C_Guide guide) { return guide.m_ID == id; });
    }

    /// <summary>
    /// Finishes every pending guide of this series at once.
    /// </summary>
    public void FinishGuideBySeries(int series)
    {
        FinishGuides(delegate(C_Guide guide) { return guide.m_guide_data.getSeries() == series; });
    }

    private void FinishGuides(Predicate<C_Guide> match)
    {
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (match(guide))
            {
                m_finish_guides.Add(guide);
                m_weizuo_guides.RemoveAt(i);
                i--;
                if (m_show_guide == guide)
                {
                    m_show_guide = null;
                }
            }
        }
        ChecOther(m_streagth_guide);
    }

    /// <summary>
    /// Puts the guide with this id back to its unshown, unmet state, moving it back to the pending
    /// list when it had finished.
    /// </summary>
    public void ResetGuide(int id)
    {
        for (int i = 0; i < m_finish_guides.Count; i++)
        {
            C_Guide guide = m_finish_guides[i] as C_Guide;
            if (guide.m_ID == id)
            {
                m_finish_guides.RemoveAt(i);
                i--;
                m_weizuo_guides.Add(guide);
            }
        }
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.m_ID == id)
            {
                guide.Reset();
            }
        }
    }

    /// <summary>
    /// True when the guide with this id has finished, or has met all its conditions and waits to
    /// be moved.
    /// </summary>
    public bool GetGuideIsFinis(int id)
    {
        for (int i = 0; i < m_finish_guides.Count; i++)
        {
            C_Guide guide = m_finish_guides[i] as C_Guide;
            if (guide.m_ID == id)
            {
                return true;
            }
        }
        C_Guide weizuo = GetWeizuoGuide(id);
        return weizuo != null && weizuo.GetIsFinsh();
    }

    /// <summary>
    /// True when the pending guide with this id may show now.
    /// </summary>
    public bool CheckGuideIsShow(int id)
    {
        C_Guide guide = GetWeizuoGuide(id);
        return guide != null && guide.GetIsShow();
    }

    private C_Guide GetWeizuoGuide(int id)
    {
        for (int i = 0; i < m_weizuo_guides.Count; i++)
        {
            C_Guide guide = m_weizuo_guides[i] as C_Guide;
            if (guide.m_ID == id)
            {
                return guide;
            }
        }
        return null;
    }
}
