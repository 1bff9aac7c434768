/*
 * A panel that lists item slots with the player's owned counts and lets one slot be chosen before
 * confirming. show stores the confirm callback and mode, fills each slot from the player's package
 * and picks a default selection. In m_iszhufu mode slots 0–3 open item tips instead of selecting,
 * and the default comes from the level stored earlier by setzhufu. Otherwise the first owned slot
 * is the default. Each frame Update rebuilds the panel if the static flag asks for it, then
 * updateselect keeps the OK button's look and collider in step with the selection.
 */
using System;
using UnityEngine;

public class C_xingyunpanel : MonoBehaviour
{
	public C_ItemIco[] m_items;

	public UILabel[] m_item_nums;

	public UILabel[] m_item_names;

	public UISprite[] m_item_selects;

	public UISprite[] m_hongzhaos;

	public UILabel[] m_showlabels;

	public UISprite m_ok_bg;

	public UISprite m_ok_label;

	public BoxCollider m_ok_collider;

	private Action m_okselect;

	private int m_nextlv;

	/// <summary>
	/// Owned count for each slot, captured by show; the select handlers refuse any slot whose count
	/// is 0.
	/// </summary>
	private int[] m_nums = new int[5];

	/// <summary>
	/// -1 means nothing is selected; any other value is a slot index, which getselectbasid turns
	/// back into an item id.
	/// </summary>
	private int m_selectid = -1;

	private bool m_iszhufu = true;

	/// <summary>
	/// Static, so outside code can set it to make the panel rebuild on its next Update with the
	/// last callback and mode; Update clears it afterwards.
	/// </summary>
	public static bool isUpdateShow;

	private void Start()
	{
	}

	private void Update()
	{
		if (isUpdateShow)
		{
			show(m_okselect, m_iszhufu);
			isUpdateShow = false;
		}
		updateselect();
	}

	/// <summary>
	/// Each branch acts only when the collider's state disagrees with the selection, so the sprite
	/// swap and colour change happen once per change rather than every frame. Replace swaps every
	/// '1' or '3' in the sprite name, not just one.
	/// </summary>
	public void updateselect()
	{
		if (m_selectid == -1)
		{
			if (m_ok_collider.enabled)
			{
				m_ok_bg.spriteName = m_ok_bg.spriteName.Replace("1", "3");
				m_ok_label.color = Color.gray;
				m_ok_collider.enabled = false;
				// Outside m_iszhufu mode the rate labels follow the selection, so clearing it
				// hides all of them.
				if (!m_iszhufu)
				{
					for (var i = 0; i < m_showlabels.Length; i++)
					{
						m_showlabels[i].enabled = false;
					}
				}
			}
		}
		else if (!m_ok_collider.enabled)
		{
			m_ok_bg.spriteName = m_ok_bg.spriteName.Replace("3", "1");
			m_ok_label.color = Color.white;
			m_ok_collider.enabled = true;
		}
	}

	public void show(Action okselect, bool iszhufu)
	{
		m_okselect = okselect;
		m_iszhufu = iszhufu;
		gameObject.SetActive(true);
		var flag = false;
		// Reset before the loop so a selection from an earlier showing never survives.
		m_selectid = -1;
		m_items[0].SetClickAction(oneselect);
		m_items[1].SetClickAction(twoselect);
		m_items[2].SetClickAction(threeselect);
		m_items[3].SetClickAction(fourselect);
		if (!m_iszhufu)
		{
			// Slot 4 gets a click handler only outside m_iszhufu mode.
			m_items[4].SetClickAction(fiveselect);
		}
		for (var i = 0; i < m_items.Length; i++)
		{
			var num = 0;
			if (m_iszhufu)
			{
				// Slot i shows item id 299101+i in m_iszhufu mode and 620001+i otherwise;
				// getselectbasid uses the same offsets.
				num = 299101 + i;
			}
			else
			{
				num = 620001 + i;
			}
			m_item_selects[i].enabled = false;
			m_items[i].setitem(num);
			var itemNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(num, Z_Player_Manager.getInstants());
			m_nums[i] = itemNum;
			if (itemNum > 0)
			{
				m_item_nums[i].text = "X" + itemNum;
				m_item_names[i].text = Z_Tools.GetGoodsNameByID(num, true);
				m_item_names[i].enabled = true;
				// Outside m_iszhufu mode the first owned slot becomes the default; flag stops
				// later owned slots from replacing it.
				if (!flag && !m_iszhufu)
				{
					flag = true;
					m_item_selects[i].enabled = true;
					m_selectid = i;
					selectindex(m_selectid);
				}
				m_hongzhaos[i].enabled = false;
				m_items[i].m_item_state.color = Color.white;
				m_items[i].m_bg.color = Color.white;
				m_items[i].m_item_ico.color = Color.white;
			}
			else
			{
				// Unowned slots get red text through the [ff0000] colour prefix, plus red tints on
				// the icon and background.
				m_item_nums[i].text = "[ff0000]X0";
				m_item_names[i].text = "[ff0000]" + Z_Tools.GetGoodsNameByID(num, false);
				m_hongzhaos[i].enabled = false;
				m_items[i].m_item_state.color = Color.black;
				m_items[i].m_bg.color = Color.red;
				m_items[i].m_item_ico.color = Color.red;
				m_items[i].m_rankeff.Init(0, 0);
			}
			m_items[i].SetBuyButton(true);
			// Whenever the slot shows a buy button, its name label is hidden.
			if (m_items[i].buy_btn_go != null && m_items[i].buy_btn_go.activeSelf)
			{
				m_item_names[i].enabled = false;
			}
		}
		// Level-based default: levels 4–6 pick slot 0, 7–9 slot 1, 10–12 slot 2 and 13–15 slot 3,
		// each only if that item is owned. Levels 1–3 or any other value leave nothing selected.
		// For example, m_nextlv 8 with m_nums[1] equal to 0 leaves the OK button disabled.
		if (m_iszhufu)
		{
			switch (m_nextlv)
			{
			case 1:
			case 2:
			case 3:
				break;
			case 4:
			case 5:
			case 6:
				if (m_nums[0] > 0)
				{
					m_selectid = 0;
					selectindex(m_selectid);
				}
				break;
			case 7:
			case 8:
			case 9:
				if (m_nums[1] > 0)
				{
					m_selectid = 1;
					selectindex(m_selectid);
				}
				break;
			case 10:
			case 11:
			case 12:
				if (m_nums[2] > 0)
				{
					m_selectid = 2;
					selectindex(m_selectid);
				}
				break;
			case 13:
			case 14:
			case 15:
				if (m_nums[3] > 0)
				{
					m_selectid = 3;
					selectindex(m_selectid);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Writes slot i's rate for item 620001+i, taken from the strength data for nextlv, as a
	/// percentage into the [XXX] placeholder of a localized template. For example, a rate of 0.25
	/// gives 25.
	/// </summary>
	public void setshowlabel(int nextlv)
	{
		for (var i = 0; i < m_showlabels.Length; i++)
		{
			var strenthByLV = StrenthEn_Data_Control.getInstants().GetStrenthByLV(nextlv);
			var text = Z_Tools.ui_chars_get("qianghuachenggonglvtigao");
			var num = 620001 + i;
			var goodsNameByID = Z_Tools.GetGoodsNameByID(num, true);
			var qianghuajiRate = C_StrengthInfo.getQianghuajiRate(strenthByLV, num, 1);
			text = text.Replace("[XXX]", (qianghuajiRate * 100f).ToString());
			m_showlabels[i].text = text;
		}
	}

	/// <summary>
	/// Must run before show for the level-based default in m_iszhufu mode to take effect.
	/// </summary>
	public void setzhufu(int nextlv)
	{
		m_nextlv = nextlv;
	}

	public void oneselect()
	{
		// In m_iszhufu mode a click only opens an item tip. Otherwise, clicking the selected slot
		// clears it and clicking another owned slot selects it.
		if (m_iszhufu)
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, 299101.ToString(), (itemObject)null, null);
		}
		else if (!quxiaoselect(0) && m_nums[0] != 0)
		{
			m_selectid = 0;
			selectindex(m_selectid);
		}
	}

	public void twoselect()
	{
		if (m_iszhufu)
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, 299102.ToString(), (itemObject)null, null);
		}
		else if (!quxiaoselect(1) && m_nums[1] != 0)
		{
			m_selectid = 1;
			selectindex(m_selectid);
		}
	}

	public void threeselect()
	{
		if (m_iszhufu)
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, 299103.ToString(), (itemObject)null, null);
		}
		else if (!quxiaoselect(2) && m_nums[2] != 0)
		{
			m_selectid = 2;
			selectindex(m_selectid);
		}
	}

	public void fourselect()
	{
		if (m_iszhufu)
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, 299104.ToString(), (itemObject)null, null);
		}
		else if (!quxiaoselect(3) && m_nums[3] != 0)
		{
			m_selectid = 3;
			selectindex(m_selectid);
		}
	}

	public void fiveselect()
	{
		if (!quxiaoselect(4) && m_nums[4] != 0)
		{
			m_selectid = 4;
			selectindex(m_selectid);
		}
	}

	/// <summary>
	/// Leaves exactly one highlight on. index must lie within m_item_selects, and outside m_iszhufu
	/// mode within m_showlabels too.
	/// </summary>
	public void selectindex(int index)
	{
		for (var i = 0; i < m_item_selects.Length; i++)
		{
			m_item_selects[i].enabled = false;
		}
		m_item_selects[index].enabled = true;
		if (!m_iszhufu)
		{
			for (var i = 0; i < m_showlabels.Length; i++)
			{
				m_showlabels[i].enabled = false;
			}
			m_showlabels[index].enabled = true;
		}
	}

	/// <summary>
	/// Returns true and clears the selection only when index is already selected, so the click
	/// handlers treat a second click as a deselect.
	/// </summary>
	public bool quxiaoselect(int index)
	{
		if (m_selectid == index)
		{
			m_selectid = -1;
			m_item_selects[index].enabled = false;
			return true;
		}
		return false;
	}

	public void okselect()
	{
		// The callback runs before hide, so it can still read getselectbasid.
		if (m_okselect != null)
		{
			m_okselect();
		}
		hide();
	}

	/// <summary>
	/// Returns -1 when nothing is selected. Otherwise, for example, slot 2 gives 299103 in
	/// m_iszhufu mode or 620003 outside it.
	/// </summary>
	public int getselectbasid()
	{
		if (m_selectid == -1)
		{
			return m_selectid;
		}
		if (m_iszhufu)
		{
			return 299101 + m_selectid;
		}
		return 620001 + m_selectid;
	}

	public void hide()
	{
		gameObject.SetActive(false);
	}
}
