using System;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;

namespace BrisaLio.Tests.Items
{
    /// <summary>
    /// Table rows and item rows laid out as the game's readers read them (Z_Item_data.init, Z_Equip_data.init,
    /// StrengthEn_Data.init, itemObject.GetData, Player_PackageInfo.GetData).
    /// </summary>
    public static class ItemKit
    {
        /// <summary>Z_Equip_data.init: id, name, resource, surface, level, profession, type, step, rank, part, binding,
        /// price, 25 stats, groove_num, droplv, describe, suipiannub, effect_des, other, buyprice, taoid, qianghua, source.</summary>
        public const string EquipLayout = "isss6isi25isissssssis";
        /// <summary>Z_Item_data.init: id, name, describe, resource, rank, step, item_type, stuff_type, prop_type, task_type,
        /// survival, binding, effect, max_number, price, part, effect_des, droplv, food, level, buyprice, source.</summary>
        public const string ItemLayout = "isss8isiiisisiss";
        /// <summary>StrengthEn_Data.init: level, ascension, red, basis, white, blue, purple, gold, acquire_common,
        /// acquire_advanced, fail, fujia1..8, tongbixiaohao.</summary>
        public const string StrengthenLayout = "ifsfssssssi8sf";

        /// <summary>One row's values in a layout ("3i2s1f": ints 0, strings "", floats 0), with the given positions set:
        /// (index, value) pairs.</summary>
        public static object[] Row(string layout, params object[] at)
        {
            System.Collections.Generic.List<object> row = new System.Collections.Generic.List<object>();
            int n = 0;
            foreach (char c in layout)
            {
                if (char.IsDigit(c)) { n = n * 10 + (c - '0'); continue; }
                for (int i = 0; i < Math.Max(n, 1); i++) row.Add(c == 'i' ? 0 : c == 's' ? "" : (object)0f);
                n = 0;
            }
            for (int j = 0; j + 1 < at.Length; j += 2) row[(int)at[j]] = at[j + 1];
            return row.ToArray();
        }

        /// <summary>A table as its reader reads it: the row count, then each row's values.</summary>
        public static SFSArray Rows(params object[][] rows)
        {
            SFSArray a = new SFSArray();
            a.AddInt(rows.Length);
            foreach (object[] row in rows)
                foreach (object v in row)
                {
                    if (v is int) a.AddInt((int)v);
                    else if (v is float) a.AddFloat((float)v);
                    else a.AddUtfString((string)v);
                }
            return a;
        }

        /// <summary>An equipment row: a weapon (type 1, icon icon_id) of that part, rank, level, enhancement stone (step) and
        /// enhance cost.</summary>
        public static object[] EquipRow(int id, string name, int part = 1, int rank = 1, int level = 5, int step = 0, int qianghua = 0)
        {
            return Row(EquipLayout, 0, id, 1, name, 2, "Atlas_items_1;icon_" + id, 4, level, 6, 1, 7, step, 8, rank, 9, part, 10, "0", 37, "0;3", 45, qianghua);
        }

        /// <summary>A strengthen row: the level, its gold factor (tongbixiaohao, times the equipment's qianghua) and one
        /// bonus (stat 1, +5 per level) for every part.</summary>
        public static object[] StrengthenRow(int level, float goldFactor)
        {
            object[] row = Row(StrengthenLayout, 0, level, 19, goldFactor);
            for (int i = 11; i < 19; i++) row[i] = "1;" + (5 * level);
            return row;
        }

        /// <summary>The strengthen table for levels 1..n, level l's gold factor l.</summary>
        public static SFSArray Strengthen(int levels)
        {
            object[][] rows = new object[levels][];
            for (int l = 1; l <= levels; l++) rows[l - 1] = StrengthenRow(l, l);
            return Rows(rows);
        }

        /// <summary>An item row: icon in Atlas_items_1, stacks to 99, sells for the price.</summary>
        public static object[] ItemRow(int id, string name, int price = 10)
        {
            return Row(ItemLayout, 0, id, 1, name, 3, "Atlas_items_1;icon_" + id, 4, 1, 13, 99, 14, price);
        }

        /// <summary>A tempering plate (stuff type 20) for equipment up to that level: +20 on a weapon, +15 on armour, +10 on a
        /// belt or trousers (effect 13).</summary>
        public static object[] PlateRow(int id, string name, int forLevel)
        {
            return Row(ItemLayout, 0, id, 1, name, 3, "Atlas_items_1;icon_" + id, 7, 20, 12, "13;" + forLevel + ";20;15;10", 13, 99);
        }

        /// <summary>A Job_production row: the product forged from that many stones for 100 gold.</summary>
        public static object[] Recipe(int id, int product, int stone, int stones)
        {
            return new object[] { id, product, stone + ";" + stones, "", 100, "0", "", 0, "" };
        }

        /// <summary>A prop as itemObject.GetData reads it.</summary>
        public static SFSArray Prop(int basicId, string pid, int num)
        {
            SFSArray second = new SFSArray();
            second.AddInt(0);
            return Item(2, basicId, num, 99, pid, second);
        }

        /// <summary>A piece of equipment as itemObject.GetData reads it (Z_Equip's saved fields): three sockets, the enhance
        /// level and the souls in its sockets.</summary>
        public static SFSArray Equip(int basicId, string pid, int enhancedLevel = 0, params string[] souls)
        {
            return Equip(basicId, pid, e => { e.EnhancedLevel = enhancedLevel; e.Groove_Soul_Array.AddRange(souls); });
        }

        /// <summary>A piece of equipment with three sockets and what the action sets of its saved fields.</summary>
        public static SFSArray Equip(int basicId, string pid, Action<Z_Equip> with)
        {
            Z_Equip e = new Z_Equip(null);
            e.Groove_num = 3;
            with(e);
            SFSArray second = new SFSArray();
            e.SaveData(second);
            return Item(1, basicId, 1, 1, pid, second);
        }

        static SFSArray Item(int type, int basicId, int num, int max, string pid, SFSArray second)
        {
            SFSArray r = new SFSArray();
            r.AddInt(type); r.AddInt(basicId); r.AddInt(num); r.AddInt(max); r.AddUtfString(pid);
            r.AddInt(1); r.AddInt(0); r.AddInt(0); r.AddFloat(0f); r.AddSFSArray(second);
            return r;
        }

        /// <summary>An item list as the replies carry it: the count, then one row per item.</summary>
        public static SFSArray List(params SFSArray[] rows)
        {
            SFSArray a = new SFSArray();
            a.AddInt(rows.Length);
            foreach (SFSArray r in rows) a.AddSFSArray(r);
            return a;
        }

        /// <summary>One item as a reply carries it for a single GetData(arr, 0).</summary>
        public static SFSArray Wrap(SFSArray row)
        {
            SFSArray wrap = new SFSArray();
            wrap.AddSFSArray(row);
            return wrap;
        }

        /// <summary>The package as the server sends it (Player_PackageInfo.GetData then Player_ItemInfo.GetData): open
        /// boxes holding the items in order, then locked ones.</summary>
        public static SFSArray Package(int open, int locked, params SFSArray[] items)
        {
            SFSArray a = Boxes(open, locked, items);
            a.AddInt(items.Length);
            foreach (SFSArray r in items) a.AddSFSArray(r);
            return a;
        }

        /// <summary>The player's bag as the login's PlayerInfo reply holds it (PackageData: Player_PackageInfo.GetData,
        /// itemData: Player_ItemInfo.GetData): open boxes holding the items in order, then locked ones.</summary>
        public static void Bag(SfsBootData boot, int open, int locked, params SFSArray[] items)
        {
            SFSObject info = boot.Reply("PlayerInfo", "Key=getData.ALL");
            info.PutSFSArray("PackageData", Boxes(open, locked, items));
            info.PutSFSArray("itemData", List(items));
        }

        static SFSArray Boxes(int open, int locked, SFSArray[] items)
        {
            SFSArray a = new SFSArray();
            a.AddInt(open + locked);
            for (int i = 0; i < open + locked; i++)
            {
                a.AddInt(i < open ? (i < items.Length ? 1 : 0) : -1);
                a.AddUtfString(i < items.Length ? items[i].GetUtfString(4) : "-1");
            }
            a.AddInt(0); a.AddFloat(0f); a.AddInt(0); a.AddInt(0);
            return a;
        }

        public static Z_Equip EquipOf(string pid)
        {
            return (Z_Equip)Owned(pid).Item;
        }

        public static itemObject Owned(string pid)
        {
            return Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(pid);
        }
    }
}
