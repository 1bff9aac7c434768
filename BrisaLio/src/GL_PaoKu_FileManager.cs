/*
 * Reads and writes files in a csv folder under the app's data path, as raw bytes, UTF-8 text or
 * SmartFoxServer SFSArray binary, and loads text assets from Resources. Every file read or write
 * goes through LoadFile, which keeps the opened stream in m_fsFileStream for one operation that
 * then closes it.
 */
using System;
using UnityEngine;
using System.IO;
using Sfs2X.Util;
using Sfs2X.Entities.Data;

public class GL_PaoKu_FileManager
{
	private const string s_strPlayerConfigPath = "/Resources/csv/";
	private string m_strApplicationPath;

	private FileStream m_fsFileStream ;
	
	private static GL_PaoKu_FileManager s_Manager = null;
	
	
	private GL_PaoKu_FileManager ()
	{
		// Desktop platforms use dataPath and mobile platforms use persistentDataPath; on any other
		// platform the field stays null, and the concatenation leaves only the relative folder.
		if(RuntimePlatform.OSXEditor == Application.platform
			|| RuntimePlatform.OSXPlayer == Application.platform
			|| RuntimePlatform.WindowsPlayer == Application.platform
			|| RuntimePlatform.WindowsEditor == Application.platform)
		{
			m_strApplicationPath =Application.dataPath;
		}
		else if(RuntimePlatform.IPhonePlayer == Application.platform
			|| RuntimePlatform.Android == Application.platform)
		{
			m_strApplicationPath = Application.persistentDataPath;
		}
		m_strApplicationPath += s_strPlayerConfigPath;
	}
	
	
	/// <summary>
	/// Creates the folder if it is missing; an existing file is truncated or opened as it is, and a
	/// missing file is created empty.
	/// </summary>
	private  void LoadFile(string strName, bool truncate){
		
		//判断目录是否存在，若不存在，先创建
		DirectoryInfo tempDir = new DirectoryInfo(m_strApplicationPath);
		if(!tempDir.Exists){
			tempDir.Create();
		}
		
		//文件是否存在
		FileInfo tempInfo= new FileInfo(m_strApplicationPath+strName);
		if(tempInfo.Exists){
			
			if(truncate){
				//截断
				m_fsFileStream = tempInfo.Open(FileMode.Truncate);
			}
			else{
				// Open file for reading/writing .
				m_fsFileStream = tempInfo.Open(FileMode.Open);
			}
		}
		else{
			m_fsFileStream = tempInfo.Open(FileMode.OpenOrCreate);
		}
	}
	
	/// <summary>
	/// Reads the whole file in one call, so a file that did not exist comes back as an empty array.
	/// </summary>
	public byte[] ReadFileByte(string strName){
		LoadFile(strName,false);

		int iLen = (int)m_fsFileStream.Length;	//字节长度

		byte[] tempByte = new byte[iLen];		//创建缓冲区大小
		m_fsFileStream.Read(tempByte,0,iLen);	//读取数据

		m_fsFileStream.Close();
		
		return tempByte;
	}
	
	//For Android 读文件

	public string ReadNew(string strName)
	{
		// Resources paths are relative to a Resources folder and take no file extension.
		strName = "csv/" + strName;
		TextAsset text = Resources.Load(strName ,typeof(TextAsset)) as TextAsset;

		return  text.text;
	}

	public String ReadFile(String strName){
		
		byte[] TempByte;
		TempByte = ReadFileByte(strName);
		
		return System.Text.Encoding.UTF8.GetString(TempByte);
	}
	
	public ISFSArray ReadFileSFSArray(String strName){
		
		ISFSArray sfsa;
		ByteArray ba= new ByteArray();

		ba.Bytes = ReadFileByte(strName);
		
		// An empty file gives null rather than an array.
		if(0 < ba.Bytes.Length){
			sfsa = SFSArray.NewFromBinaryData(ba);
			return sfsa;
		}
		
		return null;
	}
	
	
	public bool WriteFileByte(string strName,byte[] buffer, bool bAppend = false){
		// The file is truncated unless appending, and appending first seeks to the end.
		LoadFile(strName , !bAppend);
		
		if(true == m_fsFileStream.CanWrite)
		{
			if (bAppend)
			{
				m_fsFileStream.Seek(m_fsFileStream.Length, SeekOrigin.Begin);
			}

			//写数据到文件中
			m_fsFileStream.Write(buffer,0,buffer.Length);
			
			m_fsFileStream.Close();
			
			return true;
		}
		return false;
	}
	
	public bool WriteFile(String strName,String strContext, bool bAppend = false){
		
		byte[] TempByte = System.Text.Encoding.UTF8.GetBytes(strContext); 
		
		return WriteFileByte( strName , TempByte, bAppend );
	}
	
	public bool WriteFileSFSArray(String strName, ISFSArray sfsa){
		
		ByteArray ba = sfsa.ToBinary();
		
		// This call always overwrites the file.
		return WriteFileByte( strName , ba.Bytes,false );
	}
	
	public static GL_PaoKu_FileManager GetInstance(){
		if( null == s_Manager){
			s_Manager = new GL_PaoKu_FileManager();
		}
		return s_Manager;
	}
	
}
