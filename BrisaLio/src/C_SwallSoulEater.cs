/*
 * Resolves a devour or merge action on a main item that is looked up by propID, and returns a code
 * for the outcome. If the main item is equipment, the other entries are socketed into it and taken
 * out of the pack (code 1). If it is a soul, a percentage roll chooses one of two results. On
 * success, jinjiechenggong raises the soul one level and resets its exp (code 2). On failure, the
 * other souls' exp values are added to the main soul, up to a cap (code 3). zhengtaifenbu is a
 * separate helper that returns a normal-distribution density.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class C_SwallSoulEater 
{
    public C_SwallSoulEater() { }

    /// <summary>
    /// dislist may include maindata itself, and every loop skips it by reference. randnum is
    /// compared against a percentage from 0 to 100. jinjielv is passed through to jinjiechenggong
    /// only.
    /// </summary>
    public static int SwallSoulEater(List<PackageBox> dislist, PackageBox maindata, int randnum, int jinjielv, Z_Player_Manager playermanger)
    {
        // The item record is resolved from the player's item info, and its type decides the
        // branch: type 1 is handled as a Z_Equip, and any other type is cast to Z_Soul.
        itemObject zsouitem = playermanger.getPlayer_ItemInfo().GetItemObjectByPropID(maindata.propID);
        if (zsouitem.type == 1)
        {
            Z_Equip zbitem = (Z_Equip)zsouitem.Item;
            for (int i = 0; i < dislist.Count; i++)
            {
                // All entries are socketed before any is removed from the pack; an entry equal
                // to the main item is skipped.
                if (maindata != dislist[i])
                    zbitem.AddGroove_Soul(dislist[i].propID);
            }
            // This pass calls RemovePackageItem without a count, while the soul branches below
            // call RemoveItemFromPackage with a count of 1.
            for (int i = 0; i < dislist.Count; i++)
            {
                if (maindata != dislist[i])
                    playermanger.getPlayer_PackageInfo().RemovePackageItem(dislist[i].propID);
            }
            return 1;
        }

        float gailv = 0f;
        Z_Soul zsoulitem = (Z_Soul)zsouitem.Item;
        for (int i = 0; i < dislist.Count; i++)
        {
            if (maindata != dislist[i])
            {
                itemObject sisouitem = playermanger.getPlayer_ItemInfo().GetItemObjectByPropID(dislist[i].propID);
                Z_Soul sisoulitem = (Z_Soul)sisouitem.Item;
            }
        }
        // gailv is a fraction that is scaled to a whole percentage here; Convert.ToInt32 rounds to
        // the nearest integer instead of truncating.
        int gailvwan = System.Convert.ToInt32((gailv * 100));
        // At 100 or above, success needs no roll. Below 100, randnum decides: a randnum less than
        // or equal to gailvwan counts as success.
        if (gailvwan < 100)
        {
            if (randnum <= gailvwan)
            {
                //sisou, zhong jin jie cheng gong
                jinjiechenggong(maindata, jinjielv, playermanger);
                for (int i = 0; i < dislist.Count; i++)
                {
                    if (maindata != dislist[i])
                        playermanger.getPlayer_PackageInfo().RemoveItemFromPackage(dislist[i].propID, 1, playermanger);
                }
                return 2;
            }
            else
            {
                // Each consumed soul adds a fixed amount that depends only on its own level, taken
                // from GetExp. Its current exp is not counted.
                int zhengexp = 0;
                for (int i = 0; i < dislist.Count; i++)
                {
                    if (maindata != dislist[i])
                    {
                        itemObject sisouitem = playermanger.getPlayer_ItemInfo().GetItemObjectByPropID(dislist[i].propID);
                        Z_Soul sisoulitem = (Z_Soul)sisouitem.Item;
                        zhengexp = zhengexp + hunchengzhang_Data_Control.GetExp(sisoulitem.lv);
                    }
                }
                int grow = hunchengzhang_Data_Control.GetGrow(zsoulitem.lv);
                int lv1num = hunchengzhang_Data_Control.GetLv1num(zsoulitem.lv);
                int yuanlaingexp = zsoulitem.exp;
                int zhengguiexp = yuanlaingexp + zhengexp;
                // The cap is grow * lv1num at the main soul's current level. For example, grow 10
                // and lv1num 5 cap exp at 50, so existing exp 30 plus 40 gained is stored as 50.
                if (zhengguiexp > grow * lv1num)
                { 
                    zhengguiexp = grow * lv1num; 
                }
                zsoulitem.exp = zhengguiexp;
                // init is called after exp changes, as jinjiechenggong also does after it sets lv
                // and exp.
                zsoulitem.init();
                for (int i = 0; i < dislist.Count; i++)
                {
                    if (maindata != dislist[i])
                    {
                        playermanger.getPlayer_PackageInfo().RemoveItemFromPackage(dislist[i].propID, 1, playermanger);
                    }
                }
                return 3;
            }
        }
        else
        {
            // A percentage of 100 or more takes the same path as a successful roll, including the
            // removal of each consumed entry.
            jinjiechenggong(maindata, jinjielv, playermanger);
            for (int i = 0; i < dislist.Count; i++)
            {
                if (maindata != dislist[i])
                    playermanger.getPlayer_PackageInfo().RemoveItemFromPackage(dislist[i].propID, 1, playermanger);
            }

            return 2;
        }
    }

    /// <summary>
    /// Raises the main soul by one level and sets its exp from jinjielv. Negative jinjielv counts
    /// as 0, and the level never goes above 9.
    /// </summary>
    public static void jinjiechenggong(PackageBox maindata, int jinjielv, Z_Player_Manager playermanger)
    {
        itemObject zsouitem = playermanger.getPlayer_ItemInfo().GetItemObjectByPropID(maindata.propID);
        Z_Soul zsoulitem = (Z_Soul)zsouitem.Item;
        int jinjiecishu = jinjielv;
        if (jinjiecishu < 0)
        {
            jinjiecishu = 0;
        }
        // A soul already at level 9 stays at 9, but its exp is still recomputed from the level-9
        // tables.
        int zzjilvv = zsoulitem.lv + 1;
        if (zzjilvv > 9)
            zzjilvv = 9;
        int grow = hunchengzhang_Data_Control.GetGrow(zzjilvv);
        int lv1num = hunchengzhang_Data_Control.GetLv1num(zzjilvv);
        // Exp becomes grow * jinjielv, clamped between 1 and grow * lv1num. With grow 10 and
        // lv1num 5: jinjielv 3 gives 30, jinjielv 0 gives 1, and jinjielv 7 gives 70, which is
        // capped to 50.
        int chengzhanglast = grow * jinjiecishu;
        if (chengzhanglast == 0)
            chengzhanglast = 1;
        if (chengzhanglast > grow * lv1num)
            chengzhanglast = grow * lv1num;
        zsoulitem.lv = zzjilvv;
        zsoulitem.exp = chengzhanglast;
        hunshuxing_Data zsoudata = (hunshuxing_Data)zsouitem.Data;
        zsoulitem.init();
    }

    //zheng taifenbu
    public static double zhengtaifenbu(float x, float miu, float sigma)
    {
        // Computes 1 / (sqrt(2π)·σ) · e^(−(x−μ)² / (2σ²)) in float precision and then widens the
        // result to double. For x equal to miu and sigma 1, it returns about 0.3989.
        return 1.0 / (Mathf.Sqrt(2.0f * Mathf.PI) * sigma) * Mathf.Exp(-1f * Mathf.Pow((x - miu), 2) / (2 * Mathf.Pow(sigma, 2)));
    }

}
