/*
 * Tests the meridian panel opened from hall button 01, where the player breaks through acupoints
 * and the panel shows the result. Meridians and Channels write the channel table, the energy
 * table, the gold and the character's pulseInfo into the boot data before City boots. Each test
 * then clicks through the panel and checks the chongXue request the server receives. Its Reply
 * drives the rank, energy, gold and acupoint states the panel shows. The tests also cover a local
 * refusal for too little gold and a panel whose other channel buttons do nothing.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 34 PULSE: hall button 01 -> Prefabs/UI/JingMaiPanel (C_JingMaiManager, G_PulsePanelManager); a channel's
    // acupoints, break through -> ext playerPulseInfo chongXue -> HandlePlayerPulseInfo.
    [Collection("UnityEngine")]
    public class PulseTests : GrowthHost
    {
        /// <summary>A channel table row (Channel_Data.Init): rank limit 3, 10 zhenqi and 100 gold a try, attack +5 a rank.</summary>
        internal static object[] Acupoint(int id, string name, string after, int minProbability)
        {
            // The second value is the id divided by 100000, so 101101 belongs to channel 1 and
            // 201101 to channel 2; the predecessor's id sits at index 8 and the lowest rate at
            // index 14, which Channels reads.
            List<object> row = new List<object> { id, id / 100000, name, 0, 3, 0, 0, 0, after, 0, 10, 100, 0, 0, minProbability, 100, "", 10, 5 };
            for (int i = 0; i < 25; i++) row.Add(0);
            // This flag is set only for an acupoint that follows another, so the first one carries
            // an empty string.
            row.AddRange(new object[] { "", "", "", "", "", "", 0, after.Length > 0 ? "1" : "", "", 0, 0, "0" });
            return row.ToArray();
        }

        void Meridians(SfsBootData b, int gold, int channels = 8)
        {
            // Channel 1: two acupoints, the second after the first's rank 1; channels 2..8 one each, after those.
            List<object[]> rows = new List<object[]> { Acupoint(101101, "Yongquan", "", 100), Acupoint(101102, "Taixi", "101101", 30) };
            // For c = 2 the id is 201101; with channels = 1 this loop does not run and only
            // channel 1's two acupoints exist.
            for (int c = 2; c <= channels; c++) rows.Add(Acupoint(c * 100000 + 1101, "Point" + c, "101102", 30));
            Channels(b, rows.ToArray());
            b.SetTable("channel_energy", Table(new object[] { 1, 1, 0, "100", "1", "60" }));
            // BasicData index 1 holds the gold, as GrowthHost's Basic lists.
            Basic(b, 1, gold);
        }

        /// <summary>The channel table of these rows, each acupoint at rank 0 in the character's pulseInfo, at the rate the
        /// server kept for it (kept, by row) or else at its lowest.</summary>
        internal static void Channels(SfsBootData b, object[][] rows, params int[] kept)
        {
            b.SetTable("channel", Table(rows));
            // The first acupoint open; 50 zhenqi.
            List<object> pulse = new List<object> { rows.Length };
            // Each entry is the acupoint id, its rank 0, an open flag set only for 101101, and its
            // rate; the list starts with the entry count.
            for (int i = 0; i < rows.Length; i++)
                pulse.AddRange(new object[] { rows[i][0], 0, rows[i][0].Equals(101101) ? 1 : 0, i < kept.Length ? kept[i] : rows[i][14] });
            pulse.AddRange(new object[] { 1, 50, 0L, 0L, 0L, 0L, 0L, false });
            PlayerInfo(b).PutSFSArray("pulseInfo", Arr(pulse.ToArray()));
        }

        [Fact]
        public void ABreakThroughRaisesTheRankOpensTheNextAcupointAndTooLittleGoldStopsTheNext()
        {
            BootWith = b => Meridians(b, 150);
            City();
            HallButton(1);
            G_PulsePanelManager pulse = C_JingMaiManager.getInstance().m_pulsemanager;
            Assert.Equal("Yongquan", pulse.name_label.text);
            Assert.Equal("0/3", pulse.rank_label.text);
            Assert.Equal("50/100", pulse.energy_label.text);
            Assert.False(pulse.xiu_btns[2].gameObject.activeSelf);   // the channel has two acupoints

            Click(pulse, "jingmai/JingMaiInfo/ChongXueButton");
            ISFSObject asked = Sent("playerPulseInfo", "chongXue").Params;
            Assert.Equal(101101, asked.GetInt("pulseID"));
            Assert.Equal(0, asked.GetInt("curXueRank"));
            Reply("playerPulseInfo", Obj("method", "chongXue", "result", 1, "gold", 100, "chongXueTotalTime", 0L, "energy", 40,
                "actorDiamond", 0, "curXueRank", 1, "chongXueRand", 60, "chongXueTimeOut", false));
            // The asserted gold of 50 is the boot's 150 less the reply's 100, so a successful
            // reply's gold is taken as a cost.
            Assert.Equal("1/3", pulse.rank_label.text);
            Assert.Equal("40/100", pulse.energy_label.text);
            Assert.Equal(50, Info.getActorgold());
            G_AcupointDynamicDataControl points = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl();
            // Taixi follows Yongquan, so raising Yongquan to rank 1 moves Taixi to state 1.
            Assert.Equal(1, points.getAcupiontDynamicDataForId(101102).getState());
            // Rank 1 at +5 attack a rank gives 5.
            Assert.Equal(5, points.GetTotalAttributs()[0]);

            // The opened acupoint costs 100 gold; 50 are left: refused before anything is sent.
            Click(pulse, "xue/body/points/xiu1");
            Assert.Equal("Taixi", pulse.name_label.text);
            Click(pulse, "jingmai/JingMaiInfo/ChongXueButton");
            Assert.Equal("Not enough gold", Z_Tip_Manager.getInstants().ShowTipLabelText);
            RunUntil(() => false, 10);
            // Only the first break-through request was sent; the second click stopped before
            // reaching the server.
            Assert.Single(Server.Requests.FindAll(r => r.Command == "playerPulseInfo"));
        }

        [Fact]
        public void AFailureTakesTheServersGoldAndEnergyAsTheyAre()
        {
            BootWith = b => Meridians(b, 1000);
            City();
            HallButton(1);
            G_PulsePanelManager pulse = C_JingMaiManager.getInstance().m_pulsemanager;
            Click(pulse, "jingmai/JingMaiInfo/ChongXueButton");
            Assert.NotNull(Sent("playerPulseInfo", "chongXue"));
            // On this failure the reply's playerActorgold and playerEnergy replace the totals as
            // given, so gold reads 90 and the rank stays 0.
            Reply("playerPulseInfo", Obj("method", "chongXue", "result", 6, "playerActorgold", 90, "playerEnergy", 70));
            Assert.Equal(90, Info.getActorgold());
            Assert.Equal("70/100", pulse.energy_label.text);
            Assert.Equal("0/3", pulse.rank_label.text);
        }

        [Fact]
        public void AnAcupointShowsTheRateTheServerKeptForIt()
        {
            // Yongquan starts at 30; failed tries raised it to 50.
            BootWith = b =>
            {
                // The kept rate of 50 overrides the row's lowest rate of 30, and the label shows
                // the kept value.
                Channels(b, new[] { Acupoint(101101, "Yongquan", "", 30) }, 50);
                b.SetTable("channel_energy", Table(new object[] { 1, 1, 0, "100", "1", "60" }));
                Basic(b, 1, 1000);
            };
            City();
            HallButton(1);
            Assert.Equal("50%", C_JingMaiManager.getInstance().m_pulsemanager.probability_label.text);
        }

        [Fact]
        public void ThePanelOpensForAPlayerWithOnlyTheFirstChannelAndItsOtherChannelButtonsDoNothing()
        {
            BootWith = b => Meridians(b, 150, 1);
            City();
            HallButton(1);
            G_PulsePanelManager pulse = C_JingMaiManager.getInstance().m_pulsemanager;
            Assert.Equal("Yongquan", pulse.name_label.text);
            Click(pulse, "rollingPanel/02btn");
            // With only channel 1 in the table the click leaves the current channel at 1.
            Assert.Equal(1, pulse.current_classify);
        }
    }
}
