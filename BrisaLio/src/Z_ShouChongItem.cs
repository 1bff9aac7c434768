/*
 * Shows one reward slot with an icon, quality frame, quality effect and count. Clicks either claim
 * a reward through NetworkManager or open an item or equipment tooltip.
 */
using UnityEngine;

public class Z_ShouChongItem : MonoBehaviour {

	public GameObject ico_soul_go;
	public UISprite m_ico;
	public UISprite m_ico_soul;
	public UISprite m_ico_lv;
	
	public UISprite m_soul_kind;
	public UISprite m_soul_lv;
	
	public UILabel item_num_label;
	
	public GameObject taozhuang_eff_go;
	
	public bool isClickGet;
	
	
	[HideInInspector]
	public int item_basic_id;
	private int item_type;
	
	private bool isStartAward;
	private bool alreadyGet;
	private bool canGet;
	
	public GameObject[] eff_gos;//0铜，1银，2金，3紫，4橙
	
	
	
	public void Init(int basic_id,int num){
		taozhuang_eff_go.SetActive(false);
		item_basic_id = basic_id;
		
		item_num_label.text = num.ToString();
		
		if(num>=1){
			item_num_label.enabled = true;
		}
		else{
			item_num_label.enabled = false;
		}
					
		// IDs 0 and 1 use fixed gold and diamond icons with no effect. Every other ID takes its
		// atlas and sprite from the first two fields of its goods resource string.
		if(basic_id==0){
			m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			m_ico.spriteName = "icon_gold";
			m_ico_lv.spriteName = "itemstate_0";
			item_type = 8;
			ShowEffGo(-1);
		}
		else if(basic_id==1){
			m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			m_ico.spriteName = "icon_diamond";
			m_ico_lv.spriteName = "itemstate_0";
			item_type = 10;
			ShowEffGo(-1);
		}
		else{
			
			item_type = Player_ItemInfo.getItemType(item_basic_id);
			int item_lv = Z_Tools.GetGoodsRankByID(item_basic_id);
			
			// Rank 2 maps to effect 0, so rank 4, for example, lights eff_gos[2]. Ranks below 2 or
			// beyond the array leave every effect off.
			ShowEffGo(item_lv-2);
			
			string[] item_icos =Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(item_basic_id)) ;
			
			m_ico.atlas = Z_Tools.GetUIAtlasByName(item_icos[0]);
			m_ico.spriteName =item_icos[1];
			
			m_ico_lv.spriteName = "itemstate_"+item_lv;
			
			m_ico.enabled = true;
		}
		
		
		
		
		refreshUI();
	}
	
	
	public void ShowEffGo(int index){
		// Exactly one effect object is active when index is inside the array and none otherwise,
		// so -1 turns them all off.
		for(int i=0;i<eff_gos.Length;i++){
			if(i==index){
				eff_gos[i].SetActive(true);
			}
			else{
				eff_gos[i].SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// 是否是第一天奖励
	/// </summary>
	/// <param name="isStartAward">If set to <c>true</c> is start award.</param>
	public void setIsStartAward(bool isStartAward){
		this.isStartAward = isStartAward;
	}
	
	public bool getAlreadyGet(){
		return this.alreadyGet;
	}
	
	public bool getCanGet(){
		return this.canGet;
	}
	
	public void setGetState(bool alreadyGet){
		this.alreadyGet = alreadyGet;
		refreshUI();
	}
	
	public void setCanGet(bool canGet){
		this.canGet = canGet;
		refreshUI();
	}
	
	void refreshUI(){
	}
	
	void OnClick(){
		// With isClickGet set, the slot acts as a claim button. If the reward is already claimed
		// or can't be claimed yet, a tip is shown. Otherwise the reward request sends 1 for the
		// first-day reward and 2 for any other.
		if(isClickGet){
			if(alreadyGet){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaijiangliyilingqu"),0);
			}
			else if(canGet){
				if(isStartAward){
					NetworkManager.getInstants().setDownLoadReward(1);
				}
				else{
					NetworkManager.getInstants().setDownLoadReward(2);
				}
			}
			else{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("renwuweiwanchengbunenglingqu"),0);
			}
		}
		else{
			// Otherwise item types 2 and 3 open the item tooltip and type 1 opens the equipment
			// tooltip. Any other type, including the 8 and 10 set for IDs 0 and 1, does nothing.
			if(item_type!=0){
				if(item_type==2){
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, item_basic_id.ToString(), (itemObject)null,null);
				}
				else if(item_type==3){
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, item_basic_id.ToString(), (itemObject)null,null);
				}
				else if(item_type==1){
				   	Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, item_basic_id.ToString(), null,false,true);
				}
			}
		}
		
		
	}
}
