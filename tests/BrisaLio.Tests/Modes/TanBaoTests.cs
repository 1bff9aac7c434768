using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>62 TANBAO: the 36-cell board from the hall's treasure button (Z_Hall_MonoManager.ShowTanBao ->
    /// Z_TanBan_UIManager; ext playerTanBao refreshTanBao / tanBao -> handlePlayerTanBao, Z_TanBao_UICube).</summary>
    [Collection("UnityEngine")]
    public class TanBaoTests : ModesHost
    {
        // tanBaoData: stand, first, end, moved, power, reward ids and counts, then the 36 cells (index, state, no item).
        static ISFSArray Board(int stand, int first, string rewards)
        {
            SFSArray a = Arr(stand, first, 35, 0, 10);
            a.AddUtfString(rewards);
            a.AddInt(36);
            for (int i = 0; i < 36; i++) { a.AddInt(i); a.AddInt(Const.Cube_State_No_Open); a.AddInt(0); }
            return a;
        }

        static Z_TanBao_OneCube[] Cubes { get { return Z_Player_Manager.getInstants().GetTanBaoManager().GetTanBaoCubes(); } }

        [Fact]
        public void ANewBoardIsBoughtWithDiamondsAndTheCellBesideTheStartOpensWithItsFind()
        {
            // The board is open, each search takes 2 action power (the player has 4), a new board costs 10 diamonds
            // (the player has 15); the bag has room.
            BootWith = d =>
            {
                PlayerData(d, Diamonds, 15, ActionPower, 4, OpenIcon, Opened(5));
                Settings(d, 32, 2, 33, 10);
                Items(d, 250001);
                EmptyBag(d, 3);
            };
            ConnectMainZone();
            // The server's board of the day, pushed with the login: rewards 3 diamonds and one item 250001.
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(0, 0, "1;3;250001;1")));

            Click(Hall, "TanBaoBtn");
            Z_TanBan_UIManager ui = Hall.ComMainBg_tran.Find("TanBao").GetComponent<Z_TanBan_UIManager>();
            Assert.Equal("X10", ui.refresh_money_label.text);
            Assert.Equal("2", ui.move_num_label.text);
            Assert.Equal(36, ui.cube_table.transform.childCount);
            Assert.Equal(new[] { "X3", "X1" }, ui.jiangli_table.GetComponentsInChildren<Z_TanBao_Jiangli>().Select(j => j.numbaer_label.text));

            Click(ui, "RefreshButton");
            Assert.NotNull(Sent("playerTanBao", "refreshTanBao"));
            Reply("playerTanBao", Obj("method", "refreshTanBao", "isSuccess", true, "tanBaoData", Board(0, 0, "1;3;250001;1")));
            Assert.Equal(5, Player.getActordiamond());
            Z_TanBao_UICube right = ui.cube_table.transform.Find("TanBaoCube_01").GetComponent<Z_TanBao_UICube>();
            Assert.Equal("tanbao_fangkai", right.state_sp.spriteName);
            Assert.Equal("tanbao_sf", ui.cube_table.transform.Find("TanBaoCube_02").GetComponent<Z_TanBao_UICube>().state_sp.spriteName);

            // The cell right of the start: the server finds the item in it.
            Click(right);
            Assert.Equal(1, Sent("playerTanBao", "tanBao").Params.GetInt("index"));
            SFSArray cell = Arr(1, Const.Cube_State_Openned, 1);
            cell.AddSFSArray(Arr(2, 250001, 1, 99, "t1", 1, 0, 0, 0f, Arr(0)));
            Reply("playerTanBao", Obj("method", "tanBao", "index", 1, "tanBao", cell));
            Assert.Equal(1, Z_Player_Manager.getInstants().GetTanBaoManager().stand_index);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[2].state);
            Assert.True(RunUntil(() => right.open_go.activeSelf, 100));   // the flip shows the face halfway
            Assert.Equal("icon_250001", right.m_ico.spriteName);
            Assert.True(Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(250001, 1, Z_Player_Manager.getInstants()));
            Assert.Equal("1", ui.move_num_label.text);

            // Another board costs more diamonds than are left: the player is asked to buy some, nothing is sent.
            int asked = Server.Requests.Count(r => r.Command == "playerTanBao");
            Click(ui, "RefreshButton");
            Assert.Equal("Not enough diamonds. Recharge?", G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>().m_showlabel.text);
            Assert.Equal(asked, Server.Requests.Count(r => r.Command == "playerTanBao"));
        }

        [Fact]
        public void OnlyTheFourNeighboursInTheSameRowOrColumnBecomeOpenable()
        {
            ConnectMainZone();
            // Standing at the end of the first row: 6 starts the next row and is no neighbour.
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(5, 0, "1;3")));
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[4].state);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[11].state);
            Assert.Equal(Const.Cube_State_No_Open, Cubes[6].state);

            // At the start of the second row: 5 ends the row above and is no neighbour.
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(6, 30, "1;3")));
            Assert.Equal(Const.Cube_State_No_Open, Cubes[5].state);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[7].state);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[0].state);
        }

        [Fact]
        public void AFailedRefreshKeepsTheBoardAndChargesNothing()
        {
            BootWith = d => PlayerData(d, Diamonds, 100, OpenIcon, Opened(5));
            ConnectMainZone();
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(3, 3, "1;3")));
            Click(Hall, "TanBaoBtn");
            Click(Hall.ComMainBg_tran.Find("TanBao"), "RefreshButton");
            Assert.NotNull(Sent("playerTanBao", "refreshTanBao"));
            Reply("playerTanBao", Obj("method", "refreshTanBao", "isSuccess", false));
            Assert.Equal(3, Z_Player_Manager.getInstants().GetTanBaoManager().stand_index);
            Assert.Equal(100, Player.getActordiamond());
        }

        [Fact]
        public void TheStartCellBesideThePlayerStaysShutAfterAnEmptyFind()
        {
            BootWith = d =>
            {
                PlayerData(d, ActionPower, 4, OpenIcon, Opened(5));
                Settings(d, 32, 2, 33, 10);
                EmptyBag(d, 3);
            };
            ConnectMainZone();
            // The player stands on 1, beside the start cell 0.
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(1, 0, "1;3")));
            Click(Hall, "TanBaoBtn");
            Z_TanBan_UIManager ui = Hall.ComMainBg_tran.Find("TanBao").GetComponent<Z_TanBan_UIManager>();

            // The cell right of the player holds nothing.
            Click(ui.cube_table.transform.Find("TanBaoCube_02").GetComponent<Z_TanBao_UICube>());
            Assert.Equal(2, Sent("playerTanBao", "tanBao").Params.GetInt("index"));
            Reply("playerTanBao", Obj("method", "tanBao", "index", 2, "tanBao", Arr(2, Const.Cube_State_Openned, 0)));
            RunUntil(() => false, 5);
            Click(ui.cube_table.transform.Find("TanBaoCube_00").GetComponent<Z_TanBao_UICube>());
            Assert.DoesNotContain(Server.Requests, r => r.Command == "playerTanBao" && r.Params.GetUtfString("method") == "tanBao" && r.Params.GetInt("index") == 0);
        }
    }
}
