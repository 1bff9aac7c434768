/*
 * Boots a character with two swords and a shard, opens the workshop from hall button 4 and
 * switches to its break-down tab. The test then picks both swords from the equipment list and
 * presses break down. It checks the six-slot request and feeds back first a bag-full refusal, then
 * a success. The success reply carries, for each slot, a shard count and the shard stacks after
 * the gain. The test then checks the owned items and the result slot shown once the bar has
 * filled.
 */
using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 29 DECOMPOSE: the workshop's break-down tab (C_ResolvePanelMonomanager) takes the clicked equipment
    /// into its six slots and breaks it down (setPlayerPackage decomposeEquip -> PlayerEquip) into the shards its
    /// table names.</summary>
    [Collection("UnityEngine")]
    public class DecomposeTests : ItemsHost
    {
        /// <summary>
        /// Sword and Blade are the equipment ids that are broken down; Shard is the item both turn
        /// into.
        /// </summary>
        const int Sword = 110101, Blade = 110102, Shard = 630001;

        [Fact]
        public void ClickedEquipmentIsBrokenDownIntoShards()
        {
            // The bag holds e1, e2 and one shard s1; hall button 4 is opened for the workshop.
            BootWith = boot => { Basic(boot, 64, Opened(4)); Bag(boot, 6, 0, Equip(Sword, "e1"), Equip(Blade, "e2"), Prop(Shard, "s1", 1)); };
            // The workshop opens on its forge tab, which lists the tempering plates.
            Table("item", Rows(ItemRow(Shard, "Shard"), PlateRow(920005, "Iron plate", 10), PlateRow(920006, "Steel plate", 20), PlateRow(920007, "Star plate", 30)));
            // Each plate's production row asks for one shard, so the shard table and the forge tab
            // agree.
            Table("Job_production", Rows(new object[] { 1, 920005, Shard + ";1", "", 100, "", "", 0, "" }, new object[] { 2, 920006, Shard + ";1", "", 100, "", "", 0, "" },
                new object[] { 3, 920007, Shard + ";1", "", 100, "", "", 0, "" }));
            // Both break into 3 shards (suipiannub).
            Table("equipment", Rows(Breakable(Sword, "Sword"), Breakable(Blade, "Blade")));
            City();

            HallButton(4);
            C_LianQiMonoManager workshop = Object.FindObjectOfType<C_LianQiMonoManager>();
            Click(workshop, "resolveTab");
            C_ResolvePanelMonomanager resolve = workshop.m_resolvemanager;
            Transform list = resolve.m_rightmanger.m_equippacks.transform;
            // A row clicked in the list puts that piece into the next free slot.
            Click(RowOf(list, Sword));
            Click(RowOf(list, Blade));
            Click(resolve, "m_btn_bg");
            ISFSArray sent = Sent("setPlayerPackage", "decomposeEquip").Params.GetSFSArray("equipArray");
            // All six slots are always sent, and empty slots go as empty strings.
            Assert.Equal(new[] { "e1", "e2", "", "", "", "" }, Enumerable.Range(0, 6).Select(sent.GetUtfString).ToArray());

            // The server finds the bag full: nothing is broken down.
            SFSObject full = Obj("decomposeEquip");
            // A decomposeResult of 2 is the bag-full case: a tip is shown and the equipment stays.
            full.PutInt("decomposeResult", 2);
            Reply("PlayerEquip", full, "setPlayerPackage");
            Assert.Equal("The bag is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.NotNull(Owned("e1"));

            Click(resolve, "m_btn_bg");
            SFSObject r = Obj("decomposeEquip");
            r.PutInt("decomposeResult", 1);
            // The success reply echoes the slot pids the client sent.
            r.PutSFSArray("equipSfsArray", sent);
            SFSArray shardNums = new SFSArray(); SFSArray shards = new SFSArray(); SFSArray powderNums = new SFSArray(); SFSArray powders = new SFSArray();
            for (int i = 0; i < 6; i++)
            {
                // Only the first two slots yield shards, 3 each, and no slot yields powder.
                shardNums.AddInt(i < 2 ? 3 : 0); powderNums.AddInt(0); powders.AddSFSArray(List());
                // Slot 0 carries s1 at 4 (1 + 3) and slot 1 carries s1 at 7 (4 + 3); each list is
                // the stack's count after that slot.
                shards.AddSFSArray(i == 0 ? List(Prop(Shard, "s1", 4)) : i == 1 ? List(Prop(Shard, "s1", 7)) : List());
            }
            r.PutSFSArray("suipianNumArray", shardNums); r.PutSFSArray("suipianResult", shards);
            r.PutSFSArray("qianghuajiNumArray", powderNums); r.PutSFSArray("qianghuajiResult", powders);
            Reply("PlayerEquip", r, "setPlayerPackage");
            Assert.Null(Owned("e1"));
            Assert.Null(Owned("e2"));
            // The owned stack takes the last count in the reply, 7.
            Assert.Equal(7, Owned("s1").num);

            // The bar fills, then the slot shows what came out: 6 shards.
            Assert.True(RunUntil(() => resolve.m_fentip.activeSelf, 200));
            // The result slot adds both slots' yields: 3 + 3 = 6 shards.
            Assert.Equal("[3caefe]Shard[-]x6", resolve.m_lingpacks[0].m_name.text);
        }

        /// <summary>
        /// Takes the plain equipment row and sets index 40, its break-down yield, to three shards.
        /// </summary>
        static object[] Breakable(int id, string name)
        {
            object[] row = EquipRow(id, name);
            row[40] = Shard + ";3";
            return row;
        }
    }
}
