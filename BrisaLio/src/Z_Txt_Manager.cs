using System.Collections;
using UnityEngine;

	
	/// <summary>
	/// 文本数据读取
	/// </summary>
	public class Z_Txt_Manager 
	{
	/// <summary>
	/// 文本数据列表集合
	/// </summary>
	private ArrayList txtList = new ArrayList();
	
	public Z_Txt_Manager ()
	{
		
	}
	
	public void getTxt(int index)
	{
		
	}
	
}
