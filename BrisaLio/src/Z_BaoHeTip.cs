/*
 * Shows a reward popup. ShowBaoHeTip either prints a one-line text tip for plain currency rewards,
 * or instantiates the popup prefab and calls Init. Init lays out up to base_nextPage_count reward
 * tiles, each a Z_BaoHeTip_Item built from an itemObject or from one of six currency or buff
 * amounts. Every reward past that limit goes into baohe_item_info instead. The next_go marker is
 * shown while stashed rewards remain, and hide re-runs Init on them to show the next page,
 * destroying the popup only when none are stashed.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class Z_BaoHeTip : MonoBehaviour {
	public UILabel title_label;
	
	//背包中奖励物品部分
	public Transform item_panel_tran;
	public UITable item_table;
	
	public Transform Button_tran;
	public Transform di_tran;
	public Transform kuang_tran;
	
	public UISprite title_wz_sp;
	
	/// <summary>
	/// Tile prefab, loaded from Resources on the first Init and reused by later calls on this
	/// popup.
	/// </summary>
	GameObject baohe_tip_item_go;//宝箱Item物体預設值
	
	public GameObject next_go;
	
	/// <summary>
	/// Holds the rewards that did not fit on the current page. Init clears it at the start and
	/// refills it, and hide reads it back.
	/// </summary>
	public Z_BaoHeItemInfo baohe_item_info;
	
	/// <summary>
	/// Tiles per page. Once item_num reaches this value, every further reward goes into
	/// baohe_item_info instead of getting a tile.
	/// </summary>
	int base_nextPage_count = 5;
	
	// Use this for initialization
	void Start () {

	}
	
	#region 寶箱制作
	public void Init(string baohe_name,ArrayList io_list,ISFSObject itemNum,int gold_num,int bond_num,int diamond,int exp_num,int jineng_num,int buff_id){
		if(baohe_item_info == null){
			baohe_item_info = new Z_BaoHeItemInfo();
		}
		baohe_item_info.Clear();
	
		title_label.text = baohe_name;
		// The keys "touzi" and "saodang" pick their own title sprites, and any other name gets the
		// default one.
		if (baohe_name.Equals("touzi")) {
			title_wz_sp.spriteName = "wz_lijifanhuan";
		} else if (baohe_name.Equals("saodang")) {
			title_wz_sp.spriteName = "wz_saodangchenggong";
		}else{
			
				title_wz_sp.spriteName = "wz_gongxihuode";
			
		}

		int item_num = 0;
		if (baohe_tip_item_go == null) {
			baohe_tip_item_go = Z_Tools.LoadResourcesPrefab("UI/Base/BaoHeTip_Item");
		}

		// Tiles from an earlier page are only hidden, not destroyed, and the new tiles are added
		// as further children of the table.
		for(int i=0;i<item_table.transform.childCount;i++){
			item_table.transform.GetChild(i).gameObject.SetActive(false);
		}

		ArrayList baohe_items = new ArrayList();
		float baohe_item_z = -47;
		int table_num = 0;
		
		for(int i=0;i<io_list.Count;i++){
			itemObject io = (itemObject)io_list[i];
			
			bool isCanOpen = true;
			
			// Item counts come from itemNum, keyed by the item's basicID as a string, e.g. basicID
			// 300010 is looked up under "300010".
			int item_singlenum = itemNum.GetInt(io.basicID.ToString());
			
			//套装不重複
			if(!(io.type != 2 && io.basicID != 300010)){
				foreach(Z_BaoHeTip_Item basic_item in baohe_items){
					if(basic_item.io.basicID == io.basicID){
						isCanOpen = false;
						break;
					}
				}
			}
			
			if(isCanOpen){
				// Past the page limit, the item and its count are stashed for the next page and no
				// tile is made.
				if(item_num >= base_nextPage_count){
					baohe_item_info.isHave = true;
					
					
					baohe_item_info.io_list.Add(io);
					baohe_item_info.itemNum.PutInt(io.basicID.ToString(),item_singlenum);
					
				}else{
					GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
					baohe_item_go.transform.parent = item_table.transform;
					//轉2行
					if(item_num > 5){
						baohe_item_z = -135;
						table_num =  item_num - 6;
					}else{
						table_num = item_num;
					}
					// Tiles sit 82 units apart starting at x 41, so the fifth tile (table_num 4)
					// lands at 41+4*82 = 369. baohe_item_z is used as the y coordinate.
					baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
					baohe_item_go.transform.localScale = Vector3.one;
					
					Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
					baohe_tip_item.Init(io,item_singlenum);
					
					baohe_items.Add(baohe_tip_item);
					item_num += 1;
				}
			}
		}
		// Each currency or buff amount below follows the same pattern as items. Only positive
		// values count, and each either takes a tile with its own InitMoney type code (gold 0,
		// bond 1, diamond 2, exp 3, jineng 4, buff 5) or is stashed once the page is full.
		if(gold_num > 0){
			if(item_num >= base_nextPage_count){
				baohe_item_info.isHave = true;
				baohe_item_info.gold_num = gold_num;
			}else{
				GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
				baohe_item_go.transform.parent = item_table.transform;
				//轉2行
				if(item_num > 5){
					baohe_item_z = -135;
					table_num = item_num - 6;
				}else{
					table_num = item_num;
				}
				baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
				baohe_item_go.transform.localScale = Vector3.one;
				
				Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
				baohe_tip_item.InitMoney(0,gold_num);
				item_num += 1;
			}
		}
		
		if(bond_num > 0){
			if(item_num >= base_nextPage_count){
				baohe_item_info.isHave = true;
				baohe_item_info.bond_num = bond_num;
			}else{
				GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
				baohe_item_go.transform.parent = item_table.transform;
				//轉2行
				if(item_num > 5){
					baohe_item_z = -135;
					table_num = item_num - 6;
				}else{
					table_num = item_num;
				}
				baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
				baohe_item_go.transform.localScale = Vector3.one;
				
				Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
				baohe_tip_item.InitMoney(1,bond_num);
				item_num += 1;
			}
		}
		
		if(diamond > 0){
			if(item_num >= base_nextPage_count){
				baohe_item_info.isHave = true;
				baohe_item_info.diamond = diamond;
			}else{
				GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
				baohe_item_go.transform.parent = item_table.transform;
				//轉2行
				if(item_num > 5){
					baohe_item_z = -135;
					table_num = item_num - 6;
				}else{
					table_num = item_num;
				}
				baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
				baohe_item_go.transform.localScale = Vector3.one;
				
				Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
				baohe_tip_item.InitMoney(2,diamond);
				item_num += 1;
			}
		}

		if(exp_num > 0){
			if(item_num >= base_nextPage_count){
				baohe_item_info.isHave = true;
				baohe_item_info.exp_num = exp_num;
			}else{
				GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
				baohe_item_go.transform.parent = item_table.transform;
				//轉2行
				if(item_num > 5){
					baohe_item_z = -135;
					table_num = item_num - 6;
				}else{
					table_num = item_num;
				}
				baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
				baohe_item_go.transform.localScale = Vector3.one;
				
				Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
				baohe_tip_item.InitMoney(3,exp_num);
				item_num += 1;
			}
		}

		if(jineng_num > 0){
			if(item_num >= base_nextPage_count){
				baohe_item_info.isHave = true;
				baohe_item_info.jineng_num = jineng_num;
			}else{
				GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
				baohe_item_go.transform.parent = item_table.transform;
				//轉2行
				if(item_num > 5){
					baohe_item_z = -135;
					table_num = item_num - 6;
				}else{
					table_num = item_num;
				}
				baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
				baohe_item_go.transform.localScale = Vector3.one;
				
				Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
				baohe_tip_item.InitMoney(4,jineng_num);
				item_num += 1;
			}
		}

		if(buff_id > 0){
			if(item_num >= base_nextPage_count){
				baohe_item_info.isHave = true;
				baohe_item_info.buff_id = buff_id;
			}else{
				GameObject baohe_item_go = Instantiate(baohe_tip_item_go) as GameObject;
				baohe_item_go.transform.parent = item_table.transform;
				//轉2行
				if(item_num > 5){
					baohe_item_z = -135;
					table_num = item_num - 6;
				}else{
					table_num = item_num;
				}
				baohe_item_go.transform.localPosition = new Vector3(41+table_num*82,baohe_item_z,0);
				baohe_item_go.transform.localScale = Vector3.one;
				
				Z_BaoHeTip_Item baohe_tip_item = baohe_item_go.GetComponent<Z_BaoHeTip_Item>();
				baohe_tip_item.InitMoney(5,buff_id);
				item_num += 1;
			}
		}

		if(item_num > 5){
			item_table.transform.localPosition = new Vector3(-240,item_table.transform.localPosition.y,item_table.transform.localPosition.z);
			item_panel_tran.localScale = new Vector3(0.9f,0.9f,0.9f);
			item_panel_tran.localPosition = new Vector3(item_panel_tran.localPosition.x,53,item_panel_tran.localPosition.z);
		}else{
			// Shifts the table left by 40 per tile to centre the row. With 3 tiles at x 41, 123
			// and 205, the table sits at -120, putting them at -79, 3 and 85.
			item_table.transform.localPosition = new Vector3(-40*item_num,item_table.transform.localPosition.y,item_table.transform.localPosition.z);
			item_panel_tran.localScale = new Vector3(1.2f,1.2f,1.2f);
			item_panel_tran.localPosition = new Vector3(item_panel_tran.localPosition.x,0,item_panel_tran.localPosition.z);
		}
		
		G_MusicManager.playEffectMusic("sys105", true, false, 0, 0);


		// next_go signals that more rewards wait on a later page.
		if(baohe_item_info.isHave){
			next_go.SetActive(true);
		}else{
			next_go.SetActive(false);
		}
	}

	/// <summary>
	/// Either shows the next page or removes the popup. If rewards were stashed, Init is called
	/// again on this same popup with them, so the next page replaces the current one; otherwise the
	/// popup is destroyed.
	/// </summary>
	void hide (){
		bool isNext = false;
		if(baohe_item_info != null){
			if(baohe_item_info.isHave){
				//有多領的東西要再彈出來
				isNext = true;
				ArrayList io_list = baohe_item_info.io_list;
				ISFSObject itemNum = baohe_item_info.itemNum;
				Init(baohe_item_info.baohe_name,io_list,itemNum,baohe_item_info.gold_num,baohe_item_info.bond_num,baohe_item_info.diamond,baohe_item_info.exp_num,baohe_item_info.jineng_num,baohe_item_info.buff_id);
			}
		}
		if(isNext){

		}else{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Entry point for reward display. Optional amounts default to 0, meaning none, and isOnlyLabel
	/// lets a reward without items skip the popup.
	/// </summary>
	public static void ShowBaoHeTip(string baohe_name,ArrayList io_list,ISFSObject itemNum,int gold_num=0,int bond_num=0,int diamond=0,int exp_num=0,int jineng_num=0,int buff_id = 0,bool isOnlyLabel= true){
		// With no items, only gold, diamond and exp are written into a comma-joined text tip.
		// Bond, jineng and buff amounts are not shown on this path, and if all three of those
		// values are zero nothing is shown at all.
		if(io_list.Count == 0 && isOnlyLabel){
			string str_toshow = string.Empty;
			if(gold_num>0) {
				str_toshow = Z_Tools.ui_chars_get("huode")+gold_num+Z_Tools.ui_chars_get("jinbi");
			}
			
			if(diamond>0){
				if(!string.IsNullOrEmpty(str_toshow)){
					str_toshow += ",";
				}
				str_toshow += Z_Tools.ui_chars_get("huode")+diamond+Z_Tools.ui_chars_get("xuanshi");
			}
			
			if(exp_num>0){
				if(!string.IsNullOrEmpty(str_toshow)){
					str_toshow += ",";
				}
				str_toshow += Z_Tools.ui_chars_get("huode")+exp_num+Z_Tools.ui_chars_get("jingyan");
			}
			
			if(!string.IsNullOrEmpty(str_toshow)){
				Z_Tip_Manager.getInstants().StartTipLabel(str_toshow,0);
			}
			return;
		}
		
		// The popup is named BaoHeTip and parented under the prompt root at z -1600 before Init
		// fills it.
		GameObject baohe_tip_go = (Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/BaoHeTip")) as GameObject);
		baohe_tip_go.name = "BaoHeTip";
		baohe_tip_go.transform.parent = G_PanelRoot.instance.promptRoot;
		baohe_tip_go.transform.localScale = Vector3.one ;
		baohe_tip_go.transform.localPosition = new Vector3(0, 0,-1600);
		
		Z_BaoHeTip baohe_tip = baohe_tip_go.GetComponent<Z_BaoHeTip>();

		baohe_tip.Init(baohe_name, io_list,itemNum,gold_num,bond_num,diamond,exp_num,jineng_num,buff_id);
	}
	#endregion
	
}
