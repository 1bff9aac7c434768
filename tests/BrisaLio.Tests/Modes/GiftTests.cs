using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>67 GIFT: the welfare gift packs (C_LiBaomonomanager.lingqu -> ext playerGetAward -> handlegetlibao,
    /// C_LiBaoDataManager).</summary>
    [Collection("UnityEngine")]
    public class GiftTests : ModesHost
    {
        static SFSArray Pack(bool claimable, params int[] extra)
        {
            SFSArray a = new SFSArray();
            a.AddBool(claimable);
            foreach (int v in extra) a.AddInt(v);
            return a;
        }

        // The five packs: daily (claimable), timed (not: refresh time, no items), arena, VIP, month card.
        void PacksRead()
        {
            C_LiBaoDataManager.Instants = null;
            NetworkManager.getInstants().getlibao();
            Assert.Equal(Uid, Sent("playerGetAward", "getAwardDataByType").Params.GetUtfString("u_id"));
            Reply("playerGetAward", Obj("method", "getAwardDataByType",
                "qiandao_type", Pack(true, 1, 420022, 2), "zaixian_type", Pack(false, -1, 0), "jingjichang_type", Pack(false, 0),
                "vip_type", Pack(false, 0), "yueka_type", Pack(false, 0, 0, 0)));
        }

        [Fact]
        public void AClaimablePackIsClaimedByItsOneBasedTypeAndTheReplyPaysAndClosesIt()
        {
            ConnectMainZone();
            PacksRead();
            C_LiBaoDataManager d = C_LiBaoDataManager.getInstants();
            Assert.Equal(new[] { true, false, false, false, false }, d.m_canling);
            Assert.Equal(420022, d.m_itemids[0][0]);

            C_LiBaomonomanager ui = Panel<C_LiBaomonomanager>();
            UICamera.Notify(ui.gameObject, "lingqu", 0);
            Assert.Equal(1, Sent("playerGetAward", "getAwardByType").Params.GetInt("type"));
            Reply("playerGetAward", Obj("method", "getAwardByType", "isSuccess", true, "type", 1, "addActorGold", 100, "addActorDiamond", 0));
            Assert.False(d.m_canling[0]);
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void APackNotClaimableIsNotClaimed()
        {
            ConnectMainZone();
            PacksRead();
            C_LiBaomonomanager ui = Panel<C_LiBaomonomanager>();
            UICamera.Notify(ui.gameObject, "lingqu", 1);
            RunUntil(() => false, 5);
            Assert.Null(Sent("playerGetAward", "getAwardByType"));
        }
    }
}
