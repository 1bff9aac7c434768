/*
 * Saves two static settings in PlayerData/PlayerConfig.dat as integers separated by semicolons,
 * s_nShowTrainUITips first and s_nShowGongFangTeachProcess second.
 */
using Sfs2X.Util;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class SL_PlayerConfig
{
    public static int s_nShowGongFangTeachProcess = 1;
    public static int s_nShowTrainUITips = 1;
    private static List<string> s_listSaveInfo = new List<string>();
    private const string s_strFileName = "PlayerConfig.dat";

    private static void AddSaveInfo(string strData)
    {
        s_listSaveInfo.Add(strData);
    }

    public static void ReadPlayerConfig()
    {
        string strContext;
        strContext = SL_FileManager.GetInstance().ReadFile("PlayerConfig.dat");
        string[] textArray1 = strContext.Split(new char[] { ';' });
        // An empty file, which is also what the first run reads, is filled with the current
        // values, which are both 1 unless changed earlier.
        if (strContext.Length > 0)
        {
            s_nShowTrainUITips = int.Parse(textArray1[0]);
            s_nShowGongFangTeachProcess = int.Parse(textArray1[1]);
        }
        else
        {
            SavePlayerConfig();
        }
    }

    public static void SavePlayerConfig()
    {
        // The list is rebuilt on each save and joined with ';' without a trailing separator, so
        // values 1 and 0 are written as "1;0".
        s_listSaveInfo.Clear();
        AddSaveInfo(s_nShowTrainUITips.ToString());
        AddSaveInfo(s_nShowGongFangTeachProcess.ToString());
        string strContext = string.Empty;
        for (int i = 0; i < s_listSaveInfo.Count; i++)
        {
            strContext = strContext + s_listSaveInfo[i];
            if (i != (s_listSaveInfo.Count - 1))
            {
                strContext = strContext + ";";
            }
        }
        SL_FileManager.GetInstance().WriteFile("PlayerConfig.dat", strContext, false);
    }
}
