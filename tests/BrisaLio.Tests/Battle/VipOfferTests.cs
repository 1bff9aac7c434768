using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>Job 43 VIP: the VIP promotion (Z_VIPTuiGuangUI_Manager) a player who has paid is offered back in the city
    /// after a lost fight (the hero's death sets Z_Hall_MonoManager.isShowGameHelper; the hall's helper popup then opens
    /// ShowVipTuiGuang): VIP 2's perks, what is still to pay, the model's preview, and the free tier-2 trial's request
    /// (ext tempVip AddTempVip, from item 230001's effect).</summary>
    [Collection("UnityEngine")]
    public class VipOfferTests : BattleHost
    {
        [Fact]
        public void ALostStageOffersAPayingPlayerTheVipTwoTrialBackInTheCity()
        {
            DistrictEvents = "702";
            BootWithStage(boot =>
            {
                boot.AddRow("VIP", Social.VipTests.VipRow(1, 10, "0;0", "0;0", "0;0"));
                boot.AddRow("VIP", Social.VipTests.VipRow(2, 50, "0;0", "0;0", "0;0", "4;1;100;2;50"));   // attack +100, defence +50
                // The trial card: effect 20 (tier 2 for 3600 s).
                boot.AddRow("item", Fields("1i3s8i1s3i1s1i1s1i2s", 0, 230001, 1, "VIP Card", 12, "20;2;3600"));
                // BasicData: 10 paid in all (77), one payment (90); VIP 1, the tier-2 trial never used.
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 77, 10);
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 90, 1);
                StageTimeRunsOut(boot);
            });
            Z_VIPTuiGuangUI_Manager offer = LoseAndComeBack();
            Assert.Equal("vip_2", offer.other_wz_02_sp.spriteName);
            Assert.Equal(new[] { "Attack+100", "Defense+50" }, offer.info_table_tran.GetComponentsInChildren<Z_VipTuiGuangUI_InfoLabel>().Select(l => l.text_label.text).ToArray());
            Assert.Equal(new[] { "zhandouli_4", "zhandouli_0" }, offer.need_rmb.num_sps.Where(n => n.enabled).Select(n => n.spriteName).ToArray());   // 50 - 10
            Assert.True(offer.mianfei_tran.gameObject.activeSelf);
            Assert.NotNull(offer.player_go.transform.Find("MyRoleModel"));

            // The trial starts only with the server's end time: a refusal leaves VIP 1, a yes makes it VIP 2.
            Z_Player_VIPManager vip = Z_Player_Manager.getInstants().GetVIPManager();
            UICamera.Click(offer.transform.Find("button").gameObject);
            Sfs2X.StandIn.ReceivedRequest asked = Sent("tempVip", "AddTempVip");
            Assert.Equal(2, asked.Params.GetInt("temp_vip_num"));
            Assert.Equal(3600, asked.Params.GetInt("vip_last_time"));
            Reply(asked, Obj("method", "AddTempVip", "result", 3));
            RunUntil(() => false, 3);
            Assert.Equal(1, vip.GetVipNum());
            UICamera.Click(offer.transform.Find("button").gameObject);
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "tempVip") == 2, 20));
            Reply(Sent("tempVip", "AddTempVip"), Obj("method", "AddTempVip", "result", 1, "zhp_end_str", "2;2000000000;1"));
            Assert.True(RunUntil(() => vip.GetVipNum() == 2, 5));
        }

        [Fact]
        public void ATierTwoWhosePerkIsATitleOffersThatTitle()
        {
            DistrictEvents = "702";
            BootWithStage(boot =>
            {
                boot.AddRow("VIP", Social.VipTests.VipRow(1, 10, "0;0", "0;0", "0;0"));
                boot.AddRow("VIP", Social.VipTests.VipRow(2, 50, "0;0", "0;0", "0;0"));
                // VIP 2's title (pid "18;2"), icon 7.
                boot.SetTable("chenghao", Rows(new object[] { 7, "", 18, "18;2", "Knight", "1;10", "1;20", 0, "VIP 2", 1, "", "7" }));
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 77, 10);
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 90, 1);
                StageTimeRunsOut(boot);
            });
            Z_VIPTuiGuangUI_Manager offer = LoseAndComeBack();
            Assert.Equal("chenghao_id_7", offer.other_ch_sp.spriteName);
            Assert.True(offer.mianfei_tran.gameObject.activeSelf);
        }

        /// <summary>The stage entered and lost (no revive), the lost banner clicked: the offer the city then opens.</summary>
        Z_VIPTuiGuangUI_Manager LoseAndComeBack()
        {
            EnterStage();
            Assert.True(RunUntil(() => G_PanelRoot.instance.promptRoot.Find("Reborn") != null, 300));
            UICamera.Click(G_PanelRoot.instance.promptRoot.Find("Reborn/cancelBtn").gameObject);
            Z_FightUI_Result lost = null;
            Assert.True(RunUntil(() => (lost = G_PanelRoot.instance.uiRoot.GetComponentInChildren<Z_FightUI_Result>()) != null && lost.GetComponent<BoxCollider>().enabled, 400));
            UICamera.Click(lost.gameObject);
            Assert.True(RunUntil(() => Application.loadedLevelName == "Level" && Z_Hall_MonoManager.Instance != null
                && Z_Hall_MonoManager.Instance.ComMainBg_tran.Find("VIPTuiGuangPanel") != null, 1500));
            return Z_Hall_MonoManager.Instance.ComMainBg_tran.Find("VIPTuiGuangPanel").GetComponent<Z_VIPTuiGuangUI_Manager>();
        }
    }
}
