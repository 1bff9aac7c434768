/*
 * A pack slot in the trade listing panel that lets the player hold an item and drag it onto the
 * manager's trade icon to list it. While the slot is pressed, Update counts frames; after more
 * than 10 it builds one drag icon shared through a static field on the manager, hides this slot's
 * visuals and disables the drag panel, then re-anchors that icon to the pointer every frame. On
 * release, OnPress checks whether the icon lies within 80 units of the trade icon. If it does,
 * this slot's item moves to the manager and the manager's previous item, if any, comes back here;
 * if not, the slot is restored. In both cases the shared icon is deactivated and cleared and the
 * drag panel re-enabled.
 */
using UnityEngine;
using System;

public class SL_UITradeLine_PackageGoodsItem : MonoBehaviour{
	[HideInInspector]
	public SL_UITradeLine_ShangJiaManager m_cShangJiaManager = null;
	[HideInInspector]
	public S_PackMessage m_cPackMessage = null;
	public GameObject m_objGoodsItem;
	public UISprite m_sprGoodsIcon = null;
	public UISprite m_sprGoodsLv = null;
	public UILabel m_labelGoodsCount = null;
	public Transform m_tranEquipQiangHua = null;
	
	/// <summary>
	/// Frames the slot has been held; it is reset only in the release branch that finds a drag
	/// icon.
	/// </summary>
	int m_nPressFrameIndex = 0;
	/// <summary>
	/// Mirrors the last OnPress argument, assigned at the end of OnPress.
	/// </summary>
	bool m_bIsPress = false;
	
	//新添加淘装光效 装备绿色向上箭头
	public GameObject tao_go;
	public UISprite equip_up_jiantou;
		
    //魔武组装颜色表示
    public Z_ItemRankEff item_rank_eff;
	
	void Start () {
	}
	
	void Update () {
		//道具图标跟随鼠标移动
		if(m_bIsPress && SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem != null)
		{
			// The iconcursor child carries the UICursor added when the drag starts, so it follows
			// the pointer; the root jumps to it and the child is re-zeroed, keeping both together
			// while z stays -200 to draw in front.
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.position =
				SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/iconcursor").transform.position;
			
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.localPosition = new Vector3(SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.localPosition.x, 	
				              SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.localPosition.y, -200f);
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/iconcursor").localPosition = Vector3.zero;
			// Child offsets are reset every frame so only the root carries the drag position.
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/icon").localPosition = new Vector3(0,0,-200);
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/ico_soul").localPosition = new Vector3(0,0,-200);
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/iconlv").localPosition = new Vector3(0,0,-1);
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/iconbg").localPosition = Vector3.zero;
		}
		
		if(m_bIsPress)
		{
			// The drag starts on the 11th Update of a hold, once the counter exceeds 10.
			m_nPressFrameIndex ++;
			//创建拖拽图标
			if(m_cShangJiaManager.m_panelDrag.enabled
			   && m_sprGoodsIcon.atlas != null 
			   && SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem == null
			   && m_nPressFrameIndex > 10
			   )
			{
				// 创建一个拖拽图标
				if(SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem == null)
				{
					// The drag icon is a copy of the manager's template, and the static field lets
					// only one exist across all slots.
					SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem = GameObject.Instantiate(m_cShangJiaManager.m_objDragGoodsItem) as GameObject;
				}
				else
				{
					SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.SetActive(true);
				}

				SL_DragItemSprite dragitemsprite = SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.GetComponent<SL_DragItemSprite>();
				dragitemsprite.SetIcon(m_cPackMessage.m_itemobj);
				// 拖拽图标放在拖拽节点下
				SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.parent = transform.parent.parent.parent.parent.FindChild("Drag");
				// 拖拽图标定位
				SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.position = transform.position;
				SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.localPosition = new Vector3(SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.localPosition.x, 	
				                   SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.localPosition.y, -200f);

				// Pack type 3 is treated as a soul and type 1 as equipment throughout this class.
				bool isSoul = (m_cPackMessage.m_Type == 3);

				UISprite sprCursor = SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/iconcursor").GetComponent<UISprite>();
				UISprite sprIcon = SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild("Other/icon").GetComponent<UISprite>();

				// The cursor sprite gets an atlas but is disabled and scaled to zero, so it is an
				// invisible anchor that UICursor moves.
				sprCursor.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsIcon.atlas.name);
				sprCursor.enabled = false;

				UISprite DragGoodsItem_sprGoodsLv = SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.FindChild ("Other/iconlv").GetComponent<UISprite> ();

				sprCursor.transform.localScale = Vector3.zero;
				// Rank picks the frame sprite, e.g. rank 3 gives "itemstate_3".
				DragGoodsItem_sprGoodsLv.spriteName="itemstate_"+m_cPackMessage.m_itemobj.Rank.ToString();
				sprIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsIcon.atlas.name);
				sprIcon.spriteName = m_sprGoodsIcon.spriteName;
				
				UICursor cursor = sprCursor.gameObject.AddComponent("UICursor") as UICursor;

				dragitemsprite.setSoulIcon (isSoul, m_cPackMessage.m_itemobj);
								
				//魔武组装颜色表示 Init已经改变了说明中的具体表示哪一种颜色
				if(item_rank_eff != null)
				{
					// This initialises the rank effect on this slot, not on the drag icon.
					item_rank_eff.Init(m_cPackMessage.m_itemobj.basicID, 0);
				}
				
				
				cursor.uiCamera = m_cShangJiaManager.m_cameraMain.camera;
				cursor.m_z = -200;
				
				// The slot is blanked while its item is being dragged; OnPress restores it on
				// release.
				m_objGoodsItem.SetActive(false);
				m_labelGoodsCount.enabled = false;
				m_tranEquipQiangHua.gameObject.SetActive(false);
				
				tao_go.SetActive(false);
				equip_up_jiantou.enabled = false;
				
				// 禁用拖拽面板
				m_cShangJiaManager.m_panelDrag.enabled = false;

			}
		}
	}


	/// <summary>
	/// 设置物品图标
	/// </summary>
	/// <param name="isSoul">If set to <c>true</c> is soul.</param>
	/// <param name="io">Io.</param>
	public void setSoulIcon(bool isSoul, itemObject io){

		// For souls the data and soul object come from io, and the sprite animation component is
		// looked up once and cached in soul_ico_ani.
		Z_Soul soul = null;
		hunshuxing_Data data = null;
		int lv = 0;
		int kind1 = 1;
		if (io!=null && isSoul) {
			data = (hunshuxing_Data)io.Data;
			soul = (Z_Soul)io.Item;
			lv = soul.lv;
			kind1 = data.getKind1 ();
			soul_kind.enabled = data.getKind()>1;
			if(soul_ico_ani==null){soul_ico_ani = soul_ico.GetComponent<UISpriteAnimation>();}
		}
		if (isSoul) {
			UIAtlas atlas = Z_Tools.GetUIAtlasByName ("Atlas_soul_1");
			soul_ico.atlas = atlas;

			// Kind is formatted with two digits, e.g. kind 3 gives prefix "soul_kind_03" and first
			// frame "soul_kind_03_000".
			string spr_name = "soul_kind_" + data.getKind ().ToString ("d2");
			soul_ico.spriteName = spr_name + "_000";

			soul_ico_ani.namePrefix = spr_name;
			soul_kind.atlas = atlas;
			soul_kind.spriteName = "soul_kind1_"+data.getKind1 ().ToString ("d2");
			// The kind badge sits at depth 5, under the soul icon at depth 10.
			soul_kind.depth = 5;
			soul_ico.depth = 10;
			// Kind 3 souls animate at 20 frames per second, others at 10.
			if(data.getKind ()==3){
				soul_ico_ani.framesPerSecond = 20;
			}else{
				soul_ico_ani.framesPerSecond = 10;
			}
			soul_ico.transform.localScale = new Vector3 (50,50,1);
			soul_kind.enabled = true;
			soul_ico_ani.enabled = true;
			ico_soul_go.SetActive (true);
			// For souls the ordinary goods icon is hidden; the else branch does the reverse and
			// resets its tint to white.
			m_sprGoodsIcon.enabled = false;
		}else{
			m_sprGoodsIcon.color = Color.white;
			ico_soul_go.SetActive (false);
			m_sprGoodsIcon.enabled = true;
		}
	}

	public UISprite soul_ico = null;
	public UISprite soul_lv_ico = null;
	public UISprite soul_kind = null;
	UISpriteAnimation soul_ico_ani;
	public GameObject ico_soul_go;

	void OnClick()
	{
		if(m_cPackMessage!=null)
		{
			// Equipment tips are looked up by pack id; other types need an item object.
			if(m_cPackMessage.m_Type == 1)
			{
				// 装备tips
				Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, m_cPackMessage.m_PID, null, false, true);
			}
			else if (m_cPackMessage.m_itemobj != null)
			{
				// 道具tips
				Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(m_cPackMessage.m_itemobj.basicID.ToString(),null,null,m_cPackMessage.m_itemobj,m_cPackMessage.m_PID);
				// The tip type is set after the tip is started.
				Z_Tip_Manager.getInstants().tippop_item_type = 99;
			}
		}
	}
	
	/// <summary>
	/// A release with no drag icon only updates m_bIsPress; a press never enters the block below.
	/// </summary>
	void OnPress(bool isPress)
	{
		// 摸起的时候判断是否在拖拽区域
		if(!isPress && SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem != null)
		{
			m_cShangJiaManager.EnableSpringPanel();
			
			// Both positions are world positions, compared in IsTradeDragZone.
			if(IsTradeDragZone(SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.transform.position, m_cShangJiaManager.m_sprTradeIcon.transform.position))
			{
				// The dragged item's sprite and message are saved first, because the swap below
				// overwrites this slot's fields; they go to the trade panel at the end of this
				// branch.
				var tempAtlas = m_sprGoodsIcon.atlas;
				var tempSpriteName = m_sprGoodsIcon.spriteName;
				var cDragPackMessage = m_cPackMessage;
	
				bool isSoul = (m_cPackMessage.m_Type == 3);
				
				m_cShangJiaManager.setSoulIcon(isSoul,m_cPackMessage.m_itemobj);

				m_cShangJiaManager.m_sprGoodsLv.gameObject.SetActive(true);
				m_cShangJiaManager.SetQiangHuaLevel(0);
				m_cShangJiaManager.m_labelCount.text = "x" + cDragPackMessage.m_Number.ToString();
				// The count shows only for non-equipment with a positive number, e.g. 5 units give
				// "x5".
				m_cShangJiaManager.m_labelCount.enabled = (cDragPackMessage.m_Type != 1 && cDragPackMessage.m_Number > 0)?true:false;
				
				
				// 有商家物品时，交换位置
				if(m_cShangJiaManager.m_cTradePackageMessage != null)
				{
					// 有物品就交换位置
					m_sprGoodsIcon.atlas = m_cShangJiaManager.m_sprTradeIcon.atlas;
					m_sprGoodsIcon.spriteName = m_cShangJiaManager.m_sprTradeIcon.spriteName;
					m_cPackMessage = m_cShangJiaManager.m_cTradePackageMessage;
					m_sprGoodsLv.spriteName = "itemstate_"+m_cPackMessage.m_itemobj.Rank.ToString();
					m_labelGoodsCount.enabled = true;
					// 刷新装备奇蹟等级
					bool is_OtherSoul = (m_cPackMessage.m_Type == 3);
					setSoulIcon(is_OtherSoul,m_cPackMessage.m_itemobj);
					//魔武组装颜色表示 Init已经改变了说明中的具体表示哪一种颜色
					if(item_rank_eff != null)
					{
						item_rank_eff.Init(m_cPackMessage.m_itemobj.basicID, 0);
					}
					// Any old enhancement badge is cleared first; for equipment it is then set
					// from the item, which also hides the count label.
					SetQiangHuaLevel(0);
					if(m_cPackMessage.m_Type == 1)
					{
						Z_Equip pEquip = (Z_Equip)m_cPackMessage.m_itemobj.Item;
						SetQiangHuaLevel(pEquip.EnhancedLevel);
					}
					else
					{
						m_labelGoodsCount.enabled = (m_cPackMessage.m_Number > 0)?true:false;
						m_labelGoodsCount.text = m_cPackMessage.m_Number.ToString();
					}
					
					m_objGoodsItem.SetActive(true);
					m_labelGoodsCount.gameObject.SetActive(true);
				}
				else
				{
					// 取消背包物品
					m_cPackMessage = null;
					m_sprGoodsIcon.atlas = null;
					m_sprGoodsIcon.spriteName = string.Empty;
					m_labelGoodsCount.enabled = false;
				}

				m_cShangJiaManager.shangjia_put_goods_equip_up_jiantou.enabled=false;
			
				m_cShangJiaManager.shangjia_put_goods_tao_go.SetActive(false);
				// 在摸起商家物品的位置交换数据
				if(cDragPackMessage.m_itemobj.basicID >= 100000 && cDragPackMessage.m_itemobj.basicID < 200000) // 装备
				{
					Z_Equip_data data = Z_Equip_data_Control.getInstants().getEquipDataByID(cDragPackMessage.m_itemobj.basicID);
					Z_Equip pEquip = (Z_Equip)cDragPackMessage.m_itemobj.Item;
					//-------------------淘装光效----------------------------------------
					bool isAoYi = cDragPackMessage.m_itemobj.isAoYi ();
					if(isAoYi)
					{
						Z_OnlyItem_TaoZhuangEff icon_click_eff = m_cShangJiaManager.shangjia_put_goods_tao_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
						
						bool is_jihuo = cDragPackMessage.m_itemobj.isAoYiJiHuo();
						if(icon_click_eff != null)
						{
							if(is_jihuo)
							{
								icon_click_eff.Init(Const.equip_aoyi_jihuo_color);
							}
							else
							{
								icon_click_eff.Init(Const.equip_aoyi_color);
							}
						}
						m_cShangJiaManager.shangjia_put_goods_tao_go.SetActive(true);
					}
					else
					{
						m_cShangJiaManager.shangjia_put_goods_tao_go.SetActive(false);
					}
					
					bool is_mo_tie = cDragPackMessage.m_itemobj.isMoTie();
					if(is_mo_tie)
					{
						if(m_cShangJiaManager.shangjia_put_goods_equip_up_jiantou) {
							m_cShangJiaManager.shangjia_put_goods_equip_up_jiantou.enabled=true;
						}
					}
					else if(m_cShangJiaManager.shangjia_put_goods_equip_up_jiantou) {
						m_cShangJiaManager.shangjia_put_goods_equip_up_jiantou.enabled=false;
					}
					
					
					m_cShangJiaManager.SetQiangHuaLevel(pEquip.EnhancedLevel);
					// The name is prefixed with the rank colour and closed with NGUI's "[-]"
					// colour terminator.
					m_cShangJiaManager.m_labelGoodsTips.text = Const.item_rank_colors[cDragPackMessage.m_itemobj.Rank] + data.getName(true) + "[-]";
				}
				else if(cDragPackMessage.m_itemobj.basicID >= 300000 && cDragPackMessage.m_itemobj.basicID < 400000) // 魂书性
				{
					hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(cDragPackMessage.m_itemobj.basicID);
					m_cShangJiaManager.m_labelGoodsTips.text = Const.item_rank_colors[cDragPackMessage.m_itemobj.Rank] + data.getName(true) + "[-]";
				}
				else if(cDragPackMessage.m_itemobj.basicID >= 200000) // 道具
				{
					Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(cDragPackMessage.m_itemobj.basicID);
					String item_name = data.getName(true);
					// The type is the id divided by 10000, e.g. 230015 gives 23.
					int type = cDragPackMessage.m_itemobj.basicID/10000;
					// 特殊处理对照表里没有的item
					if(type == 23)
					{
						Z_Item item = (Z_Item)cDragPackMessage.m_itemobj.Item;
						// For type 23 a non-empty monster name from enemy_kind replaces the first
						// three characters of the item name.
						string monster_name = Monster_Info_Data_control.getInstants().GetMonsterNameByKind(item.enemy_kind);
						if(monster_name.Length>0)
							item_name = monster_name + item_name.Substring(3);
					}
					m_cShangJiaManager.m_labelGoodsTips.text = Const.item_rank_colors[cDragPackMessage.m_itemobj.Rank] + item_name + "[-]";
				}
				
				
				
				// 把数据放在面板上
				m_cShangJiaManager.m_sprTradeIcon.atlas = tempAtlas;
				m_cShangJiaManager.m_sprTradeIcon.spriteName = tempSpriteName;
				m_cShangJiaManager.m_cTradePackageMessage = cDragPackMessage;
				m_cShangJiaManager.m_sprGoodsLv.spriteName = "itemstate_" + cDragPackMessage.m_itemobj.Rank.ToString();
				// The listing count starts at the whole stack.
				m_cShangJiaManager.m_nShangJiaCount = cDragPackMessage.m_Number;
				// 魔武组装颜色表示
				if(m_cShangJiaManager.item_rank_eff != null)
				{
					m_cShangJiaManager.item_rank_eff.Init(cDragPackMessage.m_itemobj.basicID, 0);
				}
				// Only items (id 200000 or more) with more than one unit open the count selector;
				// others list their whole count.
				if(cDragPackMessage.m_itemobj.basicID >= 200000 && cDragPackMessage.m_Number > 1)
				{
					// 可交易道具出现滑动框，输入交易数量
					m_cShangJiaManager.m_cSelectCountManager.ShowWindow(cDragPackMessage);
				}
			}
			else
			{
				// Dropped outside the zone: the slot's visuals hidden at drag start are shown
				// again.
				m_objGoodsItem.SetActive(true);
				
				// 根据类型显示不同数值
				if(m_cPackMessage.m_Type == 1)
				{
					Z_Equip pEquip = (Z_Equip)m_cPackMessage.m_itemobj.Item;
					SetQiangHuaLevel(pEquip.EnhancedLevel);
				}
				else
				{
					m_labelGoodsCount.enabled = true;
				}
			}
			
			// Cleanup runs for both outcomes, so the next hold on any slot can create a fresh drag
			// icon.
			if(SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem != null)
				SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem.SetActive(false);
			SL_UITradeLine_ShangJiaManager.s_objDragGoodsItem = null;
			m_cShangJiaManager.m_panelDrag.enabled = true;

			m_nPressFrameIndex = 0;
		}
		
		m_bIsPress = isPress;
	}
	
	/// <summary>
	/// The badge shows only for level above 0, and the count label is always disabled, so callers
	/// re-enable it for non-equipment.
	/// </summary>
	public void SetQiangHuaLevel(int level)
	{
		m_tranEquipQiangHua.gameObject.SetActive((level > 0));
		m_labelGoodsCount.enabled = false;
		
		Transform go_add_signal=m_tranEquipQiangHua.FindChild("Sprite_Add");
		UISprite sprite_number1=m_tranEquipQiangHua.FindChild("Sprite_Number1").GetComponent<UISprite>();
		UISprite sprite_number2=m_tranEquipQiangHua.FindChild("Sprite_Number2").GetComponent<UISprite>();
		
		sprite_number1.gameObject.SetActive(true);
		go_add_signal.transform.localPosition=Vector3.zero;
		// Level 7: the tens digit is hidden, the plus sign moves to x 15 and the second digit
		// shows "Enhanced_7"; level 12 shows "Enhanced_1" and "Enhanced_2" with the plus sign at
		// the origin.
		if(level>0 && level<10)
		{   
			go_add_signal.localPosition=new Vector3(15,0,0);
			sprite_number1.gameObject.SetActive(false);
			sprite_number2.spriteName="Enhanced_"+level;
			
		}
		else if(level>=10)
		{
			int num_one=level/10;
			int num_two=level%10;
			
			sprite_number1.spriteName="Enhanced_"+num_one;
			sprite_number2.spriteName="Enhanced_"+num_two;
		}
	}
	
	/// <summary>
	/// Z is dropped and the xy distance is tested against 80, e.g. an offset of (60,50) is about
	/// 78.1 and counts as inside, while (60,60) is about 84.9 and does not.
	/// </summary>
	public bool IsTradeDragZone(Vector3 v3Zone1, Vector3 v3Zone2)
	{
		Vector3 v3KeyCostZone1 = new Vector3(v3Zone1.x, v3Zone1.y, 0);
		Vector3 v3KeyCostZone2 = new Vector3(v3Zone2.x, v3Zone2.y, 0);

		if(Vector3.Distance(v3KeyCostZone1, v3KeyCostZone2) <= 80f)
		{
			return true;
		}
		return false;
	}

}
