/*
 * Writes formatted log messages into three appendable files (info, warning, error) in a Log folder
 * under a platform-dependent data root, and keeps a small key/value pay log in a separate file.
 * GetInstance creates one shared LogRec on its first call; the constructor opens the three streams
 * and counts existing files so each type can be rotated to a new numbered name. OutPut routes a
 * message to one stream by LogType and rotates that file once it passes 1 MB. The root and log
 * paths are computed once and cached in static fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class LogRec
{
    private const string PAYLOGNAME = "log_paylog";
    private const string INFO_LOG_NAME = "log_info";
    private const string WARNNING_LOG_NAME = "log_warning";
    private const string ERROR_LOG_NAME = "log_error";

    private FileStream infoStream;
    private FileStream warningStream;
    private FileStream errorStream;

    private static string _PersistentDataPath = null;

    private static string _PersistentLogPath = null;

    /// <summary>
    /// Next rotation suffix for each log type, raised by the constructor's file count and by every
    /// rotation.
    /// </summary>
    private int infoCount = 1;
    private int warningCount = 1;
    private int errorCount = 1;

    private static LogRec _instance = null;

    public LogRec()
    {
        if (null == Directory.CreateDirectory(PersistentLogPath))
        {
            return;
        }

        // Append mode keeps text from earlier runs and creates the file if it is missing.
        infoStream = new FileStream(string.Format("{0}{1}.log", PersistentLogPath, INFO_LOG_NAME), FileMode.Append);
        warningStream = new FileStream(string.Format("{0}{1}.log", PersistentLogPath, WARNNING_LOG_NAME), FileMode.Append);
        errorStream = new FileStream(string.Format("{0}{1}.log", PersistentLogPath, ERROR_LOG_NAME), FileMode.Append);

        // Counts existing files per log type to choose the next rotation suffix; every listed
        // file is counted.
        string[] files = Directory.GetFiles(PersistentLogPath);
        for (int i = files.Length; i > 0; --i)
        {
            // Counts start at 1 and include the live file itself: with log_info.log and
            // log_info1.log present, infoCount ends at 3, so the next rotation writes
            // log_info3.log.
            if (files[i - 1].Contains(INFO_LOG_NAME))
                ++infoCount;
            else if (files[i - 1].Contains(WARNNING_LOG_NAME))
                ++warningCount;
            else if (files[i - 1].Contains(ERROR_LOG_NAME))
                ++errorCount;
        }
    }

    private static string payLogPath
    {
        get
        {
            return string.Format("{0}{1}.log", PersistentLogPath, PAYLOGNAME);
        }
    }

    public static LogRec GetInstance()
    {
        if (_instance == null)
        {
            _instance = new LogRec();
        }
        return _instance;
    }

    ~LogRec()
    {
        // Apart from rotation in OutPut, the streams are closed only here, when the instance is
        // finalized.
        if (infoStream != null) infoStream.Close();
        if (warningStream != null) warningStream.Close();
        if (errorStream != null) errorStream.Close();
    }

    /// <summary>
    /// The pay log holds alternating lines, key then value, so keys sit at even indexes. An
    /// existing key has its value line replaced in place; a new key is appended as a pair, and once
    /// the list passes 200 lines the oldest pair is dropped, e.g. 200 lines plus a pair gives 202,
    /// trimmed back to 200.
    /// </summary>
    public void PayLog(string key, string info)
    {
        if (!File.Exists(payLogPath))
        {
            FileStream stream = File.Create(payLogPath);
            stream.Close();
        }
        string[] payLog = File.ReadAllLines(payLogPath, System.Text.Encoding.UTF8);
        for (int i = 0; i < payLog.Length; i += 2)
        {
            if (payLog[i].Equals(key))
            {
                payLog[i+1] = info;
                File.WriteAllLines(payLogPath, payLog);
                return;
            }
        }
        List<string> recordList = new List<string>();

        recordList.AddRange(payLog);

        recordList.Add(key);
        recordList.Add(info);


        if (recordList.Count > 200)
        {
            recordList.RemoveAt(0);
            recordList.RemoveAt(0);
        }

        File.WriteAllLines(payLogPath, recordList.ToArray());
    }

    /// <summary>
    /// Removes the first pair whose key matches and rewrites the file; with no match the file is
    /// left untouched. File.ReadAllLines throws if the pay log does not exist yet.
    /// </summary>
    public void DeletePayLog(string key)
    {
        string[] payLog = File.ReadAllLines(payLogPath, System.Text.Encoding.UTF8);
        for (int i = 0; i < payLog.Length; i += 2)
        {
            if (payLog[i].Equals(key))
            {
                List<string> recordList = new List<string>();
                for (int j = 0; j < payLog.Length; j++)
                {
                    if (i != j && j != i + 1)
                        recordList.Add(payLog[j]);
                }
                File.WriteAllLines(payLogPath, recordList.ToArray(), System.Text.Encoding.UTF8);
                return;
            }
        }
    }


    public void OutPut(string condition, string stackTrace, LogType type)
    {
        DateTime dt = DateTime.Now;
        string time = dt.ToString();
        // Each entry is the local time, the LogType in brackets, the condition, then the stack
        // trace, each followed by a newline.
        string messge = string.Format("{0} [{1}] {2}\n{3}\n", time, type.ToString(), condition, stackTrace);

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(messge);

        // 输入到info中
        if (type == LogType.Log)
        {
            if (infoStream != null)
            {
                infoStream.Write(bytes, 0, bytes.Length);

                // After the write, a file over 1048576 bytes is closed, renamed with the next
                // numeric suffix and replaced by an empty file opened with FileMode.Create.
                if (infoStream.Length > 1048576)
                {// 如果大于1MB
                    infoStream.Close();
                    File.Move(string.Format("{0}{1}.log", PersistentLogPath, INFO_LOG_NAME), string.Format("{0}{1}{2}.log", PersistentLogPath, INFO_LOG_NAME, infoCount++));
                    infoStream = new FileStream(string.Format("{0}{1}.log", PersistentLogPath, INFO_LOG_NAME), FileMode.Create);
                }
            }
        }
        else if (type == LogType.Warning)
        {
            if (warningStream != null)
            {
                warningStream.Write(bytes, 0, bytes.Length);

                if (warningStream.Length > 1048576)
                {
                    warningStream.Close();
                    File.Move(string.Format("{0}{1}.log", PersistentLogPath, WARNNING_LOG_NAME), string.Format("{0}{1}{2}.log", PersistentLogPath, WARNNING_LOG_NAME, warningCount++));
                    warningStream = new FileStream(string.Format("{0}{1}.log", PersistentLogPath, WARNNING_LOG_NAME), FileMode.Create);
                }
            }
        }
        else
        {
            // Every type other than Log and Warning, including Error, Assert and Exception, goes
            // to the error file.
            if (errorStream != null)
            {
                errorStream.Write(bytes, 0, bytes.Length);

                if (errorStream.Length > 1048576)
                {
                    errorStream.Close();
                    File.Move(string.Format("{0}{1}.log", PersistentLogPath, ERROR_LOG_NAME), string.Format("{0}{1}{2}.log", PersistentLogPath, ERROR_LOG_NAME, errorCount++));
                    errorStream = new FileStream(string.Format("{0}{1}.log", PersistentLogPath, ERROR_LOG_NAME), FileMode.Create);
                }
            }
        }
    }

    /// <summary>
    /// 获取储存根目录
    /// </summary>
    public static string PersistentDataPath
    {
        get
        {
            if (string.IsNullOrEmpty(_PersistentDataPath))
            {
                if (Application.isEditor)
                {                    
                    // In the editor the root is the project folder, found by removing "Assets"
                    // from the data path; players use a fixed Android path, a resources folder
                    // inside the Windows data folder, or persistentDataPath.
                    _PersistentDataPath = Application.dataPath.Replace("Assets", string.Empty) + "resources/";
                }
                else if (Application.platform == RuntimePlatform.Android)
                {
                    _PersistentDataPath = "/mnt/sdcard/BelvaNor/MocaWorld/resources/";
                }
                else if(Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    _PersistentDataPath = Application.dataPath + "/resources/";
                }
                else
                {
                    _PersistentDataPath = Application.persistentDataPath + "/resources/";
                }

                _PersistentDataPath = LogRec.FormatPath(_PersistentDataPath);
            }

            return _PersistentDataPath;
        }
    }

    /// <summary>
    /// 获取Log路径
    /// </summary>
    public static string PersistentLogPath
    {
        get
        {
            if (string.IsNullOrEmpty(_PersistentLogPath))
            {
                // PersistentDataPath already ends in "/", so the result holds a doubled slash,
                // which FormatPath keeps.
                _PersistentLogPath = LogRec.PersistentDataPath + "/Log/";

                _PersistentLogPath = LogRec.FormatPath(_PersistentLogPath);
            }
            // Checked on every access, so the folder is created again if it is removed while
            // running.
            if (!Directory.Exists(_PersistentLogPath)) Directory.CreateDirectory(_PersistentLogPath);
            return _PersistentLogPath;
        }
    }

    /// <summary>
    /// 统一路径格式
    /// </summary>
    public static string FormatPath(string path)
    {
        if (string.IsNullOrEmpty(path)) return string.Empty;

        // Only backslashes change; forward slashes and doubled separators stay as they are.
        string result = path.Replace('\\', '/');
        result = result.Replace('/', '/');
        return result;
    }
}
