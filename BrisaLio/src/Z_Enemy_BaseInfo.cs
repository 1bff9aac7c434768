/*
 * Holds one monster's attribute record and two 25-entry factor lists; either Init overload sets
 * the record and then rebuilds both lists, which stay empty until Init runs.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Monster attribute data plus two fixed lists of tuning factors.
/// </summary>
public class Z_Enemy_BaseInfo
{
	#region

	/// <summary>
	/// Set only by the ID-based Init overload.
	/// </summary>
	public Transform myTransform;//方便呼叫
	//核心
	public Monster_Attribute_Data data;
	
	
	//只是为了合并历史代码，行为细化指标
	public System.Collections.Generic.List<float> xishu_a = new System.Collections.Generic.List<float>();
	public System.Collections.Generic.List<float> xishu_b = new System.Collections.Generic.List<float>();
	#endregion

	public Z_Enemy_BaseInfo ()
	{
	}

	public void Init(int attribute_ID,Transform tran)
	{
		myTransform = tran;
		// The record comes from a shared lookup keyed by attribute_ID.
		data = Monster_Attribute_Data_control.getInstants().GetDataByID(attribute_ID);
		//缓存行为细化指标
		InitXishu();
	}

	/// <summary>
	/// This overload leaves myTransform unchanged.
	/// </summary>
	public void Init(Monster_Attribute_Data a_Data)
	{
		data = a_Data;
		
		InitXishu();
	}

	private void InitXishu()
	{
		// Cleared first so a repeated Init does not grow the lists.
		this.xishu_a.Clear();
		this.xishu_b.Clear();
		//a
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);

		this.xishu_a.Add(0.01F);
		// Index 6 of xishu_a, counting from 0; xishu_a holds 0.01 at every index except 6, 16, 23
		// and 24, which hold 100.
		this.xishu_a.Add(100F);

		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);

		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(100F);

		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(0.01F);

		this.xishu_a.Add(0.01F);
		this.xishu_a.Add(100F);
		this.xishu_a.Add(100F);
		//b
		this.xishu_b.Add(1F);
		// xishu_b holds 1 at all 25 indices, the same length as xishu_a, so an index valid in one
		// is valid in the other.
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);

		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);

		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);

		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);
		this.xishu_b.Add(1F);

	}

	/// <summary>
	/// Needs Init first, since data is only assigned there.
	/// </summary>
	public int getActorlv ()
	{
		return data.getLevel();
	}
}
