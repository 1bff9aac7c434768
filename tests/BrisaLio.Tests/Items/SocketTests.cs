using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 28 SOCKET: the socket tab of the soul panel (Hall_Func_Btn03, C_XiangQianManager) drills a picked piece's
    /// next socket from its drill button (GL_UISoulEaterDakongPanel.DaKong -> setPlayerPackage addEquipGrooveNum ->
    /// PlayerEquip) for the materials its dakong row asks, inlays a soul stone in it (C_XiangHunManager.xiangqianbtn ->
    /// SwallSoulEaterinfo -> Playersoul) and takes it out for gold once confirmed (C_SouZhaiQueRen -> SoulRemove).</summary>
    [Collection("UnityEngine")]
    public class SocketTests : ItemsHost
    {
        const int Sword = 110101, Blade = 110102, Stone = 610001, Wolf = 310001;

        [Fact]
        public void ThePickedPiecesNextSocketIsDrilledForItsMaterials()
        {
            Sockets(Equip(Sword, "e1", e => e.Groove_num = 1), Equip(Blade, "e2", e => e.Groove_num = 2), Prop(Stone, "m1", 2), Soul(Wolf, "s1"));
            Table("hunshuxing", Rows(SoulRow(Wolf, "Wolf")));
            // Taking a level 1 soul stone out costs 30 gold.
            Table("hunchengzhang", Rows(new object[] { 1, 1, 10, 20, 0, 100, 30 }));
            City();

            HallButton(3);
            C_XiangQianManager sockets = C_ShiHunPanelManager.getInstance().m_xiangqianmanager;

            // The blade's third socket needs 3 stones: two are refused.
            Click(Piece(sockets, Blade));
            Click(sockets, "kong2/m_dakongbtn");
            GL_UISoulEaterDakongPanel drill = Object.FindObjectOfType<GL_UISoulEaterDakongPanel>();
            Assert.Equal("3", drill.soulNum.text);
            Click(drill, "dakongButton");
            Assert.Equal("Not enough materials", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Null(Sent("setPlayerPackage", "addEquipGrooveNum", 10));
            Click(drill, "closeBtn");

            Click(Piece(sockets, Sword));
            Assert.True(sockets.m_kongs[1].m_dakongbtn.activeSelf);
            Click(sockets, "kong1/m_dakongbtn");
            Assert.Equal("2", drill.soulNum.text);
            Click(drill, "dakongButton");
            Assert.Equal("e1", Sent("setPlayerPackage", "addEquipGrooveNum").Params.GetUtfString("pid"));
            SFSObject r = Obj("addEquipGrooveNum");
            r.PutInt("result", 1); r.PutUtfString("pid", "e1"); r.PutInt("index", 2); r.PutInt("gold", 400); r.PutInt("diamond", 10);
            r.PutSFSArray("changeItemData", List(Prop(Stone, "m1", 1)));
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.Equal(2, EquipOf("e1").Groove_num);
            Assert.Equal(400, Info.getActorgold());
            Assert.Equal(10, Info.getActordiamond());
            Assert.Equal(1, Owned("m1").num);
            // The panel now offers the third socket; the tab shows the new one open for a soul.
            Assert.Equal("3", drill.soulNum.text);
            Click(drill, "closeBtn");
            Assert.True(sockets.m_kongs[1].m_xiangqianbtn.activeSelf);

            // Inlaying: the open socket's button lists the soul stones in the bag; the picked one goes in.
            Click(sockets, "kong1/m_xiangqianbtn");
            Click(sockets.m_xianghunmanager, "xiangqianbtn");
            ISFSObject fed = Sent("SwallSoulEaterinfo", "SwallSoulEaterinfo").Params;
            Assert.Equal("e1", fed.GetUtfString("u_mainid"));
            Assert.Equal("s1", fed.GetSFSArray("soul_list").GetUtfString(1));
            SFSObject done = Obj("SwallSoulEater");
            done.PutBool("m_result", true); done.PutInt("useNum", 1); done.PutInt("m_type", 0); done.PutInt("m_lv", 1); done.PutInt("m_exp", 0);
            done.PutSFSArray("usedCailiao", List());
            Reply("Playersoul", done, "SwallSoulEaterinfo");
            Assert.Equal(new[] { "s1" }, EquipOf("e1").GetGroove_Soul_List().ToArray());
            Assert.True(sockets.m_kongs[0].m_chaichubtn.activeSelf);
            Assert.Equal("soul_kind_01_000", sockets.m_kongs[0].m_ico_soul.spriteName);   // the inlaid stone's kind shown

            // Taking it out, once confirmed (C_SouZhaiQueRen), for its gold: it is back in the bag.
            Click(sockets, "kong0/m_chaichubtn");
            C_SouZhaiQueRen takeOut = Object.FindObjectOfType<C_SouZhaiQueRen>();
            Assert.Equal("30", takeOut.m_price.text);
            Click(takeOut, "okBtn");
            Assert.Equal(0, Sent("SwallSoulEaterinfo", "SoulRemove").Params.GetInt("index"));
            SFSObject removed = Obj("SoulRemove");
            removed.PutBool("m_result", true);
            Reply("Playersoul", removed, "SwallSoulEaterinfo");
            Assert.Empty(EquipOf("e1").GetGroove_Soul_List());
            Assert.NotNull(Owned("s1"));
            Assert.Equal(370, Info.getActorgold());
        }

        [Fact]
        public void AFailedDrillLeavesTheSockets()
        {
            Sockets(Equip(Sword, "e1", e => e.Groove_num = 1), Prop(Stone, "m1", 1));
            City();
            HallButton(3);
            C_XiangQianManager sockets = C_ShiHunPanelManager.getInstance().m_xiangqianmanager;
            Click(Piece(sockets, Sword));
            Click(sockets, "kong1/m_dakongbtn");
            Click(Object.FindObjectOfType<GL_UISoulEaterDakongPanel>(), "dakongButton");
            Assert.Equal("e1", Sent("setPlayerPackage", "addEquipGrooveNum").Params.GetUtfString("pid"));
            SFSObject r = Obj("addEquipGrooveNum");
            r.PutInt("result", 2);
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.Equal("The drill failed", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(1, EquipOf("e1").Groove_num);
        }

        /// <summary>Gold 500, 20 diamonds, the soul panel (3) open and the bag holding these; up to five sockets, the sword
        /// has one, the blade two; the second socket costs 100 gold, a stone and 10 diamonds, the third 3 stones.</summary>
        void Sockets(params SFSArray[] bag)
        {
            BootWith = boot => { Basic(boot, 1, 500, 3, 20, 64, Opened(3)); Bag(boot, 6, 0, bag); };
            Table("item", Rows(ItemRow(Stone, "Stone")));
            Table("equipment", Rows(Socketed(Sword, "Sword"), Socketed(Blade, "Blade")));
            Table("dakong", Rows(new object[] { 2, 1f, 1, "1;100", Stone + ";1", "2;10", "", "" }, new object[] { 3, 1f, 1, "1;100", Stone + ";3", "2;10", "", "" }));
        }

        /// <summary>A soul stone row (hunshuxing_Data.init): rank 1, kind 1, strength +2.</summary>
        static object[] SoulRow(int id, string name)
        {
            System.Collections.Generic.List<object> row = new System.Collections.Generic.List<object> { id, name, "Atlas_soul_1;soul_" + id, "", 1, 1, 0, 10, 2f };
            for (int i = 0; i < 16; i++) row.Add(0f);
            row.AddRange(new object[] { "", 0, 1, "", "", 1 });
            return row.ToArray();
        }

        /// <summary>A level-1 soul stone as itemObject.GetData reads it (Z_Soul: exp, level, born index, born, nine bonuses).</summary>
        static SFSArray Soul(int basicId, string pid)
        {
            return Arr(3, basicId, 1, 1, pid, 1, 0, 0, 0f, Arr(0, 1, 0, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f));
        }

        static object[] Socketed(int id, string name)
        {
            object[] row = EquipRow(id, name, part: 0);
            row[37] = "1;5";
            return row;
        }

        /// <summary>The equipment list's cell that shows this piece's icon.</summary>
        static C_XiangQian_ZhuangBeiPack Piece(C_XiangQianManager sockets, int basicId)
        {
            return sockets.m_xiangqianpacks.GetComponentsInChildren<C_XiangQian_ZhuangBeiPack>().First(p => p.m_ico.spriteName == "icon_" + basicId);
        }
    }
}
