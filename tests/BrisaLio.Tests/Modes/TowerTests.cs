using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>54 TOWER and 55 DIYU: the FuTuTa floors (ext playerFututa -> handlePlayerFututa, G_FuTuTaBaseData)
    /// and the DiYu panel's reset (Z_DiYu_NewUIManager).</summary>
    [Collection("UnityEngine")]
    public class TowerTests : ModesHost
    {
        static G_FuTuTaBaseData Tower { get { return G_FuTuTaBaseData.getInstants(); } }

        // One floor as levelStatus.getData reads it: reward state, district, id, no rewards, unlock money, pass state.
        static SFSArray Floor(int bouns, int id, int pass)
        {
            SFSArray f = Arr(bouns, 1000 + id, id, 0, 1, 10, pass);
            return f;
        }

        // getFututaInfo's data: uid, top floor, challenges today, bought today, finish time, version, floors, cd.
        static SFSArray Data(int tier, int challenges, int bought, params SFSArray[] floors)
        {
            SFSArray d = new SFSArray();
            d.AddUtfString(Uid);
            foreach (int v in new[] { tier, challenges, bought, 0, 7, floors.Length }) d.AddInt(v);
            foreach (SFSArray f in floors) d.AddSFSArray(f);
            d.AddInt(30);
            return d;
        }

        [Fact]
        public void TheTowerInfoIsAskedWithTheKnownVersionAndTheReplyLoadsTheFloors()
        {
            ConnectMainZone();
            G_FuTuTaBaseData.Instants = null;
            NetworkManager.getInstants().getFututa();
            ISFSObject p = Sent("playerFututa", "getFututaInfo").Params;
            Assert.Equal(Uid, p.GetUtfString("u_id"));
            Assert.Equal(0L, p.GetLong("version"));

            Reply("playerFututa", Obj("method", "getFututaInfo", "result", 1,
                "data", Data(3, 2, 0, Floor(G_FuTuTaBaseData.BOUNS_GETTED, 1, 1), Floor(G_FuTuTaBaseData.BOUNS_LOCKED, 2, 1), Floor(G_FuTuTaBaseData.BOUNS_UNLOCKED, 3, 0))));
            Assert.Equal(3, Tower.getTierNum());
            Assert.Equal(2, Tower.getChallengeNumForDay());
            Assert.Equal(7, Tower.getVersion());
            Assert.Equal(30, Tower.getCdTime());
            Assert.Equal(3, Tower.levelStatuslist.Count);
            // The floor shown first is the one with an unlocked, unclaimed reward, before a locked one.
            Assert.Equal(3, Tower.getDefulatNum());
        }

        [Fact]
        public void AResetTakesTheServersCountsAndFloorsAndAFailedResetKeepsThem()
        {
            ConnectMainZone();
            G_FuTuTaBaseData.Instants = null;
            NetworkManager.getInstants().refreshFututa();
            Assert.NotNull(Sent("playerFututa", "refreshFututa"));
            Reply("playerFututa", Obj("method", "refreshFututa", "result", 1, "data", Data(1, 1, 1, Floor(0, 1, 0)), "itemData", Arr(0)));
            Assert.Equal(1, Tower.getBuyChallengeNumForDay());
            Assert.Equal(1, Tower.getChallengeNumForDay());
            Assert.Single(Tower.levelStatuslist);

            Reply("playerFututa", Obj("method", "refreshFututa", "result", 0, "data", Data(5, 5, 5)));
            Assert.Equal(1, Tower.getTierNum());
            Assert.Equal(1, Tower.getBuyChallengeNumForDay());
        }

        [Fact]
        public void TheDiYuResetIsSentOnlyWithAResetLeftAndTheResetItemInTheBag()
        {
            ConnectMainZone();
            Z_DiYu_NewUIManager ui = Panel<Z_DiYu_NewUIManager>();
            ui.chongzhi_last_num = 0;
            UICamera.Notify(ui.gameObject, "Reset", null);
            ui.chongzhi_last_num = 1;
            UICamera.Notify(ui.gameObject, "Reset", null);
            RunUntil(() => false, 5);
            Assert.False(Received("playerFututa"));

            InBag(950007, 1);
            UICamera.Notify(ui.gameObject, "Reset", null);
            Assert.NotNull(Sent("playerFututa", "refreshFututa"));
        }
    }
}
