/*
 * Static helpers shared across a Unity game client, covering resource loading, item-table lookups,
 * time and date formatting, splitting ';'-separated config strings, NGUI tweens, input checks, DES
 * encryption, number-to-Chinese conversion and waypoint planning. Item helpers all follow one
 * path: Player_ItemInfo.getItemType classifies an id as equipment (1), item (2) or soul attribute
 * (3), then the matching data-control singleton is asked for the row. Localized text comes through
 * ui_chars_get, which most string builders call. The splitters feed the price, vector and
 * texture-name parsers. The public static band fields form shared state that calculateMoveToPoints
 * reads and must be filled before it runs.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

public class Z_Tools
{
    /// <summary>
    /// States of a payment recheck; the shared payRecheck field starts at NotRequest.
    /// </summary>
    public enum PayStatus
    {
        NotRequest,
        Requesting,
        RequestFinish,
    }

    /// <summary>
    /// Key for the one-argument DesEncrypt/DesDecrypt overloads. Only its first eight characters
    /// reach DES. A shorter value makes Substring throw, and those overloads turn that into an
    /// empty result.
    /// </summary>
    public const string DEFAULT_ENCRYPT_KEY = "KEY_PLACEHOLDER";
    public static Vector3 qb_c_v3;

    /// <summary>
    /// Waypoint used by calculateMoveToPoints as the centre of the band's wai side; it is returned
    /// as a route point with its x adjusted by calculateV2.
    /// </summary>
    public static Vector3 qb_wai_c_v3;

    /// <summary>
    /// Waypoint used by calculateMoveToPoints as the centre of the band's li side; paired with
    /// qb_wai_c_v3 so a route crosses the band through both centres.
    /// </summary>
    public static Vector3 qb_li_c_v3;

    public static Vector3 qb_left_li_v3;

    public static Vector3 qb_right_li_v3;

    public static Vector3 qb_left_wai_v3;

    public static Vector3 qb_right_wai_v3;

    /// <summary>
    /// Left x limit of the band's open stretch; calculateV2 clamps waypoints to 50 units inside it,
    /// and a start left of it inside the band goes straight to the goal.
    /// </summary>
    public static float qb_left_x;

    /// <summary>
    /// Right x limit of the band's open stretch; waypoints for goals at or beyond it are placed 50
    /// units to its left.
    /// </summary>
    public static float qb_right_x;

    /// <summary>
    /// Upper z edge of the band: calculateMoveToPoints treats z between qb_wai_z and qb_li_z as
    /// inside the band, so this must be the larger value.
    /// </summary>
    public static float qb_li_z;

    /// <summary>
    /// Lower z edge of the band; a position with z below this is on the wai side.
    /// </summary>
    public static float qb_wai_z;

    private static System.Text.RegularExpressions.MatchEvaluator jf;

    public static ArrayList NPC_List = new ArrayList();

    public static bool initSdkFinish = false;

    public static bool hasCallLoginMethod = false;

    public static bool firstLoginServerSucces = false;

    public static PayStatus payRecheck = PayStatus.NotRequest;

    public static float timeCount = 0;

    public static bool createPlayer = false;
    /// <summary>
    /// Chinese digits indexed by digit value (0 to 10); NumGetStr looks digits up here by parsing
    /// each character.
    /// </summary>
    private static string[] Ls_ShZ = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
    /// <summary>
    /// Unit for each integer digit position counted from the ones place after reversal. Positions
    /// 4, 8 and 12 carry the group markers. The 13 entries cover the 13 integer digits allowed by
    /// NumGetStr's upper limit.
    /// </summary>
    private static string[] Ls_DW_Zh = {
                                            "",
                                            "十",
                                            "百",
                                            "千",
                                            "万",
                                            "十",
                                            "百",
                                            "千",
                                            "亿",
                                            "十",
                                            "百",
                                            "千",
                                            "万"
    };
    private static string[] Num_DW = {
        "",
        "十",
        "百",
        "千",
        "万",
        "十",
        "百",
        "千",
        "亿",
        "十",
        "百",
        "千",
        "万"
    };

    /// <summary>
    /// Units for the first and second decimal places in NumGetStr; only two are needed because the
    /// value is rounded to two places first.
    /// </summary>
    private static string[] Ls_DW_X = { "角", "分" };


    /// <summary>
    /// Starts an asynchronous load under the Resources "Prefabs/" folder; the caller polls or
    /// awaits the returned request and casts its asset.
    /// </summary>
    public static ResourceRequest LoadResourcePrefabAysn(string path)
    {
        return Resources.LoadAsync("Prefabs/" + path);
    }

    /// <summary>
    /// Synchronous load under "Prefabs/"; null when the asset is missing or is not a GameObject,
    /// because of the 'as' cast.
    /// </summary>
    public static GameObject LoadResourcesPrefab(string path)
    {
        GameObject ls_object = null;
        ls_object = Resources.Load("Prefabs/" + path) as GameObject;
        return ls_object;
    }

    public static void combineMesh()
    {
        // The actor list is re-read from the world manager singleton every iteration; only actors
        // of types 0, 3 and 5 are combined.
        for (int i = 0; i < RENLETEC_WorldManager.getInstance().ActorList.Count; ++i)
        {
            RENLETEC_ActorControl actor = RENLETEC_WorldManager.getInstance().ActorList[i] as RENLETEC_ActorControl;
            if (actor.ActorType == 3
                || actor.ActorType == 5
                || actor.ActorType == 0)
            {
                // Actors without a direct child named "MainBone" are left alone.
                Transform mainbone_trans = actor.myGameObject.transform.Find("MainBone");
                if (mainbone_trans != null)
                {
                    Tool_CombinForMainBone combin = mainbone_trans.GetComponent<Tool_CombinForMainBone>();
                    // The combiner component is added only once and reused on later calls, so
                    // repeated calls re-run Combine on the same component.
                    if (combin == null)
                    {
                        combin = mainbone_trans.gameObject.AddComponent<Tool_CombinForMainBone>();
                    }
                    combin.Combine();
                }
            }
        }
    }

    /// <summary>
    /// Same as LoadResourcesPrefab but with no folder prefix, so path is relative to the Resources
    /// root.
    /// </summary>
    public static GameObject LoadResources(string path)
    {
        GameObject ls_object = null;
        ls_object = Resources.Load(path) as GameObject;
        return ls_object;
    }

    /// <summary>
    /// Seconds since the Unix epoch in UTC, with a fractional part; the epoch DateTime has
    /// unspecified kind, so the subtraction is a plain tick difference.
    /// </summary>
    public static double GetLocalTS()
    {
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
        return (DateTime.UtcNow - dt).TotalSeconds;
    }

    public static string SwitchTime(float secondTime)
    {
        int hourInt = 0;
        int minuteInt = 0;
        int sencondInt = 0;
        String hourStr = null;
        String minuteStr = null;
        String sencondStr = null;
        // Casting before dividing truncates the fraction, so 3725.9 seconds splits into 1 hour, 2
        // minutes and 5 seconds.
        hourInt = (int)secondTime / 3600;
        minuteInt = (int)(secondTime - hourInt * 3600) / 60;
        sencondInt = (int)(secondTime - hourInt * 3600 - minuteInt * 60);
        if (hourInt >= 10)
        {
            hourStr = hourInt.ToString();
        }
        else if (hourInt > 0)
        {
            hourStr = "0" + hourInt.ToString();
        }
        else
        {
            hourStr = "00";
        }
        if (minuteInt >= 10)
        {
            minuteStr = minuteInt.ToString();
        }
        else if (minuteInt > 0)
        {
            minuteStr = "0" + minuteInt.ToString();
        }
        else
        {
            minuteStr = "00";
        }
        if (sencondInt >= 10)
        {
            sencondStr = sencondInt.ToString();
        }
        else if (sencondInt > 0)
        {
            sencondStr = "0" + sencondInt.ToString();
        }
        else
        {
            sencondStr = "00";
        }
        // Only minutes and seconds are joined, so 3725 seconds gives "02:05"; the hour part counts
        // toward the split but is not in the text.
        return minuteStr + ":" + sencondStr;
    }

    public static string ui_chars_get(string str)
    {
        // A missing or null entry in Const.ui_chars logs an error and yields an empty string
        // instead of throwing; nearly every text helper below relies on this.
        if (Const.ui_chars[str] == null)
        {
            DebugLogError("ui_chars didn't have this str:" + str);
            return "";
        }
        return Const.ui_chars[str].ToString();
    }

    /// <summary>
    /// Builds the confirmation text shown before selling (0), salvaging (1) or breaking through (2)
    /// an equipment piece. Any other destroy_type leaves the action word empty. Each ui_chars
    /// template has its "XX" replaced.
    /// </summary>
    public static string getDestroyEquipTipStr(int destroy_type, int qianghua_num, int aoyi_id, List<String> hun_pids)
    {
        string result = "";
        bool hasExtraInfo = false;
        if (destroy_type == 0)//出售
        {
            result = ui_chars_get("chushou");
        }
        else if (destroy_type == 1)//分解
        {
            result = ui_chars_get("fenjie");
        }
        else if (destroy_type == 2)//突破
        {
            result = ui_chars_get("tupo");
        }
        // The header line is built first but thrown away when there is nothing extra to warn
        // about.
        string tipStr = ui_chars_get("destroyequiptip01").Replace("XX", result) + "\n";

        if (qianghua_num > 0)
        {//强化判断
            tipStr += ui_chars_get("deleteequiptipqianghua").Replace("XX", "+" + qianghua_num) + "\n";
            hasExtraInfo = true;
        }
        if (aoyi_id > 0)
        {
            // TaozhuangControl must hold a row for aoyi_id; its first name plus the "aoyi" label
            // fills the line.
            Taozhuang tz = TaozhuangControl.getInstance().GetDataByID(aoyi_id);
            tipStr += ui_chars_get("deleteequiptipaoyi").Replace("XX", tz.getMingzi1() + ui_chars_get("aoyi")) + "\n";
            hasExtraInfo = true;
        }

        for (int i = 0; i < hun_pids.Count; i++)
        {
            string _hun_pid = hun_pids[i];
            // Soul ids that the player's inventory no longer knows are skipped silently.
            itemObject hun = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(_hun_pid);
            if (hun != null)
            {
                Z_Soul z_soul = (Z_Soul)hun.Item;
                int hun_lv = z_soul.lv;
                string hunName = hun.item_name;
                tipStr += ui_chars_get("deleteequiptiphun").Replace("XX", "Lv" + hun_lv + " " + hunName) + "\n";
                hasExtraInfo = true;
            }
        }

        // With no enhancement, no aoyi and no known souls the result is "", which callers can
        // treat as no warning needed.
        if (!hasExtraInfo)
        {//如果没有强化，没有附件信息，返回
            return "";
        }
        tipStr += ui_chars_get("destroyequiptip02").Replace("XX", result);
        return tipStr;
    }

	public static string getTalkingdataChars(string str)
	{
		// Same missing-key behavior as ui_chars_get, but reading the talkingdataChars table.
		if (Const.talkingdataChars[str] == null)
		{
			DebugLogError("talkingdataChars didn't have this str:" + str);
			return "";
		}
		return Const.talkingdataChars[str].ToString();
	}

	public static string getMusicName(string key)
	{
		return (string)Const.musicConfig[key];
	}

    public static string[] wenhao_get(int str)
    {
        return (string[])Const.wenhao_text[str];
    }

    public static void DebugLog(object message, UnityEngine.Object context = null)
    {
        Debug.Log(message, context);
    }


    public static void DebugLogError(object message, UnityEngine.Object context = null)
    {
        Debug.LogError(message, context);
    }

    public static string dialog_text_get(string str)
    {
        return Dialog_Text_Control.getInstance().getDialogsTxt(str);
    }

    /// <summary>
    /// Inclusive id range test, e.g. 220012 and 220016 return true and 220017 returns false.
    /// </summary>
    public static bool isXinSHouLiBao(int basicID)
    {
        return basicID >= 220012 && basicID <= 220016;
    }

    public static string getTaskName(int task_id)
    {
        // Returns an empty string when the task id has no row; otherwise the quest-name key goes
        // through the dialog text table.
        Z_Task_Data task = Z_Task_Control.getInstants().getTaskDataByID(task_id);
        string task_name = string.Empty;
        if (task != null)
        {
            task_name = dialog_text_get(task.getQuest_name());
        }
        return task_name;
    }

    /// <summary>
    /// 判断某点是否在矩形范围中:中点,宽高
    /// </summary>
    /// <param name="point"></param>
    /// <param name="rect">x:中点X,y:中点y,z:高,w:宽</param>
    /// <returns></returns>
    public static bool isInRect(Vector3 point, Vector4 rect)
    {
        // rect.x and rect.y are the centre; w spans x and z spans y, so (0,0,4,10) gives x in
        // (-5,5) and y in (-2,2).
        float minX = rect.x - rect.w / 2;
        float maxX = rect.x + rect.w / 2;
        float minZ = rect.y - rect.z / 2;
        float maxZ = rect.y + rect.z / 2;

        // Bounds are strict, so a point exactly on an edge is outside; the point's z is ignored.
        if (minX < point.x && maxX > point.x && minZ < point.y && maxZ > point.y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据atlas名称返回其数值
    /// </summary>
    /// <param name="atlas_name"></param>
    /// <returns></returns>
    public static UIAtlas GetUIAtlasByName(string atlas_name)
    {
        // An empty name returns null before any loading is tried.
        if (atlas_name.Equals("") == true)
        {
            return (null);
        }
        UIAtlas item_atlas = null;
        // Only three named atlases and names containing "NPC" or "ExpressAtlas" are loaded from
        // "UI/Icon/"; every other name ends up with the Atlas_items_1 fallback.
        if ((atlas_name.Equals("Atlas_items_1") == true) || (atlas_name.Equals("Atlas_soul_1") == true) || (atlas_name.Equals("Atlas_equipment_1") == true) || atlas_name.Contains("NPC") || atlas_name.Contains("ExpressAtlas"))
        {
            GameObject atlas_go = LoadResourcesPrefab("UI/Icon/" + atlas_name);
            item_atlas = atlas_go.GetComponent<UIAtlas>();
        }
        // The fallback also covers a loaded prefab that has no UIAtlas component.
        if (item_atlas == null)
        {
            GameObject atlas_go = LoadResourcesPrefab("UI/Icon/Atlas_items_1");
            item_atlas = atlas_go.GetComponent<UIAtlas>();
        }
        return item_atlas;
    }

    /// <summary>
    /// 获得装备/魂描述
    /// </summary>
    /// <param name="soul"></param>
    /// <returns></returns>
    public static string[] GetSoulDes(Z_Soul soul)
    {
        string[] soul_des = new string[3];
        Hashtable table = soul.GetSoulTotalInfoNoBorn();
        string str = "";
        string plusstr = "";
        string soulbudstr = "";
        // Each group variable is overwritten, so each slot ends with the text of the last key in
        // that group in the Hashtable's enumeration order.
        foreach (int key in table.Keys)
        {
            string value = table[key].ToString();
            if (key == 2 || (key >= 7 && key <= 13))
            {
                str = Const.equipchars_text[key].ToString() + "+" + value;
            }
            else if (key == 16 || key == 22 || key == 23 || key == 24 || key == 15)
            {
                plusstr = (Const.equipchars_text[key].ToString() + "+" + value);
            }
            else
            {
                soulbudstr = (Const.equipchars_text[key].ToString() + "+" + value);
            }
        }
        soul_des[0] = str;
        if (soul.lv < 6)
        {
            soul_des[1] = "no";
        }
        else if (soul.lv < 11)
        {
            soul_des[1] = plusstr;
        }
        else
        {
            soul_des[1] = plusstr + "\n" + soulbudstr;
        }

        int bornType = soul.bornIndex;
        int bornNum = (int)(soul.born);
        string bornStr = "";

        // A born value of 0 is shown as +1; negative values leave bornStr empty.
        if (bornNum == 0)
        {
            bornNum = 1;
        }

        if (bornNum > 0)
        {
            // A negative bornIndex shows "?", and indexes above 7 leave the text empty.
            if (bornType < 0)
            {
                bornStr = "?";
            }
            else if (bornType == 0)
            {
                bornStr = Const.equipchars_text[7] + "+" + bornNum;
            }
            else if (bornType == 1)
            {
                bornStr = (Const.equipchars_text[8] + "+" + bornNum);
            }
            else if (bornType == 2)
            {
                bornStr = (Const.equipchars_text[9] + "+" + bornNum);
            }
            else if (bornType == 3)
            {
                bornStr = (Const.equipchars_text[10] + "+" + bornNum);
            }
            else if (bornType == 4)
            {
                bornStr = Const.equipchars_text[2] + "+" + bornNum;
            }
            else if (bornType == 5)
            {
                bornStr = (Const.equipchars_text[11] + "+" + bornNum);
            }
            else if (bornType == 6)
            {
                bornStr = (Const.equipchars_text[12] + "+" + bornNum);
            }
            else if (bornType == 7)
            {
                bornStr = (Const.equipchars_text[13] + "+" + bornNum);
            }
        }

        soul_des[2] = bornStr;
        return soul_des;
    }


    /// <summary>
    /// Builds a standalone item not tied to a player. Its prop id is "dropitem" plus the basic id,
    /// e.g. 1001 gives "dropitem1001".
    /// </summary>
    public static itemObject createItemObject(int basicID, int num, int Rank)
    {
        itemObject io = new itemObject();
        io.basicID = basicID;
        io.num = num;
        io.propID = allocPropID(null, "" + io.basicID);
        int type = Player_ItemInfo.getItemType(basicID);
        io.type = type;
        // initBaseData must run before allocEquipStatus, because MakerEquipment reads io.Data and
        // io.Item and returns false when either is still null.
        io.initBaseData();
        allocEquipStatus(io, Rank);
        return io;
    }

    public static void allocEquipStatus(itemObject io, int Rank)
    {
        if (io.type == 1)
        {
            MakerEquipment(io, Rank);
        }
    }


    /// <summary>
    /// With no player the id is "dropitem" + basicID; otherwise it is the player's u_id followed
    /// directly by basicID, with no separator.
    /// </summary>
    public static string allocPropID(Z_Player_Manager player, string basicID)
    {
        string u_ID = null;
        if (player == null)
        {
            u_ID = "dropitem" + basicID;
        }
        else
        {
            u_ID = player.getU_id() + basicID;
        }
        return u_ID;
    }

    /// <summary>
    /// Returns false when the item lacks equipment data or an equipment instance, and true
    /// otherwise; Rank is not read.
    /// </summary>
    public static bool MakerEquipment(itemObject io, int Rank)
    {
        Z_Equip_data zed = (Z_Equip_data)io.Data;
        Z_Equip ze = (Z_Equip)io.Item;
        Improved_data bd = null;
        if (zed == null || ze == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the resource key for an id, or "" for unknown types or missing rows.
    /// </summary>
    public static string GetGoodsResourceByID(int goods_id)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        string source = string.Empty;
        if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data != null)
            {
                source = data.getResource();
            }
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data != null)
            {
                source = data.getResource();
            }
        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            if (data != null)
            {

                // Soul resources keep only the first ';' field and append the kind, e.g. resource1
                // "icon_a;x" with kind 2 gives "icon_a;2".
                string[] res = SplitStringToArray(data.getResource1());
                source = res[0] + ";" + data.getKind();

            }
        }
        return source;
    }

    /// <summary>
    /// isHaveColor is passed through to each table's getName; unknown ids give "".
    /// </summary>
    public static string GetGoodsNameByID(int goods_id, bool isHaveColor = true)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        string name = string.Empty;
        int rank = 0;
        if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data != null)
            {
                name = data.getName(isHaveColor);
                rank = data.getRank();
            }
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            // Only the item branch is guarded: failures there are logged locally and through
            // LogSender, and the name stays empty.
            try
            {
                if (data != null)
                {
                    name = data.getName(isHaveColor);
                    rank = data.getRank();
                }
            }
            catch (Exception e)
            {
                DebugLogError("" + e.Message + ">>>" + e.StackTrace);
                LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);

            }
        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            if (data != null)
            {
                name = data.getName(isHaveColor);
                rank = data.getRank();
            }
        }
        return name;
    }

    /// <summary>
    /// Equipment has no description here; only items and souls return text.
    /// </summary>
    public static string GetGoodsDesByID(int goods_id)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        string source = string.Empty;
        if (type == 1)
        {
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data != null)
            {
                source = data.getDescribe();
            }
        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            if (data != null)
            {
                source = data.getDescribe();
            }
        }
        return source;
    }

    /// <summary>
    /// Starts at rank 1; a missing item row also gives 1.
    /// </summary>
    public static int GetGoodsRankByID(int goods_id)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        int rank = 1;
        if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            rank = data.getRank();
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data == null)
            {
                rank = 1;
            }
            else
            {
                rank = data.getRank();
            }

        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            rank = data.getRank();
        }
        return rank;
    }



    /// <summary>
    /// Both outputs default to 1 and only soul-attribute ids overwrite them, from the soul table's
    /// kind and kind1.
    /// </summary>
    public static void GetSoulKindByID(int goods_id, out int kind, out int kind1)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        kind = 1;
        kind1 = 1;
        if (type == 1)
        {

        }
        else if (type == 2)
        {

        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            kind = data.getKind();
            kind1 = data.getKind1();


        }
    }

    /// <summary>
    /// The buy price string is "currency;price", e.g. "2;500" gives type 2 and buyprice 500. A
    /// missing row leaves currency 1 and price 99999999.
    /// </summary>
    public static void GetGoodsBuyPriceByID(int goods_id, out int type, out int buyprice)
    {
        int _itemType = Player_ItemInfo.getItemType(goods_id);
        type = 1;
        buyprice = 99999999;
        if (_itemType == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data == null)
            {
            }
            else
            {
                string buy = data.getBuyprice();
                string[] buyStr = SplitStringToArray(buy);
                type = Convert.ToInt32(buyStr[0]);
                buyprice = Convert.ToInt32(buyStr[1]);
            }

        }
        else if (_itemType == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data == null)
            {
            }
            else
            {
                string buy = data.getBuyprice();
                string[] buyStr = SplitStringToArray(buy);
                type = Convert.ToInt32(buyStr[0]);
                buyprice = Convert.ToInt32(buyStr[1]);
            }
        }
        else if (_itemType == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            if (data == null)
            {

            }
            else
            {
                string buy = data.getBuyprice();
                string[] buyStr = SplitStringToArray(buy);
                type = Convert.ToInt32(buyStr[0]);
                buyprice = Convert.ToInt32(buyStr[1]);
            }
        }
    }

    /// <summary>
    /// Returns the localized category label, checked in priority order: chest (prop_type 3), then
    /// task item, then stuff type. Stuff types 5/6 and 7/8 share labels, and unmatched stuff types
    /// give "". Every soul is "hun".
    /// </summary>
    public static string GetGoodsTypeByID(int goods_id)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        string source = string.Empty;
        if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data != null)
            {
                source = data.getResource();
            }

        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data != null)
            {
                //道具表里的item_nature服务器并没有读写，故在这里限制为“宝箱”
                if (data.getProp_type() == 3)
                {
                    source = ui_chars_get("baoxiang");
                }
                else if (data.getTask_type() == 1)
                {
                    source = ui_chars_get("renwudaoju");
                }
                else
                {
                    if (data.getStuff_type() == 1)
                    {
                        source = ui_chars_get("cailiao");
                    }
                    else if (data.getStuff_type() == 2)
                    {
                        source = ui_chars_get("tuzhi");
                    }
                    else if (data.getStuff_type() == 3)
                    {
                        source = ui_chars_get("duihuancailiao");
                    }
                    else if (data.getStuff_type() == 4)
                    {
                        source = ui_chars_get("qianghuacailiao");
                    }
                    else if (data.getStuff_type() == 5)
                    {
                        source = ui_chars_get("duanzaocailiao");
                    }
                    else if (data.getStuff_type() == 6)
                    {
                        source = ui_chars_get("duanzaocailiao");
                    }
                    else if (data.getStuff_type() == 7)
                    {
                        source = ui_chars_get("chongwusiliao");
                    }
                    else if (data.getStuff_type() == 8)
                    {
                        source = ui_chars_get("chongwusiliao");
                    }
                }
            }

        }
        else if (type == 3)
        {
            source = ui_chars_get("hun");
        }
        return source;
    }

    /// <summary>
    /// Binding text for an id. A supplied itemObject wins over the table, and then the table value
    /// stays 0.
    /// </summary>
    public static string GetGoodsBinddingByID(int goods_id, bool isMy, itemObject io = null)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        string source = string.Empty;
        int binding_num = 0;
        int p__binding = 0;
        if (io != null)
        {
            binding_num = io.binding;
        }
        else if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data != null)
            {
                p__binding = System.Int32.Parse(data.getBinding());//获取绑定状态
            }
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data != null)
            {
                p__binding = data.getBinding();//获取绑定状态
            }
        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            if (data != null)
            {
                p__binding = data.getBinding();//获取绑定状态
            }
        }
        // binding 0 falls back to the table value: 0 gives "", any other n gives key
        // "Mybangding_"+n. binding 1 and 2 have fixed keys, and other values give "".
        if (binding_num == 0)
        {
            if (p__binding == 0)
            {
                source = string.Empty;
            }
            else
            {
                source = ui_chars_get("Mybangding_" + p__binding);
            }
        }
        else if (binding_num == 1)
        {
            source = ui_chars_get("Mybangding_bind");
        }
        else if (binding_num == 2)
        {
            source = ui_chars_get("Mybangding_2");
        }
        return source;
    }

    /// <summary>
    /// A supplied itemObject's sell_price overrides the table; unknown ids or missing rows give 0.
    /// </summary>
    public static int GetGoodsSellPriceByID(int goods_id, itemObject io = null)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        int price = 0;
        if (io != null)
        {
            price = io.sell_price;
        }
        else if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data != null)
            {
                price = data.getPrice();
            }
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data != null)
            {
                price = data.getPrice();
            }
        }
        else if (type == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            if (data != null)
            {
                price = data.getPrice();
            }
        }
        return price;
    }
    /// <summary>
    /// Level from the equipment or item table; souls and unknown ids give 0.
    /// </summary>
    public static int GetGoodsItemLvByID(int goods_id)
    {
        int type = Player_ItemInfo.getItemType(goods_id);
        int lv = 0;
        if (type == 1)
        {
            Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
            if (data != null)
            {
                lv = data.getLevel();
            }
        }
        else if (type == 2)
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(goods_id);
            if (data != null)
            {
                lv = data.getLevel();
            }
        }
        else if (type == 3)
        {
            //Hun
        }
        return lv;
    }



    /// <summary>
    /// 计算两个Vector3两点之间的角度
    /// </summary>
    /// <param name="fromV3"></param>
    /// <param name="toV3"></param>
    /// <returns></returns>
    public static float CountTwoVector3Angle(Vector3 fromV3, Vector3 toV3)
    {
        float _angle = 0;

        // acos of |dx| / distance is the angle to the x axis, from 0 to 90 degrees; the quadrant
        // tests below, using x and y only, unfold it to a full circle.
        float edg_a2_b2 = Vector3.Distance(fromV3, toV3);

        float cos_a = Mathf.Abs((toV3.x - fromV3.x) / edg_a2_b2);
        _angle = Mathf.Acos(cos_a) / Mathf.PI * 180;
        // Example: from (0,0) to (-1,1) gives a distance of about 1.414, cos 0.707 and an angle of
        // 45. x decreases and y increases, so the result is 180-45 = 135.
        if (fromV3.x < toV3.x && fromV3.y < toV3.y)
        {
            return _angle;
        }
        else if (fromV3.x > toV3.x && fromV3.y < toV3.y)
        {
            return 180 - _angle;
        }
        else if (fromV3.x > toV3.x && fromV3.y > toV3.y)
        {
            return 180 + _angle;
        }
        else if (fromV3.x < toV3.x && fromV3.y > toV3.y)
        {
            return 360 - _angle;
        }
        else if (fromV3.x == toV3.x && fromV3.y > toV3.y)
        {
            return -90;
        }
        else if (fromV3.x == toV3.x && fromV3.y < toV3.y)
        {
            return 90;
        }
        else if (fromV3.x > toV3.x && fromV3.y == toV3.y)
        {
            return 180;
        }
        else if (fromV3.x < toV3.x && fromV3.y == toV3.y)
        {
            return 0;
        }
        return _angle;
    }
    /// <summary>
    /// 转换颜色
    /// </summary>
    /// <param name="colorV4"></param>
    /// <returns></returns>
    public static Color ConvertColor(Vector4 colorV4)
    {
        // Expects 0 to 255 channels, e.g. (255,128,0,255) becomes Color(1, ~0.502, 0, 1).
        float r = colorV4.x / 255;
        float g = colorV4.y / 255;
        float b = colorV4.z / 255;
        float a = colorV4.w / 255;
        return new Color(r, g, b, a);
    }

    /// <summary>
    /// 获取距离timespan时间已过的时间
    /// </summary>
    /// <param name="timespan"></param>
    /// <returns></returns>
    public static string getPassTime(TimeSpan timespan)
    {
        // Only the components are read, so hours, minutes and seconds are remainders within the
        // day, hour and minute.
        int day = timespan.Days;
        int hour = timespan.Hours;
        int minute = timespan.Minutes;
        int second = timespan.Seconds;
        string result = string.Empty;
        // Thresholds are strict and use integer division: 400 days gives "1年前" and 45 days gives
        // "1月前"; anything not caught falls to "刚离线".
        if (day > 365)
        {
            result = day / 365 + "年前";
        }
        else if (day > 30)
        {//30天
            result = day / 30 + "月前";
        }
        else if (day > 1)
        {//一天
            result = day + "天前";
        }
        else if (hour > 1)
        {
            result = hour + "小时前";
        }
        else if (minute > 1)
        {
            result = minute + "分钟前";
        }
        else if (second > 1)
        {
            result = second + "秒前";
        }
        else
        {
            result = "刚离线";
        }
        return result;
    }

    /// <summary>
    /// 根据时间戳返回时间
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static DateTime GetTime(int timeStamp)
    {
        // The epoch is shifted into local time first, so the result is local time.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the seconds by 10^7, turning them into 100-ns ticks,
        // e.g. 60 becomes 600000000 ticks, which is one minute.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

    /// <summary>
    /// 获取怪物行动随机值范围
    /// </summary>
    public static int GetEnemyAIRandom(int min, int max)
    {
        // Unity's integer Range excludes max, so max itself is never returned.
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// 随机获取特定范围特定中心点的某位置
    /// </summary>
    /// <param name="center_pos"></param>
    /// <param name="dis"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 GetRandomRoundPos(Vector3 center_pos, float dis, float angle)
    {
        Vector3 pos = Vector3.zero;

        // angle is in radians and the point lies in the XY plane with z forced to 0, e.g. centre
        // (0,0), dis 2, angle π/2 gives about (0,2,0).
        float xx = Mathf.Cos(angle) * dis + center_pos.x;
        float yy = Mathf.Sin(angle) * dis + center_pos.y;

        pos = new Vector3(xx, yy, 0);

        return pos;
    }
    /// <summary>
    /// 返回动画播放状态
    /// </summary>
    /// <param name="action_name"></param>
    /// <returns></returns>
    public static int GetAnimatorNameHash(string action_name)
    {
        // Builds the full-path state hash for the base layer, e.g. "Run" hashes "Base Layer.Run";
        // only states on that layer match.
        return Animator.StringToHash("Base Layer." + action_name);
    }

    public static int AddFlag(int nFlag1, int nFlag2)  //使用一个或，相当于加
    {
        // Bitwise union, e.g. 0b0101 | 0b0010 = 0b0111.
        return nFlag1 | nFlag2;
    }

    public static int RemoveFlag(int nFlag1, int nFlag2)  //使用一个与非，相当于减
    {
        // Clears the bits of nFlag2, e.g. 0b0111 & ~0b0010 = 0b0101.
        return nFlag1 & ~nFlag2;
    }

    public static bool IsFlag(int nFlag1, int nFlag2)  //判断是否存在
    {
        // True when any bit is shared, so a multi-bit nFlag2 passes if only one of its bits is
        // set.
        return (nFlag1 & nFlag2) != 0;
    }
    /// <summary>
    /// 检查是否为整数数字串
    /// </summary>
    /// <param name="strData"></param>
    /// <returns></returns>
    public static bool StringIsAllNumber(string strData)
    {
        bool allNumber = true;
        if (String.IsNullOrEmpty(strData))
        {
            return false;
        }
        for (int i = 0; i < strData.Length; i++)
        {
            // A leading '0' rejects the whole string, so "0" and "007" return false, and so does
            // any non-ASCII-digit character.
            if ((strData[0] == '0') || (strData[i] < '0') || (strData[i] > '9'))
            {
                allNumber = false;
                break;
            }
        }
        return allNumber;
    }
    /// <summary>
    /// 获得一个AB之间的随机数(包含AB)
    /// </summary>
    /// <param name="A"></param>
    /// <param name="B"></param>
    /// <returns></returns>
    public static int getRandomA_B(int A, int B)
    {
        // Adding 1 makes B reachable, e.g. (1,3) calls Range(1,4) and yields 1, 2 or 3; B must be
        // below int.MaxValue or B+1 overflows.
        return UnityEngine.Random.Range(A, B + 1);
    }
    /// <summary>
    /// 获取一个loading提示
    /// </summary>
    /// <returns></returns>
    public static string randomLoadingPrompt(int random_num)
    {
        string prompt = string.Empty;
        int count = 0;
        // Picks the entry at position random_num in the Values enumeration order; an index outside
        // the collection returns "".
        foreach (string str in Const.loading_prompt.Values)
        {
            if (count == random_num)
            {
                prompt = str;
            }
            count += 1;
        }
        return prompt;
    }

    public static string getLoadingPromptStr()
    {
        string loadingPrompt = string.Empty;
        // Joins every prompt with no separator.
        foreach (string str in Const.loading_prompt.Values)
        {
            loadingPrompt += str;
        }
        return loadingPrompt;
    }

    public static List<string> randomLoadingProgressText()
    {
        List<string> backList = new List<string>();
        List<string> list = new List<string>();
        foreach (string str in Const.loading_progress_text.Values)
        {
            list.Add(str);
        }
        // Draws five distinct entries without replacement by removing each one picked; the table
        // needs at least five values or the index into an emptied list fails.
        for (int i = 0; i < 5; i++)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            backList.Add(list[index]);
            list.RemoveAt(index);
        }
        return backList;
    }

    /// <summary>
    /// 读取主场景进度相关的Text
    /// </summary>
    /// <returns></returns>
    public static List<string> getLoadingProgressText()
    {
        List<string> list = new List<string>();
        // Insertion sort on integer-parsed keys, ascending, e.g. keys "30","10","20" become
        // "10","20","30"; every key must parse as an int.
        foreach (string str in Const.loading_progress_text.Keys)
        {
            bool have = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (int.Parse(list[i]) >= int.Parse(str))
                {
                    list.Insert(i, str);
                    have = true;
                    break;
                }
            }
            if (!have)
            {
                list.Add(str);
            }
        }
        // After sorting, each key is replaced in place by its text, so the list holds texts in key
        // order.
        for (int i = 0; i < list.Count; i++)
        {
            list[i] = (string)Const.loading_progress_text[list[i]];
        }
        return list;
    }
    /// <summary>
    /// 读取进度条进度相关的Text
    /// </summary>
    /// <returns></returns>
    public static List<string> getLoadingBaseDataProgressText()
    {
        List<string> list = new List<string>();
        // Same sort-then-map as getLoadingProgressText, over the base-data progress table.
        foreach (string str in Const.loading_baseData_progress_text.Keys)
        {
            bool have = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (int.Parse(list[i]) >= int.Parse(str))
                {
                    list.Insert(i, str);
                    have = true;
                    break;
                }
            }
            if (!have)
            {
                list.Add(str);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            list[i] = (string)Const.loading_baseData_progress_text[list[i]];
        }
        return list;
    }
    /// <summary>
    /// 获得一个随机的名字
    /// </summary>
    /// <returns></returns>
    public static string randomName()
    {
        string firstName = string.Empty;
        // Integer Range(2,4) yields 2 or 3, so a middle part is added about half the time.
        int partCount = UnityEngine.Random.Range(2, 4);
        ArrayList list = Const.name_chars["firstName"] as ArrayList;
        firstName += list[UnityEngine.Random.Range(0, list.Count)].ToString();
        if (partCount == 3)
        {
            list = Const.name_chars["middleName"] as ArrayList;
            firstName += list[UnityEngine.Random.Range(0, list.Count)].ToString();
        }
        list = Const.name_chars["lastName"] as ArrayList;
        firstName += list[UnityEngine.Random.Range(0, list.Count)].ToString();
        return firstName;
    }
    /// <summary>
    /// 返回id对应的Npc函数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static int checkTypeById(string id)
    {
        // Exact ids are checked before prefixes, so "1" is a heartbeat (10) and not an NPC; "15"
        // gives 1, "30" gives 3, and anything else such as "42" gives 2.
        if (id.Equals("0"))
        {//回城
            return 8;
        }
        else if (id.Equals("1"))
        {//心跳
            return 10;
        }
        else if (id.Equals("2"))
        {//退出
            return 7;
        }
        else if (id.StartsWith("1"))
        {//NPC
            return 1;
        }
        else if (id.StartsWith("3"))
        {//交通工具
            return 3;
        }
        return 2;
    }
    /// <summary>
    /// 改变目标透明度 pingpong
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fromA"></param>
    /// <param name="toA"></param>
    public static void playAlphaAnimForPingPong(GameObject go, float duration, float fromA, float toA, int type = 5)
    {
        // UITweener.Begin reuses or adds the tween on go and restarts it; from, to and curve are
        // set after it, so they apply to this run.
        TweenAlpha tw = UITweener.Begin<TweenAlpha>(go, duration);
        tw.style = UITweener.Style.PingPong;
        tw.from = fromA;
        tw.to = toA;
        // Curve type 5 is the default for the ping-pong variant; the type is mapped to a curve by
        // G_AnimationCurveHandler.
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(type, duration);
    }
    /// <summary>
    /// 改变目标透明度 Once
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fromA"></param>
    /// <param name="toA"></param>
    public static void playAlphaAnim(GameObject go, float duration, float fromA, float toA, int type = 1)
    {
        TweenAlpha tw = UITweener.Begin<TweenAlpha>(go, duration);
        tw.from = fromA;
        tw.to = toA;
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(type, duration);
    }
    /// <summary>
    /// 改变目标透明度 Once
    /// </summary>
    /// <param name="go"></param>
    /// <param name="delay"></param>
    /// <param name="fromA"></param>
    /// <param name="toA"></param>
    public static void playAlphaAnim(GameObject go, float delay, float duration, float fromA, float toA)
    {
        TweenAlpha tw = UITweener.Begin<TweenAlpha>(go, duration);
        // The delay overload always uses curve type 1.
        tw.delay = delay;
        tw.from = fromA;
        tw.to = toA;
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(1, duration);
    }


    /// <summary>
    /// 改变目标位置
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fromPos"></param>
    /// <param name="toPos"></param>
    public static void playPositionAnim(GameObject go, float duration, Vector3 fromPos, Vector3 toPos, int type = 0)
    {
        TweenPosition tw = UITweener.Begin<TweenPosition>(go, duration);
        tw.from = fromPos;
        tw.to = toPos;
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(type, duration);
    }
    /// <summary>
    /// This overload uses the tweener's built-in easing method instead of a curve, so an existing
    /// animationCurve on the tween is left as it was.
    /// </summary>
    public static void playPositionAnim(GameObject go, float duration, Vector3 fromPos, Vector3 toPos, UITweener.Method method)
    {
        TweenPosition tw = UITweener.Begin<TweenPosition>(go, duration);
        tw.from = fromPos;
        tw.to = toPos;
        tw.method = method;
    }
    /// <summary>
    /// 改变目标位置
    /// </summary>
    /// <param name="go"></param>
    /// <param name="delay"></param>
    /// <param name="fromPos"></param>
    /// <param name="toPos"></param>
    public static void playPositionAnim(GameObject go, float delay, float duration, Vector3 fromPos, Vector3 toPos, int type)
    {
        TweenPosition tw = UITweener.Begin<TweenPosition>(go, duration);
        tw.delay = delay;
        tw.from = fromPos;
        tw.to = toPos;
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(type, duration);
    }
    /// <summary>
    /// 改变目标大小
    /// </summary>
    /// <param name="go"></param>
    /// <param name="duration"></param>
    /// <param name="fromScale"></param>
    /// <param name="toScale"></param>
    public static void playScaleAnim(GameObject go, float duration, Vector3 fromScale, Vector3 toScale, int type = 0)
    {
        TweenScale tw = UITweener.Begin<TweenScale>(go, duration);
        tw.from = fromScale;
        tw.to = toScale;
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(type, duration);
    }
    /// <summary>
    /// 改变目标旋转
    /// </summary>
    /// <param name="go"></param>
    /// <param name="duration"></param>
    /// <param name="fromRotation"></param>
    /// <param name="toRotation"></param>
    public static void playRotationAnim(GameObject go, float duration, Vector3 fromRotation, Vector3 toRotation, int type)
    {
        TweenRotation tw = UITweener.Begin<TweenRotation>(go, duration);
        tw.from = fromRotation;
        tw.to = toRotation;
        tw.animationCurve = G_AnimationCurveHandler.createAnimationCurveForType(type, duration);
    }

    /// <summary>
    /// 字符串转arrayList
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    public static ArrayList createIntListFromString(string arg)
    {
        ArrayList list = new ArrayList();
        // Empty segments are skipped, so "1;;2;" gives [1,2]. On a parse error the list keeps the
        // values read before it, e.g. "1;a;3" gives [1].
        string[] array = arg.Split(';');
        try
        {
            for (int i = 0; i < array.Length; i++)
            {
                string str = array[i];
                if (!string.IsNullOrEmpty(str))
                {
                    list.Add(int.Parse(str));
                }
            }
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
        }

        return list;
    }
    /// <summary>
    /// 字符串转arrayList
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    public static ArrayList createFloatListFromString(string arg)
    {
        ArrayList list = new ArrayList();
        // Same skipping and partial result as the int version; parsing uses float.Parse with the
        // current culture.
        string[] array = arg.Split(';');
        try
        {
            for (int i = 0; i < array.Length; i++)
            {
                string str = array[i];
                if (!string.IsNullOrEmpty(str))
                {
                    list.Add(float.Parse(str));
                }
            }
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
            DebugLogError("" + e.Message + ">>>" + e.StackTrace);
        }
        return list;
    }
    /// <summary>
    /// 字符串转arrayList
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    public static ArrayList createStringListFromString(string arg)
    {
        ArrayList list = new ArrayList();
        string[] array = arg.Split(';');
        // Keeps non-empty segments in order as strings.
        foreach (string str in array)
        {
            if (!string.IsNullOrEmpty(str))
            {
                list.Add(str);
            }
        }
        return list;
    }
    /// <summary>
    /// 以；分割字符串返回INTList
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int[] SplitStringToIntArray(string str)
    {
        int[] array = null;
        // Unlike createIntListFromString, empty segments keep their slot as 0, so "1;;3" gives
        // [1,0,3] and a trailing ';' adds a trailing 0. A parse error leaves the later slots at 0.
        string[] temp_array = str.Split(';');
        try
        {
            array = new int[temp_array.Length];
            for (int i = 0; i < temp_array.Length; i++)
            {
                string key_str = temp_array[i];
                if (!string.IsNullOrEmpty(key_str))
                {
                    array[i] = int.Parse(key_str);
                }
            }
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
            DebugLogError("" + e.Message + ">>>" + e.StackTrace);
        }
        return array;
    }
    /// <summary>
    /// 以；分割字符返回FloatList
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float[] SplitStringToFloatArray(string str)
    {
        float[] array = null;
        // Same slot rules as SplitStringToIntArray, but for floats.
        string[] temp_array = str.Split(';');
        try
        {
            array = new float[temp_array.Length];
            for (int i = 0; i < temp_array.Length; i++)
            {
                string key_str = temp_array[i];
                if (!string.IsNullOrEmpty(key_str))
                {
                    array[i] = float.Parse(key_str);
                }
            }
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
            DebugLogError("" + e.Message + ">>>" + e.StackTrace);
        }
        return array;
    }

    /// <summary>
    /// 分割字符返回数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] SplitStringToArray(string str)
    {
        char[] chs = { ';' };
        // Plain ';' split that keeps empty segments, e.g. "a;;b" gives three entries.
        return str.Split(chs);
    }

    public static string[] SplitStringToArray(string str, char split)
    {
        char[] chs = { split };
        return str.Split(chs);
    }
    /// <summary>
    /// 分割字符返回数组
    /// </summary>
    /// <param name="str"></param>
    /// <param name="split"></param>
    /// <returns></returns>
    public static List<string> SplitStringToList(string str, char split)
    {
        char[] chs = { split };
        List<string> list = new List<string>();
        string[] s = str.Split(chs);
        for (int i = 0; i < s.Length; i++)
        {
            list.Add(s[i].ToString());
        }
        return list;
    }

    /// <summary>
    /// list转字符串
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static string createStringFromArrayList(ArrayList list)
    {
        // Joins ToString values with ';' and trims the final separator, e.g. [1,2] gives "1;2"; an
        // empty list gives "".
        int count = list.Count;
        string result = string.Empty;
        for (int i = 0; i < count; i++)
        {
            result += list[i].ToString() + ";";
        }
        if (!string.IsNullOrEmpty(result)) result = result.Substring(0, result.Length - 1);
        return result;
    }
    /// <summary>
    /// List转字符串
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static string createStringFromList<T>(List<T> list)
    {
        // Generic version of the join above; each element's ToString is used and null elements
        // throw.
        int count = list.Count;
        string result = string.Empty;
        for (int i = 0; i < count; i++)
        {
            result += list[i].ToString() + ";";
        }
        if (!string.IsNullOrEmpty(result)) result = result.Substring(0, result.Length - 1);
        return result;
    }

    public static List<JieSuo_Data> createListFromString(string str)
    {
        List<JieSuo_Data> list = new List<JieSuo_Data>();
        // Each non-empty ';' segment is parsed by the JieSuo_Data constructor.
        string[] array = str.Split(';');
        for (int i = 0; i < array.Length; i++)
        {
            if (!string.IsNullOrEmpty(array[i]))
            {
                JieSuo_Data data = new JieSuo_Data(array[i]);
                list.Add(data);
            }
        }
        return list;
    }

    /// <summary>
    /// 从范围获取随机位置
    /// </summary>
    /// <param name="rect"></param>
    /// <returns></returns>
    public static ArrayList randomPositionFromRect(ArrayList rect)
    {
        ArrayList pos = new ArrayList();
        // rect holds [minX, minZ, width, depth] as strings or numbers. The result is [X, 0, Z]
        // with boxed floats for X and Z but a boxed int 0 in the middle, so readers must cast each
        // slot to its own type.
        if (rect.Count == 4)
        {
            float minX = float.Parse(rect[0].ToString());
            float minZ = float.Parse(rect[1].ToString());
            float maxX = minX + float.Parse(rect[2].ToString());
            float maxZ = minZ + float.Parse(rect[3].ToString());
            float X = UnityEngine.Random.Range(minX, maxX);
            float Z = UnityEngine.Random.Range(minZ, maxZ);
            pos.Add(X);
            pos.Add(0);
            pos.Add(Z);
        }
        else
        {
            // Any other count gives three boxed int zeros.
            pos.Add(0);
            pos.Add(0);
            pos.Add(0);
        }
        return pos;
    }
    /// <summary>
    /// 从范围获取固定位置(固定范围,数组)
    /// </summary>
    /// <param name="seed">随机种子</param>
    /// <param name="rect"></param>
    /// <returns></returns>
    public static ArrayList randomPositionFromRect(int seed, ArrayList rect)
    {
        ArrayList pos = new ArrayList();
        if (rect.Count == 4)
        {

        }
        else
        {
            pos.Add(0);
            pos.Add(0);
            pos.Add(0);
        }
        return pos;
    }

    /// <summary>
    /// 从一个;互相分割的固定字符串转换成一个位置
    /// </summary>
    /// <param name="posStr"></param>
    /// <returns></returns>
    public static Vector3 createVector3FromString(string posStr)
    {

        // Exactly three segments are required: "1;2;3" gives (1,2,3), but "1;2;3;" yields four
        // slots and returns Vector3.zero.
        float[] arr = SplitStringToFloatArray(posStr);

        if (arr.Length == 3)
        {
            return new Vector3(arr[0], arr[1], arr[2]);
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 判断点是否在矩形中
    /// </summary>
    /// <param name="point"></param>
    /// <param name="x"></param>
    /// <param name="z"></param>
    /// <param name="w"></param>
    /// <param name="h"></param>
    /// <returns></returns>
    public static bool checkPointAtRect(Vector3 point, float x, float z, float w, float h)
    {
        // Only x is compared, and both edges are inclusive.
        if (point.x >= x && point.x <= x + w)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 计算关卡评价,评分区间
    /// </summary>
    /// <param name="levelScore"></param>
    /// <returns></returns>
    public static int calculateLevelEvaluate(int levelScore)
    {
        // A score of 110 or more gives 8 (S), 100 to 109 gives 7, down to 0 to 29 giving 1. Scores
        // below zero keep the initial 8.
        int evaluate = 8;
        if (levelScore > 109)
        {
            evaluate = 8;//S
        }
        else if (levelScore > 99)
        {
            evaluate = 7;//A
        }
        else if (levelScore > 89)
        {
            evaluate = 6;//B
        }
        else if (levelScore > 74)
        {
            evaluate = 5;//C
        }
        else if (levelScore > 59)
        {
            evaluate = 4;//D
        }
        else if (levelScore > 44)
        {
            evaluate = 3;//E
        }
        else if (levelScore > 29)
        {
            evaluate = 2;//F
        }
        else if (levelScore > -1)
        {
            evaluate = 1;//G
        }
        return evaluate;

    }

    /// <summary>
    /// 检查是否有屏蔽字符
    /// </summary>
    /// <param name="checkStr"></param>
    /// <returns></returns>
    public static bool checkHasSensitiveWord(string checkStr)
    {
        bool check = false;
        // Any non-empty sensitive word found as a substring makes the text fail; the scan stops at
        // the first hit.
        string[] sensitiveWord = FileManager.getSensitiveWordArr();
        foreach (string str in sensitiveWord)
        {
            if (!string.IsNullOrEmpty(str) && checkStr.Contains(str))
            {
                check = true;
                break;
            }
        }
        return check;
    }
    /// <summary>
    /// 替换字符中的屏蔽字
    /// </summary>
    /// <param name="replaceStr"></param>
    /// <returns></returns>
    public static string replaceSensitiveWord(string replaceStr)
    {
        string str = replaceStr;
        string[] sensitiveWord = FileManager.getSensitiveWordArr();
        foreach (string word in sensitiveWord)
        {
            // Each occurrence becomes a single '*', whatever its length. Words are applied in
            // array order, so an earlier replacement can break a later word's match.
            if (!string.IsNullOrEmpty(word) && !(" ".Equals(word)) && str.Contains(word))
            {
                str = str.Replace(word, "*");
            }
        }
        return str;
    }

    /// <summary>
    /// 获得Label的实际长度
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    public static int GetLabelTextLength(UILabel label)
    {
        // Switching the pivot between Left and Right and reading the local x each time gives the
        // width as right minus left. The original pivot is restored before returning.
        UIWidget.Pivot temp = label.pivot;
        label.pivot = UIWidget.Pivot.Left;
        int left = (int)label.transform.localPosition.x;
        label.pivot = UIWidget.Pivot.Right;
        int right = (int)label.transform.localPosition.x;
        label.pivot = temp;
        int w = right - left;
        return w;
    }
    /// <summary>
    /// 获得Label的实际宽度
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    public static int GetLabelTextKuan(UILabel label)
    {
        // Same pivot trick on the vertical axis: Top minus Bottom gives the label's height.
        UIWidget.Pivot temp = label.pivot;
        label.pivot = UIWidget.Pivot.Top;
        int top = (int)label.transform.localPosition.y;
        label.pivot = UIWidget.Pivot.Bottom;
        int bottom = (int)label.transform.localPosition.y;
        label.pivot = temp;
        int w = top - bottom;
        return w;
    }


    /// <summary>
    /// 计算邮件剩余时间
    /// </summary>
    /// <param name="createtime">邮件创建时间：1970年1月1日之后的秒数</param>
    /// <returns>从当前时间算，到邮件保存期截止的剩余天数</returns>
    public static int RangeDay(long createtime)
    {
        try
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            dtStart = dtStart.AddSeconds(createtime);
            TimeSpan time = DateTime.Now - dtStart;
            // Mail is kept for 30 days, so a mail created 12 days ago gives 18; the value can go
            // below zero. Any failure returns the full 30.
            int days = 30 - time.Days;
            return days;
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
            DebugLogError("" + e.Message + ">>>" + e.StackTrace);
            return 30;
        }
    }

    /// <summary>
    /// 将服务器传过来的Unix时间戳转换为中国时间 2012年12月10日 11:32的格式
    /// </summary>
    /// <param name="createtime"></param>
    /// <returns></returns>
    public static string ChinaDate(long createtime)
    {
        // A createtime of 0 means "now". Hour and minute are not zero-padded, so 11:05 shows as
        // "11:5".
        if (createtime != 0)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            dtStart = dtStart.AddSeconds(createtime);
            return dtStart.Year + ui_chars_get("nian") + dtStart.Month + ui_chars_get("yue") + dtStart.Day + ui_chars_get("ri") + "  " + dtStart.Hour + ":" + dtStart.Minute;
        }
        else
        {
            return DateTime.Now.Year.ToString() + ui_chars_get("nian") + DateTime.Now.Month.ToString() + ui_chars_get("yue") + DateTime.Now.Day.ToString() + ui_chars_get("ri") + "  " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString();
        }
    }


    /// <summary>
    /// A timetick of 0 also means "now"; otherwise the seconds count from the local epoch and go
    /// through the standard DateTime format string.
    /// </summary>
    public static string getCurrentTimeByFormat(long timetick, string format)
    {
        if (timetick != 0)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            dtStart = dtStart.AddSeconds(timetick);
            return dtStart.ToString(format);
        }
        else
        {
            return DateTime.Now.ToString(format);
        }
    }


    public static string SetStringColor(string color, string tihuan, string quanbu = null)
    {
        // Wraps text in NGUI color markup, e.g. ("ff0000","hp") gives "[ff0000]hp[-]". When quanbu
        // is given, every occurrence of tihuan inside it is wrapped.
        string tihuanHou = "[" + color + "]" + tihuan + "[-]";
        if (quanbu == null)
        {
            return tihuanHou;
        }
        quanbu = quanbu.Replace(tihuan, tihuanHou);
        return quanbu;
    }


    /// <summary>
    /// 将秒数转换为时间
    /// </summary>
    /// <param name="isJavaSecond">注意，两种取值起点不同</param>
    /// <param name="second"></param>
    public static DateTime secondToDataTime(bool isJavaSecond, double second)
    {
        // The value is added as milliseconds. With isJavaSecond the base is the Unix epoch in
        // local time; otherwise it is year 1.
        if (isJavaSecond)
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(second);
        }
        else
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1, 1, 1)).AddMilliseconds(second);
        }
    }


    public static long GetCTimeTick(string showtimestr)
    {
        DateTime dt = DateTime.Parse(showtimestr);
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
        // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds since the local
        // epoch.
        return (dt.Ticks - dtStart.Ticks) / 10000;
    }

    /// <summary>
    /// 将SFSArray存储至本地
    /// </summary>
    /// <param name="sfsa"></param>
    /// <param name="path"></param>
    public static void saveSFSArrayToLocalFile(string fileName, ISFSArray sfsa, string path)
    {
        try
        {
            // The directory is created from path, but the bytes go to fileName, so fileName must
            // lie inside path for the directory creation to matter.
            bool exist = Directory.Exists(path);
            if (!exist)
            {
                //如果不存在，则创建该文件夹。
                Directory.CreateDirectory(path);
            }
            ByteArray byteArray = sfsa.ToBinary();
            byte[] temp = byteArray.Bytes;
            File.WriteAllBytes(fileName, temp);
        }
        catch (Exception e)
        {
            // Write failures are logged and swallowed; callers get no error.
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
            DebugLogError("" + e.Message + ">>>" + e.StackTrace);
        }
    }

    /// <summary>
    /// 得到本地文件存储的byteArray并转换为SFSArray形式
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static ISFSArray getSFSArrayFormLocalFile(string fileName)
    {
        try
        {
            // A missing file returns null, and so does any read or decode failure after logging.
            if (!(File.Exists(fileName)))
            {
                return null;
            }

            byte[] sfsbytes = File.ReadAllBytes(fileName);

            Sfs2X.Util.ByteArray bt = new Sfs2X.Util.ByteArray(sfsbytes);
            SFSArray sfsComrpObj = SFSArray.NewFromBinaryData(bt);
            return sfsComrpObj;
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "Z_Tools: " + e.Message + " >>> " + e.StackTrace);
            DebugLogError("" + e.Message + ">>>" + e.StackTrace);
        }
        return null;
    }

    /// <summary>
    /// 返回[A,B]闭区间的随机浮点数
    /// </summary>
    /// <param name="A"></param>
    /// <param name="B"></param>
    /// <returns></returns>
    public static float getRandomATOB(float A, float B)
    {
        // Unity's float Range includes both ends.
        return UnityEngine.Random.Range(A, B);
    }

    public static int FLOATTOINT(float a)
    {
        // Rounds half up for non-negative input, e.g. 2.5 gives 3 and 2.49 gives 2. For negatives
        // the fraction is negative, so -1.7 gives -1.
        int b = (int)a;
        float c = a - b;
        if (c >= 0.5f)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return b + (int)c;
    }


    /// <summary>
    /// 返回一个如a分m秒s的格式
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string GetWZTimeStr(float second)
    {
        string str = string.Empty;
        int iSec = (int)second;

        // Minutes are not capped at 60, and zero parts are omitted, e.g. 125 gives
        // "2"+fen+"5"+miao, 120 gives only the minutes, and 0 gives "".
        int min = iSec / 60;
        int sec = iSec % 60;

        if (min > 0)
        {
            str += min + ui_chars_get("fen");
        }

        if (sec > 0)
        {
            str += sec + ui_chars_get("miao");
        }
        return str;
    }
    /// <summary>
    /// 返回一个如00:00:00的模式
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string GetTimeStr(float second)
    {
        string str = string.Empty;
        int iSec = (int)second;

        // 3725 seconds gives "01:02:05"; hours are not wrapped, so they can grow past two digits.
        int h = iSec / 3600;
        int min = (iSec / 60) % 60;
        int sec = iSec % 60;

        str = h.ToString("d2") + ":" + min.ToString("d2") + ":" + sec.ToString("d2");

        return str;
    }
    /// <summary>
    /// 返回部分时间 10：10这种
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string GetTimeStrMin(float second)
    {
        string str = string.Empty;
        int iSec = (int)second;
        // Hours are dropped by the % 60, so 3725 gives "02:05".
        int min = (iSec / 60) % 60;
        int sec = iSec % 60;
        str = min.ToString("d2") + ":" + sec.ToString("d2");
        return str;
    }


    /// <summary>
    /// 根据atlas名称返回其数值
    /// </summary>
    /// <param name="atlas_name"></param>
    /// <returns></returns>
    public static UIAtlas GetNPCIconAtlas(string atlas_name)
    {
        UIAtlas item_atlas;
        item_atlas = null;
        // Loads from "UI/Icon/NPC/" with no fallback; an empty name or a missing prefab returns
        // null.
        if (atlas_name.Equals(string.Empty) == true)
        {
            return item_atlas;
        }
        GameObject atlas_go = LoadResourcesPrefab("UI/Icon/NPC/" + atlas_name);
        if (atlas_go == null)
        {
            Debug.LogError("load atlas_name is null:" + atlas_name);
            return null;
        }
        item_atlas = atlas_go.GetComponent<UIAtlas>();
        return item_atlas;
    }

    /// <summary>
    /// 根据道具表的basic_id 获取 对应的NPC ID
    /// </summary>
    /// <param name="basic_id"></param>
    /// <returns></returns>
    public static int GetNpcIdByItemBasicID(int basic_id)
    {
        int RESULT_NPC_ID = 0;

        // -1 means the SNpc table has no row for the id; otherwise the NPC is found by the row's
        // function code.
        SNpc_data snpcData = SNpc_control.getInstants().getSNpcDataById(basic_id);

        if (snpcData != null)
        {
            int snpc_func = snpcData.getNpc_function();
            RESULT_NPC_ID = Z_Npc_control.getInstants().getNPCIDByFunction(snpc_func);
        }
        else
        {
            Debug.LogError("snpc dont have this item id:" + basic_id);
            return -1;
        }

        return RESULT_NPC_ID;
    }

    /// <summary>
    /// 截屏
    /// </summary>
    /// <returns></returns>
    public static Texture2D ScreenShot()
    {
        int width = Screen.width;
        int height = Screen.height;
        // ReadPixels copies from the currently active render target, so what is captured depends
        // on when in the frame this runs.
        Texture2D t = new Texture2D(width, height, TextureFormat.RGB24, false);
        t.ReadPixels(new Rect(0f, 0f, (float)width, (float)height), 0, 0);
        t.Apply();
        return t;
    }

    /// <summary>
    /// 获取装备贴图列表
    /// </summary>
    /// <param name="io"></param>
    /// <param name="profession"></param>
    /// <returns></returns>
    public static List<string> GetEquipTexResByIo(itemObject io, int profession)
    {
        // A null item gives an empty list rather than null.
        List<string> tex_list = new List<string>();
        if (io != null)
        {
            tex_list = GetEquipTexResByID(io.basicID, profession);
        }
        return tex_list;
    }

    /// <summary>
    /// 获取装备贴图列表
    /// </summary>
    /// <param name="basic_id"></param>
    /// <param name="profession"></param>
    /// <returns></returns>
    public static List<string> GetEquipTexResByID(int basic_id, int profession)
    {
        List<string> tex_list = new List<string>();
        Z_Equip_data _ed = Z_Equip_data_Control.getInstants().getEquipDataByID(basic_id);
        if (_ed != null)
        {
            int tex_NO_1 = 0;
            int tex_NO_2 = 0;
            int tex_NO_3 = -1;

            // The surface field must hold at least two ';' integers; with the part number they
            // form names such as "CK_03_05_02".
            ArrayList _tex_NO_24 = Z_Tools.createIntListFromString(_ed.getSurface());
            tex_NO_1 = (int)_tex_NO_24[0];
            tex_NO_2 = (int)_tex_NO_24[1];
            tex_NO_3 = _ed.getPart();

            // An unknown profession leaves the prefix empty, so names start with the two-digit
            // surface number.
            string profession_string = "";
            if (profession == Const.PLAYER_KIND_CK)
            {
                profession_string = "CK_";
            }
            else if (profession == Const.PLAYER_KIND_XSS)
            {
                profession_string = "XSS_";
            }
            else if (profession == Const.PLAYER_KIND_WD)
            {
                profession_string = "WD_";
            }
            else if (profession == Const.PLAYER_KIND_MX)
            {
                profession_string = "MX_";
            }

            // Parts above 11 produce seven names for parts 12 to 18, e.g. surface "3;5" for a CK
            // player gives "CK_03_05_12" through "CK_03_05_18".
            if (tex_NO_3 > 11)
            {//表明是武器，配置表里填的部位是12、13、14、15等，判断条件暂时认为只有武器的id比11大
                for (int i = 0; i < 7; i++)
                {
                    int _tex_nn = 12 + i;
                    string tex_res = profession_string + tex_NO_1.ToString("d2") + "_" + tex_NO_2.ToString("d2") + "_" + _tex_nn.ToString("d2");
                    tex_list.Add(tex_res);
                }
            }
            else
            {//除武器外
                string tex_res = profession_string + tex_NO_1.ToString("d2") + "_" + tex_NO_2.ToString("d2") + "_" + tex_NO_3.ToString("d2");
                //特殊处理：如果是翅膀贴图模型，直接返回null
                if (tex_res.EndsWith("06") ||
                    tex_res.EndsWith("07") ||
                    tex_res.EndsWith("08") ||
                    tex_res.EndsWith("09") ||
                    tex_res.EndsWith("10") ||
                    tex_res.EndsWith("-01"))
                {
                    tex_res = string.Empty;
                }
                // Textures already in Const.base_equip_tex_list are left out, so an empty list can
                // also mean only base textures are needed.
                if (!string.IsNullOrEmpty(tex_res) && !Const.base_equip_tex_list.Contains(tex_res))
                {//如果该材质在基础材质列表里边，则不加载
                    tex_list.Add(tex_res);
                }
            }
        }
        return tex_list;
    }
    /// <summary>
    /// 状态的对应
    /// </summary>
    /// <param name="z_state"></param>
    /// <param name="actor_basic"></param>
    /// <returns></returns>
    public static bool IsZStateSameRENLETECState(int z_state, RENLETEC_ActorBasic actor_basic)
    {
        int stateOBJ = -1;
        // Only states 7 and 57 are compared, using the actor's death flag; every other state
        // returns false.
        if ((z_state == 7) | (z_state == 57))
        {
            //如果是死亡，则返回对方是否死亡
            return actor_basic.isDead();
        }
        return false;
    }


    /// <summary>
    /// 见下方注释
    /// </summary>
    /// <param name="current_pos"></param>
    /// <param name="end_pos"></param>
    /// <returns></returns>
    public static ArrayList calculateMoveToPoints(Vector3 current_pos, Vector3 end_pos)
    {
        // Returns the waypoints to walk, ending at end_pos. The band runs in z from qb_wai_z
        // (lower) to qb_li_z (upper) and can be crossed only between qb_left_x and qb_right_x. A
        // route that crosses the whole band gets both side centres as waypoints. One that starts
        // inside the band gets at most one. All others go straight.
        ArrayList _retur_arr = new ArrayList();

        //若起点路点坐标 小于中线z轴坐标并且终点路点坐标大于中线z轴坐标
        //若起点路点坐标 大于中线z轴坐标并且终点路点坐标小于中线z轴坐标
        Vector3 _temp_v1 = Z_Tools.qb_wai_c_v3;
        Vector3 _temp_v2 = Z_Tools.qb_li_c_v3;
        Vector3 _temp_v3 = end_pos;
        if (current_pos.z < Z_Tools.qb_wai_z && end_pos.z > Z_Tools.qb_li_z
            || current_pos.z > Z_Tools.qb_li_z && end_pos.z < Z_Tools.qb_wai_z)
        {
            // Moving toward lower z enters on the li side and leaves through the wai side; moving
            // up is the reverse.
            if (current_pos.z > end_pos.z)
            {//起点大于终点，先往里点走
                _temp_v1 = Z_Tools.qb_li_c_v3;
                _temp_v2 = Z_Tools.qb_wai_c_v3;
            }
            else
            {//起点小于终点，先往外点走
                _temp_v1 = Z_Tools.qb_wai_c_v3;
                _temp_v2 = Z_Tools.qb_li_c_v3;
            }
            _retur_arr.Add(calculateV1(_temp_v1, current_pos, end_pos));
            _retur_arr.Add(calculateV2(_temp_v2, current_pos, end_pos));
            _retur_arr.Add(_temp_v3);
        }
        else//IF END
        {
            //若起点路点坐标介于中线之间且终点路点坐标介于中线外
            //若起点路点坐标介于中线之间且终点路点坐标在中线里
            if (current_pos.z > Z_Tools.qb_wai_z && current_pos.z < Z_Tools.qb_li_z)
            {
                if (end_pos.z > Z_Tools.qb_li_z || end_pos.z < Z_Tools.qb_wai_z)
                {//到另外一段直接完事
                    // A start outside the open x stretch goes straight to the goal.
                    if (current_pos.x < Z_Tools.qb_left_x || current_pos.x > Z_Tools.qb_right_x)
                    {
                        _retur_arr.Add(_temp_v3);
                    }
                    else
                    {
                        //把起点向行程终点方向走
                        if (current_pos.z > end_pos.z)
                        {//大的先走里点
                            _temp_v2 = Z_Tools.qb_wai_c_v3;
                        }
                        else
                        {//小的先走外点
                            _temp_v2 = Z_Tools.qb_li_c_v3;
                        }
                        _retur_arr.Add(calculateV2(_temp_v2, current_pos, end_pos));
                        _retur_arr.Add(_temp_v3);
                    }
                }
                else//直线走
                {
                    _retur_arr.Add(end_pos);
                }
            }
            else
            {
                _retur_arr.Add(end_pos);
            }
        }//END

        return _retur_arr;
    }

    /// <summary>
    /// 计算出V1 
    /// </summary>
    /// <param name="m_v1"></param>
    /// <param name="current_pos"></param>
    /// <param name="end_pos"></param>
    /// <returns></returns>
    private static Vector3 calculateV1(Vector3 m_v1, Vector3 current_pos, Vector3 end_pos)
    {
        return m_v1;
    }

    /// <summary>
    /// 计算出V2 
    /// </summary>
    /// <param name="m_v2"></param>
    /// <param name="current_pos"></param>
    /// <param name="end_pos"></param>
    /// <returns></returns>
    private static Vector3 calculateV2(Vector3 m_v2, Vector3 current_pos, Vector3 end_pos)
    {
        // Keeps the waypoint's y and z and takes x from the goal when the goal is strictly inside
        // the open stretch. Otherwise x is clamped 50 units inside the nearer edge, e.g. left 0,
        // right 400, goal x 500 gives x 350.
        if (end_pos.x < Z_Tools.qb_right_x && end_pos.x > Z_Tools.qb_left_x)
        {
            m_v2 = new Vector3(end_pos.x, m_v2.y, m_v2.z);
        }
        else
        {
            if (end_pos.x >= Z_Tools.qb_right_x)
            {
                m_v2 = new Vector3(Z_Tools.qb_right_x - 50, m_v2.y, m_v2.z);
            }
            if (end_pos.x <= Z_Tools.qb_left_x)
            {
                m_v2 = new Vector3(Z_Tools.qb_left_x + 50, m_v2.y, m_v2.z);
            }
        }
        return m_v2;
    }
    //---------------------------------
    //---------------------------------战斗相关

    
     public static GameObject GetPlayerMonsterPrefab(int career) {
         // Careers 1 to 4 map to the four player prefabs; any other value logs an error and
         // returns null.
         int _temp = career;
		GameObject monster_go = null;
		switch (_temp) {
			case 2:
				monster_go = LoadResourcesPrefab ("Actor/Players/Xingshushi");
				break;
			case 1:
				monster_go = LoadResourcesPrefab ("Actor/Players/Chikuang");
				break;
			case 3:
				monster_go = LoadResourcesPrefab ("Actor/Players/Wudao");
				break;
			case 4:
				monster_go = LoadResourcesPrefab ("Actor/Players/Moxia");
				break;
			default:
				//如果进入到该段，表明配置表参数配错级
                Debug.LogError("主角的职业不可能是这个：" + _temp);
				break;
		}
        return monster_go;
    }

    /// <summary>
    /// 初始化角色
    /// </summary>
    /// <param name="monster_go"></param>
    /// <param name="actor"></param>
	public static bool CreatePlayer(ref GameObject monster_go, ref RENLETEC_ActorControl actor)
	{
	    return true;
    }


    public static bool CreateApc()
    {
        return true;
    }

    public static bool CreateOpp()
    {
        return true;
    }

    /// <summary>
    /// 初始化角色
    /// </summary>
    /// <param name="monster_go"></param>
    /// <param name="actor"></param>
    public static bool CreateMonster(ref GameObject monster_go, ref RENLETEC_ActorControl actor, int career, int controlModel)
    {
        GameObject _monster_go = GetPlayerMonsterPrefab(career);
        return true;
    }

    //----------------------------------------

    /// <summary>
    /// 检测是只有数字
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static bool checkIsOnlyNum(String info)
    {
        // The * quantifier means the empty string also passes.
        Regex rx = new Regex(@"^[0-9]*$");
        return rx.IsMatch(info);
    }
    /// <summary>
    /// 检测是数字和字母的组合且至少为一个数字和一个字母
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static bool checkIsOnlyNumAndAlphaBet(String info)
    {
        // Accepts any non-empty run of ASCII letters and digits, so "123" and "abc" both pass.
        Regex rx = new Regex(@"^[A-Za-z0-9]+$");
        return rx.IsMatch(info);
    }
    /// <summary>
    /// 检查是有效的手机号码
    /// </summary>
    /// <param name="checknum"></param>
    /// <returns></returns>
    public static bool CheckPhoneNumber(string checknum)
    {
        // The string must fully match one of three 11-digit patterns that start with 1; spaces, a
        // country code or separators make it fail.
        Regex rx = new Regex(@"^(134[012345678]\d{7}|1[34578][012356789]\d{8})$");
        if (rx.IsMatch(checknum)) return true;
        Regex rx2 = new Regex(@"^1[34578][01256]\d{8}$");
        if (rx2.IsMatch(checknum)) return true;
        Regex rx3 = new Regex(@"^1[3578][01379]\d{8}$");
        if (rx3.IsMatch(checknum)) return true;
        return false;
    }
    /// <summary>
    /// 检查是有效的密码，不能全为数字，可以字母和数字结合
    /// </summary>
    /// <param name="mima"></param>
    /// <returns></returns>
    public static bool CheckMiMa(string mima)
    {
        // The lookaheads require at least one digit and one letter, and the anchored class forbids
        // anything else, so "abc1" passes and "1234" or "ab_1" fail.
        Regex rx = new Regex(@"(?=.*[0-9])(?=.*[a-zA-Z])^[a-zA-Z0-9]+$");
        if (rx.IsMatch(mima)) return true;
        return false;
    }
    /// <summary>
    /// 检查是有效的验证码，要求全为数字
    /// </summary>
    /// <param name="yanzhengma"></param>
    /// <returns></returns>
    public static bool CheckYanZhengMa(string yanzhengma)
    {
        // One or more ASCII digits; an empty string fails.
        Regex rx = new Regex(@"^[0-9]+$");
        if (rx.IsMatch(yanzhengma)) return true;
        return false;
    }
    /// <summary>
    /// 替换链接
    /// </summary>
    /// <param name="checkstr"></param>
    /// <returns></returns>
    public static string ReplaceURL(string checkstr)
    {
	    // The first pass removes scheme-prefixed links and the second removes bare domain-like
	    // tokens, including spaced spellings of some endings; each match becomes "***",
	    // case-insensitively.
	    checkstr = Regex.Replace(checkstr,@"((http|https|ftp):(\/\/|\\\\)((\w)+[.]){1,}(net|com|cn|org|cc|tv|[0-9]{1,3})(((\/[\~]*|\\[\~]*)(\w)+)|[.](\w)+)*(((([?](\w)+){1}[=]*))*((\w)+){1}([\&](\w)+[\=](\w)+)*)*)","***",RegexOptions.IgnoreCase);
	    checkstr = Regex.Replace(checkstr,@"(((\w)+[.]){1,}(net|n et|ne t|n e t|com|c om|co m|c o m|cn|c n|org|cc|tv|[0-9]{1,3})(((\/[\~]*|\\[\~]*)(\w)+)|[.](\w)+)*(((([?](\w)+){1}[=]*))*((\w)+){1}([\&](\w)+[\=](\w)+)*)*)","***",RegexOptions.IgnoreCase);
        return checkstr;
    }

    /// <summary>
    /// 过滤颜色
    /// </summary>
    /// <param name="checkstr"></param>
    /// <returns></returns>
    public static bool CheckColor(string checkstr)
    {
        // Detects an NGUI hex color tag such as "[ff0000]" anywhere in the text.
        return Regex.IsMatch(checkstr, @"[\[][0-9a-fA-F]{6}[\]]");
    }


    /// <summary>
    /// 过滤颜色
    /// </summary>
    /// <param name="checkstr"></param>
    /// <returns></returns>
    public static string ReplaceColor(string checkstr)
    {
        // Removes only six-digit opening tags; "[-]" closers and other bracket text stay.
        checkstr = Regex.Replace(checkstr, @"[\[][0-9a-fA-F]{6}[\]]", "", RegexOptions.IgnoreCase);

        return checkstr;
    }


    /// <summary>
    /// 加密字符串
    /// </summary>
    /// <param name="strText"></param>
    /// <returns></returns>
    public static string DesEncrypt(string strText)
    {
        try
        {
            // Any failure, including a key under eight characters or a crypto error, becomes an
            // empty string.
            return DesEncrypt(strText, DEFAULT_ENCRYPT_KEY);
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// 解密字符串
    /// </summary>
    /// <param name="strText"></param>
    /// <returns></returns>
    public static string DesDecrypt(string strText)
    {
        try
        {
            // Bad Base64 or bad padding from a wrong key also ends up as "".
            return DesDecrypt(strText, DEFAULT_ENCRYPT_KEY);
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// DES加密字符串
    /// </summary>
    /// <param name="strText"></param>
    /// <param name="strEncrKey"></param>
    /// <returns></returns>
    public static string DesEncrypt(string strText, string strEncrKey)
    {
        byte[] byKey = null;
        // Every DES method here uses the same fixed IV, so text or files encrypted by one overload
        // decrypt only with the matching key in another.
        byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        // The key is the UTF-8 bytes of its first eight characters, so it must be eight
        // single-byte characters long for DES to accept it.
        byKey = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        cs.FlushFinalBlock();
        // FlushFinalBlock adds the padding before the buffer is read; the result is Base64 so it
        // can be stored as text.
        return Convert.ToBase64String(ms.ToArray());
    }

    /// <summary>
    /// DES解密字符串
    /// </summary>
    /// <param name="strText"></param>
    /// <param name="sDecrKey"></param>
    /// <returns></returns>
    public static string DesDecrypt(string strText, string sDecrKey)
    {
        byte[] byKey = null;
        byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        byte[] inputByteArray = new Byte[strText.Length];
        byKey = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8));
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        // The input must be Base64 produced by DesEncrypt; the earlier allocation is replaced by
        // the decoded bytes.
        inputByteArray = Convert.FromBase64String(strText);
        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);

        cs.Write(inputByteArray, 0, inputByteArray.Length);
        cs.FlushFinalBlock();
        System.Text.Encoding encoding = new System.Text.UTF8Encoding();
        return encoding.GetString(ms.ToArray());
    }

    /// <summary>
    /// DES加密文件
    /// </summary>
    /// <param name="m_InFilePath"></param>
    /// <param name="m_OutFilePath"></param>
    /// <param name="strEncrKey"></param>
    public static void DesEncrypt(string m_InFilePath, string m_OutFilePath, string strEncrKey)
    {
        byte[] byKey = null;
        byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        byKey = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));

        FileStream fin = new FileStream(m_InFilePath, FileMode.Open, FileAccess.Read);
        FileStream fout = new FileStream(m_OutFilePath, FileMode.OpenOrCreate, FileAccess.Write);
        // OpenOrCreate does not truncate, so the length is reset to keep old bytes from a longer
        // earlier file out of the output.
        fout.SetLength(0);
        //Create variables to help with read and write.
        byte[] bin = new byte[100]; //This is intermediate storage for the encryption.
        long rdlen = 0; //This is the total number of bytes written.
        long totlen = fin.Length; //This is the total length of the input file.
        int len; //This is the number of bytes to be written at a time.

        DES des = new DESCryptoServiceProvider();
        CryptoStream encStream = new CryptoStream(fout, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);


        //Read from the input file, then encrypt and write to the output file.

        while (rdlen < totlen)
        {
            len = fin.Read(bin, 0, 100);
            encStream.Write(bin, 0, len);
            rdlen = rdlen + len;
        }

        // Closing the CryptoStream first writes the final padded block and closes fout as well;
        // the later fout.Close does no more harm.
        encStream.Close();
        fout.Close();
        fin.Close();
    }

    /// <summary>
    /// DES解密文件
    /// </summary>
    /// <param name="m_InFilePath"></param>
    /// <param name="m_OutFilePath"></param>
    /// <param name="sDecrKey"></param>
    public static void DesDecrypt(string m_InFilePath, string m_OutFilePath, string sDecrKey)
    {
        byte[] byKey = null;
        byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        byKey = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8));

        FileStream fin = new FileStream(m_InFilePath, FileMode.Open, FileAccess.Read);
        FileStream fout = new FileStream(m_OutFilePath, FileMode.OpenOrCreate, FileAccess.Write);
        // Same truncation as the encrypt overload, so the decrypted output is exactly the
        // plaintext length.
        fout.SetLength(0);
        byte[] bin = new byte[100];
        long rdlen = 0;
        long totlen = fin.Length;
        int len;

        DES des = new DESCryptoServiceProvider();
        CryptoStream encStream = new CryptoStream(fout, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);

        while (rdlen < totlen)
        {
            len = fin.Read(bin, 0, 100);
            encStream.Write(bin, 0, len);
            rdlen = rdlen + len;
        }

        // Closing the CryptoStream strips the padding in the final block before the file is
        // closed.
        encStream.Close();
        fout.Close();
        fin.Close();
    }


    /// <summary>
    /// 获得公网的IP地址
    /// </summary>
    /// <returns></returns>
    public static String GetExtranetIP()
    {
        // Returns "" on any network or parsing failure, since the catch is empty.
        String tempIP = String.Empty;
        try
        {
            WebRequest webRequest = WebRequest.Create("http://www.ip138.com/ips138.asp");
            Stream s = webRequest.GetResponse().GetResponseStream();
            // The page is decoded as code page 936; the address is the text after a fixed marker
            // (start index plus 9) up to the next ']'.
            StreamReader sr = new StreamReader(s, Encoding.GetEncoding("CP936"));
            String all = sr.ReadToEnd(); //读取网站的数据
            int start = all.IndexOf("您的IP地址是：[") + 9;
            int end = all.IndexOf("]", start);
            tempIP = all.Substring(start, end - start);
            sr.Close();
            s.Close();
        }
        catch
        { }
        return tempIP;
    }

    /// <summary>
    /// 购买金币需要多少钻石
    /// </summary>
    /// <param name="gold_num"></param>
    /// <returns></returns>
    public static int BuyGoldNeedDiamondNum(int gold_num) {
        int diamond_num = 0;
        // The rate times the amount is truncated, with a floor of 1, e.g. rate 0.01 and 250 gold
        // gives 2, while 50 gold gives 0 raised to 1.
        diamond_num = (int)(ClientConst.getInstants().getXuanshi_to_tongbi() * gold_num);
        if (diamond_num < 1) {
            diamond_num = 1;
        }
        return diamond_num;
    }
    /// <summary>
    /// 购买真气需要多少钻石
    /// </summary>
    /// <param name="zhenqi_num"></param>
    /// <returns></returns>
    public static int BuyZhenQiNeedDiamondNum(int zhenqi_num) {
        int diamond_num = 0;
        // Same truncation and minimum of 1 as the gold conversion, using the zhenqi rate.
        diamond_num = (int)(ClientConst.getInstants().getXuanshi_to_zhenqi() * zhenqi_num);
        if (diamond_num < 1)
        {
            diamond_num = 1;
        }
        return diamond_num;
    }
    /// <summary>
    /// 将阿拉伯数字转换为汉字
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public static string DaXie(double money)
    {
        // The number is formatted into a coded digit-and-unit string. The regex then collapses
        // runs of zeros and drops units made redundant by them. Finally each remaining character
        // is mapped to a Chinese money character by its offset from '-'.
        string v3 = money.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A");
        v3 = Regex.Replace(v3, @"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))", "${b}${z}");
        //替换小写为大写
        return Regex.Replace(v3, ".", delegate(System.Text.RegularExpressions.Match m)
        {
            return "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟萬億兆京垓秭穰"[m.Value[0] - '-'].ToString();
        });
    }

    /// <summary>
    /// 阿拉伯数字转换为大写
    /// </summary>
    /// <param name="Num"></param>
    /// <returns></returns>
    public static string NumGetStr(double Num)
    {
        bool IsDouble = false; //判断输入是否包含小数位
        bool Flag = true; //判断输入Num是大于还是小于等于1
        string Str, Num_Str;
        string Right_Str = String.Empty;
        string Result = String.Empty;
        string num;

        //保留小数点后面两位
        Num = Math.Round(Num, 2);

        if (Num < 0)
        {
            // Negative amounts and amounts above 13 integer digits return fixed messages instead
            // of numerals.
            return "不转换欠条";
        }

        if (Num > 9999999999999.99)
        {
            return "很难想象谁会有这么多钱！";
        }

        if (Num == 0)
        {
            return Ls_ShZ[0]; //零
        }

        // Flag false means only the decimal part is written, with no integer digits.
        if (Num < 1)
        {
            Flag = false;
        }

        Str = Num.ToString();
        Num_Str = Str;
        if (Num_Str.Contains("."))
        {
            Num_Str = Str.Substring(0, Str.IndexOf("."));
            Right_Str = Str.Substring(Str.IndexOf(".") + 1, Str.Length - Str.IndexOf(".") - 1);
            IsDouble = true;
        }
        //<<小数点后面第一位为0不进位
        if (Right_Str == String.Empty || Int32.Parse(Right_Str) <= 0)
        {
            IsDouble = false;
        }
        //>>
        if (Flag == true)
        {
            // Reversing the digits lets index i match Ls_DW_Zh[i]; e.g. 105 becomes "501".
            Num_Str = Reversion_Str(Num_Str);
            for (int i = 0; i < Num_Str.Length; i++)
            {
                num = Num_Str.Substring(i, 1);
                // Trace for 105: i=0 '5' gives "五"; i=1 '0' with a non-zero lower digit gives
                // "零五"; i=2 '1' gives "一百零五".
                if (Int32.Parse(num) != 0)
                {
                    Result = Ls_ShZ[Int32.Parse(num)] + Ls_DW_Zh[i] + Result;
                }
                else if (i == 0 || i == 4 || i == 8)
                {
                    if ((((Num_Str.Length > 8) & (i == 4)) == true))
                    {
                        continue;
                    }
                    Result = Ls_DW_Zh[i] + Result;
                }
                else if (Int32.Parse(Num_Str.Substring(i - 1, 1)) != 0)
                {
                    Result = Ls_ShZ[Int32.Parse(num)] + Result;
                }
            }
            // For 10 to 19 the leading "一" is dropped, so 12 reads "十二" rather than "一十二".
            if (Num > 9 && Num < 20)
            {
                Result = Result.Substring(1, Result.Length - 1);
            }
            if (IsDouble == false)
            {
                return Result;
            }
        }

        // Decimal digits take 角 then 分. A zero tenth adds the zero digit only when there is an
        // integer part, so 0.05 gives "五分".
        for (int i = 0; i < Right_Str.Length; i++)
        {
            num = Right_Str.Substring(i, 1);
            if (Int32.Parse(num) != 0)
            {
                Result = Result + Ls_ShZ[Int32.Parse(num)] + Ls_DW_X[i];
            }
            else if ((((i != 1) & (Flag == true)) == true))
            {
                Result = Result + Ls_ShZ[Int32.Parse(num)];
            }
        }
        return Result;
    }
    /// <summary>
    /// 反转字符串
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string Reversion_Str(string str)
    {
        // Throws on null or empty input; NumGetStr calls it only with a non-empty integer part.
        if (String.IsNullOrEmpty(str))
        {
            throw new ArgumentException("参数不合法");
        }

        StringBuilder sb = new StringBuilder(str.Length);

        for (int i = str.Length - 1; i >= 0; --i)
        {
            sb.Append(str[i]);
        }
         return sb.ToString();
      }
    /// <summary>
    /// 获取唯一设备ID
    /// </summary>
    /// <returns></returns>
    public static string getDeviceUniqueIdentifier()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
    


    /// <summary>
    /// 打开Tip面板
    /// </summary>
    /// <param name="io"></param>
    public static void ShowTip(itemObject io)
    {
        // Equipment (type 1) opens the equipment popup, and type 3 passes the owned itemObject.
        // Every other type shows table data only, passing a null item.
        if (io.type == 1)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, io, false, true);
        }
        else if (io.type == 3)
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, io.basicID.ToString(), io, null);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, io.basicID.ToString(), (itemObject)null, null);
        }
    }




    public static Z_Player_Manager GetNewPlayerManager(int profession)
    {
        // Init must run before the player info is used; the profession is then set before
        // equipment and skills are added.
        Z_Player_Manager _p_manager = new Z_Player_Manager();
        _p_manager.Init();
        _p_manager.getPlayeInfo().setProfession(profession);
        //穿上默认装备
        _p_manager.getPlayeInfo().SetEquipItem(0, 0, "", true);
        _p_manager.getPlayeInfo().SetEquipItem(1, 0, "", true);
        _p_manager.getPlayeInfo().SetEquipItem(2, 0, "", true);

        //加入技能列表
        ArrayList _skills = new ArrayList();
        int _bindIndex = 0;
        // Twelve skills in all: i 0 to 9 use their index, and i 10 and 11 are replaced by 98 and
        // 97 in the id formula.
        for (int i = 0; i <= 11; i++)
        {
            int _jj = i;
            if (i == 10)
            {
                _jj = 98;//替身CD
            }
            if (i == 11)
            {
                _jj = 97;//跟随CD
            }
            // The id is profession*100000 + 101 + jj*100, e.g. profession 2, i=3 gives 200401, and
            // i=10 (jj 98) gives 209901.
            int _id = (profession * 100000) + 101 + (_jj * 100);
            Z_Skill_main_data_Info _skill_data = Z_Skill_main_data_control.getInstants().GetDataByID(_id);
            Z_Skill_Main _skill = new Z_Skill_Main();
            _skill.Init(_skill_data);
            // The bind index already equals 10 when i is 10, so slots 0 to 11 are filled in order;
            // current_use_skill_ids needs at least 12 entries.
            if (i == 10)
            {
                _bindIndex = 10;
            }//IF END
            _p_manager.getUseSkill().current_use_skill_ids[_bindIndex] = _skill.GetID();
            _bindIndex++;
            _skills.Add(_skill);

        }
        // The new list replaces any skill list set up by Init.
        _p_manager.getSkillManager().skill_main_list = _skills;
        return _p_manager;
    }
}
