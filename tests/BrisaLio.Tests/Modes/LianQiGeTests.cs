using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>69 LIANQIGE, the rules under the refining-pavilion screen (its screen, a subtree of the meridian panel's
    /// view, is not shipped yet): the refresh's price (Lianqige) and the occupy / refresh replies (ext lianqige ->
    /// HandleLianqige).</summary>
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
        public void OccupyingLoadsTheRoomAndAPaidRefreshCostsMoreWithEachRefresh()
        {
            Pavilion(0);
            Assert.Equal(0, Lianqige.getInstance().getrereshdiamond());
            NetworkManager.getInstants().occupyRoom(3);
            Assert.Equal(3, Sent("lianqige", "occupyRoom").Params.GetInt("quality"));
            Reply("lianqige", Obj("method", "occupyRoom", "result", 1, "data", Room(3, 2)));
            Assert.Equal(3, Lianqige.getInstance().getQuality());
            Assert.Equal(50, Lianqige.getInstance().getRoom_pluse_left());
            Assert.Equal(2, Lianqige.getInstance().getRefreshtimes());
            // One free refresh, then (paid refreshes) * 10 * 2 diamonds.
            Assert.Equal(40, Lianqige.getInstance().getrereshdiamond());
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
