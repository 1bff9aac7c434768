/*
 * Keeps game settings and per-player flags in Unity's PlayerPrefs, reached through one lazily
 * created instance. The get, update and delete helpers near the end read through and write through
 * valueTable, a Hashtable cache. When a key is absent they return -1, -1.0 or null, and most
 * settings getters then store a default on first read. Per-player keys join a uid with a suffix or
 * key name, and several flag lists are ';'-joined id strings tested with Contains. Methods that
 * call PlayerPrefs directly leave valueTable unchanged.
 */
using UnityEngine;
using System.Collections;

public class G_PlayerPrefsHandler
{
    private static G_PlayerPrefsHandler instance;
    /// <summary>
    /// 音效
    /// </summary>   
    public static string key_effect = "key_effect";
    /// <summary>
    /// 音乐
    /// </summary>
    public static string key_music = "key_music";

    /// <summary>
    /// 历史服务器记录
    /// </summary>
    public static string key_histroyServer = "key_histroyServer";
    
    /// <summary>
    /// 屏幕最大显示人数
    /// </summary>
    public static string key_showPlayerCountForScreen = "key_showPlayerCountForScreen";

    /// <summary>
    /// 战斗特效
    /// </summary>
    public static string key_fightEffectSetting = "key_fightEffectSetting";

    /// <summary>
    /// 场景特效
    /// </summary>
    public static string key_sceneEffectSetting = "key_sceneEffectSetting";    

    /// <summary>
    /// 是否可以PK
    /// </summary>
    public static string key_canPKSetting = "key_canPKSetting";

    /// <summary>
    /// 设置第一次进入游戏
    /// </summary>
    public static string key_initSetting = "key_initSetting";

    /// <summary>
    /// Key of the login notice text read by getLoginGongGaoStr.
    /// </summary>
    public static string key_loginGongGao = "logingonggao";
    /// <summary>
    /// 战斗准备界面新功能提示开启
    /// </summary>
    public static string key_openLevelPrompt = "key_openLevelPrompt";

    /// <summary>
    /// 战斗准备界面真气之轮新功能提示开启
    /// </summary>
    public static string key_openZhenHunPrompt = "key_openZhenHunPrompt";

    /// <summary>
    /// 获得城镇解锁的具体系统后缀
    /// </summary>
    public static string suffix_finish_jiesuo = "_finish_jiesuo";
    /// <summary>
    /// Per-user suffix of the unlock list shown in the character's systems; it pairs with
    /// suffix_finish_jiesuo, and both are keyed by the device uid.
    /// </summary>
    public static string suffix_show_jiesuo = "_show_jiesuo";

    /// <summary>
    /// 玩家坐标记录
    /// </summary>
    public static string suffix_player_pos = "_player_pos";

    /// <summary>
    /// 世界人物开关
    /// </summary>
    public static string suffix_shijierenwu = "key_shijie";

    /// <summary>
    /// Per-user suffixes of the danmu and pop-up chat switches.
    /// </summary>
    public static string suffix_danmu = "_show_danmu";
    public static string suffix_liaotian = "_show_liaotian";
    public static G_PlayerPrefsHandler getInstance()
    {
        // Created on the first call and reused afterwards.
        if (instance == null)
        {
            instance = new G_PlayerPrefsHandler();
        }
        return instance;
    }
   
    /// <summary>
    /// 最新登陆公告
    /// </summary>
    public string getLoginGongGaoStr()
    {
        // On a first read with nothing stored, the localized fallback text is saved, so later
        // reads return it from the cache.
        string value = getStringValue(key_loginGongGao);
        if (string.IsNullOrEmpty(value))
        {
            value = Z_Tools.ui_chars_get("fuwuqiweihuqingchongshi");
            updateStringValue(key_loginGongGao, value);
        }
        return value;

    }
    /// <summary>
    /// 获取游戏 人物截图  人物数量的参数
    /// </summary>
    public int getShowPlayerCountForScreen()
    {
        // -1 means unset, so a stored -1 is also replaced by the client's default count and
        // written back.
        int value = getIntValue(key_showPlayerCountForScreen);
        if (value == -1)
        {
            value = ClientConst.getInstants().getDefaultCountOfShowPlayer();
            updateIntValue(key_showPlayerCountForScreen, value);
        }
        return value;
    }
    /// <summary>
    /// 获取战斗特效设置
    /// </summary>
    public int getFightEffectSetting()
    {
        // Fight and scene effects default to 3 and PK to 1, and each default is saved on first
        // read.
        int value = getIntValue(key_fightEffectSetting);
        if (value == -1)
        {
            value = 3;
            updateIntValue(key_fightEffectSetting, value);
        }
        return value;
    }
    /// <summary>
    /// 获取场景特效设置
    /// </summary>
    public int getSceneEffectSetting()
    {
        int value = getIntValue(key_sceneEffectSetting);
        if (value == -1)
        {
            value = 3;
            updateIntValue(key_sceneEffectSetting, value);
        }
        return value;
    }
    /// <summary>
    /// 获取PK设置
    /// </summary>
    public int getPKSetting()
    {
        int value = getIntValue(key_canPKSetting);
        if (value == -1)
        {
            value = 1;
            updateIntValue(key_canPKSetting, value);
        }
        return value;
    }
    /// <summary>
    /// 获取是否第一次进入游戏
    /// </summary>
    public bool checkUnInitSetting()
    {
        // True while no int is stored under key_initSetting, or while the stored int is -1.
        int value = getIntValue(key_initSetting);
        return -1 == value;
    }
    /// <summary>
    /// 获获取缓存地图位置
    /// </summary>
    public int getHistoryPostionForZoneId(string zoneId)
    {
        // The zone id is the key itself, with no user prefix; the result is -1 when no position
        // was saved.
        return getIntValue(zoneId);
    }
    /// <summary>
    /// 更新服务器地图历史站位
    /// </summary>
    public void updateHistoryPositionForZoneId(string zoneId, int position)
    {
        updateIntValue(zoneId, position);
    }
    /// <summary>
    /// 更新玩家 位置
    /// </summary>
    public void updatePlayerPos(Vector3 position)
    {
        // Stored as "x;y;z" under the device uid plus suffix_player_pos; getPlayerPos splits it
        // back in that order.
        string value = position.x + ";" + position.y + ";" + position.z;
        updateStringValue(PlayerDevID.getInstants().u_id + suffix_player_pos, value);
    }
    /// <summary>
    /// 获取玩家位置
    /// </summary>
    public Vector3 getPlayerPos()
    {
        string value = getStringValue(PlayerDevID.getInstants().u_id+suffix_player_pos);
        if (string.IsNullOrEmpty(value))
        {
            // Vector3.zero when nothing is stored for this user.
            return Vector3.zero;
        }
        string[] sps = value.Split(';');
        return new Vector3(float.Parse(sps[0]), float.Parse(sps[1]), float.Parse(sps[2]));
    }
    /// <summary>
    /// 更新战斗准备界面提示开启
    /// </summary>
    public void updateOpenLevelPrompt(int levelID)
    {
        // The list lives under key_openLevelPrompt plus the player manager's uid and grows as
        // ';'-joined level ids. Calling again with the same id appends it again.
        string uid = Z_Player_Manager.getInstants().getU_id();
        string value = getStringValue(key_openLevelPrompt + uid);
        if (string.IsNullOrEmpty(value))
        {
            value = levelID.ToString();
        }
        else
        {
            value = value + ";" + levelID.ToString();
        }
        updateStringValue(key_openLevelPrompt + uid, value);
    }
    /// <summary>
    /// 是否已经提示开启
    /// </summary>
    public bool checkAlreadyPromptOpen(int levelID)
    {
        bool isalready = false;
        string uid = Z_Player_Manager.getInstants().getU_id();
        string value = getStringValue(key_openLevelPrompt + uid);
        if (!string.IsNullOrEmpty(value))
        {
            // A substring test on the joined string, not a per-entry comparison: with "112;5"
            // stored, checking 12 returns true.
            isalready = value.Contains(levelID.ToString());
        }
        return isalready;
    }
    /// <summary>
    /// 清理设置
    /// </summary>
    public void clearAlreadyPromptOpenForUID(string uid)
    {
        // The uid comes from the caller. The key is removed from PlayerPrefs only, so a copy
        // already read into valueTable stays there.
        if (PlayerPrefs.HasKey(key_openLevelPrompt + uid))
        {
            PlayerPrefs.DeleteKey(key_openLevelPrompt + uid);
        }
    }
    /// <summary>
    /// 更新战斗准备界面提示开启
    /// </summary>
    public void updateZhenHunOpenLevelPrompt(int levelID)
    {
        // Same scheme as updateOpenLevelPrompt, under key_openZhenHunPrompt.
        string uid = Z_Player_Manager.getInstants().getU_id();
        string value = getStringValue(key_openZhenHunPrompt + uid);
        if (string.IsNullOrEmpty(value))
        {
            value = levelID.ToString();
        }
        else
        {
            value = value + ";" + levelID.ToString();
        }
        updateStringValue(key_openZhenHunPrompt + uid, value);
    }
    /// <summary>
    /// 是否已经提示开启
    /// </summary>
    public bool checkAlreadyZhenHunPrompt(int levelID)
    {
        bool isalready = false;
        string uid = Z_Player_Manager.getInstants().getU_id();
        string value = getStringValue(key_openZhenHunPrompt + uid);
        if (!string.IsNullOrEmpty(value))
        {
            isalready = value.Contains(levelID.ToString());
        }
        return isalready;
    }
    /// <summary>
    /// 清理设置
    /// </summary>
    public void clearAlreadyZhenHunPromptForUID(string uid)
    {
        if (PlayerPrefs.HasKey(key_openZhenHunPrompt + uid))
        {
            PlayerPrefs.DeleteKey(key_openZhenHunPrompt + uid); 
        }
    }
    /// <summary>
    /// 获取自动解锁列表
    /// </summary>
    public System.Collections.Generic.List<JieSuo_Data> getFinishJieSuoList()
    {
        System.Collections.Generic.List<JieSuo_Data> value= new System.Collections.Generic.List<JieSuo_Data>();
        string uid = PlayerDevID.getInstants().u_id;
        // Both unlock lists use the device uid and bypass valueTable; an absent key yields a new
        // empty list.
        if (PlayerPrefs.HasKey(uid + suffix_finish_jiesuo))
        {
            value = Z_Tools.createListFromString(PlayerPrefs.GetString(uid + suffix_finish_jiesuo));
        }
        return value;
    }
    /// <summary>
    /// 获取人物解锁的系统中的展示
    /// </summary>
    public System.Collections.Generic.List<JieSuo_Data> getShowJieSuoList()
    {       
        System.Collections.Generic.List<JieSuo_Data> value = new System.Collections.Generic.List<JieSuo_Data>();
        string uid = PlayerDevID.getInstants().u_id;
        if (PlayerPrefs.HasKey(uid + suffix_show_jiesuo))
        {
            value = Z_Tools.createListFromString(PlayerPrefs.GetString(uid + suffix_show_jiesuo));
        }
        return value;
    }
    /// <summary>
    /// 更新自动展示列表
    /// </summary>
    public void updateFinishJieSuoList(System.Collections.Generic.List<JieSuo_Data> finishList)
    {
        string value = Z_Tools.createStringFromList(finishList);
        PlayerPrefs.SetString(PlayerDevID.getInstants().u_id + suffix_finish_jiesuo, value);
    }
    /// <summary>
    /// 更新人物解锁的展示列表
    /// </summary>
    public void updateShowJieSuoList(System.Collections.Generic.List<JieSuo_Data> showList)
    {
        string value = Z_Tools.createStringFromList(showList);
        PlayerPrefs.SetString(PlayerDevID.getInstants().u_id + suffix_show_jiesuo, value);
    }
    /// <summary>
    /// 删除已经输入的解锁key
    /// </summary>
    public void deleteJieSuoInfo(string uid)
    {        
        PlayerPrefs.DeleteKey(uid + suffix_show_jiesuo);
        PlayerPrefs.DeleteKey(uid + suffix_finish_jiesuo);
    }
    /// <summary>
    /// 获得商城是否提示物品信息
    /// </summary>
    public bool IsStoreItemAffirm(int basic_id)
    {
        // Returns false when the id's digits appear anywhere in the list, so the prompt is
        // skipped. It returns true otherwise, including when nothing is stored.
        string str = getStringValue("Store_Item_Affirm");
        if (str != null && str.Contains(basic_id.ToString())) //包括basid_id
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 设置商城是否提示物品信息(取消提示)
    /// </summary>
    public void SetStoreItemNoAffirm(int basic_id)
    {
        string str = getStringValue("Store_Item_Affirm");
        if (str == null)
        {
            str = basic_id.ToString();
        }
        else
        {
            str = str + ";" + basic_id;
        }

        updateStringValue("Store_Item_Affirm", str);
    }
    /// <summary>
    /// 更改
    /// </summary>
    public void ClearStoreItemNoAffirm(int basic_id)
    {
        // A missing list is left unwritten.
        if (getStringValue("Store_Item_Affirm") != null)
        {
            RemoveStoreItemNoAffirm(basic_id);
        }
    }
    /// <summary>
    /// Writes the list back, also when it is null or empty, with the entries equal to the id removed.
    /// </summary>
    public void RemoveStoreItemNoAffirm(int basic_id)
    {
        string str = getStringValue("Store_Item_Affirm");
        string s_id = basic_id.ToString();
        // Example: "12;5;12" with id 12 becomes "5", while an entry "112" is kept.
        if (!string.IsNullOrEmpty(str))
        {
            // Removes only the entries equal to the id; the other ids are kept.
            str = string.Join(";", System.Array.FindAll(str.Split(';'), part => part.Trim() != s_id));
        }
        updateStringValue("Store_Item_Affirm", str);
    }
    /// <summary>
    /// 清空真气商城的提示设置
    /// </summary>
    public void ClearZhenqiBuyAffirm()
    {
        PlayerPrefs.SetString("ZhenQiBuyAffirm", null);
    }
    /// <summary>
    /// 清空提示设置
    /// </summary>
    public void ClearStoreItemAffirm()
    {
        // Also clears the use-prompt list through ClearStoreItemUse. Both lists are written to
        // PlayerPrefs directly.
        PlayerPrefs.SetString("Store_Item_Affirm", null);
        ClearStoreItemUse();
    }
    public void clearDebugPressurePlayerPid()
    {
        updateStringValue("DebugPressurePlayerPid", string.Empty);
    }
    public void SetDebugPressurePlayerPid(string pids)
    {
        // Ids already present as a substring are skipped; otherwise the new ids are appended after
        // a ';'.
        string str = getStringValue("DebugPressurePlayerPid");
        if (string.IsNullOrEmpty(str))
        {
            str = pids;
        }
        else
        {
            if (str.Contains(pids))
            {
                return;
            }
            str = str + ";" + pids;
        }

        updateStringValue("DebugPressurePlayerPid", str);
    }

    /// <summary>
    /// Cache shared by all typed getters and setters. Values are boxed, so reading a key through a
    /// getter of a different type than it was cached with throws InvalidCastException.
    /// </summary>
    public System.Collections.Hashtable valueTable = new System.Collections.Hashtable();
    public int getIntValue(string key)
    {
        if (valueTable.ContainsKey(key))
        {           
            return (int)valueTable[key];
        }
        else if (PlayerPrefs.HasKey(key))
        {
            int value = PlayerPrefs.GetInt(key);
            // A value found in PlayerPrefs is cached on first read, so later reads skip
            // PlayerPrefs.
            valueTable.Add(key, value);
            return value;
        }
        // -1 for a missing key; a stored -1 looks the same to callers.
        return -1;
    }
    public float getFloatValue(string key)
    {
        if (valueTable.ContainsKey(key))
        {           
            return (float)valueTable[key];
        }
        else if (PlayerPrefs.HasKey(key))
        {
            float value = PlayerPrefs.GetFloat(key);
            valueTable.Add(key, value);
            return value;
        }
        return -1.0f;
    }
    public string getStringValue(string key)
    {
        if (valueTable.ContainsKey(key))
        {           
            return (string)valueTable[key];
        }
        else if (PlayerPrefs.HasKey(key))
        {
            string value = PlayerPrefs.GetString(key);
            valueTable.Add(key, value);
            return value;
        }
        return null;
    }
    public void updateIntValue(string key, int value)
    {
        if (valueTable.ContainsKey(key))
        {
            valueTable[key] = value;
        }
        else 
        {
            valueTable.Add(key, value);
        }
        // The cache and PlayerPrefs are updated together, so later getters see the new value
        // immediately.
        PlayerPrefs.SetInt(key, value);
    }
    public void updateFloatValue(string key, float value)
    {
        if (valueTable.ContainsKey(key))
        {
            valueTable[key] = value;
        }
        else 
        {
            valueTable.Add(key, value);
        }
        PlayerPrefs.SetFloat(key, value);
    }
    public void updateStringValue(string key, string value)
    {
        if (valueTable.ContainsKey(key))
        {
            valueTable[key] = value;
        }
        else 
        {
            valueTable.Add(key, value);
        }
        PlayerPrefs.SetString(key, value);
    }
    public void deleteValueForKey(string key)
    {
        // Removes the key from both stores, so the next read returns the sentinel.
        if (valueTable.ContainsKey(key))
        {
            valueTable.Remove(key);
        }
        PlayerPrefs.DeleteKey(key);
    }
    /// <summary>
    /// 获得商城是否提示使用
    /// </summary>
    public bool IsStoreItemUse(int basic_id)
    {
        // Same substring check as IsStoreItemAffirm, on the use-prompt list.
        string str = getStringValue("Store_Item_Use");
        if (str != null && str.Contains(basic_id.ToString())) //包括basid_id
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 设置商城是否提示使用 (取消提示)
    /// </summary>
    public void SetStoreItemNoUse(int basic_id)
    {
        string str = getStringValue("Store_Item_Use");
        if (str == null)
        {
            str = basic_id.ToString();
        }
        else
        {
            str = str + ";" + basic_id;
        }

        updateStringValue("Store_Item_Use", str);
    }
    public void ClearStoreItemNoUse(int basic_id)
    {
        string str = getStringValue("Store_Item_Use");
        if (str != null)
        {
            // Replace removes every occurrence of the id's digits and leaves the separators:
            // "12;112;5" with id 12 becomes ";1;5".
            str = str.Replace(basic_id.ToString(), string.Empty);
            updateStringValue("Store_Item_Use", str);
        }
    }
    /// <summary>
    /// 清空提示设置
    /// </summary>
    public void ClearStoreItemUse()
    {
        PlayerPrefs.SetString("Store_Item_Use", null);
    }
    /// <summary>
    /// Key of the ';'-joined id list behind the Strengthauto methods, handled like the store lists.
    /// </summary>
    private string m_strengthauto = "strengthauto";
    public bool IsStrengthauto(int basic_id)
    {
        string str = getStringValue(m_strengthauto);
        if (str != null && str.Contains(basic_id.ToString())) //包括basid_id
        {
            return false;
        }
        return true;
    }
    public void SetStrengthauto(int basic_id)
    {
        string str = getStringValue(m_strengthauto);
        if (str == null)
        {
            str = basic_id.ToString();
        }
        else
        {
            str = str + ";" + basic_id;
        }

        updateStringValue(m_strengthauto, str);
    }
    public void ClearStrengthauto(int basic_id)
    {
        string str = getStringValue(m_strengthauto);
        if (str != null)
        {
            str = str.Replace(basic_id.ToString(), string.Empty);
            updateStringValue(m_strengthauto, str);
        }
    }
    /// <summary>
    /// 清空提示设置
    /// </summary>
    public void ClearStrengthauto()
    {
        PlayerPrefs.SetString(m_strengthauto, null);
    }


    /// <summary>
    /// 获得世界人物的开关
    /// </summary>
    public string getshijierenwu()
    {
        // Empty string when unset; the value is stored and returned exactly as given.
        string data = string.Empty;
        string uid = PlayerDevID.getInstants().u_id;
        if (PlayerPrefs.HasKey(uid + suffix_shijierenwu))
        {
            data =PlayerPrefs.GetString(uid + suffix_shijierenwu);
        }
        return data;
    }
    /// <summary>
    /// 更新世界人物的开关
    /// </summary>
    public void updateshijierenwu(string yonghu)
    {
        string uid = PlayerDevID.getInstants().u_id;
        PlayerPrefs.SetString(uid + suffix_shijierenwu, yonghu);
    }
    /// <summary>
    /// 删除世界人物的开关
    /// </summary>
    public void deleteshijierenwu()
    {
        string uid = PlayerDevID.getInstants().u_id;
        PlayerPrefs.DeleteKey(uid + suffix_shijierenwu);
    }


    /// <summary>
    /// 获得聊天弹幕的显示开关
    /// </summary>
    public bool getdanmu()
    {
        string data = string.Empty;
        string uid = PlayerDevID.getInstants().u_id;
        if (PlayerPrefs.HasKey(uid + suffix_danmu))
        {
            data = PlayerPrefs.GetString(uid + suffix_danmu);
        }
        // A missing value or "1" counts as on; any other stored text counts as off.
        if (data.Equals(string.Empty)|| data.Equals("1"))
        {
            return true;
        }
        return false; 
    }
    /// <summary>
    /// 更新聊天弹幕的显示开关
    /// </summary>
    public void updatedanmu(string danmu)
    {
        string uid = PlayerDevID.getInstants().u_id;

        PlayerPrefs.SetString(uid + suffix_danmu, danmu);
    }
    /// <summary>
    /// 删除聊天弹幕的显示开关
    /// </summary>
    public void deletedanmu()
    {
        string uid = PlayerDevID.getInstants().u_id;
        PlayerPrefs.DeleteKey(uid + suffix_danmu);
    }

    /// <summary>
    /// 获得弹出聊天的显示开关
    /// </summary>
    public string getliaotian()
    {
        // Empty string when unset, as with getshijierenwu.
        string data = string.Empty;
        string uid = PlayerDevID.getInstants().u_id;
        if (PlayerPrefs.HasKey(uid + suffix_liaotian))
        {
            data = PlayerPrefs.GetString(uid + suffix_liaotian);
        }
        return data;
    }

    /// <summary>
    /// 更新弹出聊天的显示开关
    /// </summary>
    public void updateliaotian(string liaotian)
    {
        string uid = PlayerDevID.getInstants().u_id;
        PlayerPrefs.SetString(uid + suffix_liaotian, liaotian);
    }

    /// <summary>
    /// 删除弹出聊天的显示开关
    /// </summary>
    public void deleteliaotian()
    {
        string uid = PlayerDevID.getInstants().u_id;
        PlayerPrefs.DeleteKey(uid + suffix_liaotian);
    }
}
