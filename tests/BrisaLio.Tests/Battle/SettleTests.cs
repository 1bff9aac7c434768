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
        [Fact]
        public void TheDrawOpensTheCardAndTheServersTotalsBecomeThePlayers()
        {
            BootWithStage();
            EnterStage();
            for (int i = 0; i < 5; i++)   // the cards the settlement reply deals (basicID, type, num)
                C_LuckDataManager.getInstance().setluckdata(i, new itemObject { basicID = -1, type = 8, num = 100 * (i + 1) });
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();
            player.setActorgold(300);

            SFSObject reply = new SFSObject();
            reply.PutUtfString("method", "luckDraw");
            reply.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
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
            Push("BattleZone", "enemyDropItemHandler", reply);

            Assert.Equal(1500, player.getActorgold());
            Assert.Equal(7, player.getActordiamond());
            C_LuckData card = C_LuckDataManager.getInstance().m_fanpanlist[2];
            Assert.True(card.m_isopen);
            Assert.Equal(500, card.m_itemobj.num);
            Assert.Equal("", ExceptionsSince(mark));
        }
    }
}
