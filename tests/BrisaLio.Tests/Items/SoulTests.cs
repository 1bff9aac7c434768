using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 32 SOUL: hall button 03 -> Prefabs/UI/ShiHunPanel (C_ShiHunPanelManager), its soul-eater tab (C_SoulEaterManager):
    // a main soul and a fed one picked from the bag (UI/Pack/SoulEaterpack_prefab), SwallowBtn -> ext SwallSoulEaterinfo
    // -> cmd Playersoul -> HandlePlayerSoul.
    [Collection("UnityEngine")]
    public class SoulTests : GrowthHost
    {
        const int Wolf = 310001, Bear = 310002;

        /// <summary>A soul stone row (hunshuxing_Data.init): rank 1, its kind, strength +2 (and with more stats, intellect,
        /// mind... +2 too).</summary>
        static object[] SoulRow(int id, string name, int kind, int stats = 1)
        {
            List<object> row = new List<object> { id, name, "Atlas_soul_1;soul_" + id, "", 1, kind, 0, 10, 2f };
            for (int i = 0; i < 16; i++) row.Add(i < stats - 1 ? 2f : 0f);
            row.AddRange(new object[] { "", 0, kind, "", "", 1 });
            return row.ToArray();
        }

        /// <summary>A soul stone as itemObject.GetData reads it (Z_Soul's saved fields: exp, level, born index, born and nine
        /// bonuses).</summary>
        static SFSArray Soul(int basicId, string pid, int lv)
        {
            return Arr(3, basicId, 1, 1, pid, 1, 0, 0, 0f, Arr(0, lv, 0, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f));
        }

        /// <summary>The bag's row that shows a soul stone of this kind and level.</summary>
        static C_SoulEaterpackManager Pack(Transform bag, int kind, int lv)
        {
            return bag.GetComponentsInChildren<C_SoulEaterpackManager>().First(p => p.m_soul_kind.spriteName == "soul_kind1_0" + kind && p.m_lv.text == "Lv." + lv);
        }

        static void Souls(SfsBootData b)
        {
            b.SetTable("hunshuxing", Table(SoulRow(Wolf, "Wolf", 1), SoulRow(Bear, "Bear", 2)));
            // Level 1 to 2 costs 100 gold.
            b.SetTable("hunchengzhang", Table(new object[] { 1, 1, 10, 20, 0, 100, 0 }, new object[] { 2, 1, 20, 40, 0, 200, 0 }));
            Basic(b, 1, 150);
        }

        /// <summary>The soul panel's soul-eater tab, opened from the hall.</summary>
        C_SoulEaterManager Eater()
        {
            HallButton(3);
            C_ShiHunPanelManager panel = C_ShiHunPanelManager.getInstance();
            Click(panel, "basePanel/tunshi");
            RunUntil(() => false, 30);   // the tab empties its slots 0.2 s after it first opens
            return panel.m_souleatermanager;
        }

        [Fact]
        public void AFedSoulLevelsTheMainOneAndTooLittleGoldRefusesTheNext()
        {
            BootWith = b => { Souls(b); ItemKit.Bag(b, 6, 0, Soul(Wolf, "s1", 1), Soul(Bear, "s2", 1), Soul(Bear, "s3", 2)); };
            City();
            C_SoulEaterManager eater = Eater();
            Transform bag = eater.m_packmanager.m_leftpaks.transform;

            Click(Pack(bag, 1, 1));
            Click(eater, "Left/taiziquan/fangru");
            Assert.Equal("s1", C_SoulEaterManager.g_maindata.m_PID);
            Click(Pack(bag, 2, 1));
            Click(eater, "Left/taiziquan/fangru");
            Click(eater, "Left/taiziquan/SwallowButton");
            ISFSObject fed = Sent("SwallSoulEaterinfo", "SwallSoulEaterinfo").Params;
            Assert.Equal("s1", fed.GetUtfString("u_mainid"));
            Assert.Equal("s2", fed.GetSFSArray("soul_list").GetUtfString(1));
            Reply("Playersoul", Obj("method", "SwallSoulEater", "m_result", true, "useNum", 1, "m_type", 0, "m_lv", 2, "m_exp", 0,
                "usedCailiao", ItemKit.List(Soul(Bear, "s2", 0), Soul(Wolf, "s1", 2))), "SwallSoulEaterinfo");
            RunUntil(() => false, 60);
            Assert.Null(ItemKit.Owned("s2"));
            Assert.Equal(2, ((Z_Soul)ItemKit.Owned("s1").Item).lv);
            Assert.True(C_SoulEaterManager.g_allenable);
            Assert.StartsWith("2", eater.m_showcaos[0].m_soul_showlv.text);   // the main soul, now level 2

            // A level-2 soul costs 200 gold to feed; 150 are left: refused before anything is sent.
            Click(Pack(bag, 2, 2));
            Click(eater, "Left/taiziquan/fangru");
            Click(eater, "Left/taiziquan/SwallowButton");
            Assert.Equal("Not enough gold", Z_Tip_Manager.getInstants().ShowTipLabelText);
            RunUntil(() => false, 10);
            Assert.Single(Server.Requests.FindAll(r => r.Command == "SwallSoulEaterinfo"));
        }

        [Fact]
        public void AMainSoulWithThreeBaseStatsShowsTheFirst()
        {
            BootWith = b => { Souls(b); b.SetTable("hunshuxing", Table(SoulRow(Wolf, "Wolf", 1, 3))); ItemKit.Bag(b, 6, 0, Soul(Wolf, "s1", 1)); };
            City();
            C_SoulEaterManager eater = Eater();
            Click(Pack(eater.m_packmanager.m_leftpaks.transform, 1, 1));
            Click(eater, "Left/taiziquan/fangru");
            Assert.Equal("s1", C_SoulEaterManager.g_maindata.m_PID);
            Assert.StartsWith(Const.equipchars_text[7] + "[00ff00]+2[-]", eater.m_xiaohao.m_zhuhun_shuxingLabel.text);
        }

        [Fact]
        public void AFailedFeedKeepsTheFedSoul()
        {
            BootWith = b => { Souls(b); ItemKit.Bag(b, 6, 0, Soul(Wolf, "s1", 1), Soul(Bear, "s2", 1)); };
            City();
            C_SoulEaterManager eater = Eater();
            Transform bag = eater.m_packmanager.m_leftpaks.transform;
            Click(Pack(bag, 1, 1));
            Click(eater, "Left/taiziquan/fangru");
            Click(Pack(bag, 2, 1));
            Click(eater, "Left/taiziquan/fangru");
            Click(eater, "Left/taiziquan/SwallowButton");
            Assert.Equal("s2", Sent("SwallSoulEaterinfo", "SwallSoulEaterinfo").Params.GetSFSArray("soul_list").GetUtfString(1));
            Reply("Playersoul", Obj("method", "SwallSoulEater", "m_result", false, "usedCailiao", ItemKit.List(Soul(Bear, "s2", 0))), "SwallSoulEaterinfo");
            RunUntil(() => false, 60);
            Assert.NotNull(ItemKit.Owned("s2"));
            Assert.StartsWith("1", eater.m_showcaos[0].m_soul_showlv.text);   // the main soul, still level 1
        }
    }
}
