/*
 * Keeps the player's feature guides in two lists, pending and finished, and keeps them in step
 * with the feature-open flag arrays of Z_Player_Function. init rebuilds every guide as pending
 * from FuncControl's list. Then checkopen and checkopenother finish guides whose feature is
 * already flagged open, and open flags whose guide counts as done. Finally init runs the actor
 * level through the show update. A show event opens the feature of each guide it reveals.
 * Finishing moves guides from pending to finished, resetting moves them back, and lookups return
 * the first match in list order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Each move method removes a guide from one list as it adds it to the other, so a guide moved only
/// through GuideFinish, GuideFinishByFun or ResetFuncByfun sits in one list at a time. Elements are
/// read back with an as-cast to C_Guide_Function.
/// </summary>
public class C_Player_GuideFunctionInfo
{
    /// <summary>
    /// Pending guides, in the order FuncControl's list gave them in GuideFunctionFirst, with any
    /// guides moved back by ResetFuncByfun appended at the end; this order decides which guide the
    /// first-match lookups return.
    /// </summary>
    public ArrayList m_weizuo_functions = new ArrayList();

    /// <summary>
    /// Finished guides, in the order they were finished. CheckIsUpFinish, GetGuideFunctionIsFinis
    /// and GetGuideFunction read it, and GuideFunctionFirst empties it.
    /// </summary>
    public ArrayList m_finish_functions = new ArrayList();

    public C_Player_GuideFunctionInfo()
    {
    }

    /// <summary>
    /// Rebuilds the guide state for the given player. The order matters: the lists are rebuilt
    /// before the open flags are compared against them, and the level-driven show update runs last,
    /// so it only reaches guides still pending after the open checks.
    /// </summary>
    public void init(Z_Player_Manager player)
    {
        int[] pOpenFunction = Z_Player_Function.getInstants().function_open;
        // Puts every configured guide back in the pending list and empties the finished list,
        // discarding any progress held here before.
        this.GuideFunctionFirst();
        // Features already flagged open finish their guides here; features not yet flagged are
        // opened when their guide counts as done.
        this.checkopen();
        this.checkopenother();
        // Type "1" with the actor level as the changed value lets each pending guide decide
        // whether that level reveals it; a revealed guide opens its feature inside this call.
        this.UpdateGuideFunctionShowEvent("1", player.getPlayeInfo().getActorlv().ToString(), string.Empty);
        // Reports the current actor level to the quest world-event tracker under
        // Enum_Quest_tj.t_rwjdlv, with zeros in the other two arguments.
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(Enum_Quest_tj.t_rwjdlv, 0, player.getPlayeInfo().getActorlv(), 0);
        // Raises the static g_refresh flag on C_AboutOpenManager once the open state may have
        // changed.
        C_AboutOpenManager.g_refresh = true;
    }

    /// <summary>
    /// Syncs seven entries of function_open (indices 0, 1, 3, 4, 5, 15 and 17) with their guides in
    /// two passes. Example: with function_open[3] at 2, the first pass finishes every pending
    /// brave_trial guide and the second pass skips index 3. With function_open[3] at 0 and no
    /// pending brave_trial guide, CheckIsFinish returns true and OpenFunction(3) is called. That
    /// happens, for instance, when the guide was already moved by GuideFunctionFinish.
    /// </summary>
    public void checkopen()
    {
        // First pass: a positive flag means the feature is open, so all pending guides for it are
        // finished without further checks.
        if (Z_Player_Function.getInstants().function_open[0] > 0)
        {
            //开服活动
            this.GuideFinishByFun((int)Enum_Guide_function.service_open);
        }
        if (Z_Player_Function.getInstants().function_open[1] > 0)
        {
            //限时活动
            this.GuideFinishByFun((int)Enum_Guide_function.time_limit_activity);
        }
        if (Z_Player_Function.getInstants().function_open[3] > 0)
        {
            //勇者试炼
            this.GuideFinishByFun((int)Enum_Guide_function.brave_trial);
        }
        if (Z_Player_Function.getInstants().function_open[4] > 0)
        {
            //交接
            this.GuideFinishByFun((int)Enum_Guide_function.jiaojie);
        }
        if (Z_Player_Function.getInstants().function_open[5] > 0)
        {
            //转生
            this.GuideFinishByFun((int)Enum_Guide_function.Inherit);
        }
        if (Z_Player_Function.getInstants().function_open[15] > 0)
        {
            //称号
            this.GuideFinishByFun((int)Enum_Guide_function.Title);
        }
        if (Z_Player_Function.getInstants().function_open[17] > 0)
        {
            //战场
            this.GuideFinishByFun((int)Enum_Guide_function.BattleField);
        }
        // Second pass: only a flag of exactly 0 is considered. The feature is opened when
        // CheckIsFinish finds the first pending guide for it done, or finds no pending guide. A
        // feature whose guide the first pass finished had a positive flag, so this pass skips it.
        if (Z_Player_Function.getInstants().function_open[0] == 0 && this.CheckIsFinish((int)Enum_Guide_function.service_open))
        {
            //开服活动
            Z_Player_Function.getInstants().OpenFunction(0);
        }
        if (Z_Player_Function.getInstants().function_open[1] == 0 && this.CheckIsFinish((int)Enum_Guide_function.time_limit_activity))
        {
            //限时活动
            Z_Player_Function.getInstants().OpenFunction(1);
        }
        if (Z_Player_Function.getInstants().function_open[3] == 0 && this.CheckIsFinish((int)Enum_Guide_function.brave_trial))
        {
            //勇者试炼
            Z_Player_Function.getInstants().OpenFunction(3);
        }
        if (Z_Player_Function.getInstants().function_open[4] == 0 && this.CheckIsFinish((int)Enum_Guide_function.jiaojie))
        {
            //交接
            Z_Player_Function.getInstants().OpenFunction(4);
        }
        if (Z_Player_Function.getInstants().function_open[5] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Inherit))
        {
            //转生
            Z_Player_Function.getInstants().OpenFunction(5);
        }
        if (Z_Player_Function.getInstants().function_open[15] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Title))
        {
            //称号
            Z_Player_Function.getInstants().OpenFunction(15);
        }
        if (Z_Player_Function.getInstants().function_open[17] == 0 && this.CheckIsFinish((int)Enum_Guide_function.BattleField))
        {
            //战场
            Z_Player_Function.getInstants().OpenFunction(17);
        }
    }

    /// <summary>
    /// Runs the same two-pass sync as checkopen for function_other_open indices 0 through 27, each
    /// paired with one Enum_Guide_function value, and opens through OpenFunctionOther. The
    /// index-to-enum pairs must agree across both passes and the fallback chain in
    /// UpdateGuideFunctionShowEvent. Changing one pair alone would finish or open a different
    /// feature than the guide describes.
    /// </summary>
    public void checkopenother()
    {
        // First pass: positive flags finish all matching pending guides.
        if (Z_Player_Function.getInstants().function_other_open[0] > 0)
        {
            //佣兵
            this.GuideFinishByFun((int)Enum_Guide_function.mecenaire);
        }
        if (Z_Player_Function.getInstants().function_other_open[1] > 0)
        {
            //玩家商店
            this.GuideFinishByFun((int)Enum_Guide_function.school);
        }
        if (Z_Player_Function.getInstants().function_other_open[2] > 0)
        {
            //活跃
            this.GuideFinishByFun((int)Enum_Guide_function.advanced);
        }
        if (Z_Player_Function.getInstants().function_other_open[3] > 0)
        {
            //飞仙台
            this.GuideFinishByFun((int)Enum_Guide_function.Fxtai);
        }
        if (Z_Player_Function.getInstants().function_other_open[4] > 0)
        {
            //夺旗
            this.GuideFinishByFun((int)Enum_Guide_function.duoqi);
        }
        if (Z_Player_Function.getInstants().function_other_open[5] > 0)
        {
            //世界BOSS
            this.GuideFinishByFun((int)Enum_Guide_function.worldBOSS);
        }

        if (Z_Player_Function.getInstants().function_other_open[6] > 0)
        {
            //排行
            this.GuideFinishByFun((int)Enum_Guide_function.Rank);
        }
        if (Z_Player_Function.getInstants().function_other_open[7] > 0)
        {
            //夺宝
            this.GuideFinishByFun((int)Enum_Guide_function.duobao);
        }
        if (Z_Player_Function.getInstants().function_other_open[8] > 0)
        {
            //锁妖塔
            this.GuideFinishByFun((int)Enum_Guide_function.suoyaotai);
        }
        if (Z_Player_Function.getInstants().function_other_open[9] > 0)
        {
            //论剑
            this.GuideFinishByFun((int)Enum_Guide_function.Lunjian);
        }
        if (Z_Player_Function.getInstants().function_other_open[10] > 0)
        {
            //跨服论剑
            this.GuideFinishByFun((int)Enum_Guide_function.AcrossArena);
        }
        if (Z_Player_Function.getInstants().function_other_open[11] > 0)
        {
            //阵营战
            this.GuideFinishByFun((int)Enum_Guide_function.Camp_battle);
        }
        if (Z_Player_Function.getInstants().function_other_open[12] > 0)
        {
            //圣剑争霸
            this.GuideFinishByFun((int)Enum_Guide_function.Angel_Challenge);
        }
        if (Z_Player_Function.getInstants().function_other_open[13] > 0)
        {
            //副本扫荡
            this.GuideFinishByFun((int)Enum_Guide_function.copy_sweep);
        }
        if (Z_Player_Function.getInstants().function_other_open[14] > 0)
        {
            //仙盟红包
            this.GuideFinishByFun((int)Enum_Guide_function.gulid_hb);
        }
        if (Z_Player_Function.getInstants().function_other_open[15] > 0)
        {
            //仙盟简介
            this.GuideFinishByFun((int)Enum_Guide_function.guild_jj);
        }
        if (Z_Player_Function.getInstants().function_other_open[16] > 0)
        {
            //仙盟任务
            this.GuideFinishByFun((int)Enum_Guide_function.guild_task);
        }
        if (Z_Player_Function.getInstants().function_other_open[17] > 0)
        {
            //仙盟BOSS
            this.GuideFinishByFun((int)Enum_Guide_function.guild_boss);
        }
        if (Z_Player_Function.getInstants().function_other_open[18] > 0)
        {
            //最大挂机
            this.GuideFinishByFun((int)Enum_Guide_function.ezgj);
        }
        if (Z_Player_Function.getInstants().function_other_open[19] > 0)
        {
            //个人BOSS
            this.GuideFinishByFun((int)Enum_Guide_function.slef_boss);
        }
        if (Z_Player_Function.getInstants().function_other_open[20] > 0)
        {
            //角色
            this.GuideFinishByFun((int)Enum_Guide_function.Role);
        }

        if (Z_Player_Function.getInstants().function_other_open[21] > 0)
        {
            //宠物
            this.GuideFinishByFun((int)Enum_Guide_function.chongwu);
        }
        if (Z_Player_Function.getInstants().function_other_open[22] > 0)
        {
            //工会捐赠
            this.GuideFinishByFun((int)Enum_Guide_function.gulid_juanz);
        }
        if (Z_Player_Function.getInstants().function_other_open[23] > 0)
        {
            //工会技能
            this.GuideFinishByFun((int)Enum_Guide_function.gulid_skill);
        }
        if (Z_Player_Function.getInstants().function_other_open[24] > 0)
        {
            //精炼
            this.GuideFinishByFun((int)Enum_Guide_function.jinglian);
        }
        if (Z_Player_Function.getInstants().function_other_open[25] > 0)
        {
            //星命
            this.GuideFinishByFun((int)Enum_Guide_function.Starlife);
        }
        if (Z_Player_Function.getInstants().function_other_open[26] > 0)
        {
            //星座
            this.GuideFinishByFun((int)Enum_Guide_function.Constellation);
        }
        if (Z_Player_Function.getInstants().function_other_open[27] > 0)
        {
            //符文熔炼商店
            this.GuideFinishByFun((int)Enum_Guide_function.Rune_Smelter_Shop);
        }
        // Second pass: zero flags whose guide is done, or has no pending entry, are opened.
        if (Z_Player_Function.getInstants().function_other_open[0] == 0 && this.CheckIsFinish((int)Enum_Guide_function.mecenaire))
        {
            //佣兵
            Z_Player_Function.getInstants().OpenFunctionOther(0);
        }
        if (Z_Player_Function.getInstants().function_other_open[1] == 0 && this.CheckIsFinish((int)Enum_Guide_function.school))
        {
            //玩家商店
            Z_Player_Function.getInstants().OpenFunctionOther(1);
        }
        if (Z_Player_Function.getInstants().function_other_open[2] == 0 && this.CheckIsFinish((int)Enum_Guide_function.advanced))
        {
            //活跃
            Z_Player_Function.getInstants().OpenFunctionOther(2);
        }
        if (Z_Player_Function.getInstants().function_other_open[3] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Fxtai))
        {
            //飞仙台
            Z_Player_Function.getInstants().OpenFunctionOther(3);
        }
        if (Z_Player_Function.getInstants().function_other_open[4] == 0 && this.CheckIsFinish((int)Enum_Guide_function.duoqi))
        {
            //夺旗
            Z_Player_Function.getInstants().OpenFunctionOther(4);

        }
        if (Z_Player_Function.getInstants().function_other_open[5] == 0 && this.CheckIsFinish((int)Enum_Guide_function.worldBOSS))
        {
            //世界BOSS
            Z_Player_Function.getInstants().OpenFunctionOther(5);
        }

        if (Z_Player_Function.getInstants().function_other_open[6] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Rank))
        {
            //排行
            Z_Player_Function.getInstants().OpenFunctionOther(6);

        }
        if (Z_Player_Function.getInstants().function_other_open[7] == 0 && this.CheckIsFinish((int)Enum_Guide_function.duobao))
        {
            //夺宝
            Z_Player_Function.getInstants().OpenFunctionOther(7);
        }
        if (Z_Player_Function.getInstants().function_other_open[8] == 0 && this.CheckIsFinish((int)Enum_Guide_function.suoyaotai))
        {
            //锁妖塔
            Z_Player_Function.getInstants().OpenFunctionOther(8);
        }
        if (Z_Player_Function.getInstants().function_other_open[9] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Lunjian))
        {
            //论剑
            Z_Player_Function.getInstants().OpenFunctionOther(9);
        }
        if (Z_Player_Function.getInstants().function_other_open[10] == 0 && this.CheckIsFinish((int)Enum_Guide_function.AcrossArena))
        {
            //跨服论剑
            Z_Player_Function.getInstants().OpenFunctionOther(10);
        }
        if (Z_Player_Function.getInstants().function_other_open[11] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Camp_battle))
        {
            //阵营战
            Z_Player_Function.getInstants().OpenFunctionOther(11);
        }

        if (Z_Player_Function.getInstants().function_other_open[12] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Angel_Challenge))
        {

            //圣剑争霸
            Z_Player_Function.getInstants().OpenFunctionOther(12);
        }
        if (Z_Player_Function.getInstants().function_other_open[13] == 0 && this.CheckIsFinish((int)Enum_Guide_function.copy_sweep))
        {
            //副本扫荡
            Z_Player_Function.getInstants().OpenFunctionOther(13);
        }
        if (Z_Player_Function.getInstants().function_other_open[14] == 0 && this.CheckIsFinish((int)Enum_Guide_function.gulid_hb))
        {
            //仙盟红包
            Z_Player_Function.getInstants().OpenFunctionOther(14);
        }
        if (Z_Player_Function.getInstants().function_other_open[15] == 0 && this.CheckIsFinish((int)Enum_Guide_function.guild_jj))
        {
            //仙盟简介
            Z_Player_Function.getInstants().OpenFunctionOther(15);
        }
        if (Z_Player_Function.getInstants().function_other_open[16] == 0 && this.CheckIsFinish((int)Enum_Guide_function.guild_task))
        {
            //仙盟任务
            Z_Player_Function.getInstants().OpenFunctionOther(16);
        }
        if (Z_Player_Function.getInstants().function_other_open[17] == 0 && this.CheckIsFinish((int)Enum_Guide_function.guild_boss))
        {
            //仙盟BOSS
            Z_Player_Function.getInstants().OpenFunctionOther(17);
        }
        if (Z_Player_Function.getInstants().function_other_open[18] == 0 && this.CheckIsFinish((int)Enum_Guide_function.ezgj))
        {
            //最大挂机
            Z_Player_Function.getInstants().OpenFunctionOther(18);
        }
        if (Z_Player_Function.getInstants().function_other_open[19] == 0 && this.CheckIsFinish((int)Enum_Guide_function.slef_boss))
        {
            //个人BOSS
            Z_Player_Function.getInstants().OpenFunctionOther(19);
        }
        if (Z_Player_Function.getInstants().function_other_open[20] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Role))
        {
            //角色
            Z_Player_Function.getInstants().OpenFunctionOther(20);
        }
        if (Z_Player_Function.getInstants().function_other_open[21] == 0 && this.CheckIsFinish((int)Enum_Guide_function.chongwu))
        {
            //宠物
            Z_Player_Function.getInstants().OpenFunctionOther(21);
        }
        if (Z_Player_Function.getInstants().function_other_open[22] == 0 && this.CheckIsFinish((int)Enum_Guide_function.gulid_juanz))
        {
            //工会捐赠
            Z_Player_Function.getInstants().OpenFunctionOther(22);
        }
        if (Z_Player_Function.getInstants().function_other_open[23] == 0 && this.CheckIsFinish((int)Enum_Guide_function.gulid_skill))
        {
            //工会技能
            Z_Player_Function.getInstants().OpenFunctionOther(23);
        }
        if (Z_Player_Function.getInstants().function_other_open[24] == 0 && this.CheckIsFinish((int)Enum_Guide_function.jinglian))
        {
            //精炼
            Z_Player_Function.getInstants().OpenFunctionOther(24);
        }
        if (Z_Player_Function.getInstants().function_other_open[25] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Starlife))
        {
            //星命
            Z_Player_Function.getInstants().OpenFunctionOther(25);
        }
        if (Z_Player_Function.getInstants().function_other_open[26] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Constellation))
        {
            //星座
            Z_Player_Function.getInstants().OpenFunctionOther(26);
        }

        if (Z_Player_Function.getInstants().function_other_open[27] == 0 && this.CheckIsFinish((int)Enum_Guide_function.Rune_Smelter_Shop))
        {
            //符文熔炼商店
            Z_Player_Function.getInstants().OpenFunctionOther(27);
        }
    }

    /// <summary>
    /// Finds the first pending guide for the given func and returns that guide's own CheckFinish
    /// result; later guides with the same func are not consulted.
    /// </summary>
    public bool CheckIsFinish(int func)
    {
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            if (guide.m_guide_data.getFunc() == func)
                return guide.CheckFinish();
        }
        return true;//后面的如果什么都没有 也认为是做完了
    }

    /// <summary>
    /// Unlike CheckIsFinish, searches the finished list and returns false when no finished guide
    /// has the func, so a func whose guides are all still pending gives false here.
    /// </summary>
    public bool CheckIsUpFinish(int func)
    {
        for (int i = 0; i < this.m_finish_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_finish_functions[i] as C_Guide_Function;
            if (guide.m_guide_data.getFunc() == func)
                return guide.CheckUpFinish();
        }
        return false;
    }


    /// <summary>
    /// 更新时不需要判断完成状态了，因为更新的是显示状态
    /// </summary>
    public void UpdateGuideFunctionShowEvent(string type, string changevalue, string nandu = "")
    {
        // Offers the event to every pending guide without stopping at the first that reacts, so
        // one event can open several features. No guide is moved between lists here.
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            // The feature is opened only when UpdateShowState returns true for this guide.
            bool isshow = guide.UpdateShowState(type, changevalue, nandu);
            if (isshow)
            {
                // GetOpenFunctionIndex maps the guide's func to a function_open index, and -1
                // means there is none; those funcs fall through to the function_other_open chain
                // below.
                int index = Z_Hall_MonoManager.GetOpenFunctionIndex(guide.m_guide_data.getFunc());
                if (index != -1)
                {
                    Z_Player_Function.getInstants().OpenFunction(index);
                    // Const.updata_function is raised only on this function_open path, not for the
                    // function_other_open chain.
                    Const.updata_function = true;
                }
                else
                {
                    // Maps the func to its function_other_open index using the same pairs as
                    // checkopenother; a func matching none of them opens nothing but still raises
                    // the flag below.
                    if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.mecenaire)
                    {

                        //佣兵
                        Z_Player_Function.getInstants().OpenFunctionOther(0);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.school)
                    {
                        //玩家商店
                        Z_Player_Function.getInstants().OpenFunctionOther(1);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.advanced)
                    {
                        //活跃
                        Z_Player_Function.getInstants().OpenFunctionOther(2);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Fxtai)
                    {
                        //飞仙台
                        Z_Player_Function.getInstants().OpenFunctionOther(3);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.duoqi)
                    {
                        //夺旗
                        Z_Player_Function.getInstants().OpenFunctionOther(4);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.worldBOSS)
                    {
                        //世界BOSS
                        Z_Player_Function.getInstants().OpenFunctionOther(5);
                    }

                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Rank)
                    {
                        //排行
                        Z_Player_Function.getInstants().OpenFunctionOther(6);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.duobao)
                    {
                        //夺宝
                        Z_Player_Function.getInstants().OpenFunctionOther(7);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.suoyaotai)
                    {
                        //锁妖塔
                        Z_Player_Function.getInstants().OpenFunctionOther(8);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Lunjian)
                    {
                        //论剑
                        Z_Player_Function.getInstants().OpenFunctionOther(9);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.AcrossArena)
                    {
                        //跨服论剑
                        Z_Player_Function.getInstants().OpenFunctionOther(10);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Camp_battle)
                    {
                        //阵营战
                        Z_Player_Function.getInstants().OpenFunctionOther(11);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Angel_Challenge)
                    {
                        //圣剑争霸
                        Z_Player_Function.getInstants().OpenFunctionOther(12);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.copy_sweep)
                    {
                        //副本扫荡
                        Z_Player_Function.getInstants().OpenFunctionOther(13);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.gulid_hb)
                    {
                        //仙盟红包
                        Z_Player_Function.getInstants().OpenFunctionOther(14);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.guild_jj)
                    {
                        //仙盟简介
                        Z_Player_Function.getInstants().OpenFunctionOther(15);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.guild_task)
                    {
                        //仙盟任务
                        Z_Player_Function.getInstants().OpenFunctionOther(16);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.guild_boss)
                    {
                        //仙盟BOSS
                        Z_Player_Function.getInstants().OpenFunctionOther(17);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.ezgj)
                    {
                        //最大挂机
                        Z_Player_Function.getInstants().OpenFunctionOther(18);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.slef_boss)
                    {
                        //个人BOSS
                        Z_Player_Function.getInstants().OpenFunctionOther(19);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Role)
                    {
                        //角色
                        Z_Player_Function.getInstants().OpenFunctionOther(20);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.chongwu)
                    {
                        //宠物
                        Z_Player_Function.getInstants().OpenFunctionOther(21);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.gulid_juanz)
                    {
                        //工会捐赠
                        Z_Player_Function.getInstants().OpenFunctionOther(22);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.gulid_skill)
                    {
                        //工会技能
                        Z_Player_Function.getInstants().OpenFunctionOther(23);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.jinglian)
                    {
                        //精炼
                        Z_Player_Function.getInstants().OpenFunctionOther(24);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Starlife)
                    {
                        //星命
                        Z_Player_Function.getInstants().OpenFunctionOther(25);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Constellation)
                    {
                        //星座
                        Z_Player_Function.getInstants().OpenFunctionOther(26);
                    }
                    else if (guide.m_guide_data.getFunc() == (int)Enum_Guide_function.Rune_Smelter_Shop)
                    {
                        //符文熔炼商店
                        Z_Player_Function.getInstants().OpenFunctionOther(27);
                    }
                }
                // Raised for every guide whose show update returned true, whichever path, if any,
                // opened its feature.
                C_NewbieGuideManager.g_fuctionupdate = true;
            }
        }


    }

    //更新隐藏 注意
    public void UpdateGuideFunctionHideEvent(string type, string changevalue)
    {
        // Stops at the first pending guide whose hide update returns true, so guides after it
        // never receive this event. Only the static g_fuctionfinish flag is raised; no guide is
        // moved between lists here.
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            bool ishide = guide.UpdateHideState(type, changevalue);
            if (ishide)
            {
                C_NewbieGuideManager.g_fuctionfinish = true;
                break;
            }
        }
    }


    /// <summary>
    /// Creates one C_Guide_Function per entry of FuncControl's func list, initialised from that
    /// entry, and stores them all as pending. An empty func list leaves both lists empty, after
    /// which every CheckIsFinish call returns true.
    /// </summary>
    public void GuideFunctionFirst()
    {
        // Clearing both lists first makes a repeated call start over instead of adding a second
        // copy of each guide.
        this.m_weizuo_functions.Clear();
        this.m_finish_functions.Clear();

       // Guides are added in the order getFuncList returns them, which becomes the order
       // GetCurrentGuideFunction searches.
       ArrayList allFunc= FuncControl.getInstance().getFuncList();
       for (int i = 0; i < allFunc.Count; i++)
       {
           Func item = allFunc[i] as Func;
           C_Guide_Function guide = new C_Guide_Function();
           guide.Init(item);
           this.m_weizuo_functions.Add(guide);
       }

    }

    /// <summary>
    /// 获得功能 优先级最高功能
    /// </summary>
    public C_Guide_Function GetCurrentGuideFunction()
    {
        // Returns the first shown guide in pending-list order, or null when none is shown.
        // Finished guides are never returned, since only the pending list is scanned.
        if (this.m_weizuo_functions == null)
            return null;
        C_Guide_Function gf = null;
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            bool isshow = guide.GetIsShow();
            if (isshow)
            {
                gf = guide;
                break;
            }
        }
        return gf;
    }

    /// <summary>
    /// 检测是否已经解锁了该功能
    /// </summary>
    public bool CheckIsShow(int func)
    {
        // Returns the show state of the first pending guide with the func. A func whose guides are
        // all finished, or that has no guide, gives false, because the finished list is not
        // searched.
        if (this.m_weizuo_functions == null)
            return false;
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            if (guide.m_guide_data.getFunc() == func)
                return guide.GetIsShow();
        }

        return false; 
    }

    /// <summary>
    /// 获得功能完成的
    /// </summary>
    public C_Guide_Function GetFinishGuideFunction()
    {
        // Returns the first pending guide whose GetIsFinsh reports done, or null. The guide stays
        // pending until a finish method moves it.
        C_Guide_Function gf = null;
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            bool isfinish = guide.GetIsFinsh();
            if (isfinish)
            {
                gf = guide;
                break;
            }
        }
        return gf;
    }

    /// <summary>
    /// Moves every pending guide whose m_ID equals id to the end of the finished list, keeping
    /// their relative order.
    /// </summary>
    public void GuideFinish(int id)
    {
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            if (id == guide.m_ID)
            {
                this.m_finish_functions.Add(guide);
                // Removal shifts the next guide into slot i, so the index steps back; without
                // that, the guide after each removed one would be skipped.
                this.m_weizuo_functions.Remove(guide);
                i--;//往前移一个
            }
        }
    }


    /// <summary>
    /// Same move as GuideFinish, but matching on the guide's func rather than m_ID, so all pending
    /// guides for one feature are finished together; checkopen and checkopenother depend on this.
    /// </summary>
    public void GuideFinishByFun(int fun)
    {
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            if (fun == guide.m_guide_data.getFunc())
            {
                this.m_finish_functions.Add(guide);
                this.m_weizuo_functions.Remove(guide);
                i--;//往前移一个
            }
        }
    }

    //完成该功能
    public void GuideFunctionFinish(C_Guide_Function finishguide)
    {
        // The guide is appended to the finished list without checking whether it is already there,
        // and the removal from the pending list does nothing if the guide is not in it.
        m_finish_functions.Add(finishguide);
        m_weizuo_functions.Remove(finishguide);
        for (int i = 0; i < m_weizuo_functions.Count; ++i)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
        }
        // Sends event type "8" with the finished guide's func to the player's guide info. This
        // runs after the move, so anything reading these lists during that update finds the guide
        // already finished.
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("8", finishguide.m_guide_data.getFunc().ToString());
        // Raises the refresh flag on C_AboutOpenManager, as init does.
        C_AboutOpenManager.g_refresh = true;
    }


    //获得某个完成指引是否做过来
    public bool GetGuideFunctionIsFinis(int func)
    {
        // True if any finished guide has the func; pending guides are not checked.
        for (int i = 0; i < this.m_finish_functions.Count; i++)
        {
            C_Guide_Function finishguide = this.m_finish_functions[i] as C_Guide_Function;
            if (func == finishguide.m_guide_data.getFunc())
                return true;
        }
        return false;
    }

    //重置某个指引功能
    public void ResetFuncByfun(int fun)
    {
        // Moves every finished guide with the func back to the end of the pending list, where it
        // ranks after all other pending guides in GetCurrentGuideFunction. The index steps back
        // after each removal, as in GuideFinish.
        for (int i = 0; i < this.m_finish_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_finish_functions[i] as C_Guide_Function;
            if (fun == guide.m_guide_data.getFunc())
            {
                this.m_finish_functions.Remove(guide);
                this.m_weizuo_functions.Add(guide);
                i--;//往前移一个
            }
        }
    }

    /// <summary>
    /// Finds a guide by m_ID in either list, checking the pending list first.
    /// </summary>
    public C_Guide_Function GetGuideFunction(int id)
    {
        for (int i = 0; i < this.m_weizuo_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_weizuo_functions[i] as C_Guide_Function;
            if (id == guide.m_ID)
            {
                return guide;
            }
        }

        // The finished list is searched only when no pending guide has the id.
        for (int i = 0; i < this.m_finish_functions.Count; i++)
        {
            C_Guide_Function guide = this.m_finish_functions[i] as C_Guide_Function;
            if (id == guide.m_ID)
            {
                return guide;
            }
        }

        // Null means neither list holds a guide with this id.
        return null;
    }

}
