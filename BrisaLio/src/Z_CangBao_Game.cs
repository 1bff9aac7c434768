/*
 * Sets up and handles one treasure-dungeon entry card. Init picks the config and player counters
 * for the card's dungeon type, derives whether it is open, and tints the card. ButtonClick checks
 * team state and the diamond cost of extra entries, sends the entry request, and records the
 * chosen button's level pair in static fields for later use. isClicked blocks repeat clicks until
 * Init runs again. The animation callbacks ResetGameUI and TurnToTwo move between the card face
 * and the in-game tip.
 */
using UnityEngine;

public class Z_CangBao_Game : MonoBehaviour
{
	public enum Game_Type
	{
		DiGong,//地宫
		KuangDong,//矿洞
		HongLu,//红炉
		ShenLong,
	}

	/// <summary>
	/// Selects which config getters and which function-unlock flag Init uses.
	/// </summary>
	public Game_Type game_type = Game_Type.KuangDong;
	
	public Animator turn_animator;

	public GameObject jinru_go;

	// All First 

	private Z_CangBao_UIManager cangbao_uimanager;
	public  GameObject OneFace_go;

	public UISprite[] One_bg_sps;

	/// <summary>
	/// Set back to i_TurnToOne by ResetGameUI.
	/// </summary>
	public int face_state = 1;

	private int[] lv_s;
	private int[] level_infos;

	// These Var for Request
	public string level_cangbao_lv;
	public string level_info_id;

	/// <summary>
	/// Today's entry count for this dungeon. Compared with the daily maximum to decide whether
	/// entry costs diamonds.
	/// </summary>
	public int      current_gointo_times;

	public bool     isOpen;
	public int[]    open_days;
	public int[]    item_basic_ids;

	private bool isClicked=false;

	/// <summary>
	/// These statics store the last chosen button and its level pair, shared across instances.
	/// </summary>
	public static int            cangbao_btn_index;
	public static int            level_infos0=0;
	public static int            level_infos1=0;

	int i_TurnToOne = 1;
	int i_TurnToTow = 2;
 
	public bool isCanTurnToOne = true;

	void Start () 
	{
	}

	public void Init(Game_Type g_type ,Z_CangBao_UIManager m_cangbao_uimanager , bool isUpdateTip = false)
	{
		game_type = g_type;
		cangbao_uimanager = m_cangbao_uimanager;

		// Optionally refreshes the shared tip with this card.
		if( isUpdateTip )
		{
			Z_CangBao_Tip.getInstance().show(this);
		}

		int now_day = TimeManager.mainZoneInstance.dayOfWeek;

		// Each type reads its own level, level-info, count, open-day and item config. ShenLong
		// matches no branch, so those fields keep earlier values.
		if( game_type == Game_Type.KuangDong )
		{
			level_cangbao_lv    = ClientConst.getInstants().getCangbao01_lv();
			level_info_id       = ClientConst.getInstants().getCangbao01_levelInfo();
			current_gointo_times= Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
			open_days = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_cangbao01_open_time());
			item_basic_ids = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getCangbao_game01_items());
			// Unlock flag 6 opens KuangDong and flag 5 opens DiGong. HongLu sets no flag, so
			// isOpen stays as it was.
			if( Z_Player_Function.getInstants().function_other_open[6] == 0 )
			{
				isOpen = false;
			}
			else
			{
				isOpen = true;
			}
			
		}
		else if( game_type == Game_Type.DiGong )
		{
			level_cangbao_lv    = ClientConst.getInstants().getCangbao02_lv();
			level_info_id       = ClientConst.getInstants().getCangbao02_levelInfo();
			current_gointo_times= Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
			open_days = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_cangbao02_open_time());
			item_basic_ids = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getCangbao_game02_items());
			if( Z_Player_Function.getInstants().function_other_open[5] == 0 )
			{
				isOpen = false;
			}
			else
			{
				isOpen = true;
			}
		}
		else if (game_type == Game_Type.HongLu)
		{
			level_cangbao_lv    = ClientConst.getInstants().getCangbao03_lv();
			level_info_id       = ClientConst.getInstants().getCangbao03_levelInfo();
			current_gointo_times= Z_Player_Manager.getInstants().getPlayeInfo().getCangbao03_times();
			open_days = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_cangbao03_open_time());
			item_basic_ids = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getCangbao_game03_items());
		}

		// Level ids and level-info ids are parsed from strings into int arrays.
		lv_s = Z_Tools.SplitStringToIntArray(level_cangbao_lv);
		level_infos = Z_Tools.SplitStringToIntArray(level_info_id);

		if( isOpen )
		{
			SetBgColor(Color.white);
			jinru_go.SetActive(true);
		}
		else
		{
			SetBgColor(Color.gray);
			jinru_go.SetActive(false);
		}
		// Re-enables clicking after each Init.
		isClicked = false;
	}

	public  void SetBgColor(Color mc)
	{
		foreach(UISprite mObject in One_bg_sps)
		{
			mObject.color = mc;
		}
	}

	public void ButtonClick(int btn_index)
	{
		if( !isOpen || isClicked)
		{
			return;
		}
		//如果在组队过程中发现无法进入矿洞
		if (ChatManager.getInstance().isInTeam())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cangbaozuduibunengjin"));
			return;
		}

		// Zero or more means the free entries are used up, and the value gives the position in the
		// diamond price list.
		int haveJinXingTimes = current_gointo_times - ClientConst.getInstants ().getCangbao_game_max_times ();
		if (0 <= haveJinXingTimes) {
			int curXuanShi = Z_Player_Manager.getInstants ().getPlayeInfo ().getActordiamond ();
			string[] consumeXuanshi = Z_Tools.SplitStringToArray (ClientConst.getInstants ().getLevel_cangbao_buy_diamond ());
			int len = consumeXuanshi.Length;
			int willConsumeXuanShi = 0;

			// The price list is indexed by extra entries, and its last price repeats. With a daily
			// maximum of 2 and 3 entries, index 1 is used.
			if (haveJinXingTimes < len) {
				willConsumeXuanShi = int.Parse (consumeXuanshi [haveJinXingTimes]);
			} else {
				willConsumeXuanShi = int.Parse (consumeXuanshi [len - 1]);
			}

			if (willConsumeXuanShi > curXuanShi) {
				Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("notenoughxuanshi"));
				G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null , false);
				return;
			}
		}

        // Dungeon codes 1, 2 and 3 are sent for KuangDong, DiGong and HongLu.
        if (game_type == Game_Type.KuangDong)
        {
            NetworkManager.getInstants().cangBaoConsume(1, 1);
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jinrukuangdong");
        }
        else if (game_type == Game_Type.DiGong)
        {
            NetworkManager.getInstants().cangBaoConsume(2, 1);
        }
        else if (game_type == Game_Type.HongLu)
        {
            NetworkManager.getInstants().cangBaoConsume(3, 1);
        }

		cangbao_btn_index = btn_index;

		// Level info holds pairs, two per button. Button 1 reads entries 2 and 3; an index past
		// the array falls back to the first pair.
		int index_buff = btn_index*2;
		if( index_buff < level_infos.Length)
		{
        		level_infos0 = level_infos [index_buff];
							
			level_infos1 = level_infos [index_buff + 1];
			  }else{
				level_infos0 = level_infos [0];
					
				level_infos1 = level_infos [1];
				}
		// Blocks further clicks until Init is called again.
		isClicked = true;
		C_WaiteControl.ShowDialog();
	}

	
	// buy 协议回调 回复钻石个数 需要购买钻石

	public void executeBuy()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
	}

	// two_start_back 回调
	public void ResetGameUI()
	{
		OneFace_go.SetActive(true);
		face_state = i_TurnToOne; 

		// Returns the animator to its default state.
		turn_animator.Play ( "New State" );
	}

	//two_back_back 回调
	public void TurnToTwo()
	{
		//预防在开启时间内请求矿洞
		if( !isOpen)
		{
			return;
		}
 
		cangbao_uimanager.hide();

		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance){
			Const.setGameActorControl (true);
			Z_Hall_MonoManager.Instance.ShowCangBaoTip(this);
		}
	}

	public void TurnToOne()
	{
		//预防在开启时间内请求矿洞
		if( !isOpen)
		{
			return;
		}
	}


}
