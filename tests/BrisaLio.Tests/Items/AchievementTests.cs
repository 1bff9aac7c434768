using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 38 ACHIEVE: the character panel's achievement button -> UI/Chengjiu (Z_ChengJiu_UIManager); a series' row
    // (UI/ChengJiu/chengjiu_info, Z_ChengJiu_BigInfo.LingjiangBtn) and the point chests (Z_ChengJiu_AwardGoal)
    // -> ext playerChengjiu -> HandleGetChengjiu.
    [Collection("UnityEngine")]
    public class AchievementTests : GrowthHost
    {
        /// <summary>Two battle achievements of one series (500 gold and 10 points; 30 diamonds and 20 points); the
        /// battle category's chests at 10 points (100 gold) and 30 points (50 diamonds). The first is done.</summary>
        static void Achievements(SfsBootData b)
        {
            b.SetTable("chengjiu", Table(
                new object[] { 101, 1, 1f, 1, 0, "Win 5 fights", 10, "0;500", "", "1;5", "10;0;100", "30;1;50", "0;0", "0;0", "0;0" },
                new object[] { 102, 1, 1f, 2, 1, "Win 50 fights", 20, "1;30", "", "1;50", "10;0;100", "30;1;50", "0;0", "0;0", "0;0" }));
            b.SetReply("playerChengjiu", "method=getChengjiuInfo", Obj("method", "getChengjiuInfo", "result", 1,
                "chengjiu", Arr(Arr(2, Arr(101, 1, ""), Arr(102, 0, "")), Arr(0))));
            Opened(b, 7);
        }

        /// <summary>The achievement screen, opened from the character panel.</summary>
        Z_ChengJiu_UIManager Screen() => CharacterScreen<Z_ChengJiu_UIManager>("chengjiu_btn", "Chengjiu");

        [Fact]
        public void ADoneAchievementPaysAndItsPointsOpenTheFirstChestButNotTheSecond()
        {
            BootWith = Achievements;
            City();
            Z_ChengJiu_UIManager screen = Screen();
            Assert.Equal(Z_ChengJiu_UIManager.PAGE_INDEX.ZHANDOU, screen.page_index);   // the category with a claim waiting
            Assert.Equal("0/30", screen.submain_page.total_point_label.text);

            // The series' row opens its two achievements; the first one's claim is paid.
            Click(screen.submain_page.info_table, "00wancheng0");   // a row with a claim waiting sorts first
            Transform tips = screen.submain_page.tipPage_manager.info_table.transform;
            Assert.StartsWith("Win 50 fights", tips.Find("chengjiu_info1").GetComponent<Z_ChengJiu_BigInfo>().des_label.text);
            int gold = Info.getActorgold();
            Click(tips, "chengjiu_info0/lingjiangBtn");
            Assert.Equal(101, Sent("playerChengjiu", "GetChengjiuGoods").Params.GetInt("chengjiu_id"));
            Reply("playerChengjiu", Obj("method", "GetChengjiuGoods", "result", 1, "chengjiu_id", 101));
            RunUntil(() => false, 5);
            Assert.Equal(gold + 500, Info.getActorgold());
            Assert.True(tips.Find("chengjiu_info0").GetComponent<Z_ChengJiu_BigInfo>().lingjiang_state_03.enabled);   // claimed
            Assert.Equal("10/30", screen.submain_page.total_point_label.text);

            // 10 points: the 30-point chest refuses, the 10-point chest pays.
            Click(screen.submain_page, "awardGoal1");
            Assert.Equal("Not enough achievement points", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Click(screen.submain_page, "awardGoal0");
            Assert.Equal(0, Sent("playerChengjiu", "GetChengjiuAwardGoalGoods").Params.GetInt("awardindex"));
            Reply("playerChengjiu", Obj("method", "GetChengjiuAwardGoalGoods", "result", 1, "chengkind", 1, "awardindex", 0));
            Assert.Equal(gold + 600, Info.getActorgold());
            Assert.True(Z_Player_Manager.getInstants().getPlayerChengJiuManager().IsGetAwardGoalByKindAndIndex(1, 0));

            // The overview asks for the player's rank.
            Click(screen, "upBtns/zonglan_btn");
            Assert.NotNull(Sent("playerChengjiu", "GetChengjiuRank"));
            Reply("playerChengjiu", Obj("method", "GetChengjiuRank", "result", 1, "chengJiuRank", 7));
            Assert.Equal("Rank:7", screen.main_page.current_paihang_label.text);
            Assert.Equal("10/30", screen.main_page.zhandou_btn.num_label.text);
        }

        [Fact]
        public void TheBattlePageCountsTheChestsAlreadyOpened()
        {
            BootWith = b =>
            {
                Achievements(b);
                // The first achievement's reward taken (10 points), the battle category's first chest opened.
                b.SetReply("playerChengjiu", "method=getChengjiuInfo", Obj("method", "getChengjiuInfo", "result", 1,
                    "chengjiu", Arr(Arr(2, Arr(101, 2, ""), Arr(102, 0, "")), Arr(1, Arr(1, 0)))));
            };
            City();
            Z_ChengJiu_UIManager screen = Screen();
            Click(screen, "upBtns/zhandou_btn");
            Assert.Equal("10/30", screen.submain_page.total_point_label.text);
            Assert.Equal("1", screen.submain_page.award_goal_num_label.text);
        }

        [Fact]
        public void ARefusedClaimPaysNothing()
        {
            BootWith = Achievements;
            City();
            Z_ChengJiu_UIManager screen = Screen();
            Click(screen.submain_page.info_table, "00wancheng0");
            Transform row = screen.submain_page.tipPage_manager.info_table.transform.Find("chengjiu_info0");
            int gold = Info.getActorgold();
            Click(row, "lingjiangBtn");
            Assert.Equal(101, Sent("playerChengjiu", "GetChengjiuGoods").Params.GetInt("chengjiu_id"));
            Reply("playerChengjiu", Obj("method", "GetChengjiuGoods", "result", 4, "chengjiu_id", 101));
            Assert.Equal("The bag is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(gold, Info.getActorgold());
            Assert.False(row.GetComponent<Z_ChengJiu_BigInfo>().lingjiang_state_03.enabled);   // not claimed
            Assert.Equal("0/30", screen.submain_page.total_point_label.text);
        }
    }
}
