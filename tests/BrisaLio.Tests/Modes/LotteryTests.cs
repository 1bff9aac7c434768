/*
 * Tests the lottery screen. Each test boots with chosen balances and draw counts, opens the panel
 * through Open, clicks the confirm dialog's one or ten button and checks what is sent (payType,
 * numType) and how the labels, the balances and the bag change after each reply. Open sets
 * BootWith before it connects, so a test must call it before any click.
 */
using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>63 LOTTERY: TianJi draws from the hall (Z_Hall_MonoManager.ShowChouJiang -> C_ChouJiangManager, its
    /// confirm dialog C_ChouJiangqueren one/ten buttons -> ext tianjiReward -> HandleTianjiReward -> C_ChouJiangResult).</summary>
    [Collection("UnityEngine")]
    public class LotteryTests : EventsHost
    {
        /// <summary>
        /// Item ids passed to Items at boot, so that lottery items such as the reward 420022
        /// resolve in the bag and in the result panel.
        /// </summary>
        static readonly int[] Shown = { 299101, 610001, 299103, 410004, 910002, 510202, 420022, 910001, 299105, 250023,
            910004, 420011, 299102, 220028, 510201, 210028, 610002, 420014 };

        // The lottery from the hall's button: a draw costs 100 gold or 2 diamonds, 20 gold draws and 5 diamond draws a day.
        C_ChouJiangManager Open(int gold, int diamonds, int diamondDrawsUsed, int stones = 0)
        {
            BootWith = d =>
            {
                // diamondDrawsUsed is the count already used today, so passing 5 against the limit
                // of 5 leaves none, as the third test checks.
                PlayerData(d, At.Gold, gold, At.Diamonds, diamonds, At.TianjiNum, diamondDrawsUsed, At.FirstTianji, "1;1;1;1", At.ActorStone, stones);
                // Prices and daily limits the assertions rely on: 100 gold or 2 diamonds a draw,
                // 20 gold draws and 5 diamond draws a day.
                Settings(d, Setting.TianjiCosumeGold, 100, Setting.TianjiRewardGoldLimitNum, 20, Setting.TianjiCosumeDiamond, 2,
                    Setting.TianjiRewardLimitNum, 5);
                Items(d, Shown);
                EmptyBag(d, 5);
                Equips(d, 110038);
            };
            ConnectMainZone();
            Click(UpButton("07_ChouJiang"));
            Assert.NotNull(Sent("tianjiReward", "getTimeLeft"));
            // The getTimeLeft request is answered before the panel is returned; no test checks the
            // 3600 in this reply.
            Reply("tianjiReward", Obj("method", "getTimeLeft", "timeLeft", 3600L));
            return Hall.ComMainBg_tran.Find("ChouJiangPanel").GetComponent<C_ChouJiangManager>();
        }

        [Fact]
        public void AGoldDrawPaysOutGoldAndAnItemWhileTenDrawsWantMoreGold()
        {
            C_ChouJiangManager ui = Open(500, 0, 0);
            Assert.Equal("500", ui.m_tongqian.text);
            Click(ui, "fuxiBtn");
            C_ChouJiangqueren q = ui.m_queren;
            Assert.Equal("100", q.m_money1.text);
            // Ten draws cost 10 * 100 = 1000 gold, more than the 500 held, so the price is shown
            // with the red prefix.
            Assert.Equal("[ff0000]1000", q.m_money2.text);
            Assert.Equal("20/20", q.m_cishu.text);

            Click(q, "tenBtn");
            // The condition is never true, so this only lets a few frames pass, giving any request
            // time to be sent before the test asserts that none was.
            RunUntil(() => false, 3);
            Assert.Equal("Not enough gold", Tip());
            Assert.Null(Sent("tianjiReward", "choujiang"));

            Click(q, "btns/onebtn");
            ISFSObject p = Sent("tianjiReward", "choujiang").Params;
            Assert.Equal(1, p.GetInt("payType"));
            Assert.Equal(1, p.GetInt("numType"));
            // finalGold 450 is 500 held, minus 100 for the draw, plus the 50 goldnum won;
            // finalGoldRewardTimes 1 turns the counter from 20/20 to 19/20.
            Reply("tianjiReward", Obj("method", "choujiang", "result", 1, "numType", 1, "choujiangInfo", "1;1;1;1",
                "finalGold", 450, "finalDiamond", 0, "finalStone", 0, "finalRewardTimes", 0, "finalGoldRewardTimes", 1,
                "goldnum", 50, "itemlist", Arr(1, Prop(420022, "t1", 2)), "rewardInfo", Arr(Arr("t1", 2)), "spendType", 1));

            Assert.Equal(450, Player.getActorgold());
            Assert.True(Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(420022, 2, Z_Player_Manager.getInstants()));
            Assert.True(ui.m_result.gameObject.activeSelf);
            Assert.True(ui.m_result.m_tenobj.activeSelf);
            // The labels are sorted because the test does not rely on their display order; as
            // strings, "2" sorts before "50".
            Assert.Equal(new[] { "2", "50" }, ui.m_result.m_items.Take(2).Select(i => i.m_num.text).OrderBy(t => t));
            Assert.Equal("19/20", q.m_cishu.text);
            Assert.Equal("450", ui.m_tongqian.text);
        }

        [Fact]
        public void WithFewerThanTenStonesTheTenDrawIsPaidInGold()
        {
            // Three draw stones pay single draws only: the ten-draw shows its gold price and asks for gold.
            C_ChouJiangManager ui = Open(1000, 0, 0, 3);
            Click(ui, "fuxiBtn");
            C_ChouJiangqueren q = ui.m_queren;
            // With 3 stones the single draw is priced at one stone, but 3 is fewer than 10, so the
            // ten-draw falls back to 10 * 100 gold.
            Assert.Equal("1", q.m_money1.text);
            Assert.Equal("1000", q.m_money2.text);
            Assert.Equal("icon_gold", q.m_icon2.spriteName);
            Click(q, "tenBtn");
            ISFSObject p = Sent("tianjiReward", "choujiang").Params;
            Assert.Equal(1, p.GetInt("payType"));
            Assert.Equal(10, p.GetInt("numType"));
        }

        [Fact]
        public void NoDiamondDrawIsRequestedOnceTheDailyDrawsAreUsedUp()
        {
            C_ChouJiangManager ui = Open(0, 10, 5);
            Click(ui, "main/pangu/pangubtn");
            Assert.Equal("[ff0000]0/5", ui.m_queren.m_cishu.text);
            Click(ui.m_queren, "btns/onebtn");
            Assert.Equal("No draws left today", Tip());
            Assert.Null(Sent("tianjiReward", "choujiang"));
        }

        [Fact]
        public void AFailedDrawChangesNoBalance()
        {
            C_ChouJiangManager ui = Open(0, 10, 0);
            Click(ui, "main/pangu/pangubtn");
            Click(ui.m_queren, "btns/onebtn");
            Assert.Equal(2, Sent("tianjiReward", "choujiang").Params.GetInt("payType"));
            // result 0 marks a failed draw: the result panel stays closed and the 10 diamonds and
            // the 5/5 counter stay as they were.
            Reply("tianjiReward", Obj("method", "choujiang", "result", 0, "numType", 1));
            Assert.False(ui.m_result.gameObject.activeSelf);
            Assert.Equal("10", ui.m_xuanshi.text);
            Assert.Equal("5/5", ui.m_queren.m_cishu.text);
        }
    }
}
