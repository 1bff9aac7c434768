using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>69 LIANQIGE: refining-pavilion rooms (C_RoomSelectManager refresh, occupy -> ext lianqige ->
    /// HandleLianqige, Lianqige).</summary>
    [Collection("UnityEngine")]
    public class LianQiGeTests : ModesHost
    {
        Z_Player_basicInfo Player { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

        // My room as Lianqige.getData reads it: uid, quality, start, end, pulse left, finished, refreshes,
        // occupations, raids, raid count, raided time, guards.
        static SFSArray Room(int quality, int refreshes)
        {
            SFSArray a = new SFSArray();
            a.AddUtfString(Uid);
            foreach (int v in new[] { quality, 100, 200, 50, 0, refreshes, 1, 0, 0, 0 }) a.AddInt(v);
            a.AddSFSArray(new SFSArray());
            return a;
        }

        void Pavilion(int refreshes)
        {
            ConnectMainZone();
            Lianqige.instance = null;
            Lianqige.getInstance().setRefreshtimes(refreshes);
            // One free refresh, then (paid refreshes) * 10 * 2 diamonds.
            ClientConst.getInstants().setChangeFreeTimes(1);
            ClientConst.getInstants().setChangeNeedDimondBase(10);
            ClientConst.getInstants().setDiamondCoefficient(2);
        }

        [Fact]
        public void TheFreeRefreshIsSentAtOnceAndTheReplyCountsItAndOccupyingLoadsTheRoom()
        {
            Pavilion(0);
            C_RoomSelectManager ui = Panel<C_RoomSelectManager>();
            UICamera.Notify(ui.gameObject, "shuaxin", null);
            Assert.NotNull(Sent("lianqige", "refreshRoom"));
            Reply("lianqige", Obj("method", "refreshRoom", "result", 1, "data", Arr(1, 2, 3), "refreshTimes", 1));
            Assert.Equal(1, Lianqige.getInstance().getRefreshtimes());

            NetworkManager.getInstants().occupyRoom(3);
            Assert.Equal(3, Sent("lianqige", "occupyRoom").Params.GetInt("quality"));
            Reply("lianqige", Obj("method", "occupyRoom", "result", 1, "data", Room(3, 1)));
            Assert.Equal(3, Lianqige.getInstance().getQuality());
            Assert.Equal(50, Lianqige.getInstance().getRoom_pluse_left());
        }

        [Fact]
        public void APaidRefreshCostsMoreWithEachRefreshAndIsNotSentWithoutTheDiamonds()
        {
            Pavilion(2);
            Assert.Equal(40, Lianqige.getInstance().getrereshdiamond());
            Player.setActordiamond(39);
            C_RoomSelectManager ui = Panel<C_RoomSelectManager>();
            UICamera.Notify(ui.gameObject, "shuaxin", null);
            RunUntil(() => false, 5);
            Assert.False(Received("lianqige"));
        }

        [Fact]
        public void ARefusedRefreshKeepsTheCountAndTheDiamonds()
        {
            Pavilion(2);
            Player.setActordiamond(39);
            Reply("lianqige", Obj("method", "refreshRoom", "result", 2, "data", Arr(1), "diamond", 0, "refreshTimes", 3));
            Assert.Equal(2, Lianqige.getInstance().getRefreshtimes());
            Assert.Equal(39, Player.getActordiamond());
        }
    }
}
