using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>SETTLE: the chest slots of the stage settlement (G_LuckyDrawItem.OnClick): free slots 1-4 ask the
    /// battle server for a draw (enemyDropItemHandler / luckDraw).</summary>
    [Collection("UnityEngine")]
    public class SettleTests : BattleHost
    {
        // ClientConst.getData's layout (the loadDevID reply's clientConst): with Row every number is 1.
        const string ClientConstLayout = "18i4s12i3s1i7s1i1f5i4s24i1s1i5s5i1s1f5i3s11i2s3i1s3i1f2s2i1s3i1s2f4i5s2i1s";

        G_LuckyDrawItem Slot(int position)
        {
            GameObject go = new GameObject("slot" + position);
            G_LuckyDrawItem slot = go.AddComponent<G_LuckyDrawItem>();
            slot.settleAccountsManager = G_SettleAccountsManager.instance;
            slot.position = position;
            return slot;
        }

        void Setup()
        {
            BootPlayer();
            ConnectBattleZone();
            ClientConst.getInstants().getData(Row(ClientConstLayout), 0);
            new GameObject("settle").AddComponent<G_SettleAccountsManager>();
            RunUntil(() => G_SettleAccountsManager.instance != null, 5);
        }

        [Fact]
        public void AFreeChestAsksTheBattleServerForTheDraw()
        {
            Setup();
            UICamera.Click(Slot(2).gameObject);

            var sent = Sent(BattleZone, "enemyDropItemHandler", "luckDraw");
            Assert.NotNull(sent);
            Assert.Equal(2, sent.Params.GetInt("position"));
            Assert.Equal("u1", sent.Params.GetUtfString("u_id"));
        }

        [Fact]
        public void TheDrawOpensTheCardAndTheServersTotalsBecomeThePlayers()
        {
            BootPlayer();
            ConnectBattleZone();
            for (int i = 0; i < 5; i++)   // the cards the settlement reply deals (basicID, type, num)
                C_LuckDataManager.getInstance().setluckdata(i, new itemObject { basicID = -1, type = 8, num = 100 * (i + 1) });
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();
            player.setActorgold(300);

            SFSObject reply = new SFSObject();
            reply.PutUtfString("method", "luckDraw");
            reply.PutUtfString("u_id", "u1");
            reply.PutUtfString("userName", "me");
            reply.PutInt("position", 2);
            reply.PutInt("time", 1);
            reply.PutInt("result", 1);
            reply.PutInt("actorGold", 1500);   // the server's totals after the draw
            reply.PutInt("actorDiamond", 7);
            SFSArray item = new SFSArray();   // itemObject.GetData: type, basicID, num, maxNum
            item.AddInt(8); item.AddInt(-1); item.AddInt(500); item.AddInt(0);
            SFSArray items = new SFSArray();
            items.AddInt(1);
            items.AddSFSArray(item);
            items.AddInt(500);
            reply.PutSFSArray("itemObject", items);
            int mark = Log.Count;
            Push(BattleZone, "enemyDropItemHandler", reply);

            Assert.Equal(1500, player.getActorgold());
            Assert.Equal(7, player.getActordiamond());
            C_LuckData card = C_LuckDataManager.getInstance().m_fanpanlist[2];
            Assert.True(card.m_isopen);
            Assert.Equal(500, card.m_itemobj.num);
            Assert.Equal("", ExceptionsSince(mark));
        }
    }
}
