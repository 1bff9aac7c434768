/*
 * Fills each Paoku_New_Data milestone with model strings picked at random from its configuration,
 * and takes the end length from a milestone with no big break point. Model text comes either from
 * an id-keyed cache backed by Resources text assets or from PaoKu_Model_Data_Control.
 */
using System;
using UnityEngine;

using System.Collections;

public class GL_PaoKu_GuanQiaData
{
	//model表
	private Hashtable m_modelTable = new Hashtable();

	public float m_fEndLength;
	
	private static GL_PaoKu_GuanQiaData s_Manager;
	
	public GL_PaoKu_GuanQiaData()
	{

	}
	
	private static String strName="PaoKuModel";
	
	/// <summary>
	/// 加载数据
	/// </summary>
	/// <param name="list"></param>
	public void LoadData(ArrayList list)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			//获取一个里程碑数据
			Paoku_New_Data data = list[i] as Paoku_New_Data;

			data.ClearResult();
			//通过里程碑组装数据
			//数组
			string[] Xarray = Z_Tools.SplitStringToArray(data.getConfiguration(), ';');
			for (int j = 0; j < Xarray.Length; j++)
			{
				string[] Yarray = Z_Tools.SplitStringToArray(Xarray[j], ',');

				int ModelID = int.Parse(Yarray[UnityEngine.Random.Range(0, Yarray.Length)]);

				if (0 == ModelID)
				{
					continue;
				}

				string result;

				if (GL_PaoKu_Manager.GetInstance().m_bLoad)
				{
					result = GetPaoKuModelData(ModelID);
				}
				else
				{
					result = PaoKu_Model_Data_Control.getInstance().GetPaoKuModelData(ModelID);
				}

				data.SetResult(result);
			}

			// If several milestones qualify, the last one sets the end length.
			if(0 == data.getBigBreak_Point())
			{
				m_fEndLength = data.getBP_X();
			}


		}
	}

	private string GetPaoKuModelData(int id)
	{
		// Loaded text is cached by id, so each asset is read only once.
		if (m_modelTable.Contains(id))
		{
			string str = m_modelTable[id].ToString();
			return str;
		}
		return ReadData(id);
	}

	private string ReadData(int id)
	{
		string result = GL_PaoKu_FileManager.GetInstance().ReadNew(strName + id.ToString());

		m_modelTable.Add(id, result);

		return result;
	}

	public static GL_PaoKu_GuanQiaData GetInstance()
	{
		if(null == s_Manager)
		{
			s_Manager = new GL_PaoKu_GuanQiaData();
		}
		return s_Manager;
	}
}
