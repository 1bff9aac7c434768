using System.Collections;
using Sfs2X.Entities.Data;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    // Jobs 31 FORGE (ext duanzao -> HandleDuanzao), 32 SOUL (ext SwallSoulEaterinfo -> cmd Playersoul -> HandlePlayerSoul),
    // 36 ZHUANZHI (ext tupo -> HandleTupo).
    [Collection("UnityEngine")]
    public class ForgeAndSoulTests : ItemsHost
    {
        const int Sword = 110101, Stone = 300001, Powder = 300003;

        void Setup(params SFSArray[] rows)
        {
            BootMainZone();
            EquipTable(Sword);
            PropTable(Stone, Powder);
            Bag(8, rows);
        }

        [Fact]
        public void Forge_ForgingIsRequestedAndTheReplySpendsMaterialSetsGoldAndAddsTheProduct()
        {
            Setup(Prop(Stone, "m1", 4));
            NetworkManager.getInstants().handDuanzao("duanzao", 501);
            Assert.Equal(501, Sent("duanzao", "duanzao").Params.GetInt("job_pro_id"));

            SFSObject r = Obj("duanzao");
            r.PutInt("result", 1); r.PutInt("have_gold", 900);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 1)));
            r.PutSFSArray("itemlist", List(Prop(Powder, "q1", 2)));
            Reply("duanzao", r);
            Assert.Equal(1, Owned("m1").num);
            Assert.Equal(2, Owned("q1").num);
            Assert.Equal(900, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void Forge_AFullBagRefusalChangesNothing()
        {
            Setup(Prop(Stone, "m1", 4));
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(100);
            SFSObject r = Obj("duanzao");
            r.PutInt("result", 3);
            Reply("duanzao", r);
            Assert.Equal(4, Owned("m1").num);
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void Soul_FeedingIsRequestedAndTheReplyUsesUpTheFedItem()
        {
            Setup(Equip(Sword, "e1"), Prop(Stone, "m1", 1));
            SFSArray msg = new SFSArray();
            msg.AddInt(1); msg.AddUtfString("m1");
            NetworkManager.getInstants().SwallSoulEaterinfo("e1", msg);
            ISFSObject p = Sent("SwallSoulEaterinfo", "SwallSoulEaterinfo").Params;
            Assert.Equal("e1", p.GetUtfString("u_mainid"));
            Assert.Equal("m1", p.GetSFSArray("soul_list").GetUtfString(1));

            SFSObject r = Obj("SwallSoulEater");
            r.PutBool("m_result", true); r.PutInt("useNum", 1);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 0)));
            Reply("Playersoul", r);
            Assert.Null(Owned("m1"));
        }

        [Fact]
        public void Soul_AFailedFeedKeepsTheItem()
        {
            Setup(Prop(Stone, "m1", 1));
            SFSObject r = Obj("SwallSoulEater");
            r.PutBool("m_result", false);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 0)));
            Reply("Playersoul", r);
            Assert.Equal(1, Owned("m1").num);
        }

        [Fact]
        public void Zhuanzhi_RefiningSendsThePickedItemsAndTheReplyRemovesThemAndSetsTheExp()
        {
            Setup(Equip(Sword, "e1"), Equip(Sword, "e2"));
            NetworkManager.getInstants().TupoTilian(new ArrayList { "e1" });
            ISFSArray sent = Sent("tupo", "Tilian").Params.GetSFSArray("io_pid_list");
            Assert.Equal(1, sent.Size());
            Assert.Equal("e1", sent.GetUtfString(0));

            SFSObject r = Obj("Tilian");
            r.PutInt("result", 1); r.PutInt("tupo_exp", 50); r.PutSFSArray("io_pid_list", sent);
            Reply("tupo", r);
            Assert.Null(Owned("e1"));
            Assert.NotNull(Owned("e2"));
            Assert.Equal(50, Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_con_index());
        }

        [Fact]
        public void Zhuanzhi_ABreakthroughRaisesTheTierOnlyWhenTheServerAgrees()
        {
            Setup();
            Z_Player_basicInfo info = Z_Player_Manager.getInstants().getPlayeInfo();
            NetworkManager.getInstants().TupoTupo();
            Assert.NotNull(Sent("tupo", "Tupo"));

            SFSObject refused = Obj("Tupo");
            refused.PutInt("result", 2);
            Reply("tupo", refused);
            Assert.Equal(0, info.getZhuanzhi_num());

            SFSObject r = Obj("Tupo");
            r.PutInt("result", 1); r.PutInt("gold", 400); r.PutInt("zhuanzhi_num", 1); r.PutInt("zhuanzhi_exp", 0);
            Reply("tupo", r);
            Assert.Equal(1, info.getZhuanzhi_num());
            Assert.Equal(400, info.getActorgold());
        }
    }
}
