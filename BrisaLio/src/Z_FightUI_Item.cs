/*
 * Controls one dropped-loot icon on the fight UI. Show fills in its icon, name label, rank effects
 * and launch speeds from the drop data. Update then spins the icon and flies it along an arc until
 * it lands at y = 30, and turns the collider on. When the self player's body touches it, the item
 * is pulled toward that player and sends one pickItem message within 30 units. PickUp later
 * reparents it, plays the pickup animation and fades it until it is destroyed. Unpicked
 * fall-type-2 items count down live_time, flash in their last three seconds and then destroy
 * themselves.
 */
using UnityEngine;
using System.Collections;

public class Z_FightUI_Item : MonoBehaviour {
	public UISprite icon_sp;
	public UISprite m_ico_soul;
	public UISprite m_soul_kind;
	public UISprite label_bg_sp;
	public UISprite label_bg_sp02;
	public UILabel label;
	public UISprite rank_sp;
	public GameObject Effect_go;
	public GameObject effect_02;
	public GameObject effect_03;
	public GameObject effect_04;
	public GameObject pos_go;

	public BoxCollider box_collider;
	public GameObject icon_go;
	public Animator icon_animator;

	public Vector3 point;

	Color label_color;
	bool isShow;
	bool isTurn;

	/// <summary>
	/// Height above the resting level y = 30. While it is positive the item is airborne and Update
	/// sets y to 30 + fall_height.
	/// </summary>
	float fall_height;
	float angle = 270;
	/// <summary>
	/// Horizontal speeds in units per second, applied each airborne frame through
	/// TeamManager.moveToPosition. The sign of v_x also picks the spin direction.
	/// </summary>
	float v_x;
	float v_z;
	/// <summary>
	/// Vertical speed and its constant deceleration. Each second Update adds v_y to fall_height and
	/// takes a_y off v_y, which gives a parabola.
	/// </summary>
	float v_y;
	float a_y;

	/// <summary>
	/// Spin in degrees per second. At 720 the icon reaches the ±360 clamp after half a second.
	/// </summary>
	float round_speed;

	Transform myTransform;

	/// <summary>
	/// Collider infos whose managers get isCanPickUp and isPickUp cleared by DestoryThisItem. Show
	/// empties this list.
	/// </summary>
	ArrayList stayer_list = new ArrayList();

	public dropItemID io;
	int num;

	float per_wait_time = 0.15f;

	/// <summary>
	/// Set by PickUp. Once it is true, the pull toward a player, the y = 30 landing pin and the
	/// lifetime countdown stop, and Update runs the fade-and-destroy branch.
	/// </summary>
	public bool isPickUp;
	bool isSomeStay;

	string enemy_p_id;
	public int item_basic_id;

	G_FightManager fight_manager;

	Z_FightUI_Manager fightUI_manager;

	Transform my_picker;
	Animation anim;

	UIPanel panel;

	public string item_drop_pid;
	public int fall_type;

	/// <summary>
	/// Seconds an unpicked fall-type-2 item stays. It is counted down only while positive and only
	/// for that type.
	/// </summary>
	public float live_time;
	/// <summary>
	/// Whether the panel fades during the pickup animation. Gold piles turn it off.
	/// </summary>
	bool isAlpha;
	/// <summary>
	/// Gold amount of a gold-pile item, and 0 for anything else. A positive value switches the
	/// label to gold text and is added to xiaotou_get_gold_num on pickup.
	/// </summary>
	int gold_dui_price;
	float wait_time;

	GameObject fightui_manager_go;

	int index_ceng;
	Vector3[] roll_tip_item = new Vector3[]{new Vector3(0,0,0),new Vector3(0,170,0),new Vector3(0,-170,0)};

	Z_Collider_Manager sb_manager_in;
	bool isSend;
	Transform somebody_tran;
	bool isCountPos;

	bool isStartFlash;
	float flash_time;
	bool isShowFlash;

	/// <summary>
	/// Set when the self player's body enters the trigger and cleared once the pickItem message is
	/// sent, so each contact sends one message.
	/// </summary>
	bool isMoveToSomeBody;

	/// <summary>
	/// Unity calls Start only before the first Update after Instantiate, so Show may already have
	/// run by this point.
	/// </summary>
	void Start () {
		myTransform = transform;
		anim = pos_go.GetComponent<Animation>();
		panel = myTransform.GetComponent<UIPanel>();
	
		box_collider = myTransform.GetComponent<BoxCollider>();
		gameObject.layer = Const.layer_Item;
	}

	public void Show(int list_index,int fall_type_mode,dropItemID m_io,int m_num,Vector3 start_pos,G_FightManager m_fight_manager,Z_FightUI_Manager m_fightUI_manager,string m_enemy_p_id,
				int server_random_v_x = 0,int server_random_y = 0,int server_random_z = 0) {

		// Show is called right after Instantiate and before Start, so it fetches the transform and
		// collider itself.
		myTransform = transform;
		fight_manager = m_fight_manager;
		fightUI_manager = m_fightUI_manager;
		fall_type = fall_type_mode;
		box_collider = myTransform.GetComponent<BoxCollider>();
		Effect_go.SetActive(false);
		enemy_p_id = m_enemy_p_id;
		io = m_io;
		item_drop_pid = io.pid;
		string atlasName = string.Empty;
		string spriteName = string.Empty;
		string item_name = string.Empty;
		item_basic_id = 0;
		gold_dui_price = 0;
		int pinzhi = io.Rank;
		string pingzhi_color = "[ffffff]";

		m_ico_soul.enabled = false;
		m_soul_kind.enabled = false;
		icon_animator.Play("item_icon01");
		// Type 2 is a plain item, 1 is equipment and 3 is a soul. Each branch sets item_basic_id
		// and the name from its own data table.
		if(io.getItemType() == 2) {
			Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(io.basicID);
			// Missing item data ends Show here, which leaves the item without an icon, position or
			// launch speeds.
			if(data == null) {
				Debug.LogError("Z_FightUI_Item show()" + "  item_data == null" + io.basicID);
				return;
			}
			item_basic_id = data.getID();
			int item_type = Player_ItemInfo.getItemType(data.getID());
			item_name = data.getName(false);
			// Gold piles hide the name background, label and rank sprite, and freeze the icon
			// animator. Their price drives the gold label further down.
			if(data.getItem_type() == Const.ITEM_TYPE_JINBIDUI) {
				label_bg_sp.enabled = false;
				label.enabled = false;
				rank_sp.enabled = false;

				gold_dui_price = data.getPrice();
				icon_animator.enabled = false;
			}
		} else if(io.getItemType() == 1) {
			Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(io.basicID);
			item_basic_id = data.getID();
			int item_type = Player_ItemInfo.getItemType(data.getID());			   
			item_name = data.getName(false);
		} else if(io.getItemType() == 3) {
			hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(io.basicID);
			item_basic_id = data.getID();
			int item_type = Player_ItemInfo.getItemType(data.getID());	
			item_name = data.getName(false);

			int kind1 = data.getKind1();

			UIAtlas soul_ani = Z_Tools.GetUIAtlasByName("Atlas_soul_1");

			// Names are built from the two-digit kind: kind 3 gives the prefix soul_kind_03 and
			// the first frame soul_kind_03_000.
			string prefix = "soul_kind_" + data.getKind().ToString("d2");
			m_ico_soul.spriteName = prefix + "_000";
			UISpriteAnimation sp_ani = m_ico_soul.GetComponent<UISpriteAnimation>();
			sp_ani.namePrefix = prefix;

			m_soul_kind.atlas = soul_ani;
			m_soul_kind.spriteName = "soul_kind1_" + data.getKind1().ToString("d2");
			m_soul_kind.depth = 5;
			m_ico_soul.depth = 10;

			if(data.getKind() == 3) {
				sp_ani.framesPerSecond = 20;
			} else {
				sp_ani.framesPerSecond = 10;
			}

			m_ico_soul.transform.localScale = new Vector3(50,50,1);

			sp_ani.enabled = true;
			m_ico_soul.enabled = true;
			m_soul_kind.enabled = true;
		}

		// An index outside item_rank_colors throws. The catch logs it and falls back to rank 0,
		// and the colour tag stays white.
		try{
			pingzhi_color = Const.item_rank_colors[pinzhi];
		}catch(System.Exception) {
			Z_Tools.DebugLogError("error:" + pinzhi + " item_basic_id:" + item_basic_id +  " bid:" + io.basicID + " io:" + io.Rank , null);
			pinzhi = 0;
		}

		isAlpha = true;
		effect_02.SetActive(false);
		effect_03.SetActive(false);
		effect_04.SetActive(false);
		// Ranks 2, 3 and 4 each enable one matching effect. Any other rank shows none.
		if(pinzhi == 2) {
			effect_02.SetActive(true);
		} else if(pinzhi == 3) {
			effect_03.SetActive(true);
		} else if(pinzhi == 4) {
			effect_04.SetActive(true);
		}
		rank_sp.spriteName = "fight_item_up_" + pinzhi.ToString("d2");

		// The resource string is split into a list whose first entry is the atlas name and whose
		// second is the sprite name.
		ArrayList res_list = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(item_basic_id));
		atlasName = res_list[0].ToString();
		spriteName = res_list[1].ToString();

		UIAtlas u_atlas = Z_Tools.GetUIAtlasByName(atlasName);
		icon_sp.atlas = u_atlas;
		icon_sp.spriteName = spriteName;

		// Soul items replace that icon with the first frame of their kind's animation, with the
		// name built as above.
		if(io.getItemType() == 3) {
			hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(item_basic_id);
			icon_sp.spriteName = "soul_ani_1";
			string prefix = "soul_kind_" + data.getKind().ToString("d2");
			icon_sp.spriteName = prefix + "_000";
		}

		// Inside this level ID range, two specific item IDs get a larger icon, and one of them is
		// also raised 10 units.
		if(G_GameDataCentre.currentLevelID >= 2600007 && G_GameDataCentre.currentLevelID <= 2600012) {
			if(item_basic_id == 980009) {
				icon_sp.transform.localScale = new Vector3(66,66,1);
			}
			if(item_basic_id == 980010) {
				icon_sp.transform.localPosition = new Vector3(icon_sp.transform.localPosition.x,icon_sp.transform.localPosition.y + 10,icon_sp.transform.localPosition.z);
				icon_sp.transform.localScale = new Vector3(88,88,1);
			}
		}

		label.text = pingzhi_color + item_name + "[-]";
		label.transform.localPosition = new Vector3(0,45,0);

		// Gold piles show the gold amount instead, sit higher, and keep full alpha when picked up.
		if(gold_dui_price > 0) {
			isAlpha = false;
			label.text = "[FFCA3B]+" + gold_dui_price + " " + Z_Tools.ui_chars_get("jinbi") + "[-]";
			label.transform.localPosition = new Vector3(0,100,0);
		}

		// Background width is the name length times the label's x scale, plus 40. For example, a
		// 4-character name at scale 20 gives 120.
		int item_name_num = item_name.Length;
		int text_k = (int)label.transform.localScale.x;
		label_bg_sp.transform.localScale = new Vector3(item_name_num * text_k + 40,label_bg_sp.transform.localScale.y,label_bg_sp.transform.localScale.z);
		label_bg_sp02.transform.localScale = new Vector3(item_name_num * text_k + 40,label_bg_sp02.transform.localScale.y,label_bg_sp02.transform.localScale.z);

		num = m_num;

		WaitToShow(list_index);

		isTurn = true;
		angle = 0;
		fall_height = 50;

		// A nonzero server value is used as given. A value of 0 means a random integer from -399
		// to 398, because the integer Random.Range excludes its upper bound.
		if(server_random_v_x != 0) {
			v_x = server_random_v_x;
		} else {
			v_x = UnityEngine.Random.Range(-399,399);
		}
		if(server_random_z != 0) {
			v_z = server_random_z;
		} else {
			v_z = UnityEngine.Random.Range(-399,399);
		}
		// With these values an item starting 50 up rises for 0.2 s to about 250, then drops back
		// to 0 after roughly 0.42 s and lands.
		v_y = 2000;
		a_y = 10000;

		round_speed = 720;

		float add_z = UnityEngine.Random.Range(-200,200);
		
		if(server_random_y >= 0) {
			add_z = server_random_y - 100;
		}
		add_z = 0;

		// Fall type 2 starts 500 above rest (y = 530) and takes its lifetime from ClientConst. On
		// one level ID it becomes type 1 instead and gets no lifetime.
		if(fall_type == 2) {
			if(G_GameDataCentre.currentLevelID != 2090303) {
				fall_height = 500;
				start_pos = new Vector3(start_pos.x,30 + fall_height,start_pos.z);
				
				live_time = ClientConst.getInstants().getFall_item_live_time();
			} else {
				fall_type = 1;
			}
		}

		
		myTransform.localPosition = new Vector3(start_pos.x,start_pos.y,start_pos.z + add_z);
		
		stayer_list.Clear();
	}

	/// <summary>
	/// Hides the icon and collider and zeroes the countdown, so the next Update shows the item. The
	/// collider stays off until landing.
	/// </summary>
	public void WaitToShow(int list_index) {
		wait_time = 0;
		isShow = false;
		pos_go.SetActive(false);
		box_collider.enabled = false;
	}

	public void RollItem(int index) {
		Z_Tip_DropItemRoll.ShowRoll(io,index);
	}

	//捡起道具
	public void PickUp(Z_Collider_Manager picker_col_manager) {
		// isPickUp is set before the checks below can return, so an item that fails them still
		// stops moving and counting down but is not reparented.
		if(myTransform != null && picker_col_manager != null) {
			isPickUp = true;

			// Basic IDs with 24 as the ten-thousands prefix (for example 240005 / 10000 = 24) go
			// into an equip slot chosen by the first field of the item effect.
			if(item_basic_id / 10000 == 24) {
				int index = 0;

				Z_Item_data item_data = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
				if(item_data == null) {
					Z_Tools.DebugLogError("error item_basic_id:" + item_basic_id,null);
					return;
				}
				string[] info = Z_Tools.SplitStringToArray(item_data.getEffect());
				// Codes 7 or 11 pick slot 0, 8 or 12 pick slot 1, and 9 picks slot 2. Any other
				// code keeps slot 0, and the slot is filled only if it is empty.
				if(info[0].Equals("7") || info[0].Equals("11")) {
					index = 0;
				}
				if(info[0].Equals("8") || info[0].Equals("12")) {
					index = 1;
				}
				if(info[0].Equals("9")) {
					index = 2;
				}

				string[] equip_item = Z_Player_Manager.getInstants().getPlayeInfo().getEquipItem();
				bool v = false;
				if(string.IsNullOrEmpty(equip_item[index])) {
					v = Z_Player_Manager.getInstants().getPlayeInfo().SetEquipItem(index,item_basic_id,io.pid,true);
				}
				if(fightUI_manager == null) {
					Z_Tools.DebugLogError("error fightUI_manager null",null);
					return;
				}
				if(fightUI_manager.equip_item_manager == null) {
					Z_Tools.DebugLogError("error fightUI_manager.equip_item_manager null",null);
					return;
				}
				fightUI_manager.equip_item_manager.Init(false);
			}

			if(picker_col_manager.myTransform == null) {
				Z_Tools.DebugLogError("error picker_col_manager.myTransform null",null);
				return;
			}
			// Gold piles swap the icon for the gold label and add their price to the shared static
			// total.
			if(gold_dui_price > 0) {
				icon_go.SetActive(false);
				label.enabled = true;

				Z_FightUI_Manager.xiaotou_get_gold_num += gold_dui_price;
			}
			// The item is reparented to the picker at (0,150,-50), so it follows the picker while
			// the pickup animation plays.
			my_picker = picker_col_manager.myTransform;
			myTransform.parent = my_picker;
			myTransform.localPosition = new Vector3(0,150,-50);

			if(anim != null) {
				anim.Play();
			} else {
				Z_Tools.DebugLogError("PickUp error anim null",null);
			}
		}
	}

	public void DestoryThisItem() {
		// Clears both pickup flags on each stayer's collider manager before the object goes away.
		foreach(Z_Collider_Info sb_in in stayer_list) {
			sb_in.getColliderManager().isCanPickUp = false;
			sb_in.getColliderManager().isPickUp = false;
		}
		
		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider other) {
		Z_Collider_Info info = other.GetComponent<Z_Collider_Info>();
		// Only NormalBody colliders count. A self collider without an actor falls back to the
		// player manager's actor control.
		if(info != null && info.Collider_kind == Collider_kind.NormalBody) {
			RENLETEC_ActorControl nac = info.actor_basic;
			if(nac == null && info.isSelf) {
				nac = Z_Player_Manager.getInstants().actor_control;
			}
			if(nac != null) {
				if(nac.isSelf() && !isPickUp) {
					somebody_tran = nac.myTransform;

					isMoveToSomeBody = true;

					isSomeStay = true;
				}
			}
		}
	}

	void Update() {
		if(isShow) {
			if(isTurn) {
				// The icon spins opposite to the sign of v_x and stops after one full turn,
				// clamped to ±360.
				if(v_x >= 0) {
					if(angle <= -360) {
						angle = -360;
					} else {
						angle -= round_speed * Time.deltaTime;
					}
				} else {
					if(angle >= 360) {
						angle = 360;
					} else {
						angle += round_speed * Time.deltaTime;
					}
				}
				icon_sp.transform.localEulerAngles = new Vector3(0,0,angle);

				// Airborne: move horizontally, set y from the current height, then step the height
				// and the vertical speed.
				if(fall_height > 0) {
					Vector3 dir = Vector3.zero;
					dir.x = v_x * Time.deltaTime;
					dir.z = v_z * Time.deltaTime;

					myTransform.localPosition = TeamManager.getInstants().moveToPosition(myTransform.localPosition,dir,false);
					myTransform.localPosition = new Vector3(myTransform.localPosition.x,30 + fall_height,myTransform.localPosition.z);
					fall_height += v_y * Time.deltaTime;
					v_y -= a_y * Time.deltaTime;
				} else {
					Effect_go.SetActive(true);
					box_collider.enabled = true;

					if(!isPickUp) {
						myTransform.localPosition = new Vector3(myTransform.localPosition.x,30,myTransform.localPosition.z);
					}

					if(!isCountPos) {
						isCountPos = true;
					}

					fall_height = 0;
				}
			}

			if(isSomeStay || somebody_tran != null) {
				MoveToSomeBody();
			}

			if(isPickUp) {
				if(my_picker != null) {
					// Panel alpha drops by 1 per second while the pickup animation plays, except
					// for gold piles.
					if(anim.isPlaying && panel != null  && isAlpha) {
						panel.alpha = Mathf.MoveTowards(panel.alpha,0,Time.deltaTime);
					}
					pos_go.SetActive(true);
					isTurn = false;
					myTransform.localEulerAngles = Vector3.zero;
					icon_sp.transform.localEulerAngles = Vector3.zero;
					// If the parent's y rotation is anything other than exactly 0, the item's x
					// scale is flipped to -1.
					if(myTransform.parent.localEulerAngles.y == 0) {
						myTransform.localScale = Vector3.one;
					} else {
						myTransform.localScale = new Vector3(-1,1,1);
					}

					if(!anim.isPlaying || panel.alpha == 0) {
						Destroy(gameObject);
					}
				}
			} else {
				// For example, with live_time 10 flashing starts after 7 s and the item destroys
				// itself after 10 s.
				if(fall_type == 2 && live_time > 0) {
					live_time -= Time.deltaTime;
					if(live_time < 0) {
						DestoryThisItem();
					}
					
					if(live_time <= 3) {
						isStartFlash = true;
					}
				}

				if(isStartFlash) {
					flash_time += Time.deltaTime;
					if(flash_time > 0.3f) {
						isShowFlash = !isShowFlash;
						pos_go.SetActive(isShowFlash);
						flash_time = 0;
					}
				}
			}
			point = myTransform.localPosition;
		} else {
			wait_time -= Time.deltaTime;
			if(wait_time <= 0) {
				isShow = true;
				pos_go.SetActive(true);
			}
		}

		// While the trailer is being controlled, the item is moved to y 100000. This runs last, so
		// it overrides the positions set above for this frame.
		if(G_GameDataCentre.Trailer_Data.IsControlingTrailer) {
			myTransform.localPosition = new Vector3(myTransform.localPosition.x,100000,myTransform.localPosition.z);
		}
	}

	public void MoveToSomeBody() {
		if(isMoveToSomeBody && somebody_tran != null) {
			if(!isPickUp) {
				// Moves at 1000 units per second. Within 30 units it sends pickItem with the
				// player ID, enemy_p_id and the drop pid, then stops pulling. The item is only
				// marked as picked when PickUp is called later.
				myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition,somebody_tran.localPosition,1000 * Time.deltaTime);
				
				float d = Vector3.Distance(myTransform.localPosition,somebody_tran.localPosition);
				if(d < 30) {
					BattleZoneManager.getInstants().ItemDropMessage("pickItem",Z_Player_Manager.getInstants().getU_id(),enemy_p_id,this.io.pid);
					isMoveToSomeBody = false;
				}
			}
		}
	}
}
