// Working replacement for NGUI: InvDatabase (inventory example), the item databases present in the scene.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	/// <summary>Every live database, in the order they were enabled.</summary>
	public static InvDatabase[] list
	{
		get
		{
			mList.RemoveAll(d => d == null);
			return mList.ToArray();
		}
	}

	/// <summary>Databases keep distinct IDs; an item's full ID is (databaseID &lt;&lt; 16) | its id16.</summary>
	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	InvBaseItem GetItem(int id16)
	{
		for (int i = 0, imax = items.Count; i < imax; ++i)
		{
			InvBaseItem item = items[i];
			if (item != null && item.id16 == id16) return item;
		}
		return null;
	}

	/// <summary>The base item with the full ID, or null.</summary>
	public static InvBaseItem FindByID(int id32)
	{
		int dbID = id32 >> 16;
		InvDatabase[] dbs = list;
		for (int i = 0; i < dbs.Length; ++i)
		{
			if (dbs[i].databaseID != dbID) continue;
			InvBaseItem item = dbs[i].GetItem(id32 & 0xFFFF);
			if (item != null) return item;
		}
		return null;
	}
}
