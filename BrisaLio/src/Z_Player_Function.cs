/*
 * Lazily created singleton that holds 0/1 feature-open flags: 18 main entries and 40 other
 * entries. The constructor parses them from the player's comma-separated open-icon string. The
 * open methods set one flag and save. SaveFunction writes all 58 values back to the player info
 * and to the server.
 */
using UnityEngine;


public class Z_Player_Function 
{
	public static Z_Player_Function Instants = null;
	public static Z_Player_Function getInstants()
	{
		if(Instants == null)
		{
			Instants = new Z_Player_Function();
		}
		return Instants;
	}
	
	public static void destoryInstants()
	{
		Instants = null;
	}
	
	public int[] function_open = new int[18];
	
	public int[] function_other_open = new int[40];
	
	/// <summary>
	/// Resource name for each function_open index. Entries 9 to 12 are empty.
	/// </summary>
	public string[] function_wz_resname = {"jingjie",
										   "jingmai",
										   "shejitu",//设计图
										   "shihun",//噬魂
										   "jiagong",//加工
										   "jineng",//技能
										   "renwu",//任务
										   "beibao",//装备
		                                   "juese",//角色
		                                   string.Empty,//运营活动
		                                   string.Empty,//主菜单
		                                   string.Empty,//市集
		                                   string.Empty,//锻魂
										   "paimai",//拍卖
										   "shezhi",//设置
										   "paihang",//排行
										   "zudui",//组队
		                                   "shejiao"};//社交
	
	/// <summary>
	/// These values are function_open indexes.
	/// </summary>
	public int[] hall_up_btn_indexs = {13, 14, 15, 17};

	public Z_Player_Function()
	{
		if(Z_Player_Manager.getInstants().getPlayeInfo() == null)
		{
			// If player info is missing, the constructor returns early and every flag keeps its
			// default of 0. getInstants still stores this instance.
			return;
		}
		
		for(int i = 0; i < function_open.Length; i++)
		{
			function_open[i] = 0;
		}
		
		for(int i = 0; i < function_other_open.Length; i++)
		{
			function_other_open[i] = 0;
		}
		
		string[] icon_opens = Z_Player_Manager.getInstants().getPlayeInfo().getOpenIcon().Split(',');
		
		for(int i = 0; i < icon_opens.Length; i++)
		{
			// Entries 0 to 17 go into function_open, and later entries go into function_other_open
			// at i - 18. Any value other than "0" counts as open. The string must hold at most 58
			// entries.
			if(i < 18)
			{
				if(icon_opens[i].Equals("0"))
				{
					function_open[i] = 0;
				}
				else
				{
					function_open[i] = 1;
				}
			}
			else
			{
				if(icon_opens[i].Equals("0"))
				{
					function_other_open[i-18] = 0;
				}
				else
				{
					function_other_open[i-18] = 1;
				}
			}
		}
		
		//测试时可用
		if("1".Equals(FileManager.getConfigInfoForKey("openfunctionall")))
		{
			for(int i = 0; i < 9; i++)
			{
				function_open[i] = 1;
			}
			for(int i = 12; i < function_open.Length; i++)
			{
				function_open[i] = 1;
			}
			
			
			for(int i = 0; i < function_other_open.Length; i++)
			{
				function_other_open[i] = 1;
			}
		}
		
		// Applied after parsing: entries 2, 8, 12, 13 and 16 are closed in memory, and entry 17 is
		// opened. The save below runs before 8, 12, 13 and 16 are cleared, so the saved string
		// keeps their parsed values.
		function_open[2] = 0;
		
		if(function_open[17] == 0)
		{
			function_open[17] = 1;
			SaveFunction();
		}
		
		function_open[8] = 0;
		function_open[16] = 0;
		function_open[12] = 0;

		function_open[13] = 0;
	}
	
    //开放功能
    public void OpenFunction(int index)
    {
		// An already open entry returns without saving, so repeated calls send nothing to the
		// server.
		if(function_open[index] == 1)
		{
			return;
		}
		
		function_open[index] = 1;
		
		SaveFunction();
    }
	
	public void OpenFunctionOther(int index)
    {
		if(function_other_open[index] == 1)
		{
			return;
		}
		
		function_other_open[index] = 1;
		
		SaveFunction();
    }
	
	public void SaveFunction()
	{
		string icon_open = string.Empty;
		for(int i = 0; i < function_open.Length; i++)
		{
			icon_open += function_open[i]+",";
		}
		
		for(int i = 0; i < function_other_open.Length-1; i++)
		{
			icon_open += function_other_open[i]+",";
		}
		
		// The last value is appended without a trailing comma, giving 58 values separated by 57
		// commas.
		icon_open += function_other_open[function_other_open.Length-1];
		
		Z_Player_Manager.getInstants().getPlayeInfo().setOpenIcon(icon_open);
		
		NetworkManager.getInstants().SaveOpenIcon(icon_open);
	}

    //关闭功能
    public void CloseFunction(int index)
    {
        // Changes memory only. Nothing is saved.
        function_open[index] = 0;
    }
}
