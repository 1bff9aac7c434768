/*
 * Fills one bracket slot from a GL_HolyBattleMatch: the upper fighter shows the attack member and
 * the lower fighter the defend member. show stores the match, passes its position and status to
 * both C_FSUserPack slots, then decides the winner marks, whether m_bifen shows the score, and
 * each side's setcolor flag. The final also reads the player's arena type from Z_Player_Manager,
 * and a finished final then overrides the colour flags by each member's WIN type.
 */
using UnityEngine;
/// <summary>
/// One bracket match: the upper and lower fighters, the score, the winner mark and the dimming.
/// </summary>
public class C_FSDuiZhanPack : MonoBehaviour {
    //标签
    public C_FSUserPack m_shanguser;
    public C_FSUserPack m_xiauser;
    public C_FSBiFenPack m_bifen;

    /// <summary>
    /// Set at the start of show; within one call it is the same object as the showmatch argument,
    /// so both names are used interchangeably.
    /// </summary>
    private GL_HolyBattleMatch m_showmatch;//当前封神战条目保存的是哪一个比赛赛事数据 




    /// <summary>
    /// showmatch must not be null, because its methods are called before any check.
    /// </summary>
    public void show(GL_HolyBattleMatch showmatch)
    {
        m_showmatch = showmatch;
        m_shanguser.SetPosition(showmatch.GetMatchPosition());
        m_shanguser.show(m_showmatch.GetAttackMember(), m_showmatch.GetMatchStutes());
        m_xiauser.SetPosition(showmatch.GetMatchPosition());
        m_xiauser.show(m_showmatch.GetDefendMember(), m_showmatch.GetMatchStutes());


        // An equal score marks the lower side as the winner.
        if (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.BATTLEEND)
        {
            // For example, scores 3 and 1 mark the upper fighter, while 1 and 3 mark the lower
            // one.
            if (m_showmatch.GetAttackScore() > m_showmatch.GetDefendScore())
            {
                m_shanguser.m_shengobj.SetActive(true);
                m_xiauser.m_shengobj.SetActive(false);
            }
            else
            {
                m_shanguser.m_shengobj.SetActive(false);
                m_xiauser.m_shengobj.SetActive(true);
            }
        }

        bool isjinxing = false;
        // Every state other than MATCHING counts as started and shows the score.
        if (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.MATCHING)
        {
            //未开始
            isjinxing = false;
        }
        else
        {
            isjinxing = true;
        }
        //比分 
        switch (showmatch.GetMatchPosition())
        {
            // These three positions, and TOP_C, TOP_D and MID_B below, share one rule: the score
            // hides only when both slots are empty, so a single fighter still shows it. A position
            // not listed in any case leaves m_bifen as it was.
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A:
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_B:
            case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_A:
                {
                    if (m_showmatch.GetAttackMember()==null&&m_showmatch.GetDefendMember()==null)
                    {
                        m_bifen.hide();
                    }
                    else
                    {
                        m_bifen.show(isjinxing, m_showmatch.GetAttackScore(), m_showmatch.GetDefendScore());
                    }
                }
                break;
            // In any mode other than arena type 3, the final's score stays hidden even with both
            // fighters present.
            case GL_HolyBattleMatch.HolyBattleMatchPosition.FINAL:
                {//只有当 当前是积分战的时候才显示当前的积分。
                    // The final only shows its score in points mode, which is arena type 3.
                    if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype == 3)
                    {
                        if (m_showmatch.GetAttackMember() == null && m_showmatch.GetDefendMember() == null)
                        {
                            m_bifen.hide();
                        }
                        else
                        {
                            m_bifen.show(isjinxing, m_showmatch.GetAttackScore(), m_showmatch.GetDefendScore());
                        }
                    }
                    else
                    {
                        m_bifen.hide();
                    }
                }
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_C:
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_D:
            case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_B:
                {
                    if (m_showmatch.GetAttackMember() == null && m_showmatch.GetDefendMember() == null)
                    {
                        m_bifen.hide();
                    }
                    else
                    {
                        m_bifen.show(isjinxing, m_showmatch.GetAttackScore(), m_showmatch.GetDefendScore());
                    }
                }
                break;
        }


        // These become the setcolor arguments for the upper and lower fighter.
        bool first = false;
        bool second = false;

        // A side is dimmed once the match has ended, or while it is still waiting and that slot is
        // empty.
        if (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.BATTLEEND || (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.MATCHING && m_showmatch.GetAttackMember() == null))
        {
            first = false;
        }
        else
        {
            first = true;
        }
        //结束之后要出现暗面
        if (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.BATTLEEND || (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.MATCHING && m_showmatch.GetDefendMember() == null))
        {
            second = false;

        }
        else
        {
            second = true;
        }
        m_shanguser.setcolor(first);
        m_xiauser.setcolor(second);
        // 这边单独处理最后一场比赛 

        if (m_showmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.BATTLEEND && showmatch.GetMatchPosition() == GL_HolyBattleMatch.HolyBattleMatchPosition.FINAL)
        {
            // Both flags are false at this point, because the match has ended; only a member whose
            // type is WIN gets true again.
            if (m_showmatch.GetAttackMember() != null)
            {
                if (m_showmatch.GetAttackMember().GetMemberType() == GL_HolyBattleMember.MemberType.WIN)
                {
                    m_shanguser.setcolor(true);
                }
            }
            {
                // Checked apart from the upper side, so if both members carry WIN, both get true.
                if (m_showmatch.GetDefendMember() != null)
                {
                    if (m_showmatch.GetDefendMember().GetMemberType() == GL_HolyBattleMember.MemberType.WIN)
                    {
                        m_xiauser.setcolor(true);
                    }
                }
            }
        }
    }
}
