/*
 * Reads and writes files in a PlayerData folder, as raw bytes, UTF-8 text or SmartFoxServer
 * SFSArray binary. Reads and successful writes open the file through LoadFile into one shared
 * stream field and close it before returning, so calls must run one at a time. A missing folder or
 * file is created on first access, so reading an absent file yields empty data.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using System.IO;
using System.Text;
using UnityEngine;

public class SL_FileManager
{
    private string m_strApplicationPath;
    private FileStream m_fsFileStream;
    private const string s_strPlayerConfigPath = "/PlayerData/";
    private static SL_FileManager s_cInstance = null;

    private SL_FileManager()
    {
        // Desktop players and editors use the data path, while iOS and Android use the persistent
        // data path. On other platforms the base stays null and the path becomes just
        // "/PlayerData/".
        if (((Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.WindowsPlayer)) || ((Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.OSXPlayer)))
        {
            this.m_strApplicationPath = Application.dataPath;
        }
        else if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
        {
            this.m_strApplicationPath = Application.persistentDataPath;
        }
        this.m_strApplicationPath = this.m_strApplicationPath + "/PlayerData/";
    }

    public string GetApplicationPath()
    {
        return this.m_strApplicationPath;
    }

    public static SL_FileManager GetInstance()
    {
        if (s_cInstance == null)
        {
            s_cInstance = new SL_FileManager();
        }
        return s_cInstance;
    }

    private void LoadFile(string strName, bool truncate)
    {
        DirectoryInfo info = new DirectoryInfo(this.m_strApplicationPath);
        if (!info.Exists)
        {
            info.Create();
        }
        FileInfo info2 = new FileInfo(this.m_strApplicationPath + strName);
        // Truncate empties an existing file for overwrites; a missing file is created in either
        // case.
        if (info2.Exists)
        {
            if (truncate)
            {
                this.m_fsFileStream = info2.Open(FileMode.Truncate);
            }
            else
            {
                this.m_fsFileStream = info2.Open(FileMode.Open);
            }
        }
        else
        {
            this.m_fsFileStream = info2.Open(FileMode.OpenOrCreate);
        }
    }

    public byte[] ReadFileByte(string strName)
    {
        int length;
        this.LoadFile(strName, false);
        // An absent file has just been created, so its length is 0 and an empty array comes back.
        length = (int) this.m_fsFileStream.Length;
        byte[] buffer = new byte[length];
        this.m_fsFileStream.Read(buffer, 0, length);
        this.m_fsFileStream.Close();
        return buffer;
    }

    public ISFSArray ReadFileSFSArray(string strName)
    {
        ByteArray array = new ByteArray {
            Bytes = this.ReadFileByte(strName)
        };
        // Empty data gives null instead of an array.
        if (array.Bytes.Length > 0)
        {
            return SFSArray.NewFromBinaryData(array);
        }
        return null;
    }

    /// <summary>
    /// An empty or absent file decodes to an empty string.
    /// </summary>
    public string ReadFile(string strName)
    {
        byte[] bytes = this.ReadFileByte(strName);
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Writes the text as UTF-8 and replaces the whole file, or appends to it when bAppend is true.
    /// </summary>
    public bool WriteFile(string strName, string strContext, bool bAppend = false)
    {
        byte[] buffer = Encoding.UTF8.GetBytes(strContext);
        return this.WriteFileByte(strName, buffer, bAppend);
    }

    public bool WriteFileByte(string strName, byte[] buffer, bool bAppend = false)
    {
        this.LoadFile(strName, !bAppend);
        if (this.m_fsFileStream.CanWrite)
        {
            if (bAppend)
            {
                // Append mode opened the file without truncating it, so writing starts at the old
                // end.
                this.m_fsFileStream.Seek(this.m_fsFileStream.Length, SeekOrigin.Begin);
            }
            this.m_fsFileStream.Write(buffer, 0, buffer.Length);
            this.m_fsFileStream.Close();
            return true;
        }
        return false;
    }

    public bool WriteFileSFSArray(string strName, ISFSArray sfsa)
    {
        // Always overwrites the file; it never appends.
        ByteArray array = sfsa.ToBinary();
        return this.WriteFileByte(strName, array.Bytes, false);
    }
}
