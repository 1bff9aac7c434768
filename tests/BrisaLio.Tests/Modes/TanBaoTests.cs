using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>62 TANBAO: the 36-cell board (ext playerTanBao -> handlePlayerTanBao, Z_Player_TanBaoManager).</summary>
    [Collection("UnityEngine")]
    public class TanBaoTests : ModesHost
    {
        // enterTanBao's tanBaoData: stand, first, end, moved, power, reward ids, cell count (no cells sent).
        static ISFSArray Board(int stand, int first)
        {
            SFSArray a = Arr(stand, first, 35, 0, 10);
            a.AddUtfString("");
            a.AddInt(0);
            return a;
        }

        static Z_TanBao_OneCube[] Cubes { get { return Z_Player_Manager.getInstants().GetTanBaoManager().GetTanBaoCubes(); } }

        [Fact]
        public void OpeningACellSendsItsIndexAndTheReplyMovesThePlayerThereAndPaysTheFoundDiamonds()
        {
            ConnectMainZone();
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(0, 0)));
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[1].state);

            NetworkManager.getInstants().tanBao(1);
            Assert.Equal(1, Sent("playerTanBao", "tanBao").Params.GetInt("index"));

            SFSArray cell = Arr(1, Const.Cube_State_Openned, 1);
            AddItem(cell, 10, 1, 50);
            Reply("playerTanBao", Obj("method", "tanBao", "index", 1, "tanBao", cell));

            Z_Player_TanBaoManager m = Z_Player_Manager.getInstants().GetTanBaoManager();
            Assert.Equal(1, m.stand_index);
            Assert.Equal(1, m.moved_num);
            Assert.Equal(50, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[7].state);
        }

        [Fact]
        public void OnlyTheFourNeighboursInTheSameRowOrColumnBecomeOpenable()
        {
            ConnectMainZone();
            // Standing at the end of the first row: 6 starts the next row and is no neighbour.
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(5, 0)));
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[4].state);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[11].state);
            Assert.Equal(Const.Cube_State_No_Open, Cubes[6].state);

            // At the start of the second row: 5 ends the row above and is no neighbour.
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(6, 30)));
            Assert.Equal(Const.Cube_State_No_Open, Cubes[5].state);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[7].state);
            Assert.Equal(Const.Cube_State_Can_Open, Cubes[0].state);
        }

        [Fact]
        public void AFailedRefreshKeepsTheBoardAndChargesNothing()
        {
            ConnectMainZone();
            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(100);
            Reply("playerTanBao", Obj("method", "enterTanBao", "tanBaoData", Board(3, 3)));
            Reply("playerTanBao", Obj("method", "refreshTanBao", "isSuccess", false));
            Assert.Equal(3, Z_Player_Manager.getInstants().GetTanBaoManager().stand_index);
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());

            Reply("playerTanBao", Obj("method", "refreshTanBao", "isSuccess", true, "tanBaoData", Board(0, 0)));
            Assert.Equal(99, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
        }
    }
}
