/*
 * Fills a scrollable table with one guild entry per item in the list it is given. Entries are
 * created from a prefab only when the pool is too small, and later reused. Entries beyond the list
 * are hidden. After the table repositions, the panel springs back to the position it had at Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class C_GongHuiPacks : MonoBehaviour
{
	public UIDraggablePanel m_dragpanel;

	public UITable m_table;

	private GameObject m_packprefab;

	private List<C_GongHuiPack> m_showpacklist = new List<C_GongHuiPack>();

	private Vector3 m_localposition;

	private void Awake()
	{
		// Captures the starting position so each refresh can scroll the list back to its top.
		this.m_localposition = base.transform.localPosition;
	}

	public void show(List<GuildEasyView> showguilds)
	{
		for (int i = 0; i < showguilds.Count; i++)
		{
			// The pool grows only as needed; for example, 3 pooled entries and 5 guilds create 2
			// new ones. New entries are parked far below view until the table repositions them.
			if (i >= this.m_showpacklist.Count)
			{
				if (null == this.m_packprefab)
				{
					this.m_packprefab = Z_Tools.LoadResourcesPrefab("UI/GongHui/gonghuipack");
				}
				GameObject packObject = UnityEngine.Object.Instantiate(this.m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				packObject.name = "gonghuipack" + i;
				packObject.transform.parent = this.m_table.transform;
				packObject.transform.localPosition = new Vector3(269f, -10000f, 0f);
				packObject.transform.localScale = Vector3.one;
				C_GongHuiPack item = packObject.GetComponent<C_GongHuiPack>();
				this.m_showpacklist.Add(item);
			}
			this.m_showpacklist[i].gameObject.SetActive(true);
			this.m_showpacklist[i].show(showguilds[i]);
		}
		// With 5 pooled entries and 2 guilds, the last 3 are deactivated rather than destroyed.
		for (int j = showguilds.Count; j < this.m_showpacklist.Count; j++)
		{
			this.m_showpacklist[j].gameObject.SetActive(false);
		}
		this.m_table.repositionNow = true;
		// The delay gives the table time to reposition before the panel springs back to the stored
		// position.
		base.Invoke("shuaxin", 0.2f);
	}

	public void shuaxin()
	{
		SpringPanel.Begin(base.gameObject, this.m_localposition, 13f);
	}
}
