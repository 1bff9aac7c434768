using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>61 CANGBAO: entering a treasure side mode (Z_CangBao_Game.ButtonClick -> ext cangbaoConsume ->
    /// handleCangbaoConsume): free runs, then diamonds from the price list.</summary>
    [Collection("UnityEngine")]
    public class CangBaoTests : ModesHost
    {
        Z_Player_basicInfo Player { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

        // The underground palace (DiGong) opened, one free run a day, then 10, 20 diamonds.
        Z_CangBao_Game Palace(int runsToday, int diamonds)
        {
            ConnectMainZone();
            Z_Player_Function.getInstants().function_other_open[5] = 1;
            ClientConst.getInstants().setCangbao_game_max_times(1);
            ClientConst.getInstants().setLevel_cangbao_buy_diamond("10;20");
            ClientConst.getInstants().setCangbao02_levelInfo("3001;2");
            Player.setCangbao02_times(runsToday);
            Player.setActordiamond(diamonds);
            Z_CangBao_Game g = Panel<Z_CangBao_Game>();
            g.Init(Z_CangBao_Game.Game_Type.DiGong, null);
            return g;
        }

        [Fact]
        public void AFreeRunIsAskedForThePalaceAndTheReplySetsItsRunCountAndCharges()
        {
            Z_CangBao_Game g = Palace(0, 30);
            UICamera.Notify(g.gameObject, "ButtonClick", 0);
            Sfs2X.Entities.Data.ISFSObject p = Sent("cangbaoConsume").Params;
            Assert.Equal(2, p.GetInt("index"));
            Assert.Equal(1, p.GetInt("num"));

            Reply("cangbaoConsume", Obj("result", 1, "index", 2, "cangbaonum", 1, "xiaohaoXuanshi", -10));
            Assert.Equal(1, Player.getCangbao02_times());
            Assert.Equal(20, Player.getActordiamond());
        }

        [Fact]
        public void APaidRunIsNotAskedWithoutThePricesDiamondsAndPastTheListTheLastPriceHolds()
        {
            Z_CangBao_Game g = Palace(2, 19);
            UICamera.Notify(g.gameObject, "ButtonClick", 0);
            RunUntil(() => false, 5);
            Assert.False(Received("cangbaoConsume"));

            Player.setActordiamond(20);
            UICamera.Notify(g.gameObject, "ButtonClick", 0);
            Assert.NotNull(Sent("cangbaoConsume"));
        }

        [Fact]
        public void AClosedModeIsNotEntered()
        {
            Z_CangBao_Game g = Palace(0, 30);
            Z_Player_Function.getInstants().function_other_open[5] = 0;
            g.Init(Z_CangBao_Game.Game_Type.DiGong, null);
            UICamera.Notify(g.gameObject, "ButtonClick", 0);
            RunUntil(() => false, 5);
            Assert.False(Received("cangbaoConsume"));
        }
    }
}
