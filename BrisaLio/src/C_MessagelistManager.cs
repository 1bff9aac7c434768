/*
 * Drives a chat list panel: it rebuilds the visible rows from MessageManager when the panel starts
 * or a filter tab is pressed, and takes one queued message at a time from g_addmesslist during
 * Update. Each message is a list of strings whose index 0 is a numeric type code. Indices 0 to 6
 * form a header, and later entries start with a one-character kind code. A message may be sent to
 * the bullet curtain, the filtered list, the m_hidechat view and the voice player. Clicks on links
 * inside rows land in hyperlinkclick, which either opens a user menu whose buttons act on the
 * clicked user or shows an item tip. An item not known locally is fetched from the network, with a
 * wait dialog and a 35 second timeout polled from Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_MessagelistManager : MonoBehaviour
{
	/// <summary>
	/// Items received through g_reciveitem, kept so a later click on the same prop ID can show the
	/// tip without asking the network again. Update caps it at 31 entries.
	/// </summary>
	private List<itemObject> m_itemlist = new List<itemObject>();

	private List<List<string>> m_allmessages = new List<List<string>>();

	private List<List<string>> m_showmessages = new List<List<string>>();

	/// <summary>
	/// Every row object created by ShowMessage in creation order, including continuation rows.
	/// ChekAllMessage keeps at most m_showcount of them, and MoveEnd reads the last one.
	/// </summary>
	private List<GameObject> m_allmessobjs = new List<GameObject>();

	public UITable m_table;

	public UIScrollBar m_bar;

	public C_HideChat m_hidechat;

	public bool m_arenachat;

	public C_SendMessageManager m_sendmanager;

	public C_SelectChatUserManager m_selectchatusermanager;

	public C_VoiceManager m_voicemanager;

	public C_JuBaoManager m_jubaomanager;

	public UISprite[] m_menuebgs;

	public UISprite[] m_menuetitles;

	public Vector3[] m_titlesize;

	/// <summary>
	/// The click statics are only read in this class. The link handling that fills them before
	/// calling hyperlinkclick is outside this class.
	/// </summary>
	public static int g_clicktype = -1;

	public static string g_clickid = string.Empty;

	public static string g_clickname = string.Empty;

	public static int g_userprofession = 0;

	public static int g_gm = 0;

	/// <summary>
	/// Set with g_reciveitem when a requested item arrives; Update consumes and resets it only
	/// while a search is pending.
	/// </summary>
	public static bool g_isreciveinfo = false;

	public static itemObject g_reciveitem = null;

	public GameObject m_parent;

	private GameObject m_messagerprefab;

	private int m_showtype;

	private bool m_issearch;

	private float m_waitetime;

	/// <summary>
	/// Panel position and clip range recorded in Start, restored by showdi after a full rebuild.
	/// </summary>
	private Vector3 m_oldposition;

	private Vector4 m_oldcliprange;

	public static List<string> g_messlist = new List<string>();

	/// <summary>
	/// Incoming messages waiting to be shown; Update removes them from the front, at most one per
	/// check.
	/// </summary>
	public static List<List<string>> g_addmesslist = new List<List<string>>();

	public static List<string> g_selectmesslist = new List<string>();

	private float m_recivetime;

	/// <summary>
	/// Minimum seconds between two dequeued messages.
	/// </summary>
	private float m_nexttime = 0.5f;

	public UISprite m_dansprite;

	/// <summary>
	/// Cap on rows built by Refresh and on live row objects in m_allmessobjs.
	/// </summary>
	private int m_showcount = 50;

	private void Awake()
	{
	}

	private void Start()
	{
		// Drops anything queued before this panel existed; only messages from MessageManager are
		// shown at start.
		C_MessagelistManager.g_addmesslist.Clear();
		this.m_recivetime = Time.time;
		// Arena chat hides every tab, then shows only tabs 2 and 3, moving tab 2 to x = -200.
		// Other modes hide tab 3. Both branches need at least four tabs.
		if (this.m_arenachat)
		{
			for (int i = 0; i < this.m_menuebgs.Length; i++)
			{
				this.m_menuebgs[i].transform.parent.gameObject.SetActive(false);
			}
			this.m_menuebgs[2].transform.parent.transform.localPosition = new Vector3(-200f, this.m_menuebgs[2].transform.parent.transform.localPosition.y, this.m_menuebgs[2].transform.parent.transform.localPosition.z);
			this.m_menuebgs[2].transform.parent.gameObject.SetActive(true);
			this.m_menuebgs[3].transform.parent.gameObject.SetActive(true);
		}
		else
		{
			this.m_menuebgs[3].transform.parent.gameObject.SetActive(false);
		}
		// Must be saved before Refresh, because the showdi coroutine it starts restores these
		// values.
		this.m_oldposition = this.m_parent.transform.localPosition;
		UIPanel uIPanel = this.m_parent.GetComponent("UIPanel") as UIPanel;
		this.m_oldcliprange = uIPanel.clipRange;
		this.m_selectchatusermanager.hide();
		this.Refresh();
		this.refreshdanmu();
	}

	private void Update()
	{
		// Work runs on every tenth frame only, but the search timer still adds deltaTime on the
		// other frames, so m_waitetime tracks real elapsed time.
		if (Time.frameCount % 10 != 0)
		{
			if (this.m_issearch)
			{
				this.m_waitetime += Time.deltaTime;
			}
			return;
		}
		// Taking one message per check, and only after m_nexttime has passed, spreads a burst of
		// arrivals over time instead of building many rows in one frame.
		if (C_MessagelistManager.g_addmesslist.Count > 0 && Time.time - this.m_recivetime > this.m_nexttime)
		{
			C_MessagelistManager.g_messlist = C_MessagelistManager.g_addmesslist[0];
			C_MessagelistManager.g_addmesslist.RemoveAt(0);
			this.m_recivetime = Time.time;
			if (BulletCurtain.getInstance() != null)
			{
				// Types 3, 4, 5 and 6 are also sent to the bullet curtain, whatever tab is
				// selected.
				if (C_MessagelistManager.g_messlist[0].Equals(6.ToString()) || C_MessagelistManager.g_messlist[0].Equals(4.ToString()) || C_MessagelistManager.g_messlist[0].Equals(5.ToString()) || C_MessagelistManager.g_messlist[0].Equals(3.ToString()))
				{
					BulletCurtain.getInstance().flyText(C_MessagelistManager.g_messlist, true);
				}
			}
			if (this.CheckTypeShow(this.m_showtype, C_MessagelistManager.g_messlist))
			{
				this.m_allmessages.Add(C_MessagelistManager.g_messlist);
				this.m_showmessages.Add(C_MessagelistManager.g_messlist);
				this.ShowMessage(C_MessagelistManager.g_messlist);
				// Runs by name, so the coroutine method must keep the name showcurrent.
				base.StartCoroutine("showcurrent");
			}
			if (this.CheckCityShow(this.m_arenachat))
			{
				this.ShowCityMessage(C_MessagelistManager.g_messlist);
			}
			// With auto voice on, entry 5 is read as a kind character followed by data. Only kind
			// '4' hands the remainder to the voice manager.
			if (C_VoiceManager.g_isauto)
			{
				char c = C_MessagelistManager.g_messlist[5][0];
				string message = C_MessagelistManager.g_messlist[5].Substring(1, C_MessagelistManager.g_messlist[5].Length - 1);
				if (c.Equals('4'))
				{
					this.m_voicemanager.AddVoice(message);
				}
			}
		}
		if (this.m_issearch)
		{
			// If no item reply arrives within 35 seconds of the request, the wait dialog closes
			// and a network tip appears.
			if (this.m_waitetime > 35f)
			{
				C_WaiteControl.HideDialog();
				this.m_issearch = false;
				this.m_waitetime = 0f;
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0f, false);
			}
			else
			{
				this.m_waitetime += Time.deltaTime;
			}
			if (C_MessagelistManager.g_isreciveinfo)
			{
				C_WaiteControl.HideDialog();
				this.m_issearch = false;
				this.m_waitetime = 0f;
				C_MessagelistManager.g_isreciveinfo = false;
				// Removing first and then adding keeps the cache at 31 entries at most: at 31 the
				// oldest goes, leaving 30, and the new item makes 31 again.
				if (this.m_itemlist.Count > 30)
				{
					this.m_itemlist.RemoveAt(0);
				}
				if (C_MessagelistManager.g_reciveitem != null)
				{
					this.m_itemlist.Add(C_MessagelistManager.g_reciveitem);
					// Tip choice by item type: 1 shows the other-equipment tip, 3 the item tip
					// with the object, any other type the item tip by basic ID only.
					if (C_MessagelistManager.g_reciveitem.type == 1)
					{
						Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, C_MessagelistManager.g_reciveitem, false, true);
					}
					else if (C_MessagelistManager.g_reciveitem.type == 3)
					{
						Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, C_MessagelistManager.g_reciveitem.basicID.ToString(), C_MessagelistManager.g_reciveitem, null);
					}
					else
					{
						Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, C_MessagelistManager.g_reciveitem.basicID.ToString(), (itemObject)null, null);
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles a click on a link in a row. Type 1 opens the user menu unless the clicked ID is the
	/// local player's own. Type 2 shows an item tip.
	/// </summary>
	public void hyperlinkclick()
	{
		if (C_MessagelistManager.g_clicktype == 1)
		{
			if (!Z_Player_Manager.getInstants().getU_id().Equals(C_MessagelistManager.g_clickid))
			{
				this.m_selectchatusermanager.show(C_MessagelistManager.g_clickname, C_MessagelistManager.g_clickid, C_MessagelistManager.g_userprofession, C_MessagelistManager.g_gm);
			}
			else
			{
				return;
			}
		}
		else if (C_MessagelistManager.g_clicktype == 2)
		{
			// A nonzero numeric ID is treated as a basic item ID and shown directly. A zero or
			// non-numeric ID is a prop ID and is looked up first in the player's own items, then
			// in m_itemlist, then over the network.
			int num = 0;
			if (int.TryParse(C_MessagelistManager.g_clickid, out num))
			{
			}
			else
			{
				num = 0;
			}
			if (num == 0)
			{
				itemObject itemObjectByPropID = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(C_MessagelistManager.g_clickid);
				if (itemObjectByPropID == null)
				{
					for (int i = 0; i < this.m_itemlist.Count; i++)
					{
						if (C_MessagelistManager.g_clickid.Equals(this.m_itemlist[i].propID))
						{
							if (this.m_itemlist[i].type == 1)
							{
								Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, this.m_itemlist[i], false, true);
							}
							else if (this.m_itemlist[i].type == 3)
							{
								Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, this.m_itemlist[i].basicID.ToString(), this.m_itemlist[i], null);
							}
							else
							{
								Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, this.m_itemlist[i].basicID.ToString(), (itemObject)null, null);
							}
							return;
						}
					}
					// The reply is picked up in Update through g_isreciveinfo and g_reciveitem.
					NetworkManager.getInstants().RequestItem(C_MessagelistManager.g_clickid, C_MessagelistManager.g_clickname);
					this.m_waitetime = 0f;
					this.m_issearch = true;
					C_WaiteControl.ShowDialog();
				}
				else if (itemObjectByPropID.type == 1)
				{
					Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, itemObjectByPropID.propID, null, false, true);
				}
				else if (itemObjectByPropID.type == 3)
				{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, itemObjectByPropID.basicID.ToString(), itemObjectByPropID, null);
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, itemObjectByPropID.basicID.ToString(), (itemObject)null, null);
				}
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, C_MessagelistManager.g_clickid, (itemObject)null, null);
			}
		}
	}

	public void PrivateBtn()
	{
		this.m_sendmanager.PrivateSelectBtn();
		this.m_selectchatusermanager.hide();
		this.m_sendmanager.SetUser(C_MessagelistManager.g_clickid, C_MessagelistManager.g_clickname);
	}

	/// <summary>
	/// Ignored while the current level is an arena. Otherwise it only sets C_TeamPanelManager
	/// statics, leaving the team action to that class.
	/// </summary>
	public void TeamBtn()
	{
		if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_ARENA)
		{
			return;
		}
		this.m_selectchatusermanager.hide();
		C_TeamPanelManager.g_waibuuserid = C_MessagelistManager.g_clickid;
		C_TeamPanelManager.g_waibuusername = C_MessagelistManager.g_clickname;
		C_TeamPanelManager.g_waibuapply = true;
	}

	public void AplyFriendBtn()
	{
		this.m_selectchatusermanager.hide();
		Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(C_MessagelistManager.g_clickid);
	}

	public void UserDetailBtn()
	{
		C_TeamPanelManager.g_waibuuserid = C_MessagelistManager.g_clickid;
		C_TeamPanelManager.g_waibuusername = C_MessagelistManager.g_clickname;
		C_TeamPanelManager.g_waibudeatiluser = true;
		this.m_selectchatusermanager.hide();
	}

	public void QieCuoBtn()
	{
		this.m_selectchatusermanager.hide();
		ChatManager.getInstance().pvpSystem("normalpk", "request", C_MessagelistManager.g_clickid, 0);
	}

	public void JuBaoBtn()
	{
		this.m_selectchatusermanager.hide();
		this.m_jubaomanager.show(C_MessagelistManager.g_selectmesslist);
	}

	/// <summary>
	/// Delays give the table a frame window to lay out the rows before the scroll position is reset
	/// and MoveEnd reads the last row's position.
	/// </summary>
	public IEnumerator showdi()
	{
		yield return new WaitForSeconds(0.1f);
		this.m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		// Position, clip range and spring target are all reset, so a pending spring does not pull
		// the panel back to the old scroll offset.
		this.m_parent.transform.localPosition = this.m_oldposition;
		UIPanel paneltemp = this.m_parent.GetComponent<UIPanel>();
		paneltemp.clipRange = this.m_oldcliprange;
		SpringPanel springtemp = this.m_parent.GetComponent<SpringPanel>();
		if (null != springtemp)
		{
			springtemp.target = this.m_oldposition;
		}
		yield return new WaitForSeconds(0.2f);
		this.MoveEnd();
		yield break;
	}

	public IEnumerator showcurrent()
	{
		yield return new WaitForSeconds(0.1f);
		this.m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		this.MoveEnd();
		yield break;
	}

	/// <summary>
	/// Rebuilds the list from scratch: it destroys every row, copies MessageManager's messages,
	/// filters them by m_showtype and shows only the newest m_showcount. With 70 matching messages,
	/// firstShown is 70 - 50 = 20, so indices 20 to 69 are shown.
	/// </summary>
	public void Refresh()
	{
		for (int i = 0; i < this.m_allmessobjs.Count; i++)
		{
			UnityEngine.Object.Destroy(this.m_allmessobjs[i]);
		}
		this.m_allmessobjs.Clear();
		this.m_showmessages = new List<List<string>>();
		this.m_allmessages.Clear();
		List<List<string>> messages = MessageManager.getInstants().GetMessages();
		for (int j = 0; j < messages.Count; j++)
		{
			this.m_allmessages.Add(messages[j]);
		}
		for (int k = 0; k < this.m_allmessages.Count; k++)
		{
			if (this.CheckTypeShow(this.m_showtype, this.m_allmessages[k]))
			{
				this.m_showmessages.Add(this.m_allmessages[k]);
			}
		}
		int firstShown = 0;
		if (this.m_showmessages.Count > this.m_showcount)
		{
			firstShown = this.m_showmessages.Count - this.m_showcount;
		}
		else
		{
			firstShown = 0;
		}
		for (int l = firstShown; l < this.m_showmessages.Count; l++)
		{
			this.ShowMessage(this.m_showmessages[l]);
		}
		base.StartCoroutine("showdi");
	}

	/// <summary>
	/// Builds one row for a message. If the row's Show reports a cut, a second row carries the
	/// rest. The second row's own cut report is ignored, so a message splits at most once.
	/// </summary>
	public void ShowMessage(List<string> onechat)
	{
		if (null == this.m_messagerprefab)
		{
			this.m_messagerprefab = Z_Tools.LoadResourcesPrefab("UI/Chat/Messager_prefab");
		}
		GameObject messageObject = UnityEngine.Object.Instantiate(this.m_messagerprefab, Vector3.zero, Quaternion.identity) as GameObject;
		messageObject.transform.name = "messger";
		messageObject.transform.parent = this.m_parent.transform;
		messageObject.transform.localScale = Vector3.one;
		// Placed at y = -10000 until the table repositions it through repositionNow in showdi or
		// showcurrent.
		messageObject.transform.localPosition = new Vector3(350.001f, -10000f, 0f);
		this.ChekAllMessage(messageObject);
		C_OneChatshow chatShow = messageObject.GetComponent("C_OneChatshow") as C_OneChatshow;
		int cutEntry = -1;
		int cutOffset = -1;
		chatShow.SetVoiceManager(this.m_voicemanager);
		string itemser = string.Empty;
		// Show reports through cutEntry the index where the rendered text was cut off, and through
		// itemser the text that did not fit. A value of -1 means the whole message fit on one line
		// object.
		chatShow.Show(onechat, false, new Action(this.hyperlinkclick), out cutEntry, out cutOffset, out itemser);
		if (cutEntry != -1)
		{
			// The continuation keeps the seven header entries. It then replaces the cut entry with
			// its kind character plus the leftover text, followed by all later entries unchanged.
			List<string> list = new List<string>();
			list.Add(onechat[0]);
			list.Add(onechat[1]);
			list.Add(onechat[2]);
			list.Add(onechat[3]);
			list.Add(onechat[4]);
			list.Add(onechat[5]);
			list.Add(onechat[6]);
			for (int i = cutEntry; i < onechat.Count; i++)
			{
				if (i == cutEntry)
				{
					char c = onechat[i][0];
					// Kind '3' entries carry a leading ID and rank before their text. For
					// "3123,5,Sword" cut leaving "rd", value is "123,5,Sword", the commas are at 3
					// and 5, and the rebuilt entry is "3123,5,rd".
					if (c.Equals('3'))
					{
						string value = onechat[i].Substring(1, onechat[i].Length - 1);
						int firstComma = value.IndexOf(",");
						if (firstComma != -1)
						{
							int secondComma = value.IndexOf(",", firstComma + 1, value.Length - firstComma - 1);
							string itemId = value.Substring(0, firstComma);
							int rank = Convert.ToInt32(value.Substring(firstComma + 1, secondComma - firstComma - 1));
							itemser = string.Concat(new object[]
							{
								itemId,
								",",
								rank,
								",",
								itemser
							});
						}
					}
					string item = c + itemser;
					list.Add(item);
				}
				else
				{
					list.Add(onechat[i]);
				}
			}
			GameObject overflowObject = UnityEngine.Object.Instantiate(this.m_messagerprefab, Vector3.zero, Quaternion.identity) as GameObject;
			overflowObject.transform.name = "messger";
			overflowObject.transform.parent = this.m_parent.transform;
			overflowObject.transform.localScale = Vector3.one;
			overflowObject.transform.localPosition = new Vector3(350.001f, 0f, 0f);
			this.ChekAllMessage(overflowObject);
			C_OneChatshow overflowShow = overflowObject.GetComponent("C_OneChatshow") as C_OneChatshow;
			overflowShow.SetVoiceManager(this.m_voicemanager);
			string overflowRest = string.Empty;
			overflowShow.Show(list, true, new Action(this.hyperlinkclick), out cutEntry, out cutOffset, out overflowRest);
		}
	}

	/// <summary>
	/// Uses prefab rows only to measure where a message would be cut. Both rows are destroyed, and
	/// the original message plus any continuation go to m_hidechat. Nothing is added to
	/// m_allmessobjs.
	/// </summary>
	public void ShowCityMessage(List<string> onechat)
	{
		if (null == this.m_messagerprefab)
		{
			this.m_messagerprefab = Z_Tools.LoadResourcesPrefab("UI/Chat/Messager_prefab");
		}
		GameObject messageObject = UnityEngine.Object.Instantiate(this.m_messagerprefab, Vector3.zero, Quaternion.identity) as GameObject;
		messageObject.transform.name = "messger";
		messageObject.transform.parent = this.m_parent.transform;
		messageObject.transform.localScale = Vector3.one;
		messageObject.transform.localPosition = new Vector3(-10000f, -10000f, 0f);
		C_OneChatshow c_OneChatshow = messageObject.GetComponent("C_OneChatshow") as C_OneChatshow;
		// Object.Destroy takes effect at the end of the frame, so the component can still be used
		// for Show below.
		UnityEngine.Object.Destroy(messageObject);
		int cutEntry = -1;
		int cutOffset = -1;
		c_OneChatshow.SetVoiceManager(this.m_voicemanager);
		string itemser = string.Empty;
		c_OneChatshow.Show(onechat, false, new Action(this.hyperlinkclick), out cutEntry, out cutOffset, out itemser);
		if (cutEntry != -1)
		{
			List<string> list = new List<string>();
			list.Add(onechat[0]);
			list.Add(onechat[1]);
			list.Add(onechat[2]);
			list.Add(onechat[3]);
			list.Add(onechat[4]);
			list.Add(onechat[5]);
			list.Add(onechat[6]);
			for (int i = cutEntry; i < onechat.Count; i++)
			{
				if (i == cutEntry)
				{
					char c = onechat[i][0];
					if (c.Equals('3'))
					{
						string value = onechat[i].Substring(1, onechat[i].Length - 1);
						int firstComma = value.IndexOf(",");
						if (firstComma != -1)
						{
							int secondComma = value.IndexOf(",", firstComma + 1, value.Length - firstComma - 1);
							string itemId = value.Substring(0, firstComma);
							int rank = Convert.ToInt32(value.Substring(firstComma + 1, secondComma - firstComma - 1));
							itemser = string.Concat(new object[]
							{
								itemId,
								",",
								rank,
								",",
								itemser
							});
						}
					}
					string item = c + itemser;
					list.Add(item);
				}
				else
				{
					list.Add(onechat[i]);
				}
			}
			GameObject overflowObject = UnityEngine.Object.Instantiate(this.m_messagerprefab, Vector3.zero, Quaternion.identity) as GameObject;
			overflowObject.transform.name = "messger";
			overflowObject.transform.parent = this.m_parent.transform;
			overflowObject.transform.localScale = Vector3.one;
			overflowObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			C_OneChatshow overflowShow = overflowObject.GetComponent("C_OneChatshow") as C_OneChatshow;
			overflowShow.SetVoiceManager(this.m_voicemanager);
			string overflowRest = string.Empty;
			overflowShow.Show(list, true, new Action(this.hyperlinkclick), out cutEntry, out cutOffset, out overflowRest);
			UnityEngine.Object.Destroy(overflowObject);
			this.m_hidechat.showmessage(false, onechat);
			this.m_hidechat.showmessage(true, list);
		}
		else
		{
			this.m_hidechat.showmessage(false, onechat);
		}
	}

	/// <summary>
	/// Each tab sets the filter code read by CheckTypeShow, highlights its own button index and
	/// rebuilds the list.
	/// </summary>
	public void CommButton()
	{
		this.m_showtype = 0;
		this.setbg(0);
		this.Refresh();
	}

	public void teamButton()
	{
		this.m_showtype = 5;
		this.setbg(1);
		this.Refresh();
	}

	public void PrivateButton()
	{
		this.m_showtype = 4;
		this.setbg(2);
		this.Refresh();
	}

	public void ArenaButton()
	{
		this.m_showtype = 6;
		this.setbg(3);
		this.Refresh();
	}

	public void GongHuiButton()
	{
		this.m_showtype = 8;
		this.setbg(4);
		this.Refresh();
	}

	public void XiTongButton()
	{
		this.m_showtype = 1;
		this.setbg(5);
		this.Refresh();
	}

	/// <summary>
	/// Every tab's sprite name has '1' swapped for '2', and its title is lowered and scaled by
	/// Const.btn_noselect_suo. The chosen tab then gets the reverse swap and Const.btn_select_suo.
	/// m_menuetitles and m_titlesize must be at least as long as m_menuebgs.
	/// </summary>
	public void setbg(int index)
	{
		for (int i = 0; i < this.m_menuebgs.Length; i++)
		{
			this.m_menuebgs[i].spriteName = this.m_menuebgs[i].spriteName.Replace("1", "2");
			this.m_menuetitles[i].transform.localPosition = new Vector3(0f, -2f, -4f);
			this.m_menuetitles[i].transform.localScale = new Vector3(this.m_titlesize[i].x * Const.btn_noselect_suo, this.m_titlesize[i].y * Const.btn_noselect_suo, this.m_titlesize[i].z);
		}
		this.m_menuebgs[index].spriteName = this.m_menuebgs[index].spriteName.Replace("2", "1");
		this.m_menuetitles[index].transform.localPosition = new Vector3(0f, 0f, -4f);
		this.m_menuetitles[index].transform.localScale = new Vector3(this.m_titlesize[index].x * Const.btn_select_suo, this.m_titlesize[index].y * Const.btn_select_suo, this.m_titlesize[index].z);
	}

	public void showuser(Z_Player_Manager showplayer)
	{
	}

	/// <summary>
	/// Registers a new row. Past m_showcount rows, the oldest is destroyed, so the list never holds
	/// more than 50 live objects.
	/// </summary>
	public void ChekAllMessage(GameObject go)
	{
		this.m_allmessobjs.Add(go);
		if (this.m_allmessobjs.Count > this.m_showcount)
		{
			UnityEngine.Object.Destroy(this.m_allmessobjs[0]);
			this.m_allmessobjs.RemoveAt(0);
		}
	}

	public void MoveEnd()
	{
		// Scrolls to the end (1) only when there are over 10 rows and the newest sits below y =
		// -280; otherwise it scrolls to the start (0).
		if (this.m_allmessobjs.Count > 10 && this.m_allmessobjs[this.m_allmessobjs.Count - 1].transform.localPosition.y < -280f)
		{
			this.m_bar.scrollValue = 1f;
		}
		else
		{
			this.m_bar.scrollValue = 0f;
		}
	}

	/// <summary>
	/// Code 0 uses the saved chat setting. If it is empty, types 1, 2, 3, 4, 5 and 8 pass.
	/// Otherwise any type whose text occurs in the setting passes: "158" admits "1", "5" and "8".
	/// Code 6 admits types 6 and 7. Every other code needs an exact match.
	/// </summary>
	public bool CheckTypeShow(int showtype, List<string> showmessage)
	{
		switch (showtype)
		{
		case 0:
		{
			string liaotian = G_PlayerPrefsHandler.getInstance().getliaotian();
			if (liaotian.Equals(string.Empty))
			{
				if (showmessage[0].Equals(2.ToString()) || showmessage[0].Equals(1.ToString()) || showmessage[0].Equals(3.ToString()) || showmessage[0].Equals(5.ToString()) || showmessage[0].Equals(4.ToString()) || showmessage[0].Equals(8.ToString()))
				{
					return true;
				}
				break;
			}
			if (liaotian.Contains(showmessage[0]))
			{
				return true;
			}
			break;
		}
		case 1:
		case 4:
		case 5:
		case 8:
			if (showtype.ToString().Equals(showmessage[0]))
			{
				return true;
			}
			break;
		case 6:
			if (showmessage[0].Equals(7.ToString()) || showmessage[0].Equals(6.ToString()))
			{
				return true;
			}
			break;
		default:
			if (showtype.ToString().Equals(showmessage[0]))
			{
				return true;
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Reads the static g_messlist rather than a parameter, so it is only meaningful after Update
	/// has set it. Arena chat accepts types 4, 6 and 7; other chat accepts everything except 6 and
	/// 7.
	/// </summary>
	public bool CheckCityShow(bool isarean)
	{
		if (isarean)
		{
			if (C_MessagelistManager.g_messlist[0].Equals(7.ToString()) || C_MessagelistManager.g_messlist[0].Equals(6.ToString()) || C_MessagelistManager.g_messlist[0].Equals(4.ToString()))
			{
				return true;
			}
		}
		else if (!C_MessagelistManager.g_messlist[0].Equals(7.ToString()) && !C_MessagelistManager.g_messlist[0].Equals(6.ToString()))
		{
			return true;
		}
		return false;
	}

	public void DanBtn()
	{
		// The saved setting is flipped, and the bullet curtain receives the new state, the
		// opposite of the value read here.
		bool danmuWasOn = G_PlayerPrefsHandler.getInstance().getdanmu();
		if (danmuWasOn)
		{
			G_PlayerPrefsHandler.getInstance().updatedanmu("0");
		}
		else
		{
			G_PlayerPrefsHandler.getInstance().updatedanmu("1");
		}
		if (BulletCurtain.getInstance() != null)
		{
			BulletCurtain.getInstance().setIsReceiveChat(!danmuWasOn);
		}
		this.refreshdanmu();
	}

	public void refreshdanmu()
	{
		// With bullet chat on, the m_hidechat view is hidden; with it off, that view is shown.
		if (G_PlayerPrefsHandler.getInstance().getdanmu())
		{
			this.m_dansprite.spriteName = "chat_dan_kai";
			this.m_hidechat.gameObject.SetActive(false);
		}
		else
		{
			this.m_dansprite.spriteName = "chat_dan_guan";
			this.m_hidechat.gameObject.SetActive(true);
		}
	}
}
