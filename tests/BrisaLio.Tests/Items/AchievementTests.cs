using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 38 ACHIEVE: chengjiu table -> getChengjiuInfo reply; claim -> ext playerChengjiu GetChengjiuGoods -> HandleGetChengjiu.
    [Collection("UnityEngine")]
    public class AchievementTests : ItemsHost
    {
        const int Id = 101;

        void Table(string award, params string[] goals)
        {
            SFSArray t = new SFSArray();
            t.AddInt(1);
            t.AddInt(Id); t.AddInt(1); t.AddFloat(1f); t.AddInt(1); t.AddInt(1); t.AddUtfString("d"); t.AddInt(10);
            t.AddUtfString(award); t.AddUtfString("n"); t.AddUtfString("1;50");
            for (int i = 0; i < 5; i++) t.AddUtfString(i < goals.Length ? goals[i] : "");
            ChengjiuControl.getInstance().getData(t, 0);
        }

        void LoadPlayer(int state)
        {
            SFSArray one = new SFSArray();
            one.AddInt(Id); one.AddInt(state); one.AddUtfString("");
            SFSArray list = new SFSArray();
            list.AddInt(1); list.AddSFSArray(one);
            SFSArray goals = new SFSArray();
            goals.AddInt(0);
            SFSArray all = new SFSArray();
            all.AddSFSArray(list); all.AddSFSArray(goals);
            SFSObject r = Obj("getChengjiuInfo");
            r.PutInt("result", 1);
            r.PutSFSArray("chengjiu", all);
            Reply("playerChengjiu", r);
        }

        SFSObject Claimed(int result)
        {
            SFSObject r = Obj("GetChengjiuGoods");
            r.PutInt("result", result);
            r.PutInt("chengjiu_id", Id);
            return r;
        }

        [Fact]
        public void ClaimingADoneAchievementPaysItsGoldAndMarksItClaimed()
        {
            BootMainZone();
            Table("0;500");
            LoadPlayer(1);
            Z_Player_ChengJiu cj = Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetChengjiuByChengjiuID(Id);
            Assert.Equal(1, cj.getState());

            NetworkManager.getInstants().getChengjiuGoods(Id);
            Assert.Equal(Id, Sent("playerChengjiu", "GetChengjiuGoods").Params.GetInt("chengjiu_id"));

            int gold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
            Reply("playerChengjiu", Claimed(1));
            Assert.Equal(2, cj.getState());
            Assert.Equal(gold + 500, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void ARefusedClaimPaysNothing()
        {
            BootMainZone();
            Table("1;30");
            LoadPlayer(1);
            int diamonds = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
            foreach (int refused in new[] { 2, 3, 4 }) Reply("playerChengjiu", Claimed(refused));
            Assert.Equal(1, Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetChengjiuByChengjiuID(Id).getState());
            Assert.Equal(diamonds, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
        }
    
        [Fact]
        public void AStageAwardPaysTheGoalPickedByItsIndex()
        {
            BootMainZone();
            Table("0;500", "10;0;100", "20;1;30");
            LoadPlayer(1);
            NetworkManager.getInstants().getChengjiuAwardGoalGoods(1, 1);
            Assert.Equal(1, Sent("playerChengjiu", "GetChengjiuAwardGoalGoods").Params.GetInt("awardindex"));

            int gold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
            SFSObject r = Obj("GetChengjiuAwardGoalGoods");
            r.PutInt("result", 1); r.PutInt("chengkind", 1); r.PutInt("awardindex", 1);
            Reply("playerChengjiu", r);
            Assert.Equal(30, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal(gold, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
            Assert.Single(Z_Player_Manager.getInstants().getPlayerChengJiuManager().awardGoal_list);
        }
    }
}
