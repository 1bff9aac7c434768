/*
 * Singleton that maps dialog names to texts using two parallel lists kept at the same positions.
 * getData fills both lists together. getDialogsTxt finds a name's position in one list and reads
 * the text at that position in the other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;


public class Dialog_Text_Control
{
	public  static  Dialog_Text_Control instance = null;
	private List<string>  dialogTextList = new List<string>();
	private List<string> dialogName = new List<string>();
	
	public Dialog_Text_Control ()
	{
	}
	
	public  static  Dialog_Text_Control getInstance()
	{
		if(instance == null)
		{
			instance = new Dialog_Text_Control();
		}
		
		return instance;
	}
	
	public int getData(ISFSArray sfsa,int index)
	{
		//1.先清空数据
        dialogTextList.Clear();
		dialogName.Clear();
        //2.再添加数据
        //2.1获取列表数量
        int dialogTextListCount = sfsa.GetInt(index++);
		//2.2根据列表数量，逐一进行备份
        for (int i = 0; i < dialogTextListCount; i++)
        {
            // Each entry is a name string followed by its text string. Both are added in the same
            // iteration so the two lists stay aligned by index.
            dialogName.Add(sfsa.GetUtfString(index++));
			string text = sfsa.GetUtfString(index++);
            // Every double-quote character is removed from the text before it is stored.
            dialogTextList.Add(text.Replace("\"",string.Empty));
        }
		
		return index;
	}
	
	public string getDialogsTxt(string name)
	{
		try{
		// IndexOf gives the first match, so a duplicate name returns the earlier text. An unknown
		// name gives -1, the indexing throws, the error is logged and the fixed fallback string
		// below is returned.
		int id=dialogName.IndexOf(name);
		return dialogTextList[id];		
		}catch(Exception e)
		{
		
		LogSender.getInstants().sendLogError("Exception","DialogText:" + e.Message+">>>"+e.StackTrace);
		}
		return "[100001]: [-]";
	}
}
