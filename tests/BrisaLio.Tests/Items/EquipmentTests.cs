using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    // Jobs 26 ROLE, 27 ENHANCE, 28 SOCKET (drilling), 29 DECOMPOSE, 30 INHERIT: ext setPlayerPackage -> cmd PlayerEquip -> HandlePlayerEquip.
    [Collection("UnityEngine")]
    public class EquipmentTests : ItemsHost
    {
        const int Sword = 110101, Stone = 300001, Shard = 300002, Powder = 300003;

        void Setup(params SFSArray[] rows)
        {
            BootMainZone();
            EquipTable(Sword);
            PropTable(Stone, Shard, Powder);
            Bag(8, rows);
        }

        [Fact]
        public void Role_PuttingOnEquipmentIsRequestedAndTheReplyFillsTheSlot()
        {
            Setup(Equip(Sword, "e1"));
            NetworkManager.getInstants().EquipItemFromPack("e1", 0);
            ISFSObject p = Sent("setPlayerPackage", "equipItem").Params;
            Assert.Equal("e1", p.GetUtfString("pid"));

            SFSObject r = Obj("equipItem");
            r.PutBool("m_result", true); r.PutInt("m_index", 0); r.PutSFSArray("data", Wrap(Equip(Sword, "e1")));
            Reply("PlayerEquip", r);
            Assert.Equal("e1", Z_Player_Manager.getInstants().getPlayeInfo().getEquip()[0]);
        }

        [Fact]
        public void Enhance_TheRequestNamesItemAndMaterialAndTheReplySpendsMaterialAndGold()
        {
            Setup(Equip(Sword, "e1"), Prop(Stone, "m1", 5));
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(1000);
            NetworkManager.getInstants().RequestEnhanceEquip("e1", "m1", "", 0, "", 0);
            ISFSObject p = Sent("setPlayerPackage", "RequestEnhanceEquip").Params;
            Assert.Equal("e1", p.GetUtfString("c_mainid"));
            Assert.Equal("m1", p.GetUtfString("c_cailiaopid"));

            SFSObject r = Obj("RequestEnhanceEquip");
            r.PutBool("m_Ehanceresult", true); r.PutInt("type", 1); r.PutInt("level", 1);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 3)));
            r.PutInt("needGold", 300);
            Reply("PlayerEquip", r);
            Assert.Equal(3, Owned("m1").num);
            Assert.Equal(700, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void Socket_DrillingIsRequestedAndASuccessAddsASocketAndSetsTheMoney()
        {
            Setup(Equip(Sword, "e1"), Prop(Stone, "m1", 2));
            NetworkManager.getInstants().AddEquipGrooveNum("e1");
            Assert.Equal("e1", Sent("setPlayerPackage", "addEquipGrooveNum").Params.GetUtfString("pid"));

            SFSObject r = Obj("addEquipGrooveNum");
            r.PutInt("result", 1); r.PutUtfString("pid", "e1"); r.PutInt("index", 4);
            r.PutInt("gold", 800); r.PutInt("diamond", 20);
            r.PutSFSArray("changeItemData", List(Prop(Stone, "m1", 1)));
            Reply("PlayerEquip", r);
            Assert.Equal(4, EquipOf("e1").Groove_num);
            Assert.Equal(1, Owned("m1").num);
            Assert.Equal(800, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
        }

        [Fact]
        public void Socket_ARefusedDrillLeavesTheSocketsAlone()
        {
            Setup(Equip(Sword, "e1"));
            SFSObject r = Obj("addEquipGrooveNum");
            r.PutInt("result", 3);
            Reply("PlayerEquip", r);
            Assert.Equal(3, EquipOf("e1").Groove_num);
        }

        [Fact]
        public void Decompose_TheResolveButtonSendsSixSlotsAndTheRewardsStayMatchedToTheirSlot()
        {
            Setup(Equip(Sword, "e1"), Equip(Sword, "e2"));
            GameObject go = new GameObject("Resolve");
            go.SetActive(false);
            C_ResolvePanelMonomanager panel = go.AddComponent<C_ResolvePanelMonomanager>();
            panel.m_moves = new C_Resolve_Drop[0];
            go.SetActive(true);
            panel.m_droppacks[0] = new C_PackData { m_PID = "e1" };
            panel.m_droppacks[2] = new C_PackData { m_PID = "e2" };

            panel.ResolveBtn();
            ISFSArray sent = Sent("setPlayerPackage", "decomposeEquip").Params.GetSFSArray("equipArray");
            Assert.Equal(6, sent.Size());
            Assert.Equal(new[] { "e1", "", "e2" }, new[] { sent.GetUtfString(0), sent.GetUtfString(1), sent.GetUtfString(2) });

            SFSObject r = Obj("decomposeEquip");
            r.PutInt("decomposeResult", 1);
            SFSArray pids = new SFSArray(); pids.AddUtfString("e1"); pids.AddUtfString(""); pids.AddUtfString("e2");
            SFSArray shardNums = new SFSArray(); shardNums.AddInt(2); shardNums.AddInt(9); shardNums.AddInt(3);
            SFSArray shards = new SFSArray(); shards.AddSFSArray(List(Prop(Shard, "s1", 2))); shards.AddSFSArray(List()); shards.AddSFSArray(List(Prop(Shard, "s1", 5)));
            SFSArray powderNums = new SFSArray(); powderNums.AddInt(0); powderNums.AddInt(9); powderNums.AddInt(1);
            SFSArray powders = new SFSArray(); powders.AddSFSArray(List()); powders.AddSFSArray(List()); powders.AddSFSArray(List(Prop(Powder, "q1", 1)));
            r.PutSFSArray("equipSfsArray", pids); r.PutSFSArray("suipianNumArray", shardNums); r.PutSFSArray("suipianResult", shards);
            r.PutSFSArray("qianghuajiNumArray", powderNums); r.PutSFSArray("qianghuajiResult", powders);
            Reply("PlayerEquip", r);

            Assert.Null(Owned("e1"));
            Assert.Null(Owned("e2"));
            Assert.Equal(5, Owned("s1").num);
            Assert.Equal(new[] { Shard, Powder }, C_ResolvePanelMonomanager.g_basid.ToArray());
            Assert.Equal(new[] { 5, 1 }, C_ResolvePanelMonomanager.g_nums.ToArray());
            Assert.Equal(1, C_ResolvePanelMonomanager.g_result);
        }

        [Fact]
        public void Inherit_TheRequestNamesSourceAndTargetAndTheReplyMovesTheLevel()
        {
            Setup(Equip(Sword, "src", 6), Equip(Sword, "dst"));
            NetworkManager.getInstants().equipChuancheng("src", "dst", true);
            ISFSObject p = Sent("setPlayerPackage", "chuancheng").Params;
            Assert.Equal("src", p.GetUtfString("source_id"));
            Assert.Equal("dst", p.GetUtfString("destination_id"));
            Assert.True(p.GetBool("useBaohe"));

            SFSObject r = Obj("chuancheng");
            r.PutInt("result", 1); r.PutInt("actordiamond", 40);
            r.PutSFSArray("destSfs", Wrap(Equip(Sword, "dst", 6)));
            r.PutSFSArray("sourceSfs", Wrap(Equip(Sword, "src", 0)));
            r.PutSFSArray("usedCailiao", List());
            Reply("PlayerEquip", r);
            Assert.Equal(6, EquipOf("dst").EnhancedLevel);
            Assert.Equal(0, EquipOf("src").EnhancedLevel);
            Assert.Equal(40, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
        }

        [Fact]
        public void Inherit_ARefusalKeepsBothLevels()
        {
            Setup(Equip(Sword, "src", 6), Equip(Sword, "dst"));
            SFSObject r = Obj("chuancheng");
            r.PutInt("result", 3);
            Reply("PlayerEquip", r);
            Assert.Equal(6, EquipOf("src").EnhancedLevel);
            Assert.Equal(0, EquipOf("dst").EnhancedLevel);
        }
    }
}
