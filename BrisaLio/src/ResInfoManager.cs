/*
 * Builds static catalogues of expected resources and downloads the catalogue file they are read
 * from. InitAllList clears every list, fills BaseABFileList from the Z_Read_Txt table, and sorts
 * the lines of DownZipFileList.txt into enemy, scene and zip lists by group code. readTools opens
 * that file with StreamReader, which throws if it is missing, so DownLoadTxt must have written it
 * first. getEqupTexByName serves DownLoadRes's MD5 check from AllDLEquipTexList, which InitAllList
 * clears but does not fill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

public class ResInfoManager
{
    public static ArrayList BaseABFileList = new ArrayList();
    public static ArrayList AllDLEquipTexList = new ArrayList();

    public static ArrayList enemyData1FileList = new ArrayList();
    public static ArrayList enemyData2FileList = new ArrayList();
    public static ArrayList enemyData3FileList = new ArrayList();
    public static ArrayList enemyData4FileList = new ArrayList();

    public static ArrayList sceneData1FileList = new ArrayList();
    public static ArrayList sceneData2FileList = new ArrayList();
    public static ArrayList sceneData3FileList = new ArrayList();

    public static ArrayList zipFileList = new ArrayList();

    /// <summary>
    /// 0 before any download, 1 while downLoadTxtHandler runs, and 2 once it has gone through every
    /// name in res_names.
    /// </summary>
    public static int state = 0;
    public static string[] res_names ={"DownZipFileList.txt"};
    public static void InitAllList()
    {
        BaseABFileList.Clear();
        AllDLEquipTexList.Clear();

        enemyData1FileList.Clear();
        enemyData2FileList.Clear();
        enemyData3FileList.Clear();
        enemyData4FileList.Clear();

        sceneData1FileList.Clear();
        sceneData2FileList.Clear();
        sceneData3FileList.Clear();
        zipFileList.Clear();

        string[][] lst = Z_Read_Txt.Load("Android/BaseABFileList");

        for (int i = 0; i < lst.Length; i++)
        {

            // Columns are dir, name, size and md5. Rows with one column, or with an empty size or
            // md5, are skipped.
            if (lst[i].Length == 1 || string.IsNullOrEmpty(lst[i][2]) || string.IsNullOrEmpty(lst[i][3]))
            {
                continue;
            }
            ResInfo info = new ResInfo();
            info.dir = lst[i][0].ToString();
            info.name = lst[i][1].ToString();
            // int.Parse throws on a non-numeric size, which stops the rest of the load.
            info.size = int.Parse(lst[i][2].ToString());
            info.md5 = lst[i][3].ToString();
            BaseABFileList.Add(info);

        }

        List<string> retList = readTools(G_AssetManager.getConfigRoot(false) + res_names[0]);
        for (int i = 0; i < retList.Count; i++)
        {
            string str = retList[i];

            // Splits on the comma character, and each line needs at least four fields. For
            // example, "5,forest,1024,abc" goes to sceneData1FileList with size 1024.
            string[] strs = str.Split(","[0]);
            ResInfo info = new ResInfo();
            info.dir = strs[0].ToString();
            info.name = strs[1].ToString();
            info.size = int.Parse(strs[2].ToString());
            info.md5 = strs[3].ToString();
            // The first field is a group code: 1 to 4 fill the enemy lists, 5 to 7 the scene lists
            // and 8 the zip list. Any other code is dropped.
            if (info.dir.Equals("1"))
            {
                enemyData1FileList.Add(info);
            }
            else if (info.dir.Equals("2"))
            {
                enemyData2FileList.Add(info);
            }
            else if (info.dir.Equals("3"))
            {
                enemyData3FileList.Add(info);
            }
            else if (info.dir.Equals("4"))
            {
                enemyData4FileList.Add(info);
            }
            else if (info.dir.Equals("5"))
            {
                sceneData1FileList.Add(info);
            }
            else if (info.dir.Equals("6"))
            {
                sceneData2FileList.Add(info);
            }
            else if (info.dir.Equals("7"))
            {
                sceneData3FileList.Add(info);
            }
            else if (info.dir.Equals("8"))
            {
                zipFileList.Add(info);
            }
        }
    }
    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    static List<string> readTools(string path)
    {
        List<string> retList = new List<string>();
        //创建一个 StreamReader的对象
        StreamReader sr = new StreamReader(path);
        string line;
        //从文件读取行，直到文件的末尾 
        while ((line = sr.ReadLine()) != null)
        {
            // Removes every space as well as line breaks, so "a, b ,3" becomes "a,b,3". Lines that
            // end up empty are skipped.
            string tmp = line.Replace("\n", string.Empty).Replace(" ", string.Empty).Replace("\r", string.Empty);
            if (!string.IsNullOrEmpty(tmp))
                retList.Add(tmp);
        }
        sr.Close();
        sr.Dispose();
        return retList;
    }
    /// <summary>
    /// 下载Txt
    /// </summary>
    public static void DownLoadTxt()
    {
        state = 1;
        G_AssetManager.getInstance().StartCoroutine(downLoadTxtHandler());
    }
    public static IEnumerator downLoadTxtHandler()
    {
        // Waits one frame before the first request.
        yield return 1;
        for (int i = 0; i < res_names.Length; i++)
        {
            string txtName = res_names[i];
            string fileName = G_AssetManager.getConfigRoot(false) + txtName;
            WWW www = new WWW(G_AssetManager.getConfigUrlRoot() + txtName);
            while (!www.isDone || www.progress < 1f)
            {
                yield return 1;
            }
            // A failed or empty response skips that name and keeps any copy already on disk. state
            // still reaches 2 afterwards.
            if (!string.IsNullOrEmpty(www.error) || www.bytes.Length == 0)
            {
                www.Dispose();
                continue;
            }

            FileInfo fileInfo = new FileInfo(fileName);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            FileStream fs = fileInfo.Create();
            fs.Write(www.bytes, 0, www.bytes.Length);

            fs.Flush();
            fs.Close();
            fs.Dispose();

            www.Dispose();


        }
        state = 2;
    }



    public static ResInfo getEqupTexByName(string name)
    {
        // Linear search by exact, case-sensitive name; returns null when no entry matches.
        foreach (ResInfo res in AllDLEquipTexList)
        {
            if (res.name.Equals(name))
            {
                return res;
            }
        }
        return null;
    }
}
