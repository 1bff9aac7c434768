/*
 * Builds and switches the social panel: a top menu (friends, mail, enemies) and a friend sub-menu
 * (friends, recommended, temporary). Button handlers set the static g_showtype, the instance
 * m_selecttype and the static g_refresh flag. Update consumes that flag on the next frame and
 * calls RefreshPack, which rebuilds the row objects. The gridrefresh coroutine then lays the table
 * out again and restores the scroll panel position and clip range saved in Awake. The static
 * g_clickfriend holds the friend picked by a row click, and the detail, delete and highlight
 * handlers read it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_Friendpaks : MonoBehaviour
{
	/// <summary>
	/// Row objects made by RefreshPack; every refresh destroys and clears them before building new
	/// ones.
	/// </summary>
	private List<GameObject> m_userpacklist = new List<GameObject>();
	/// <summary>
	/// Cleared on each refresh; tempclick walks it to highlight the row whose friend matches
	/// g_clickfriend.
	/// </summary>
	private List<C_TempUserpack> m_showpack = new List<C_TempUserpack>();

	private GameObject m_userpackprefab;
	public GameObject m_parent;		
	public GameObject m_friendpanel;
	public GameObject m_okorcancel;
	public GameObject m_friendbtnpanel;
	public GameObject m_privatebtn;

	/// <summary>
	/// Captured once in Awake and written back by gridrefresh after every rebuild, so the list
	/// returns to its starting scroll state.
	/// </summary>
	private Vector3 m_oldposition;
	private Vector4 m_oldcliprange;
	
	/// <summary>
	/// Static request flag; any code may set it, and Update clears it before rebuilding, so several
	/// requests in one frame cause one rebuild.
	/// </summary>
	public static bool g_refresh;
	
	/// <summary>
	/// 1 builds the player's own friend rows; 0 lets RefreshPack choose by g_showtype.
	/// </summary>
	private int m_selecttype;
	
	/// <summary>
	/// Values set in this class: 2 for both recommended and temporary, 3 for enemies, 5 for mail;
	/// static, so shared by all instances.
	/// </summary>
	public static int g_showtype = 1;	
	
	/// <summary>
	/// C_Userpack.OnClick stores its friend here before running its callback; null after a delete.
	/// </summary>
	public static Friend g_clickfriend;
	
	public UILabel m_deletenamelabel;

	public  UIDraggablePanel m_dragpanel;
	public  UITable m_table;
	
	public C_UserManager m_usermanager;
	
	public C_MyManagerPanel m_mymanagerpanel;
	
	public C_MailManager m_mailmanager;
	
	public  UISprite[] m_menuebgs;
	public  UILabel[] m_menuetitles;
	
	public  UISprite[] m_secmenuebgs;
	public  UILabel[] m_secmenuetitles;

	// Use this for initialization
	void Awake ()
	{
		// Awake needs m_parent to carry a UIPanel, or reading clipRange throws.
		m_oldposition = m_parent.transform.localPosition;
		
		UIPanel paneltemp = m_parent.GetComponent("UIPanel") as UIPanel;
		m_oldcliprange = paneltemp.clipRange;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(g_refresh == true)
		{
			g_refresh = false;
			RefreshPack();
		}
	}
	
	public void show()
	{
		// The friend tab is shown first, then the manager is asked to refresh its friend list.
		ShowFriend();
		Z_Player_Manager.getInstants().getFriendManager().freshFriendList();
	}
	
	public void showmail()
	{
		MailBtn();
		Z_Player_Manager.getInstants().getFriendManager().freshFriendList();
	}
	
	public void RefreshPack()
	{
		for(int i = 0; i < m_userpacklist.Count; i++)
		{
			GameObject.Destroy(m_userpacklist[i]);
		}
		m_userpacklist.Clear();
		m_showpack.Clear();
		ArrayList friendlist = new ArrayList();
		// In friend mode rows are instantiated; in the other modes the list is fetched and
		// tempclick re-highlights, but no rows are created here.
		if(m_selecttype == 1)
		{
			friendlist = Z_Player_Manager.getInstants().getFriendManager().getFriends();
			// The prefab is loaded lazily and kept, so both the friend rows and the filler rows
			// below can use it.
			if(null == m_userpackprefab)
			{
				m_userpackprefab = Z_Tools.LoadResourcesPrefab("UI/Friend/SimpFriend");	
			}
			for(int i = 0; i < friendlist.Count; i++)
			{
				Friend temp = (Friend)friendlist[i];
				GameObject userpack = Instantiate(m_userpackprefab, Vector3.zero, Quaternion.identity) as GameObject;
				userpack.transform.name = "friend" + i;
				userpack.transform.parent = m_parent.transform;
				// New rows are parked far off-screen until the table positions them.
				userpack.transform.localPosition = new Vector3(-10000, -10000, 0);
				userpack.transform.localScale = Vector3.one;
				m_userpacklist.Add(userpack);
				C_SimpFriend simpfriend = userpack.GetComponent("C_SimpFriend") as C_SimpFriend;	
				// Each real row calls userclick when clicked.
				simpfriend.show(temp,userclick);				
			}
			// Pads the list to at least four rows: with 1 friend, friend0 is real and friend1 to
			// friend3 are blanks; with 6 friends no blank is added.
			for(int i = friendlist.Count; i < 4; i ++)
			{
				GameObject userpack = Instantiate(m_userpackprefab, Vector3.zero, Quaternion.identity) as GameObject;
				userpack.transform.name = "friend" + i;
				userpack.transform.parent = m_parent.transform;
				userpack.transform.localPosition = new Vector3(-10000, -10000, 0);
				userpack.transform.localScale = Vector3.one;
				m_userpacklist.Add(userpack);
				C_SimpFriend simpfriend = userpack.GetComponent("C_SimpFriend") as C_SimpFriend;	
				simpfriend.shownull();
			}	
		}
		else 
		{
			if(g_showtype == 2)
			{
				friendlist = Z_Player_Manager.getInstants().getFriendManager().getTempFriends();
				tempclick();
			}
			else if(g_showtype == 3)
			{
				friendlist = Z_Player_Manager.getInstants().getFriendManager().getTempFriends();			
				tempclick();
			}
			else
			{
			}
		}
		
		
		// The layout runs later because Unity destroys the old rows only at the end of the frame.
		StartCoroutine("gridrefresh");
	}
	
	/// <summary>
	/// Waits 0.1 s, asks the table to reposition, waits 0.2 s more, then recomputes clipping and
	/// puts back the saved position and clip range.
	/// </summary>
	public IEnumerator gridrefresh()
	{
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping = true;		
		m_parent.transform.localPosition = m_oldposition;
		UIPanel paneltemp = m_parent.GetComponent("UIPanel") as UIPanel;
		paneltemp.clipRange = m_oldcliprange;
					
	}

	public void ShowFriend()
	{
		// Other panels are hidden first, then top tab 0 is highlighted and the friend sub-tab
		// opened.
		m_mymanagerpanel.hide();
		m_usermanager.hide();
		MailHide();
		
		setbg(0);
		
		FriendBtn();
	}
		
	public void MailBtn()
	{
		g_showtype = 5;
		
		m_friendpanel.SetActive(false);
		m_usermanager.hide();
		m_mymanagerpanel.hide();
		
		// Must run before m_mailmanager.show, since it may create the mail panel and assign
		// m_mailmanager.
		CheckMainlPanel();
		m_mailmanager.show();
		
		setbg(1);
		
	}
	
	public void FriendBtn()
	{
		// Also hides the delete confirmation and highlights sub-tab 1; the rebuild follows on the
		// next Update.
		m_selecttype = 1;	
		
		m_friendpanel.SetActive(true);	
		m_friendbtnpanel.SetActive(true);
		m_okorcancel.SetActive(false);
		g_refresh = true;
	
		setfriendbg(1);
				
		
	}
	
	/// <summary>
	/// Differs from TempFriendBtn only in the highlighted sub-tab (2 here, 3 there); both use
	/// g_showtype 2.
	/// </summary>
	public void TuijianFriendBtn()
	{			
		m_friendpanel.SetActive(true);		
		m_friendbtnpanel.SetActive(false);
		g_showtype = 2;
		g_refresh = true;
		
		setfriendbg(2);
		m_selecttype = 0;

	}
	
	public void TempFriendBtn()
	{	
		m_friendpanel.SetActive(true);		
		m_friendbtnpanel.SetActive(false);
		g_showtype = 2;
		g_refresh = true;
		
		setfriendbg(3);
		m_selecttype = 0;

	}
	
	/// <summary>
	/// Hides the other panels and selects top tab 2 with g_showtype 3.
	/// </summary>
	public void EnemyBtn()
	{
		m_mymanagerpanel.hide();
		m_usermanager.hide();
		MailHide();
		
		g_showtype = 3;		
		setbg(2);
		m_selecttype = 0;
		g_refresh = true;
	}
	
	/// <summary>
	/// Needs g_clickfriend to be set; it fills the confirmation with that friend's name.
	/// </summary>
	public void DeleteBtn()
	{
		m_deletenamelabel.text = g_clickfriend.getName();
		m_okorcancel.SetActive(true);	
	}
	
	public void CancelDeleteBtn()
	{
		m_okorcancel.SetActive(false);	
	}
	
	/// <summary>
	/// Confirms the delete, clears the selection and returns from the detail panel to the list.
	/// </summary>
	public void OKDeleteBtn()
	{
		
		m_okorcancel.SetActive(false);	
		Z_Player_Manager.getInstants().getFriendManager().deleteFriend(g_clickfriend.getU_id());
		g_clickfriend = null;
		UserHideBtn();
	}
	
	/// <summary>
	/// Deletes the selected friend at once, with no confirmation and no panel change.
	/// </summary>
	public void TempDeleteBtn()
	{
		Z_Player_Manager.getInstants().getFriendManager().deleteFriend(g_clickfriend.getU_id());
		g_clickfriend = null;
		
	}
			
	/// <summary>
	/// Marks every tab unselected by replacing each "1" with "2" in its sprite name, then reverses
	/// that for index; e.g. "btn1" becomes "btn2" and back. m_menuetitles must be at least as long
	/// as m_menuebgs.
	/// </summary>
	public void setbg(int index)
	{
		for(int i = 0; i < m_menuebgs.Length; i++)
		{			
			m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1","2");
			m_menuetitles[i].color = Const.btn_white_label_color;
			m_menuetitles[i].transform.localPosition = Const.btn_hui_label_position;
			m_menuetitles[i].transform.localScale = Const.btn_hui_label_scal;
		}	
		
		m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2","1");
		m_menuetitles[index].color = Const.btn_yellow_label_color;
		m_menuetitles[index].transform.localPosition = Const.btn_select_label_position;
		m_menuetitles[index].transform.localScale = Const.btn_select_label_scal;
	}
	
	/// <summary>
	/// Same scheme for the sub-menu, with fixed label positions: x -3 when unselected, 0 when
	/// selected.
	/// </summary>
	public void setfriendbg(int index)
	{
		for(int i = 0; i < m_secmenuebgs.Length; i++)
		{			
			m_secmenuebgs[i].spriteName = m_secmenuebgs[i].spriteName.Replace("1","2");
			m_secmenuetitles[i].color = Const.btn_white_label_color;
			m_secmenuetitles[i].transform.localPosition = new Vector3(-3, 10, 0);
			m_secmenuetitles[i].transform.localScale = Const.btn_hui_label_scal;
		}	
		
		m_secmenuebgs[index].spriteName = m_secmenuebgs[index].spriteName.Replace("2","1");
		m_secmenuetitles[index].color = Const.btn_yellow_label_color;
		m_secmenuetitles[index].transform.localPosition = new Vector3(0, 10, 0);
		m_secmenuetitles[index].transform.localScale = Const.btn_xiao_select_label_scal;
	}
	
	public void UserHideBtn()
	{
		m_friendpanel.SetActive(true);
		m_usermanager.hide();
	}
	
	/// <summary>
	/// Row callback: opens the detail panel for g_clickfriend and hides the list; a click with no
	/// selection does nothing.
	/// </summary>
	public void userclick()
	{
		if(g_clickfriend != null)
		{
			m_friendpanel.SetActive(false);
			m_usermanager.show(g_clickfriend);
		}
	}
	
	/// <summary>
	/// The private button shows only for status 1; rows with the selected U_id get background 1,
	/// all others 3.
	/// </summary>
	public void tempclick()
	{
		if(g_clickfriend == null)
			return;
		
		if(g_clickfriend.getStatus() == 1)
		{
			m_privatebtn.SetActive(true);
		}
		else 
		{
			m_privatebtn.SetActive(false);
		}
		
		for(int i = 0; i < m_showpack.Count; i++)
		{
			if(m_showpack[i].m_friend.getU_id().Equals(g_clickfriend.getU_id()))
			{
				m_showpack[i].SetBg(1);
			}
			else 
			{
				m_showpack[i].SetBg(3);
			}
		}
	}
	
	public void CheckMainlPanel()
	{
		// FindChild looks only at direct children, so the panel is created once and found by name
		// after that.
		Transform panel = transform.FindChild("MailPanel");
		if(panel)
			return;
		GameObject pack = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Friend/MailPanel")) as GameObject;
		pack.transform.parent = this.transform;
		pack.transform.name = "MailPanel";
		// Parked off-screen until the mail manager shows it.
		pack.transform.localPosition = new Vector3(10000, 10000, 0);
		pack.transform.localScale = Vector3.one;
		m_mailmanager = pack.GetComponent<C_MailManager>();
	}
	
	public void MailHide()
	{
		// Null-checked because the mail panel is created only on demand.
		if(null != m_mailmanager)
		{
			m_mailmanager.hide();	
		}
	}
}
