/*
 * Builds a rank table of 25 levels and a one-row arena table, then boots with rank stones and
 * jade. The tests feed a getDoushiInfo reply, open the rank page through hall button 7 and its
 * pkLvBtn, and press the first rank's button. That opens the activation tip when the rank is
 * inactive and the upgrade tip when it is active. Each request is checked, and the hand-made reply
 * must update the player's rank list and stone stack.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 39 DOUSHI: the character panel's rank page (SL_RightPanelManager.PKLvBtn, Z_Role_DoushiManager.DouShiBtn); the
    // activation tip (Z_Role_ChengHaoTip) and the upgrade tip (Z_Role_DoushiShengji) -> ext playerDoushi -> HandleGetDouShi.
    [Collection("UnityEngine")]
    public class DoushiTests : GrowthHost
    {
        /// <summary>
        /// Stone and Jade are the item ids the rank rows name as their costs.
        /// </summary>
        const int Stone = 420021, Jade = 420022;

        /// <summary>25 rank levels, five a tier: each costs 2 rank stones, a tier 1 jade, and gives Strength, Intellect
        /// and Mind; the arena's first level.</summary>
        static void Ranks(Sfs2X.StandIn.SfsBootData b)
        {
            List<object[]> ranks = new List<object[]>();
            for (int id = 1; id <= 25; id++)
            {
                // Rank id's row costs two stones and one jade, and its three bonuses are id, 2 ×
                // id and 3 × id, so rank 1 gives 1, 2 and 3.
                List<object> row = new List<object> { id, id, "Rank " + id, 0, Stone + ";2", 0, Jade + ";1", id, 2 * id, 3 * id };
                // Thirteen zeros pad the row to 23 columns.
                for (int i = 3; i < 16; i++) row.Add(0);
                ranks.Add(row.ToArray());
            }
            b.SetTable("doushi", Table(ranks.ToArray()));
            // The arena row has 16 columns; id 1 is named Novice and the rest are empty strings.
            object[] arena = new object[16];
            arena[0] = 1; arena[1] = "Novice"; arena[2] = 0;
            for (int i = 3; i < 16; i++) arena[i] = "";
            b.SetTable("arena", Table(arena));
            b.SetTable(G_BaseTabelHandler.item_table, ItemKit.Rows(ItemKit.ItemRow(Stone, "Rank stone"), ItemKit.ItemRow(Jade, "Rank jade")));
            // Opening hall button 7 lets RankPage reach the character panel.
            Opened(b, 7);
        }

        /// <summary>The character panel's rank page, opened from the hall.</summary>
        Transform RankPage()
        {
            HallButton(7);
            // The right panel is found by path from the hall's parent, so it breaks if the panel
            // hierarchy moves.
            Transform page = Hall.transform.parent.Find("MyRole/UI/RightPanel");
            Click(page, "pkLvBtn");
            return page;
        }

        [Fact]
        public void ARankIsActivatedWithThePickedBonusAfterARefusalWithoutOneAndThenUpgraded()
        {
            BootWith = b =>
            {
                Ranks(b);
                ItemKit.Bag(b, 6, 0, ItemKit.Prop(Stone, "s1", 5), ItemKit.Prop(Jade, "j1", 1));
            };
            City();
            // The server sends the character's five ranks, none active.
            Reply("playerDoushi", Obj("method", "getDoushiInfo", "result", 1, "doushi", Arr(5, 1, 0, 0, 0, 6, 0, 0, 1, 11, 0, 0, 2, 16, 0, 0, 3, 21, 0, 0, 4)));
            Transform page = RankPage();
            Transform rank = page.Find("chenghao_go/role_doushi");
            Click(rank, "doushiBtn");
            Z_Role_ChengHaoTip activate = rank.GetComponent<Z_Role_DoushiManager>().jihuo_tip;
            Assert.True(activate.gameObject.activeSelf);
            // The second bonus of rank 1 is 2 × 1 = 2.
            Assert.Equal("Intellect+2", activate.btninfos[1].info_label.text);

            Click(activate, "okBtn");
            Assert.Equal("Pick a bonus first", Z_Tip_Manager.getInstants().ShowTipLabelText);
            // With no bonus picked, the confirmation tip stays hidden.
            Assert.False(activate.tip_second.gameObject.activeSelf);

            Click(activate, "btninfo1");
            Click(activate, "okBtn");
            Click(activate, "tip_second/okBtn");
            ISFSObject asked = Sent("playerDoushi", "DoushiJiHuo").Params;
            // The button index is 0-based, but infoindex is 1-based, so btninfo1 is sent as 2.
            Assert.Equal(0, asked.GetInt("indexinall"));
            Assert.Equal(1, asked.GetInt("lvindex"));
            Assert.Equal(2, asked.GetInt("infoindex"));   // the second bonus: Intellect
            Reply("playerDoushi", Obj("method", "DoushiJiHuo", "result", 1, "usedCailiao", ItemKit.List(ItemKit.Prop(Stone, "s1", 3)),
                "indexinall", 0, "lvindex", 1, "infoindex", 2));
            Z_Player_DouShi first = Z_Player_Manager.getInstants().getPlayerDoushiManager().all_doushi_list[0];
            Assert.Equal(Z_Player_DouShi.DOUSHI_STATE_JIHUO, first.state);
            // usedCailiao carries the stack's new count, 5 − 2 = 3, and the bag takes it as it
            // stands.
            Assert.Equal(3, ItemKit.Owned("s1").num);

            // The page shown again: the active rank's upgrade tip, its bonus listed.
            Click(page, "pkLvBtn");
            Click(page, "pkLvBtn");
            Click(rank, "doushiBtn");
            Z_Role_DoushiShengji upgrade = rank.GetComponent<Z_Role_DoushiManager>().shengji_tip;
            Assert.True(upgrade.gameObject.activeSelf);
            Assert.Equal("Intellect+2", upgrade.info_labels[0].text);
            // The label reads held/needed: 3 stones against the 2 a level costs.
            Assert.Equal("3/2", upgrade.need_doushi_num_label.text);
            Click(upgrade, "shengjiBtn");
            Assert.Equal(1, Sent("playerDoushi", "DoushiShengji").Params.GetInt("lvindex"));
            Reply("playerDoushi", Obj("method", "DoushiShengji", "result", 1, "usedCailiao", ItemKit.List(ItemKit.Prop(Stone, "s1", 1)),
                "indexinall", 0, "lvindex", 1, "infoindex", 2));
            // The upgrade moves the rank from level 1 to 2 and leaves it active.
            Assert.Equal(2, first.lv_index);
            Assert.Equal(Z_Player_DouShi.DOUSHI_STATE_JIHUO, first.state);
        }

        [Fact]
        public void TheFifthLevelOfATierIsMaxed()
        {
            BootWith = b => { Ranks(b); ItemKit.Bag(b, 6, 0, ItemKit.Prop(Stone, "s1", 3)); };
            City();
            // The server sends the character's five ranks, the first active at level 4.
            Reply("playerDoushi", Obj("method", "getDoushiInfo", "result", 1, "doushi", Arr(5, 4, 1, 1, 0, 6, 0, 0, 1, 11, 0, 0, 2, 16, 0, 0, 3, 21, 0, 0, 4)));
            Transform page = RankPage();
            Transform rank = page.Find("chenghao_go/role_doushi");
            Click(rank, "doushiBtn");
            Z_Role_DoushiShengji upgrade = rank.GetComponent<Z_Role_DoushiManager>().shengji_tip;
            Click(upgrade, "shengjiBtn");
            // The request names the current level, 4.
            Assert.Equal(4, Sent("playerDoushi", "DoushiShengji").Params.GetInt("lvindex"));
            Reply("playerDoushi", Obj("method", "DoushiShengji", "result", 1, "usedCailiao", ItemKit.List(ItemKit.Prop(Stone, "s1", 1)),
                "indexinall", 0, "lvindex", 4, "infoindex", 1));
            Z_Player_DouShi first = Z_Player_Manager.getInstants().getPlayerDoushiManager().all_doushi_list[0];
            Assert.Equal(5, first.lv_index);
            // Level 5 is the last of the first tier, so the rank becomes maxed instead of active.
            Assert.Equal(Z_Player_DouShi.DOUSHI_STATE_MANJI, first.state);

            // The page shown again: the upgrade tip's button reads top level.
            Click(page, "pkLvBtn");
            Click(page, "pkLvBtn");
            Click(rank, "doushiBtn");
            // The button's label turns grey once the rank is maxed.
            Assert.Equal("[a0a0a0]Top level[-]", upgrade.shengji_label.text);
        }
    }
}
