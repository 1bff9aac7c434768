/*
 * Drives a panel that lists layers loaded from G_FuTuTaBaseData. getInstance creates the panel on
 * demand, show builds one Z_DiYu_Ceng row per level status and selects the default one, and
 * UpdateRightInfo fills the rewards, the reset and challenge counts and the button layout for the
 * selected row. UpdateRightInfo and LingQuBtn store the selected row, the remaining counts and the
 * unlock cost in fields, and the button handlers and confirm callbacks read them later, so those
 * handlers assume a row has already been shown. Other code requests refreshes through the public
 * isUpdate flags, which Update consumes each frame while it also eases the scroll bar toward a
 * target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Z_DiYu_UIManager : MonoBehaviour
{
	/// <summary>
	/// Set by getInstance and cleared in OnDestroy, so a destroyed panel is rebuilt from the prefab
	/// on the next call.
	/// </summary>
	private static Z_DiYu_UIManager instance;
	public GameObject diyu_ceng_res_go;

	public Z_OnlyItem[] only_items;

	public GameObject lingqu_btn_go;
	public UISprite lingqu_btn_sp;
	public UISprite lingqu_btn_bg_sp;
	public BoxCollider lingqu_box;
	public GameObject tiaozhan_btn_go;
	public GameObject lingqu_suo_go;
	public Transform func_btn_l_zs_tran;
	public Transform func_btn_r_zs_tran;
	public GameObject down_label_go;
	public UILabel tiaozhan_num;

	public UILabel info_label;
	public UILabel times_label;


	public Transform ceng_table_tran;
	public UIScrollBar ceng_scroll_bar;

	/// <summary>
	/// The row whose details fill the right side; it is assigned only in UpdateRightInfo.
	/// </summary>
	private Z_DiYu_Ceng select_ceng;

	/// <summary>
	/// Holds the Z_DiYu_Ceng rows in level-status order, so a row's index here matches its index in
	/// levelStatuslist.
	/// </summary>
	private ArrayList ceng_ls_list = new ArrayList();

	public List<int> task_cenglist;

	//第一次刷新次数
	private int first_index;

	//剩余重置次数
	private int last_num;
	//剩余挑战次数
	private int tiaozhan_last_num;

	/// <summary>
	/// The unlock currency type and amount are saved by LingQuBtn so that the later LingQuUnLock
	/// confirm callback can read them.
	/// </summary>
	private int need_type;
	private int need_num;

	/// <summary>
	/// When true, SetBarValue only records the target in end_v and Update eases the bar toward it;
	/// when false, the bar jumps there at once.
	/// </summary>
	public bool isMoveAniBar;

	/// <summary>
	/// Target scroll value for the animated move; it stays -1 until SetBarValue first sets it.
	/// </summary>
	private float end_v = -1;

	/// <summary>
	/// Refresh requests that Update reads and clears: isUpdateCeng triggers UpdateCeng, and
	/// isUpdateCengAll extends that refresh to every row.
	/// </summary>
	public bool isUpdateCeng;
	public bool isUpdateCengAll;

	/// <summary>
	/// When set together with isUpdateCeng, all rows are rebuilt through Init before the refresh.
	/// </summary>
	public bool isUpdateReset;

	public static Z_DiYu_UIManager getInstance()
	{

		if( null == instance )
		{
			// The prefab is parented under the hall background, scaled to one and placed at z -15,
			// and the component on its root becomes the singleton.
			GameObject loadPanel = GameObject.Instantiate( Resources.Load( "Prefabs/UI/DiYuPanel" ) ) as GameObject;
			loadPanel.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			loadPanel.transform.localScale = Vector3.one;
			loadPanel.transform.localPosition = new Vector3( 0, 0, -15);
			loadPanel.name = "DiYuPanel";
			instance = loadPanel.GetComponent <Z_DiYu_UIManager>();
		}
		return instance;
	}
	void OnDestroy()
	{
		instance = null;
	}
	// Use this for initialization
	void Start()
	{
	}
	public void show()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14","fututashow");

		C_CommMainbgManager.SetShow( 0 ,false);
		gameObject.SetActive( true );
		Const.setGameActorControl(false);

		// The quest layer list is refreshed before Init rebuilds the rows.
		task_cenglist = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetDiYuCeng();
		Init();
	}

	public void Init()
	{
		InitCeng();
	}

	public void InitCeng()
	{
		ArrayList all_ls = G_FuTuTaBaseData.getInstants().levelStatuslist;
		// Every existing child is hidden first, so rows beyond the current level count stay hidden
		// while the needed rows are reused by name.
		ceng_ls_list.Clear();

		for( int j = 0; j < ceng_table_tran.childCount; j++ )
		{
			ceng_table_tran.GetChild( j ).gameObject.SetActive( false );
		}
		for( int i = 0; i < all_ls.Count; i++ )
		{
			// Rows are looked up by a two-digit name, e.g. index 3 looks for diyu_ceng_03. A
			// missing row is instantiated from diyu_ceng_res_go and renamed to match, so later
			// rebuilds reuse it.
			Transform tempceng = ceng_table_tran.FindChild( "diyu_ceng_" + i.ToString( "d2" ) );

			if( tempceng == null )
			{
				GameObject loadPanel = GameObject.Instantiate( diyu_ceng_res_go ) as GameObject;
				tempceng = loadPanel.transform;
			}

			tempceng.gameObject.SetActive( true );
			tempceng.name = "diyu_ceng_" + i.ToString( "d2" );
			tempceng.parent = ceng_table_tran;

			// Rows are stacked 56 units apart starting at y 34, e.g. index 2 sits at y 146.
			tempceng.localPosition = new Vector3( 118, 34 + i * 56);
			tempceng.localScale = Vector3.one;
			G_FuTuTaBaseData.levelStatus ls = all_ls[i] as G_FuTuTaBaseData.levelStatus;
			Z_DiYu_Ceng m_ceng = tempceng.GetComponent<Z_DiYu_Ceng>();
			m_ceng.Init( this, ls );
			ceng_ls_list.Add( m_ceng );
		}

		// The value from getDefulatNum minus one is used as the row index to select.
		SelectCengByIndex( G_FuTuTaBaseData.getInstants().getDefulatNum() - 1 );
	}

	public void SelectCengByIndex( int index )
	{
		// Only the row at index is selected, with true as the second argument; an index outside
		// the list leaves every row deselected.
		for( int i = 0; i < ceng_ls_list.Count; i++ )
		{
			Z_DiYu_Ceng m_ceng = ceng_ls_list[i] as Z_DiYu_Ceng;
			if( i == index )
				m_ceng.Select( true ,true);
			else
				m_ceng.Select( false,false );
		}
	}

	public void SelectCeng( Z_DiYu_Ceng m_ceng )
	{
		// Matches by object equality instead of by index, and passes false as the second Select
		// argument to every row.
		for( int i = 0; i < ceng_ls_list.Count; i++ )
		{
			Z_DiYu_Ceng m_i_ceng = ceng_ls_list[i] as Z_DiYu_Ceng;
			if( m_ceng.Equals( m_i_ceng ) )
				m_i_ceng.Select( true , false);
			else
				m_i_ceng.Select( false,false );
		}
	}

	public void UpdateCeng( bool isUpdateAll = false )
	{
		// The default row is reselected first, replacing any selection the user made. Only the
		// selected row is refreshed unless isUpdateAll is set.
		SelectCengByIndex( G_FuTuTaBaseData.getInstants().getDefulatNum() - 1 ); 
		for( int i = 0; i < ceng_ls_list.Count; i++ )
		{
			Z_DiYu_Ceng m_ceng = ceng_ls_list[i] as Z_DiYu_Ceng;
			if( m_ceng.isSelect )
				m_ceng.UpdateInfo();
			else if( isUpdateAll )
				m_ceng.UpdateInfo();
		}
	}


	//刷新末尾信息
	public void UpdateRightInfo( Z_DiYu_Ceng select_ceng,bool isMoveBar = false )
	{
		// Stores the row for the later button handlers. last_num is the daily reset purchase limit
		// minus today's purchases, e.g. a limit of 3 with 1 bought gives 2, which replaces X in
		// the label.
		this.select_ceng = select_ceng;
		int max_for_num = Const.getChallengeNumBuyLimitCount();

		last_num = max_for_num - G_FuTuTaBaseData.getInstants().getBuyChallengeNumForDay();
		times_label.text = Z_Tools.ui_chars_get( "diyuchongzhinum" ).Replace( "X" ,last_num.ToString());
		info_label.text = Z_Tools.ui_chars_get( "diyu" + select_ceng.ls.id.ToString( "d2" ) );

		// All reward slots are hidden first. Then 1 to 4 rewards choose and place slots: one is
		// centred, two sit side by side, three use slots 0, 2 and 3, and four use all four slots.
		for( int i = 0; i < only_items.Length; i++ )
		{
			only_items[i].gameObject.SetActive( false );
		}

		int bouns_n = select_ceng.ls.bounsList.Count;
		ArrayList now_item_ls = new ArrayList();

		if( bouns_n == 1 )
		{
			now_item_ls.Add( only_items[0] );
			only_items[0].transform.localPosition = new Vector3( 128, -78.7f ,0);
		}
		else if( bouns_n == 2 )
		{
			now_item_ls.Add( only_items[0] );
			now_item_ls.Add( only_items[1] );
			only_items[0].transform.localPosition = new Vector3( 85, -78.7f, 0 );
			only_items[1].transform.localPosition = new Vector3( 171, -78.7f, 0 );
		}
		else if( bouns_n == 3 )
		{
			now_item_ls.Add( only_items[0] );
			now_item_ls.Add( only_items[2] );
			now_item_ls.Add( only_items[3] );
			only_items[0].transform.localPosition = new Vector3( 128, -78.7f, 0 );
			only_items[2].transform.localPosition = new Vector3( 250, -61, 0 );
			only_items[3].transform.localPosition = new Vector3( 8, -61, 0 );
		}
		else if( bouns_n == 4 )
		{
			now_item_ls.Add( only_items[0] );
			now_item_ls.Add( only_items[1] );
			now_item_ls.Add( only_items[2] );
			now_item_ls.Add( only_items[3] );

			only_items[0].transform.localPosition = new Vector3( 85, -78.7f, 0 );
			only_items[1].transform.localPosition = new Vector3( 171, -78.7f, 0 );
			only_items[2].transform.localPosition = new Vector3( 250, -61, 0 );
			only_items[3].transform.localPosition = new Vector3( 8, -61, 0 );
		}

		// Each bonus item fills the slot at the same position in now_item_ls and shows its count.
		for( int i = 0; i < bouns_n; i++ )
		{
			itemObject m_item = select_ceng.ls.bounsList[i] as itemObject;

			Z_OnlyItem m_only_item = now_item_ls[i] as Z_OnlyItem;
			m_only_item.isShowNum = true;
			m_only_item.Init( m_item ,m_item.num, false);
			m_only_item.gameObject.SetActive( true );
		}

		//是否显示挑战或者领取
		if( !select_ceng.isOpen )
		{
			// A closed row shows neither button. A first-open row shows only the challenge button,
			// centred at x 0. Otherwise both buttons appear, at x -65 and 65, and bounsStatus
			// decides how the claim button looks.
			lingqu_btn_go.SetActive( false );
			tiaozhan_btn_go.SetActive( false );
		}
		else if( select_ceng.isOpenFirst )
		{
			lingqu_btn_go.SetActive( false );
			tiaozhan_btn_go.SetActive( true );
			tiaozhan_btn_go.transform.localPosition = new Vector3( 0, tiaozhan_btn_go.transform.localPosition.y, tiaozhan_btn_go.transform.localPosition.z );
		}
		else
		{
			// The claim button is returned to its active look before the status branches, because
			// an earlier status-2 row may have greyed it and disabled its collider.
			lingqu_btn_sp.spriteName = "wz_lingqu";
			lingqu_box.enabled = true;
			lingqu_btn_bg_sp.color = Color.white;
			lingqu_btn_sp.color = Color.white;
			lingqu_btn_sp.transform.localScale = new Vector3( 69, 32, 1 );
			// Status 0 also shows the lock icon; a click on the claim button then leads to the
			// unlock confirmation in LingQuBtn.
			if( select_ceng.ls.bounsStatus == 0 )
			{
				lingqu_btn_go.SetActive( true );
				tiaozhan_btn_go.SetActive( true );
				lingqu_suo_go.SetActive( true );
				lingqu_btn_go.transform.localPosition = new Vector3( -65, lingqu_btn_go.transform.localPosition.y, lingqu_btn_go.transform.localPosition.z );
				tiaozhan_btn_go.transform.localPosition = new Vector3( 65, tiaozhan_btn_go.transform.localPosition.y, tiaozhan_btn_go.transform.localPosition.z );
			}
			else if( select_ceng.ls.bounsStatus == 1 )
			{
				lingqu_btn_go.SetActive( true );
				tiaozhan_btn_go.SetActive( true );
				lingqu_suo_go.SetActive( false );
				lingqu_btn_go.transform.localPosition = new Vector3( -65, lingqu_btn_go.transform.localPosition.y, lingqu_btn_go.transform.localPosition.z );
				tiaozhan_btn_go.transform.localPosition = new Vector3( 65, tiaozhan_btn_go.transform.localPosition.y, tiaozhan_btn_go.transform.localPosition.z );
			}
			else if( select_ceng.ls.bounsStatus == 2 )
			{
				// Status 2 shows a wider grey sprite and turns the collider off, so LingQuBtn
				// cannot be reached from this state.
				lingqu_btn_go.SetActive( true );
				tiaozhan_btn_go.SetActive( true );
				lingqu_suo_go.SetActive( false );
				lingqu_btn_go.transform.localPosition = new Vector3( -65, lingqu_btn_go.transform.localPosition.y, lingqu_btn_go.transform.localPosition.z );
				tiaozhan_btn_go.transform.localPosition = new Vector3( 65, tiaozhan_btn_go.transform.localPosition.y, tiaozhan_btn_go.transform.localPosition.z );
				lingqu_btn_sp.transform.localScale = new Vector3( 96, 32, 1 );
				lingqu_box.enabled = false;
				lingqu_btn_bg_sp.color = Color.gray;
				lingqu_btn_sp.color = Color.gray;
				lingqu_btn_sp.spriteName = "wz_yilingqu";
			}
		}

		// The hint label follows the challenge button. Remaining challenges are the daily maximum
		// minus today's count, clamped at 0, e.g. a maximum of 5 with 7 used shows 0.
		down_label_go.SetActive( tiaozhan_btn_go.activeSelf );
		int max_num = ClientConst.getInstants().getChallengeNumMaxValue();
		tiaozhan_last_num = max_num - G_FuTuTaBaseData.getInstants().getChallengeNumForDay();
		if( tiaozhan_last_num <= 0 )
			tiaozhan_last_num = 0;
		tiaozhan_num.text = Z_Tools.ui_chars_get( "shengyutiaozhancishux" ) + tiaozhan_last_num;


		// n counts the visible buttons and sets the two flanking transforms: hidden for 0, close
		// together for 1, wide apart for 2.
		int n = 0;
		if( tiaozhan_btn_go.activeSelf )
		{
			n++;
			// While guide 118 is unfinished, the guide event is shown only if the player holds one
			// item 950007 and has challenges left; otherwise guide series 24 is marked finished.
			if( !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis( 118) )
			{
				int jzcwdtid = 950007;
				bool ishave = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem( jzcwdtid ,1,Z_Player_Manager.getInstants() );
				
				if( ishave && tiaozhan_last_num > 0 )
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent( "10" ,"canjinrufututa");
				}
				else
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries( 24 );
					C_NewbieGuideManager.g_next_is_hide_valuebg = false;
				}
			}
		}
		if( lingqu_btn_go.activeSelf )
		{
			n++;
		}

		if( n == 0 )
		{
			func_btn_l_zs_tran.gameObject.SetActive( false );
			func_btn_r_zs_tran.gameObject.SetActive( false );
		}
		else if( n == 1 )
		{
			func_btn_l_zs_tran.gameObject.SetActive( true );
			func_btn_r_zs_tran.gameObject.SetActive( true );
			func_btn_l_zs_tran.localPosition = new Vector3( 70, func_btn_l_zs_tran.localPosition.y, func_btn_l_zs_tran.localPosition.z );
			func_btn_r_zs_tran.localPosition = new Vector3( 185, func_btn_r_zs_tran.localPosition.y, func_btn_r_zs_tran.localPosition.z );
		}
		else if( n == 2 )
		{
			func_btn_l_zs_tran.gameObject.SetActive( true );
			func_btn_r_zs_tran.gameObject.SetActive( true );
			func_btn_l_zs_tran.localPosition = new Vector3( 7, func_btn_l_zs_tran.localPosition.y, func_btn_l_zs_tran.localPosition.z );
			func_btn_r_zs_tran.localPosition = new Vector3( 250, func_btn_r_zs_tran.localPosition.y, func_btn_r_zs_tran.localPosition.z );
		}


		// The bar moves only on request, and SetBarValue reads the select_ceng stored at the top
		// of this method.
		if( isMoveBar )
			SetBarValue();
	}

	public void SetBarValue()
	{
		// Maps the selected row to a scroll value running from 1 down to 0. With 12 rows and the
		// fourth selected, index is 2, dw is 1/6.5 ≈ 0.154, and the value is about 0.69, then
		// clamped to 0..1.
		int index = ceng_ls_list.IndexOf( select_ceng ) - 1;
		float dw = ( float )1 / ( ceng_ls_list.Count - 5.5f );
		float have_v = 1 - ( float )( index * dw );
		if( have_v <= 0 )
			have_v = 0;
		if( have_v > 1 )
			have_v = 1;



		if( isMoveAniBar )
			end_v = have_v;
		else
			ceng_scroll_bar.scrollValue = have_v;
	}

	public void hide()
	{
		// The panel removes itself from the hall's hide action list only when both managers exist.
		if( null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
			Z_Hall_MonoManager.Instance.ClearHideActionList( hide );

		if( gameObject != null )
		{
			C_CommMainbgManager.SetHide();
			gameObject.SetActive( false );
			Const.setGameActorControl( true );
			// The scroll position is reset to 0 so the next show starts from that end.
			ceng_scroll_bar.scrollValue = 0;
		}
	}

	// Update is called once per frame
	void Update()
	{

		// The rebuild through Init runs before UpdateCeng, so the refresh acts on the new rows;
		// all the flags are cleared after one pass.
		if( isUpdateCeng )
		{
			if( isUpdateReset )
			{
				Init();
				isUpdateReset = false;
			}
			UpdateCeng( isUpdateCengAll );
			isUpdateCeng = false;
			isUpdateCengAll = false;
		}

		// first_index counts the first five frames and calls SetBarValue once, on the third. It is
		// never reset, so this happens only once for each panel instance.
		if( first_index < 5 )
		{
			first_index++;
			if( first_index == 3 )
				SetBarValue();
		}

		if( isMoveAniBar )
		{
			// The bar moves at 0.4 per second, so a full sweep from 0 to 1 takes 2.5 seconds;
			// MoveTowards lands exactly on end_v, which stops the animation.
			ceng_scroll_bar.scrollValue = Mathf.MoveTowards( ceng_scroll_bar.scrollValue, end_v, 0.4f * Time.deltaTime );
			if( ceng_scroll_bar.scrollValue == end_v )
				isMoveAniBar = false;
		}
	}

	//===========================点击btn===================================
	//点击领取按钮
	private void LingQuBtn()
	{
		// Status 0 asks the player to confirm the unlock cost. Types 1 and 2 choose a currency
		// name and any other type leaves it empty, e.g. a cost of 100 replaces XX with 100
		// followed by the name.
		if( select_ceng.ls.bounsStatus == 0 )
		{
			need_type = select_ceng.ls.unlockedMoneyType;
			need_num = select_ceng.ls.unlockedValue;

			string moneydesc = string.Empty;

			if( need_type == 1 )
				moneydesc = Z_Tools.ui_chars_get( "jinbi" );
			else if( need_type == 2 )
				moneydesc = Z_Tools.ui_chars_get( "xuanshi" );

			string str = Z_Tools.ui_chars_get( "huofeixjiesuobenceng" ).Replace( "XX" ,need_num + moneydesc );
			string title = Z_Tools.ui_chars_get( "jianglijiesuo" );
			Z_BaseTip01.ShowBaseTip01( LingQuUnLock, null, str ,title, UIWidget.Pivot.Center);

		}
		else if(select_ceng.ls.bounsStatus == 1 )
		{
			// Status 1 requests the reward only if the bag has room for every bonus item;
			// otherwise a tip is shown and no request is sent.
			bool isUnion = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace( select_ceng.ls.bounsList ,Z_Player_Manager.getInstants() );
			if( isUnion )
				NetworkManager.getInstants().getFututaBouns( select_ceng.ls.id );
			else
				Z_Tip_Manager.getInstants().StartTipLabel( Z_Tools.ui_chars_get( "baoguokongjianbuzu" ) ,0,false);
		}
	}

	//领取解锁
	private void LingQuUnLock()
	{
		// Reads need_type and need_num saved by LingQuBtn; when the money is short, nothing is
		// sent and no tip is shown.
		bool isEnough = Z_Player_Manager.getInstants().getPlayeInfo().IsEnoughMoney( need_type ,need_num);
		if( isEnough )
		{
			NetworkManager.getInstants().unlockFututaBouns( select_ceng.ls.id );
		}
	}

	//点击挑战按钮
	public void TiaoZhanBtn()
	{
		//点击挑战       点击傅途塔内的选择层下的挑战按钮
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent( "12" ,"jinrufututa");

		// Entry is refused while the player is in a team. Otherwise it needs one item 950007 and a
		// positive tiaozhan_last_num, which was last computed in UpdateRightInfo.
		if( ChatManager.getInstance().isInTeam() )
		{
			Z_Tip_Manager.getInstants().StartTipLabel( Z_Tools.ui_chars_get( "cangbaozuduibunengjin" ) ,0,false);
		}
		else
		{
			int jzcwdtid = 950007;
			bool ishave = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem( jzcwdtid,1,Z_Player_Manager.getInstants() );
			if( ishave )
			{
				//判断次数
				
				if( tiaozhan_last_num > 0 )
				{
					NetworkManager.getInstants().enterFututa( select_ceng.ls.id );
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipLabel( Z_Tools.ui_chars_get( "tiaozhanbuzu" ) ,0,false);
				}
			}
			else
			{
				// The tip names the missing item, looked up by its ID.
				string str = Z_Tools.GetGoodsNameByID( jzcwdtid,true );
				Z_Tip_Manager.getInstants().StartTipLabel( str + Z_Tools.ui_chars_get( "cailiaobuzu" ) ,0,false);
			}
		}

	}

	//点击重置按钮
	private void ResetBtn()
	{
		// The price in the confirm text and the check in Reset both come from
		// getChallengeNumPrice.
		string str = Z_Tools.ui_chars_get( "chongzhidiyustr" ).Replace( "XX" ,ClientConst.getInstants().getChallengeNumPrice( ).ToString());
		Z_BaseTip01.ShowBaseTip01( Reset ,null , str,Z_Tools.ui_chars_get("chongzhidiyu"), UIWidget.Pivot.Center);
	}

	//重置
	private void Reset()
	{
		// Needs resets left, with last_num taken from UpdateRightInfo, and diamonds at least equal
		// to the price; the refresh request is sent only when both hold.
		if( last_num > 0 )
		{
			if( Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= ClientConst.getInstants().getChallengeNumPrice() )
			{
				NetworkManager.getInstants().refreshFututa();
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel( Z_Tools.ui_chars_get( "storebuyitemaffirm03" ).Replace( "XX",Z_Tools.ui_chars_get("xuanshi") ) ,0,false);
			}
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel( Z_Tools.ui_chars_get( "chongzhibuzu" ) ,0,false);
		}
	}

	//点击返回按钮
	private void BackBtn()
	{
		hide();

	}
	//================================
}
