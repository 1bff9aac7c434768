using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>61 CANGBAO: the treasure hub from the hall (Z_Hall_MonoManager.ShowCangBao -> Z_CangBao_UIManager), a game's
    /// tip (Z_CangBao_Game.TurnToTwo -> Z_CangBao_Tip.GoInBtn -> Z_CangBao_Game.ButtonClick -> ext cangbaoConsume ->
    /// handleCangbaoConsume -> the game's stage).</summary>
    [Collection("UnityEngine")]
    public class CangBaoTests : ModesHost
    {
        [Fact]
        public void TheMineIsEnteredForItsPriceOnceTheFreeRunIsUsedAndThePalaceWaitsForItsLevel()
        {
            BootWith = d =>
            {
                // Mine and palace (and the hub's other modes) open, the day's free run of the mine used, 15 diamonds.
                PlayerData(d, Diamonds, 15, Cangbao01Times, 1, OpenIcon, Opened(2, 5, 6, 13, 18, 19));
                // One free run a day and one bought, at 10, then 20 diamonds; the mine from level 1 (stage 2000301, finds items
                // 250001 and 250002), the palace from level 5.
                Settings(d, 38, "10;20", 39, "1", 40, "5", 42, "2000301;1", 43, "2000401;1", 45, 1, 119, 1, 53, "250001;250002", 54, "250001");
                Stage(d, 2000301);
                Items(d, 250001, 250002);
            };
            ConnectMainZone();

            Click(UpButton("02_MeiRi"));
            Z_CangBao_UIManager hub = Hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>();
            Assert.True(hub.digong_game.isOpen);
            Assert.True(hub.kuangdong_game.isOpen);
            Assert.False(hub.honglu_game.jinru_go.activeSelf);

            // The palace's tip: its level is too high for the level-1 hero.
            Click(hub.digong_game, "jinru_go");
            Z_CangBao_Tip tip = Hall.ComMainBg_tran.Find("CangBaoTip").GetComponent<Z_CangBao_Tip>();
            Click(tip, "Des/GoInBtn");
            Assert.Equal("Level too low", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(Received("cangbaoConsume"));
            Click(tip, "BackButton");

            // The mine's tip: one run left (the free one used), priced 10.
            Click(UpButton("02_MeiRi"));
            Click(hub.kuangdong_game, "TurnGo");
            Assert.Equal("Attempts left today: [ffffff]1[-]/2", tip.last_time_label.text);
            Assert.Equal("10", tip.xiaohao.text);
            Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(tip.items, i => i.gameObject.activeSelf));
            Click(tip, "Des/GoInBtn");
            Sfs2X.Entities.Data.ISFSObject p = Sent("cangbaoConsume").Params;
            Assert.Equal(1, p.GetInt("index"));
            Assert.Equal(1, p.GetInt("num"));

            Reply("cangbaoConsume", Obj("result", 1, "index", 1, "cangbaonum", 2, "xiaohaoXuanshi", -10));
            Assert.Equal(2, Player.getCangbao01_times());
            Assert.Equal(5, Player.getActordiamond());
            // The mine's stage is asked for.
            Assert.Equal(2000301, Sent("PlayerSceneInfo", "verifyEnterBattle").Params.GetInt("levelID"));
        }
    }
}
