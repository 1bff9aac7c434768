/*
 * Loads settings, a version string and a word list from text assets under Resources/Config, and
 * caches each one in a static field after its first read. getConfigInfoForKey parses the config
 * file on first use into a Hashtable and adds a default login zone and port when the file lacks
 * them. getVersion returns the first line of the version asset. resetVersionInfo replaces it with
 * a time-based string and writes that string to disk. getSensitiveWordArr joins the
 * comma-separated words with a fixed set of punctuation strings.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System;
public class FileManager
{

    public const string CONFIG_KEY_LOGIN_ZONE = "loginZone";
    public const string CONFIG_KEY_ZONE_PORT = "port";
    public const string CONFIG_KEY_LOGIN_ZONE_NAME = "loginZoneName";

    private static Hashtable configTable = null;
    private static string versionFileName = "version.txt";
    private static string version = string.Empty;
    private static string[] sensitiveWord;

    public static string getConfigInfoForKey(string key)
    {
        try
        {
            // configTable is assigned before parsing starts. If loading throws, the table stays
            // empty or partly filled, defaults may be missing, later lookups return string.Empty,
            // and no reload is attempted.
            if (configTable == null)
            {
                readConfig();
            }
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "FileManager: " + e.Message + " >>> " + e.StackTrace);
            Z_Tools.DebugLogError(string.Empty + e.Message + ">>>" + e.StackTrace);
        }
        if (configTable.Contains(key))
        {
            return configTable[key].ToString();
        }
        return string.Empty;
    }

    public static void readConfig()
    {
        configTable = new Hashtable();
        string textFromFile = ((TextAsset)Resources.Load("Config/config")).text;
        string[] configs = textFromFile.Split('\n');
        for (int i = 0; i < configs.Length; ++i)
        {
            // This is checked before spaces are removed, so a comment line that starts with a
            // space is not skipped here.
            if (configs[i].StartsWith("//"))
            {
                continue;
            }
            // All spaces are removed, including those inside values. Lines with zero or several
            // '=' are skipped, and a trailing '\r' from CRLF files is removed from the value.
            string[] pair = configs[i].Replace(" ", string.Empty).Replace("\r", string.Empty).Split('=');
            if (pair.Length == 2)
            {
                // Hashtable.Add throws on a repeated key. The exception ends parsing early and is
                // caught by getConfigInfoForKey.
                configTable.Add(pair[0], pair[1]);
            }
        }
        // Both branches end with the login zone and port keys present, whether the file had no
        // pairs or only lacked those keys.
        if (configTable.Count == 0)
        {
            configTable.Add(CONFIG_KEY_LOGIN_ZONE, "203.0.113.10");
            configTable.Add(CONFIG_KEY_ZONE_PORT, "9933");
        }
        else
        {
            if (!configTable.ContainsKey(CONFIG_KEY_LOGIN_ZONE))
            {
                configTable.Add(CONFIG_KEY_LOGIN_ZONE, "203.0.113.10");
            }
            if (!configTable.ContainsKey(CONFIG_KEY_ZONE_PORT))
            {
                configTable.Add(CONFIG_KEY_ZONE_PORT, "9933");
            }
        }
    }

    public static string getVersion()
    {
        // An empty first line also counts as unset, so the asset is read again on every call.
        if (string.IsNullOrEmpty(version))
        {
            version = readVersionInfo();
        }
        return version;
    }

    private static string readVersionInfo()
    {
        UnityEngine.TextAsset t = Resources.Load("Config/version") as UnityEngine.TextAsset;
        string ver = t.text;
        // Only '\n' is split on, so a CRLF file leaves a trailing '\r' on the version.
        return ver.Split('\n')[0];
    }

    public static void resetVersionInfo()
    {
        DateTime dt = DateTime.Now;
        // For example, 5 March at 14:xx gives ".3.5.14". The in-memory value is updated directly
        // rather than read back from the file.
        version = "." + dt.Month + "." + dt.Day + "." + dt.Hour;
        string filePath = Application.dataPath + "//Resources//Config//" + versionFileName;
        System.IO.File.WriteAllText(filePath, version);
    }

    public static string[] getSensitiveWordArr()
    {
        if (sensitiveWord == null)
        {
            string[] sw = readSensitiveWord();
            // These punctuation strings are appended after the file's words each time the array is
            // first built.
            string[] wordFIlter = { "&", ",", "'", "?", "=", "\"" };
            sensitiveWord = new string[sw.Length + wordFIlter.Length];
            sw.CopyTo(sensitiveWord, 0);
            wordFIlter.CopyTo(sensitiveWord, sw.Length);
        }
        return sensitiveWord;
    }

    private static string[] readSensitiveWord()
    {
        UnityEngine.TextAsset t = Resources.Load("Config/sensitiveWord") as UnityEngine.TextAsset;
        // Line breaks are removed rather than treated as separators, so "a,b\nc" yields
        // ["a","bc"].
        return t.text.Replace("\n", string.Empty).Replace("\r", string.Empty).Split(',');
    }

}
