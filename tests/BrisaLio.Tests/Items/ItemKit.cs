using Sfs2X.Entities.Data;

namespace BrisaLio.Tests.Items
{
    /// <summary>
    /// Table rows and item rows laid out as the game's readers read them (Z_Item_data.init, Z_Equip_data.init,
    /// itemObject.GetData), and a bag filled the way the server's package data fills it.
    /// </summary>
    public static class ItemKit
    {
        /// <summary>Prop table (Z_Item_data_Control.reciveFormServer): each id stacks to 99, sells for 10.</summary>
        public static void PropTable(params int[] ids)
        {
            SFSArray t = new SFSArray();
            t.AddInt(ids.Length);
            foreach (int id in ids)
            {
                t.AddInt(id); t.AddUtfString("prop" + id); t.AddUtfString("d"); t.AddUtfString("icon;1");
                for (int i = 0; i < 8; i++) t.AddInt(i == 0 ? 1 : 0);
                t.AddUtfString(""); t.AddInt(99); t.AddInt(10); t.AddInt(0); t.AddUtfString(""); t.AddInt(0);
                t.AddUtfString(""); t.AddInt(0); t.AddUtfString(""); t.AddUtfString("");
            }
            Z_Item_data_Control.getInstants().reciveFormServer(t);
        }

        /// <summary>Equipment table (Z_Equip_data_Control.reciveFormServer): rank 1, part 1, sockets "0;3".</summary>
        public static void EquipTable(params int[] ids)
        {
            SFSArray t = new SFSArray();
            t.AddInt(ids.Length);
            foreach (int id in ids)
            {
                t.AddInt(id); t.AddUtfString("equip" + id); t.AddUtfString("model;1"); t.AddUtfString("s");
                t.AddInt(1); t.AddInt(0); t.AddInt(0); t.AddInt(0); t.AddInt(1); t.AddInt(1);
                t.AddUtfString("0"); t.AddInt(10);
                for (int i = 0; i < 25; i++) t.AddInt(0);
                t.AddUtfString("0;3"); t.AddInt(0);
                for (int i = 0; i < 6; i++) t.AddUtfString("");
                t.AddInt(0); t.AddUtfString("");
            }
            Z_Equip_data_Control.getInstants().initData();
            Z_Equip_data_Control.getInstants().reciveFormServer(t);
        }

        /// <summary>A prop as itemObject.GetData reads it.</summary>
        public static SFSArray Prop(int basicId, string pid, int num)
        {
            SFSArray second = new SFSArray();
            second.AddInt(0);
            return Row(2, basicId, num, 99, pid, second);
        }

        /// <summary>A piece of equipment as itemObject.GetData reads it (Z_Equip's saved fields).</summary>
        public static SFSArray Equip(int basicId, string pid, int enhancedLevel = 0, params string[] souls)
        {
            Z_Equip e = new Z_Equip(null);
            e.EnhancedLevel = enhancedLevel;
            e.Groove_num = 3;
            e.Groove_Soul_Array.AddRange(souls);
            SFSArray second = new SFSArray();
            e.SaveData(second);
            return Row(1, basicId, 1, 1, pid, second);
        }

        static SFSArray Row(int type, int basicId, int num, int max, string pid, SFSArray second)
        {
            SFSArray r = new SFSArray();
            r.AddInt(type); r.AddInt(basicId); r.AddInt(num); r.AddInt(max); r.AddUtfString(pid);
            r.AddInt(1); r.AddInt(0); r.AddInt(0); r.AddFloat(0f); r.AddSFSArray(second);
            return r;
        }

        /// <summary>Reads one row into an itemObject as the game's replies are read.</summary>
        public static itemObject Read(SFSArray row)
        {
            SFSArray wrap = new SFSArray();
            wrap.AddSFSArray(row);
            itemObject io = new itemObject();
            io.GetData(wrap, 0);
            return io;
        }

        /// <summary>An open bag of the given box count (Player_PackageInfo.GetData) holding the given items.</summary>
        public static Player_PackageInfo Bag(int boxes, params SFSArray[] rows)
        {
            return Bag(boxes, 0, rows);
        }

        /// <summary>A bag of open boxes followed by locked ones (boxState -1).</summary>
        public static Player_PackageInfo Bag(int boxes, int locked, params SFSArray[] rows)
        {
            SFSArray a = new SFSArray();
            a.AddInt(boxes + locked);
            for (int i = 0; i < boxes + locked; i++) { a.AddInt(i < boxes ? 0 : -1); a.AddUtfString("-1"); }
            a.AddInt(0); a.AddFloat(0f); a.AddInt(0); a.AddInt(0);
            Z_Player_Manager pm = Z_Player_Manager.getInstants();
            pm.getPlayer_PackageInfo().GetData(a, 0);
            foreach (SFSArray r in rows) pm.getPlayer_PackageInfo().getGoods(Read(r), pm, true);
            return pm.getPlayer_PackageInfo();
        }

        /// <summary>One item as a reply carries it for a single GetData(arr, 0).</summary>
        public static SFSArray Wrap(SFSArray row)
        {
            SFSArray wrap = new SFSArray();
            wrap.AddSFSArray(row);
            return wrap;
        }

        /// <summary>An item list as the replies carry it: the count, then one row per item.</summary>
        public static SFSArray List(params SFSArray[] rows)
        {
            SFSArray a = new SFSArray();
            a.AddInt(rows.Length);
            foreach (SFSArray r in rows) a.AddSFSArray(r);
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
