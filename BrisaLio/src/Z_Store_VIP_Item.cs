/*
 * Shows one VIP reward cell. Init draws the icon from the id: fixed gold or diamond sprites for
 * ids 0 and 1, a tinted, animated soul icon for goods of type 3, or the goods' own sprite
 * otherwise. It then adds a rank frame and a count label. OnClick later reads the basic_id and
 * item_type that Init stored to choose which info tip to open, so Init has to run before a click.
 */
using UnityEngine;
using System.Collections;

public class Z_Store_VIP_Item : MonoBehaviour {

	public UISprite item_icon;
	public UISprite item_icon_soul;
	public UISprite item_icon_lv;
	public UISprite item_icon_soul_kind;
	public UISprite item_icon_soul_lv;
	public UILabel num_label;
	
	private int number=0;
	private int basic_id=0;
	/// <summary>
	/// Set only in the goods branch of Init; while it is still 0, OnClick falls through to the
	/// plain item tip.
	/// </summary>
	private int item_type;
	
	private Transform myTransform;
	public Z_ItemRankEff item_rank_eff;
	
	void Start () {
	}
	
	/// <summary>
	/// basic_id 0 shows gold and 1 shows diamond, each with rank 0; other ids are looked up as
	/// goods.
	/// </summary>
	public void Init( int m_basic_id, int num ) {
		basic_id = m_basic_id;
		if(item_rank_eff != null) {
			item_rank_eff.Init(basic_id, 0);
		}
		myTransform = transform;
		number = num;

		// Every optional part is hidden first, so a reused cell keeps nothing from an earlier
		// Init; each branch then turns on only what it needs.
		num_label.enabled = false;
		item_icon_lv.enabled = false;
		item_icon_soul_lv.enabled = false;
		item_icon_soul_kind.enabled = false;
		item_icon_soul.enabled = false;
		// These animations belong to the soul level and soul sprites. Only the soul branch turns
		// them on.
		UISpriteAnimation sp_ani01 = item_icon_soul_lv.GetComponent<UISpriteAnimation>();
		UISpriteAnimation sp_ani02 = item_icon_soul.GetComponent<UISpriteAnimation>();
		
		if( basic_id == 0 ) {
			UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			item_icon_soul_lv.enabled = false;
			item_icon_soul_kind.enabled = false;
			sp_ani01.enabled = false;
			sp_ani02.enabled = false;
			item_icon_soul.enabled = false;
			item_icon.enabled = true;
			item_icon.atlas = atlas;
			item_icon.spriteName = "icon_gold";
			// Fixes the icon sprite at 45 by 45 units, the same size used in every non-soul
			// branch.
			item_icon.transform.localScale = new Vector3(45f,45f,1);
			
			item_icon_lv.enabled = true;
			// Gold and diamond always get the rank 0 frame.
			item_icon_lv.spriteName = "itemstate_"+0;
			
		}else if( basic_id == 1 ) {
			UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			item_icon_soul_lv.enabled = false;
			item_icon_soul_kind.enabled = false;
			sp_ani01.enabled = false;
			sp_ani02.enabled = false;
			item_icon_soul.enabled = false;
			item_icon.enabled = true;
			item_icon.atlas = atlas;
			item_icon.spriteName = "icon_diamond";
			item_icon.transform.localScale = new Vector3(45f,45f,1);
			
			item_icon_lv.enabled = true;
			item_icon_lv.spriteName = "itemstate_"+0;
			
		}else {
			ArrayList str_list = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(basic_id));
			// The goods resource string must hold at least an atlas name and a sprite name.
			string atlas_str = str_list[0].ToString();
			string sp_name = str_list[1].ToString();
			UIAtlas atlas = Z_Tools.GetUIAtlasByName(atlas_str);
			item_type = Player_ItemInfo.getItemType(basic_id);
			// Type 3 shows a soul icon in place of the normal icon: tinted by kind1, with a kind
			// badge only when kind is above 1.
			if( item_type == 3 ) {
				hunshuxing_Data hun_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(basic_id);
				//启用魂书刑类型
				item_icon_soul_kind.enabled = true;
				item_icon_soul_kind.depth = 1;
				item_icon_soul_kind.atlas = atlas;
				item_icon_soul_kind.spriteName = "soul_kind";
				//启用品阶
				item_icon_soul_lv.enabled = true;
				item_icon_soul_lv.depth = 2;
				item_icon_soul_lv.atlas = atlas;
				//魂书刑
				item_icon_soul.atlas = atlas;
				// The soul sprite is named by its kind number, so kind 2 uses the sprite "2".
				item_icon_soul.spriteName = hun_data.getKind().ToString();
				item_icon_soul.enabled = true;
				item_icon.enabled = false;
				
				int kind1 = hun_data.getKind1();
				int kind = hun_data.getKind();
				if( kind > 1 ) {
					// Kind and kind1 index the colour tables directly, so both must fall within
					// the table sizes.
					item_icon_soul_kind.color = (Color)Const.item_soul_kind_colors[kind];
					item_icon_soul_kind.enabled = true;
				}else {
					item_icon_soul_kind.enabled = false;
				}
				int soul_number = number;
				item_icon_soul.color = (Color)Const.item_soul_kind1_colors[kind1];
				int soul_lv = 0;
				// Count sets the glow level: 1-5 gives 0, 6-9 gives 1, 10 and up gives 2.
				if( soul_number < 6 ) soul_lv = 0;
				else if( soul_number < 10 ) soul_lv = 1;
				else soul_lv = 2;
				// The glow level picks the tint: for example, a count of 7 gives level 1 and uses
				// item_soul_lv_colors[1].
				item_icon_soul_lv.color = (Color)Const.item_soul_lv_colors[soul_lv];
				sp_ani01.enabled = true;
				sp_ani02.enabled = true;
			}else {
				item_icon_soul_lv.enabled = false;
				item_icon_soul_kind.enabled = false;
				sp_ani01.enabled = false;
				sp_ani02.enabled = false;
				item_icon_soul.enabled = false;
				item_icon.enabled = true;
				item_icon.atlas = atlas;
				item_icon.spriteName = sp_name;
				item_icon.transform.localScale = new Vector3(45f,45f,1);
			}
			
			// The rank picks the frame sprite; for example, rank 3 gives "itemstate_3".
			int rank = Z_Tools.GetGoodsRankByID(basic_id);
			item_icon_lv.enabled = true;
			item_icon_lv.spriteName = "itemstate_"+rank;
			
		}
		
		// item_type stays as last set, so for ids 0 and 1 it comes from an earlier Init on this
		// same object.
		if( number > 1 && item_type != 3 ) {
			num_label.enabled = true;
			num_label.text = number.ToString();
		}
		
	}//Init(
	
	#region OnClick
	void OnClick() {
		// Gold and diamond have no info tip.
		if(basic_id == 0 || basic_id == 1 ) return;
		// Type 1 goes to the equipment tip.
		if( item_type == 1 ) {
			Z_Tip_Manager.getInstants().StartTipPopEquipInfo( 0, basic_id.ToString(), G_PanelRoot.instance.promptRoot, false, true );
		}else if( item_type == 3 ) {
			hunshuxing_Data hun_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(basic_id);
			// Builds an item object with count 1 and the soul's own rank, so the tip shows that
			// rank rather than the cell's count.
			itemObject itemObject_1 = Z_Tools.createItemObject(basic_id,1,hun_data.getRank());
			Z_Tip_Manager.getInstants().StartTipPopItemInfo( 0, basic_id.ToString(), G_PanelRoot.instance.promptRoot, itemObject_1, null );
		}else {
			// Every other type gets the item tip with no item object.
			Z_Tip_Manager.getInstants().StartTipPopItemInfo( 0, basic_id.ToString(), G_PanelRoot.instance.promptRoot, null, null );
		}
	}
	#endregion
}
