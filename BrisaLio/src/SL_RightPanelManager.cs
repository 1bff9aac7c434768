/*
 * Drives the character panel for either the hero or another player. CreatPlayer builds the hero
 * model under player_go once, and InitPlayerBasicInfo guards that. initEquipInfo reads the equip
 * PID list into the static s_strPlayerEquipInfo and fills the slot children of m_objBaseEquip and
 * m_objShiZhuangEquip, which are found by child name. PutDragGoodsItem handles a bag item dropped
 * on one of those slots: it updates the package info, the static PID array, the server and the
 * slot's icon. UpdatePlayerInfo fills name, fighting power, PK text and arena sprites, and shows
 * the hero model or a cached per-profession model. Slot child names are the shared key, mapped to
 * array indices by getPlayerEquipIndex (0-7 normal, 11-18 fashion).
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Character panel: shows the hero or another player, their normal and fashion equipment slots,
/// fighting power, PK record and arena badge, and equips items dragged from the bag.
/// </summary>
public class SL_RightPanelManager : MonoBehaviour {
	
	/// <summary>
	/// Receives close() from OnClickclose and ShowShizhuang/ShowZhuangbei from
	/// OnClickChangeEquipPage, so it must be assigned in the inspector before those buttons are
	/// used.
	/// </summary>
	public SL_MyRoleManager my_role_manager;
	
	//功能按钮管理
	public Z_MyRole_FuncBtnManager funcBtns_manager;
	
	private SL_MyRoleMoveUI m_cMoveUI; //移动UI
	/// <summary>
	/// Gets "UpdateBaoguoStatus" through SendMessage after an item is equipped into an empty slot;
	/// DontRequireReceiver means a missing handler is silently ignored.
	/// </summary>
	public GameObject m_oBaoguoStatus; //包裹状态
	/// <summary>
	/// Static, so it is shared by every instance of this panel and outlives a destroyed panel. It
	/// starts at NONE, so the first ChangeEquipPage call with a real page is never skipped, but a
	/// new panel asking for the page already stored returns early.
	/// </summary>
	[HideInInspector]
	public static ROLEEQUIPPAGE s_enumCurEquipPage = ROLEEQUIPPAGE.NONE; //当前装备界面的状态
	
	/// <summary>
	/// OnClickChangeEquipPage only toggles between BASEEQUIP and SHIZHUANG; SHUXING and NONE make
	/// that click do nothing.
	/// </summary>
	public enum ROLEEQUIPPAGE
	{
	  NONE = 0,   
	  BASEEQUIP = 1,
	  SHIZHUANG = 2,
	  SHUXING	= 3
	}
	
	// 普通装备  时装  属性  包裹
	public GameObject m_objBaseEquip;		//普通装备
	/// <summary>
	/// Parent of the fashion slots. Its children must be named "shizhuangwuqi" through
	/// "shizhuangjiezhi", the same names getPlayerEquipIndex and the other name switches test.
	/// </summary>
	public GameObject m_objShiZhuangEquip;	//时装
	public GameObject m_objAttribute;		//属性
	/// <summary>
	/// Must carry SL_BaoguoPanelManager, fetched in Start, and SL_MyRoleMoveUI, fetched in
	/// OnClickTiSheng.
	/// </summary>
	public GameObject m_objPackage;			//包裹
	
	/// <summary>
	/// Hidden together with m_objPackage both on close and when the attribute page is opened, so
	/// the two are kept in step.
	/// </summary>
	public GameObject total_package_go;     //整个包裹面板    
	[HideInInspector]
	public SL_BaoguoPanelManager m_cBaoGuoManager; //包裹管理	
	
	private int		     m_nShiZhuangLightState; //时装点亮状态
	
	//战斗力按A B D E显示代码
	public GameObject m_objZhanDouLiNumber;
	/// <summary>
	/// Fetched lazily from m_objZhanDouLiNumber. InitPlayerBasicInfo also uses its null state to
	/// tell whether the panel has been set up yet.
	/// </summary>
	private Z_MyRole_ZhanDouli m_cZhanDouLiNumber;
	
	//功能按钮区started
	public GameObject m_objButtonPackage;//全局包裹
	private GameObject m_objPackageHighFont;//全局包裹高亮字体
	
	//属性
	public GameObject m_objButtonAttribute;//属性按钮
	private GameObject m_objAttributeHighFont;//属性按钮高亮字体
	
	//按钮闪动
	private Animation m_animPackage;
	private Animation m_animAttribute;
	//功能按钮区ended
	public UILabel m_labelName; //角色名
	
	//切换层 started	
	public Transform pk_tran;   //战斗力位置
	
    /// <summary>
    /// Receives the tier sprite name chosen from the arena level in UpdatePlayerInfo.
    /// </summary>
    public UISprite pk_lv_wz; //PK排位等级文字图标
    /// <summary>
    /// Receives the tier prefix plus a digit from 1 to 5, built from the arena level in
    /// UpdatePlayerInfo.
    /// </summary>
    public UISprite pk_num_wz; //PK排位数量对应战斗力
    
    //pk层 开始
	public UISprite pk_none; //没有排名
	
	[HideInInspector]
	public static bool s_bIsExpand;
	/// <summary>
	/// Cleared by OnClickTiSheng once the attribute page has been opened.
	/// </summary>
	[HideInInspector]
	public bool m_bInit = true;	//有人情况下是否展开
	
	/// <summary>
	/// Parent of every model this panel shows. Each model is re-parented here and reset to local
	/// origin and unit scale.
	/// </summary>
	public GameObject player_go; //展示主角的模型
	
	/// <summary>
	/// Found once from the "MyRoleModel" child on the first hero call of UpdatePlayerInfo, then
	/// reused.
	/// </summary>
	private Z_MyRole_Controller myrole_controller;
	//称号物品 host
	public GameObject chenghao_go;
	/// <summary>
	/// Shown and hidden opposite to chenghao_go by PKLvBtn, so only one of the two is ever visible
	/// after a toggle.
	/// </summary>
	public GameObject PlayerAndEquip_go; //Package
	public Z_Role_ChengHaoManager role_chenghao;
	
	//PK排名相关  最上面界面
	public Z_Role_DoushiManager role_doushi;
	public UISprite pk_lv_bg; //ZL_MainUI升级时候爆的特效
	public GameObject doushi_up_ani; //ZL_MainUI升级时候爆的特效
	
	//专职特效
	public GameObject zhuanshi_eff; 
	/************物品强化**************/
	public BoxCollider qianghua_btn_box;
	public UISprite qianghua_btn_bg;
	
	/// <summary>
	/// Added to the hero model in CreatPlayer. InitPlayerBasicInfo calls Init on it each time, even
	/// after the first call.
	/// </summary>
	private Z_MyRole_Controller player_role_controller; 
	/// <summary>
	/// The hero's panel model. It is created once by CreatPlayer and only activated or deactivated
	/// afterwards.
	/// </summary>
	private GameObject player_model;  
	/// <summary>
	/// Holds what getEquip returned for the last player passed to initEquipInfo. It is indexed by
	/// getPlayerEquipIndex (0-7 normal, 11-18 fashion), and PutDragGoodsItem writes the new PID
	/// into it. Being static, it is shared across instances.
	/// </summary>
	static public string[] s_strPlayerEquipInfo = null;
	/// <summary>
	/// Set by UpdatePlayerInfo and later passed to role_doushi.UpdateDouShi by PKLvBtn.
	/// </summary>
	private bool isOtherInfo;
	
	private GameObject my_Role_model;  
	/// <summary>
	/// ck_model, xss_model, mx_model and wd_model cache one model per profession for other players.
	/// Each is instantiated the first time it is needed and reused after that.
	/// </summary>
	private GameObject ck_model;
	private GameObject xss_model;
	private GameObject mx_model;
	private GameObject wd_model;
	
	/// <summary>
	/// Controller on whichever cached other-player model was shown last. It is re-initialised with
	/// the new player on each UpdatePlayerInfo.
	/// </summary>
	private Z_OtherRole_Controller otherRole_controller;
	/// <summary>
	/// The last player passed to UpdatePlayerInfo. PKLvBtn relies on it, so UpdatePlayerInfo must
	/// run before the PK button is used.
	/// </summary>
	private Z_Player_Manager player_manager;
	
	public GameObject doushi_btn_go; //弹到设置面板
	
	private SL_BaoguoPanelManager bpm;
	/// <summary>
	/// Shows the PK template with its XX, YY and ZZ placeholders replaced in UpdatePlayerInfo.
	/// </summary>
	public UILabel pk_info_label; //PK胜负信息
	public int click_index;
	
	/// <summary>
	/// Start caches the bag manager that PutDragGoodsItem refreshes, so a drop before Start has run
	/// would find m_cBaoGuoManager unset.
	/// </summary>
	void Start () {
		
		m_cBaoGuoManager = m_objPackage.GetComponent<SL_BaoguoPanelManager>();
		
		// A static flag on Z_Player_DouShiManager, raised every time a panel starts.
		Z_Player_DouShiManager.isUpdateDoushi = true;
		
		UpdateZhuanZhiEff();
		
		
	}
	
	//更新专职特效
	public void UpdateZhuanZhiEff(){
	}
	
	//	初始化
	public void InitPlayerBasicInfo(ROLEEQUIPPAGE page)
	{
		// Only the first call, while m_cZhanDouLiNumber is still null, creates the hero model and
		// sets the page. This keeps repeated opens from stacking extra models under player_go.
		if(m_cZhanDouLiNumber == null) {			
			m_cZhanDouLiNumber = m_objZhanDouLiNumber.GetComponent<Z_MyRole_ZhanDouli>();
			CreatPlayer(); //先创建主角模型
			// Called after CreatPlayer. Because the page is static, a page equal to the stored one
			// is ignored.
			ChangeEquipPage(page); //更改界面			
		}
		
		// Runs on every call, so reopening the panel re-initialises the existing hero controller
		// instead of creating another.
		if(player_role_controller != null){
			player_role_controller.Init(); //重新初始化
		}
	}

	//关闭
	private void OnClickclose()
	{  
		//角色界面关闭 当前按钮闪动
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jueseclosed");
		
		// Actor control is handed back to the game only when
		// C_TeamPanelManager.MyRole_no_ActorControl is false.
		if(!C_TeamPanelManager.MyRole_no_ActorControl){
			Const.setGameActorControl(true);
			C_TeamPanelManager.MyRole_no_ActorControl=false;
		}
		
		// The bag, the whole bag panel and the attribute page are hidden before the manager
		// closes, so they are not left open for the next open.
		m_objPackage.SetActive(false);
		total_package_go.SetActive(false);
		m_objAttribute.SetActive(false);
	    
	    // The arena badge panel is hidden on every close.
	    role_doushi.hide();
		my_role_manager.close();
	}
	
	//点击替换装备页面
	private void OnClickChangeEquipPage()
	{
		// Switches between normal and fashion gear; on other pages a click does nothing.
		if(s_enumCurEquipPage == ROLEEQUIPPAGE.BASEEQUIP)
		{
			// Going from normal gear to fashion is delegated to the role manager; this method
			// never changes s_enumCurEquipPage itself.
			my_role_manager.ShowShizhuang();
		}
		else if(s_enumCurEquipPage == ROLEEQUIPPAGE.SHIZHUANG)
		{
			my_role_manager.ShowZhuangbei();
		}
	}
	
	//改变装备页面
	public void ChangeEquipPage(ROLEEQUIPPAGE page)
	{
		// Returns early when the page does not change; the branches for each page are currently
		// empty.
		if(s_enumCurEquipPage == page)
		{
			return;
		}
		//判断是否真正改变了界面
		bool flag = !(s_enumCurEquipPage == page);
		// Written before the per-page branches, so every panel instance sees the new page right
		// away.
		s_enumCurEquipPage = page;
		if(page == ROLEEQUIPPAGE.BASEEQUIP)
		{
		}
		else if(page == ROLEEQUIPPAGE.SHIZHUANG)
		{ 
		}
		else if(page == ROLEEQUIPPAGE.SHUXING)
		{ 
		}
	}
	
	
	/// <summary>
	/// Builds the hero model for Const.PLAYER_KIND under player_go, named "MyRoleModel" so
	/// UpdatePlayerInfo can find it. A kind outside 1-4 leaves player_model unset, and the
	/// AddComponent call fails.
	/// </summary>
	public void CreatPlayer()
	{
	 	// Picks the prefab from the global Const.PLAYER_KIND. Each case loads it through
	 	// Z_Tools.LoadResourcesPrefab from a fixed path under "Actor/Players" and instantiates a
	 	// fresh copy.
	 	switch (Const.PLAYER_KIND) 
	 	{
			case Const.PLAYER_KIND_XSS:
			    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
			break;
			case Const.PLAYER_KIND_CK:
			    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
			break;
			case Const.PLAYER_KIND_MX:
			    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
			break;
			case Const.PLAYER_KIND_WD:
			    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
			break;
	 	}
		// Each call adds a controller to a new instance. Calling CreatPlayer twice would leave two
		// "MyRoleModel" children, which InitPlayerBasicInfo's guard prevents.
		player_role_controller = player_model.AddComponent<Z_MyRole_Controller>();
		
		
		// Assigning parent keeps the world position, so the local position and scale must be reset
		// afterwards to place the model at player_go's origin.
		player_model.transform.parent = player_go.transform;
		player_model.transform.localPosition = Vector3.zero;
		player_model.transform.localScale = Vector3.one;
		// UpdatePlayerInfo finds this model again by this exact name, so renaming it here breaks
		// that lookup.
		player_model.transform.name = "MyRoleModel";
	}
	
	//初始化玩家装备信息    这里的player 可能是另一个玩家也可能是主角信息
	public void initEquipInfo(Z_Player_Manager player)
	{
		//这里就是装备的PID(包裹装备和身上装备的PID是一样的) 现在只有装备PID 不包含包裹物品PID)
		s_strPlayerEquipInfo = player.getPlayeInfo().getEquip();
		// s_strPlayerEquipInfo must hold at least 22 entries, or indexing throws.
		for(int i =0;i<22;i++)
		{
			// Indices 8-10 and 19-21 are looked up but have no case below, so they fill nothing.
			// Example: i = 9 finds tmp_objInfo and then leaves the switch untouched.
			itemObject tmp_objInfo = null;
			bool tmp_bIsEquip = false;//是不是玩家本人
			// Only the hero's own items are looked up in the item info and made draggable; another
			// player's items come from a temporary lookup and stay fixed.
			if(player.Equals(Z_Player_Manager.getInstants()))
			{	
				//这里是通过装备的PID来找到玩家所装备物品
				tmp_objInfo = player.getPlayer_ItemInfo().GetItemObjectByPropID(s_strPlayerEquipInfo[i]);
				tmp_bIsEquip = true;
			}
			else
			{
				// Another player's items come from GetTmpEquipItemObjectPropID. They never reach
				// the hero's own item info, and tmp_bIsEquip stays false.
				tmp_objInfo = player.GetTmpEquipItemObjectPropID(s_strPlayerEquipInfo[i]);
			}
			UISprite tmp_UISprite;
			System.Collections.ArrayList tmp_List;
			// A new S_PackMessage and PackageBox are made for each index, so no two slots are
			// handed the same instance.
			S_PackMessage tmp_msg = new S_PackMessage();
				
			PackageBox tmp_PackageBox = new PackageBox();
				
			bool tmp_bIsShizhuang = false;
			
			bool tmp_bCanUse = false;
			
			// Each case repeats one pattern: find the slot by child name, set its icon and message
			// when an item is present, or clear the slot background when the item is null.
			switch(i)
			{
				case 0:
					// Index 0 maps to the child "wuqi". The child name and component type must
					// match, or GetComponent returns null and the UpdateSpriteBg call below
					// throws.
					SL_Wuqi wuqi_packageitem = m_objBaseEquip.transform.FindChild("wuqi").GetComponent<SL_Wuqi>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
						// Every slot keeps its icon at "Pos/Sprite"; PutDragGoodsItem uses the
						// same path when an item is dropped.
						tmp_UISprite = (m_objBaseEquip.transform.FindChild("wuqi").FindChild("Pos/Sprite")).GetComponent<UISprite>();
						// The goods resource string gives the atlas name at [0] and the icon name
						// at [1].
						tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						// The equip data is only used for its rank, which becomes m_itemlv below.
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						// The slot's PID is the item's propID, the same value s_strPlayerEquipInfo
						// holds for this index.
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0; //不啥用
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1; //不啥用 
						tmp_msg.m_Type = 1; //不啥用
						// The rank is shown as the item level on the slot.
						tmp_msg.m_itemlv = tmp_Data.getRank();
	
						// Dragging out of the slot is allowed only for the hero's own equipment.
						wuqi_packageitem.m_bDrag = tmp_bIsEquip;
						wuqi_packageitem.setPackMessage(tmp_msg);
						// The atlas is looked up by the name at [0], and the sprite is then chosen
						// by the name at [1]; the order matters because the sprite name is
						// resolved inside the atlas.
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString());
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						
						// true marks the slot as filled; the else branch marks it empty.
						wuqi_packageitem.UpdateSpriteBg(true);
					}else{
						wuqi_packageitem.UpdateSpriteBg(false);
					}	
				   	break;
				// Index 1 fills the child "shangyi" in the same way as index 0.
				case 1:
					SL_Shangyi shangyi_packageitem = m_objBaseEquip.transform.FindChild("shangyi").GetComponent<SL_Shangyi>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
						tmp_UISprite = (m_objBaseEquip.transform.FindChild("shangyi").FindChild("Pos/Sprite")).GetComponent<UISprite>();
						tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shangyi_packageitem.m_bDrag = tmp_bIsEquip;
						shangyi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						
						shangyi_packageitem.UpdateSpriteBg(true);
					}else{
						shangyi_packageitem.UpdateSpriteBg(false);
					}	
				   	break;
				// Index 2 fills the child "shiwu" in the same way.
				case 2:
				    SL_Shiwu shiwu_packageitem = m_objBaseEquip.transform.FindChild("shiwu").GetComponent<SL_Shiwu>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
				       	tmp_UISprite = m_objBaseEquip.transform.FindChild("shiwu").FindChild("Pos/Sprite").GetComponent<UISprite>();
					   	tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shiwu_packageitem.m_bDrag = tmp_bIsEquip;
						shiwu_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						
						shiwu_packageitem.UpdateSpriteBg(true);
					}else{
						shiwu_packageitem.UpdateSpriteBg(false);
					}	
				   	break;
				// Index 3 fills the child "shouwan" in the same way.
				case 3:
				    SL_Shouwan  shouwan_packageitem =m_objBaseEquip.transform.FindChild("shouwan").GetComponent<SL_Shouwan>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
				        tmp_UISprite = m_objBaseEquip.transform.FindChild("shouwan").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname =tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shouwan_packageitem.m_bDrag = tmp_bIsEquip;
						shouwan_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shouwan_packageitem.UpdateSpriteBg(true);
					}else{
						shouwan_packageitem.UpdateSpriteBg(false);
					}
				   	break;
				// Index 4 fills the child "xiayi" in the same way.
				case 4:
				    SL_Xiayi xiayi_packageitem =  m_objBaseEquip.transform.FindChild("xiayi").GetComponent<SL_Xiayi>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
						tmp_UISprite = m_objBaseEquip.transform.FindChild("xiayi").FindChild("Pos/Sprite").GetComponent<UISprite>();
						tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						xiayi_packageitem.m_bDrag = tmp_bIsEquip;
						xiayi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();

						xiayi_packageitem.UpdateSpriteBg(true);
					}else{
						xiayi_packageitem.UpdateSpriteBg(false);
					}
				   		break;
				// Index 5 fills the child "xiezi" in the same way.
				case 5:
				   SL_Xiezi xiezi_packageitem = m_objBaseEquip.transform.FindChild("xiezi").GetComponent<SL_Xiezi>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
						tmp_UISprite = m_objBaseEquip.transform.FindChild("xiezi").FindChild("Pos/Sprite").GetComponent<UISprite>();
						tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						xiezi_packageitem.m_bDrag = tmp_bIsEquip;
						xiezi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						xiezi_packageitem.UpdateSpriteBg(true);
					}else{
						xiezi_packageitem.UpdateSpriteBg(false);
					}
				   	break;
				// Index 6 fills the child "xianglian" in the same way.
				case 6:
					SL_Xianglian xianglian_packageitem = m_objBaseEquip.transform.FindChild("xianglian").GetComponent<SL_Xianglian>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
				        tmp_UISprite = m_objBaseEquip.transform.FindChild("xianglian").FindChild("Pos/Sprite").GetComponent<UISprite>();
				    	tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						xianglian_packageitem.m_bDrag = tmp_bIsEquip;
						xianglian_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						
						xianglian_packageitem.UpdateSpriteBg(true);
					}else{
						xianglian_packageitem.UpdateSpriteBg(false);
					}	
				   	break;
				// Index 7 fills the child "jiezhi", the last normal slot; indices 8-10 have no
				// slot.
				case 7:
				   SL_Jiezhi jiezhi_packageitem = m_objBaseEquip.transform.FindChild("jiezhi").GetComponent<SL_Jiezhi>();
					if(tmp_objInfo!=null){
						tmp_bCanUse = true;
				        tmp_UISprite = m_objBaseEquip.transform.FindChild("jiezhi").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						jiezhi_packageitem.m_bDrag = tmp_bIsEquip;
						jiezhi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						
						jiezhi_packageitem.UpdateSpriteBg(true);
					}else{
						jiezhi_packageitem.UpdateSpriteBg(false);
					}
				   	break;
				//以上普通装备
				//以下是时装
				case 11:
					 // Fashion slots start at index 11 and sit under m_objShiZhuangEquip. Their
					 // child names carry a "shizhuang" prefix; otherwise the filling matches the
					 // normal slots.
					 SL_ShiZhuang_Wuqi shizhuangwuqi_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangwuqi").GetComponent<SL_ShiZhuang_Wuqi>();
					if(tmp_objInfo!=null){
						// tmp_bIsShizhuang and tmp_bCanUse are set but not read in this method.
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangwuqi").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangwuqi_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangwuqi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangwuqi_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangwuqi_packageitem.UpdateSpriteBg(false);
					}	
					break;
				// Index 12 fills "shizhuangshangyi" under the fashion parent.
				case 12:
					SL_ShiZhuang_Shangyi shizhuangshangyi_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangshangyi").GetComponent<SL_ShiZhuang_Shangyi>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangshangyi").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangshangyi_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangshangyi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangshangyi_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangshangyi_packageitem.UpdateSpriteBg(false);
					}	
					break;
				// Index 13 fills "shizhuangshiwu".
				case 13:
					 SL_ShiZhuang_Shiwu shizhuangshiwu_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangshiwu").GetComponent<SL_ShiZhuang_Shiwu>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangshiwu").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangshiwu_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangshiwu_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangshiwu_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangshiwu_packageitem.UpdateSpriteBg(false);
					}	
				   	break;
				// Index 14 fills "shizhuangshouwan".
				case 14:
					SL_ShiZhuang_Shouwan shizhuangshouwan_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangshouwan").GetComponent<SL_ShiZhuang_Shouwan>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangshouwan").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangshouwan_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangshouwan_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangshouwan_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangshouwan_packageitem.UpdateSpriteBg(false);
					}		
					break;
				// Index 15 fills "shizhuangxiayi".
				case 15:
					   SL_ShiZhuang_Xiayi shizhuangxiayi_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangxiayi").GetComponent<SL_ShiZhuang_Xiayi>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangxiayi").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						tmp_msg.m_atlasname =tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangxiayi_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangxiayi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangxiayi_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangxiayi_packageitem.UpdateSpriteBg(false);
					}
					break;
				// Index 16 fills "shizhuangxiezi".
				case 16:
					  SL_ShiZhuang_Xiezi shizhuangxiezi_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangxiezi").GetComponent<SL_ShiZhuang_Xiezi>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangxiezi").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname =tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangxiezi_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangxiezi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas =Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangxiezi_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangxiezi_packageitem.UpdateSpriteBg(false);
					}
				   	break;
				// Index 17 fills "shizhuangxianglian".
				case 17:
				    SL_ShiZhuang_Xianglian shizhuangxianglian_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangxianglian").GetComponent<SL_ShiZhuang_Xianglian>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangxianglian").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname =tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangxianglian_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangxianglian_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangxianglian_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangxianglian_packageitem.UpdateSpriteBg(false);
					}
				   	break;
				// Index 18 fills "shizhuangjiezhi", the last slot handled; indices 19-21 have no
				// case.
				case 18:
					SL_ShiZhuang_Jiezhi shizhuangjiezhi_packageitem = m_objShiZhuangEquip.transform.FindChild("shizhuangjiezhi").GetComponent<SL_ShiZhuang_Jiezhi>();
					if(tmp_objInfo!=null){
						tmp_bIsShizhuang =true;
				        tmp_UISprite = m_objShiZhuangEquip.transform.FindChild("shizhuangjiezhi").FindChild("Pos/Sprite").GetComponent<UISprite>();
					    tmp_List = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(tmp_objInfo.basicID));
						Z_Equip_data tmp_Data = Z_Equip_data_Control.getInstants().getEquipDataByID(tmp_objInfo.basicID);
						
						tmp_msg.m_atlasname = tmp_List[0].ToString(); 
						tmp_msg.m_IcoName = tmp_List[1].ToString();
						tmp_msg.m_itemobj = tmp_objInfo;
						tmp_msg.m_PID = tmp_objInfo.propID;
						
						tmp_PackageBox.boxState = 0;
						tmp_PackageBox.propID = tmp_objInfo.propID;
						
						tmp_msg.m_packbox = tmp_PackageBox;
						
						tmp_msg.m_Number = 1;
						tmp_msg.m_Type = 1;
						tmp_msg.m_itemlv = tmp_Data.getRank();
						
						shizhuangjiezhi_packageitem.m_bDrag = tmp_bIsEquip;
						shizhuangjiezhi_packageitem.setPackMessage(tmp_msg);
						tmp_UISprite.atlas = Z_Tools.GetUIAtlasByName(tmp_List[0].ToString() );
						tmp_UISprite.spriteName = tmp_List[1].ToString();
						shizhuangjiezhi_packageitem.UpdateSpriteBg(true);
					}else{
						shizhuangjiezhi_packageitem.UpdateSpriteBg(false);
					}
				break;
			}
			
		}
	}

	// 放到包裹
	public void PutDragGoodsItem(SL_BaoguoGoodsItem item)
	{
		// The dragged bag cell. The SL_BaoguoGoodsItem on it carries the message of the item being
		// equipped.
		Transform tmp_PackageTransform = item.transform;//包裹物品
		// The slot the item was dropped on. Its name drives every lookup below through the
		// name-switch methods.
		Transform tmp_EquipSlotTransform = item.getDesTransform();//身上装备位置
		
		UISprite tmp_PackageSprite  = tmp_PackageTransform.FindChild("Main/Icon").GetComponent<UISprite>();//包裹物品的图片
		UILabel tmp_PackLabelNumber = tmp_PackageTransform.FindChild("Main/Label_number").GetComponent<UILabel>();//数量没用了
		
		SL_BaoguoGoodsItem tmp_PackageGoodsItem = tmp_PackageTransform.GetComponent<SL_BaoguoGoodsItem>();//包裹的脚本
		
		// The slot's own icon. Its atlas being non-null is half of the test for an occupied slot.
		UISprite tmp_EquipSprite  = tmp_EquipSlotTransform.FindChild("Pos/Sprite").GetComponent<UISprite>(); //身上装备左边图片
		
		// The slot's old message is read before it is overwritten below, because the swap branch
		// needs the item being replaced.
		S_PackMessage tmp_SlotPackMessage = getPlayerEquipPackMessage(tmp_EquipSlotTransform); //身上装备数据
		
		// The two fashion slots get their script directly; every other slot gets setPackMessage
		// through SendMessage, and RequireReceiver makes a slot without one log an error.
		if(tmp_EquipSlotTransform.name.Equals("shizhuangwuqi"))
		{
			tmp_EquipSlotTransform.GetComponent<SL_ShiZhuang_Wuqi>().setPackMessage(tmp_PackageGoodsItem.getPackMessage()); //身上装备数据
		}
		else if(tmp_EquipSlotTransform.name.Equals("shizhuangshangyi"))
		{
			tmp_EquipSlotTransform.GetComponent<SL_ShiZhuang_Shangyi>().setPackMessage(tmp_PackageGoodsItem.getPackMessage()); //身上装备数据
		}
		else
		{
			tmp_EquipSlotTransform.SendMessage("setPackMessage",tmp_PackageGoodsItem.getPackMessage(),SendMessageOptions.RequireReceiver); //身上装备数据
		}
		
		//包裹物品的名字IDName表对应
		string tmp_strPackageSpriteAtlasName = item.getItemIconSpriteAtlasName();
		//包裹物品的图片名字
		string tmp_strPackageSpriteName = item.getItemIconSpriteName();
        
		// Ends up holding the item whose set count is updated at the end: the replaced item in a
		// swap, the dragged item otherwise.
		itemObject tmp_itemObj = null;
		//身上装备图片不为空
		if(tmp_EquipSprite.atlas != null && tmp_SlotPackMessage != null)
		{
				//装备交换
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(tmp_PackageGoodsItem.getPackMessage().m_PID);
				
				// A PID of length 1 or less is treated as an empty slot and is not put back into
				// the bag.
				if(tmp_SlotPackMessage.m_PID.Length > 1)
				{
					// The replaced item goes back into the bag's data before the bag cell is given
					// its message below.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(tmp_SlotPackMessage.m_PID);
				}
				
				//tmp_SlotPackMessage 这个是玩家原始包裹信息
				s_strPlayerEquipInfo[getPlayerEquipIndex(tmp_EquipSlotTransform)] = tmp_PackageGoodsItem.getPackMessage().m_PID; //主角没使用的都是从这里递出去
				// Taken from the slot's old message, so it refers to the item leaving the body.
				tmp_itemObj = tmp_SlotPackMessage.m_itemobj; //这里面有已经装备物品基础ID 和实例化ID 
				
				//------------------------发送给服务器start---------------	
				//发送给服务器 tmp_SlotPackMessage.m_PID 物品装备ID  tmp_PackageGoodsItem.getPackMessage().m_PID 传上来想换的身体上装备位置某部位ID
				NetworkManager.getInstants().ExchangeItemFromPackage(tmp_SlotPackMessage.m_PID, //背包物品
				 tmp_PackageGoodsItem.getPackMessage().m_PID, // 装备上去的物品
				 getPlayerEquipIndex(tmp_EquipSlotTransform)); //背包位置（对应部位实际装备位置） 
				 //------------------------发送给服务器end-----------------
					
				tmp_PackageGoodsItem.setPackMessage(tmp_SlotPackMessage);
				// The bag cell now shows the replaced item, with its level and basic ID taken from
				// the old slot message.
				tmp_PackageGoodsItem.SetItemLv(tmp_SlotPackMessage.m_itemlv,tmp_itemObj.basicID);
				
				// The slot receives the bag cell transform. RequireReceiver makes Unity log an
				// error if no script on the slot handles it.
				tmp_EquipSlotTransform.SendMessage("handleBaoguoItems",tmp_PackageTransform,SendMessageOptions.RequireReceiver);
				
		}
		else
		{
			// Empty slot: the new PID is stored at the slot index first, then the item leaves the
			// bag's data.
			s_strPlayerEquipInfo[getPlayerEquipIndex(tmp_EquipSlotTransform)] = tmp_PackageGoodsItem.getPackMessage().m_PID;
			
			//装备 这边没有 背包有
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(tmp_PackageGoodsItem.getPackMessage().m_PID); 
				
			// The dragged item's own object is used for the set count, since nothing was replaced.
			tmp_itemObj = tmp_PackageGoodsItem.getPackMessage().m_itemobj;
			//------------------------发送给服务器start---------------	
			NetworkManager.getInstants().EquipItemFromPack(tmp_PackageGoodsItem.getPackMessage().m_PID,getPlayerEquipIndex(tmp_EquipSlotTransform));
			//------------------------发送给服务器end-----------------
			tmp_PackageGoodsItem.setPackMessage(null);
			// -1 and 0 clear the level display of a cell that now holds nothing.
			tmp_PackageGoodsItem.SetItemLv(-1,0);
			m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus",null,SendMessageOptions.DontRequireReceiver);
			// The bag status and current page are refreshed only here, because only this branch
			// leaves an empty cell; in a swap the cell still holds an item.
			m_cBaoGuoManager.RefreshCurrentPage();
		}
		
		// Marks the slot as filled in either branch.
		UpdateEquipSpriteBg(tmp_EquipSlotTransform);
		
		// The atlas and sprite names were read from the dragged item before its cell took over the
		// old slot message, so the slot shows the newly equipped item.
		tmp_EquipSprite.atlas = Z_Tools.GetUIAtlasByName(tmp_strPackageSpriteAtlasName);
		tmp_EquipSprite.spriteName = tmp_strPackageSpriteName;
		// Runs for the item whose set is counted: the replaced item in a swap, the new one
		// otherwise.
		Z_Player_Manager.getInstants().GetEquipTaoNum(tmp_itemObj);
		
		//重新刷一下后面背包面板
		SL_MyRoleManager.s_bRefresh = true;
	}
	
	
	//判断物体是否在目标区域
	/// <summary>
	/// Determines whether this instance is game object in zone the specified obj zone. 电池  没用掉
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is game object in zone the specified obj zone; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='vecObj'>
	/// Vec object.
	/// </param>
	/// <param name='vecZone'>
	/// Vec zone.
	/// </param>
	public static bool isGameObjectInZone(Vector4 vecObj,Vector4 vecZone){
		// Axis-aligned overlap test, with x and y as centres and z and w as full width and height;
		// touching edges count as inside. Example: obj (0,0,2,2) and zone (2,0,2,2) give 1 >= 1
		// and -1 <= 3 on x, so the result is true. A zone at x = 3 gives 1 >= 2, false.
		if(vecObj.x + vecObj.z/2 >= vecZone.x - vecZone.z/2 &&
		   vecObj.x - vecObj.z/2 <= vecZone.x + vecZone.z/2 &&
		   vecObj.y + vecObj.w/2 >= vecZone.y - vecZone.w /2 &&
		   vecObj.y - vecObj.w/2 <= vecZone.y + vecZone.w/2){
			return true;
		}
		return false;
		   
	}
	
	//根据trans得到玩家脚本
	public int getPlayerEquipIndex(Transform trans)
	{
		// -1 is the result for any name not listed. PutDragGoodsItem uses the result directly as
		// an array index, so a slot with an unlisted name throws there. Example: "shizhuangxiezi"
		// gives 16.
		int result = -1;
		if(trans.name.Equals("wuqi"))
		{
			result = 0;
		}
		else if(trans.name.Equals("shangyi"))
		{ 
			result = 1;
		}
		else if(trans.name.Equals("shiwu")){
			result = 2;
		}
		else if(trans.name.Equals("shouwan")){
			result = 3;
		}
		else if(trans.name.Equals("xiayi")){
			result = 4;
		}
		else if(trans.name.Equals("xiezi")){
			result = 5;
		}
		else if(trans.name.Equals("xianglian")){
			result = 6;
		}
		else if(trans.name.Equals("jiezhi")){
			result = 7;
		}
		else if(trans.name.Equals("shizhuangwuqi")){
			// Fashion slots use 11-18, leaving 8-10 without a slot; these numbers match the cases
			// in initEquipInfo and the slot index sent to the server.
			result = 11;
		}
		else if(trans.name.Equals("shizhuangshangyi")){
			result = 12;
		}
		else if(trans.name.Equals("shizhuangshiwu")){
			result = 13;
		}
		else if(trans.name.Equals("shizhuangshouwan")){
			result = 14;
		}
		else if(trans.name.Equals("shizhuangxiayi")){
			result = 15;
		}
		else if(trans.name.Equals("shizhuangxiezi")){
			result = 16;
		}
		else if(trans.name.Equals("shizhuangxianglian")){
			result = 17;
		}
		else if(trans.name.Equals("shizhuangjiezhi")){
			result = 18;
		}
		
		return result;
	}
	
	//根据装备的物体来自动获取包裹数据
	public S_PackMessage getPlayerEquipPackMessage(Transform trans)
	{
		// null is returned for unlisted names, and also when the slot holds no message.
		// PutDragGoodsItem treats either case as an empty slot and takes its plain equip branch.
		S_PackMessage result = null;
		if(trans.name.Equals("wuqi"))
		{
			result = trans.GetComponent<SL_Wuqi>().getPackMessage();
		}
		else if(trans.name.Equals("shangyi"))
		{ 
			result = trans.GetComponent<SL_Shangyi>().getPackMessage();
		}
		else if(trans.name.Equals("shiwu")){
			result = trans.GetComponent<SL_Shiwu>().getPackMessage();
		}
		else if(trans.name.Equals("shouwan")){
			result = trans.GetComponent<SL_Shouwan>().getPackMessage();
		}
		else if(trans.name.Equals("xiayi")){
			result = trans.GetComponent<SL_Xiayi>().getPackMessage();
		}
		else if(trans.name.Equals("xiezi")){
			result = trans.GetComponent<SL_Xiezi>().getPackMessage();
		}
		else if(trans.name.Equals("xianglian")){
			result = trans.GetComponent<SL_Xianglian>().getPackMessage();
		}
		else if(trans.name.Equals("jiezhi")){
			result = trans.GetComponent<SL_Jiezhi>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangwuqi")){
			result = trans.GetComponent<SL_ShiZhuang_Wuqi>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangshangyi")){
			result = trans.GetComponent<SL_ShiZhuang_Shangyi>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangshiwu")){
			result = trans.GetComponent<SL_ShiZhuang_Shiwu>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangshouwan")){
			result = trans.GetComponent<SL_ShiZhuang_Shouwan>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangxiayi")){
			result = trans.GetComponent<SL_ShiZhuang_Xiayi>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangxiezi")){
			result = trans.GetComponent<SL_ShiZhuang_Xiezi>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangxianglian")){
			result = trans.GetComponent<SL_ShiZhuang_Xianglian>().getPackMessage();
		}
		else if(trans.name.Equals("shizhuangjiezhi")){
			result = trans.GetComponent<SL_ShiZhuang_Jiezhi>().getPackMessage();
		}
		return result;
	}
	
	/// <summary>
	/// Fills the panel for either the hero or another player; which one is decided by comparing
	/// with the Z_Player_Manager singleton.
	/// </summary>
	public void UpdatePlayerInfo(Z_Player_Manager player)
	{
		//这里把主角和另一个玩家信息导进去
		player_manager = player;
		//另一个角色的信息吗？
		if(!player.Equals(Z_Player_Manager.getInstants()))
		{
			// Any player object other than the Z_Player_Manager singleton counts as another
			// player's info.
			isOtherInfo = true;
		}
		else
		{
			isOtherInfo = false;
		}
		//这里的player，玩家有几种可能，一种是主角 一种是其他玩家
		Player_BattleValue_Manager tmp = null;
		//判断是不是主角
		if(player.Equals(Z_Player_Manager.getInstants())){
			
			//战斗力信息没算出时，打开角色面板玩家战斗力会为0
			tmp = player.getPlayer_fight_battleValue().CalculateValue(player);
			
			// Both the win and total counts come from the hero's count record; the losses are
			// derived from them below.
			int pkwin = player_manager.getPlayerinfoCount().GetTotalPKWinNum();
			int pknum = player_manager.getPlayerinfoCount().GetTotalPKNum();
			// The hero's losses are derived as total minus wins, while another player's come
			// straight from other_pk_fail_num and the total is summed from both.
			int pfail = pknum-pkwin;
			// The template is fetched fresh for every call, so the placeholders are always present
			// before Replace.
			string pkinfostr = Z_Tools.ui_chars_get("myrolepkinfo");
			// The rate is shown only from 10 fights up, so a small count never gives a misleading
			// percentage; below that "--" stands in. Example: 7 wins of 12 gives 7/12 = 0.583,
			// shown as "58%".
			if(pknum>=10){
				//大于等于10场显示胜率
				float prate = (float)pkwin/pknum;
				// The int cast truncates, so 0.999 shows as 99%, never 100%, unless every fight is
				// a win.
				pkinfostr = pkinfostr.Replace("XX",(int)(prate*100)+"%");
				pkinfostr = pkinfostr.Replace("YY",pkwin+"");
				pkinfostr = pkinfostr.Replace("ZZ",pfail+"");
			}else{
				pkinfostr = pkinfostr.Replace("XX","--");
				pkinfostr = pkinfostr.Replace("YY",pkwin+"");
				pkinfostr = pkinfostr.Replace("ZZ",pfail+"");
			}
			// Text for both branches is built the same way; only the source of the wins and losses
			// differs.
			pk_info_label.text = pkinfostr;
		}
		//如果是另一个玩家的信息
		else
		{
			//此方法不会每次都重新计算战斗力
			tmp = player.getPlayer_fight_battleValue();
			
			
			int pkwin =  player_manager.getPlayeInfo().other_pk_win_num;
			int pkfail=  player_manager.getPlayeInfo().other_pk_fail_num;
			// Example: 4 wins and 3 losses give 7 fights, below 10, so the rate shows "--".
			// Requiring at least 10 fights also means the division never runs with a zero total.
			int pknum = pkwin + pkfail;
			string pkinfostr = Z_Tools.ui_chars_get("myrolepkinfo");
			if(pknum>=10){
				//大于等于10场显示胜率
				float prate = (float)pkwin/pknum;
				// Same truncating formula as the hero's: 13 wins of 20 gives 0.65, shown as "65%".
				pkinfostr = pkinfostr.Replace("XX",(int)(prate*100)+"%");
				pkinfostr = pkinfostr.Replace("YY",pkwin+"");
				pkinfostr = pkinfostr.Replace("ZZ",pkfail+"");
			}else{
				pkinfostr = pkinfostr.Replace("XX","--");
				pkinfostr = pkinfostr.Replace("YY",pkwin+"");
				pkinfostr = pkinfostr.Replace("ZZ",pkfail+"");
			}
			pk_info_label.text = pkinfostr;
		}
		
		//默认情况下是不可以点强化按钮 只有满级时候可以点击
		
		
		if(m_cZhanDouLiNumber == null) {	
			// Needed when UpdatePlayerInfo runs first, since the Init call on the next line would
			// otherwise meet a null field.
			m_cZhanDouLiNumber = m_objZhanDouLiNumber.GetComponent<Z_MyRole_ZhanDouli>();
		}
		// Created here as well as in InitPlayerBasicInfo, because this method can run before the
		// panel was initialised.
		m_cZhanDouLiNumber.Init(tmp.total_score.ToString()); 
		/***********刷新换模型start*******************/
		
		if(ck_model!=null){
			// Every cached model, including the hero's, is hidden first. Only the one matching
			// this player is then turned back on, so switching players never shows two models.
			ck_model.SetActive(false);
		}
		if(xss_model!=null){
			xss_model.SetActive(false);
		}
		if(mx_model!=null){
			mx_model.SetActive(false);
		}
		if(wd_model!=null){
			wd_model.SetActive(false);
		}
		
		if(player_model!=null){
			player_model.SetActive(false);
		}
		//判断是谁的 界面点开之前，此时模型没有刷新显示，但是装备和模型都固定，为了一闪一闪的，显示另一个
		if(isOtherInfo){ //如果另一个玩家
			
			// The doushi button is hidden in both branches.
			doushi_btn_go.SetActive(false);
			
			// Stays null for an unknown profession, which skips the whole set-up block below.
			GameObject root_model=null;
			// Profession numbers map to the same prefabs as Const.PLAYER_KIND in CreatPlayer; any
			// other value leaves root_model null and no model is shown.
			switch(player.getPlayeInfo().getProfession()){
			case Const.PLAYER_KIND_XSS:
				// A model is instantiated only the first time its profession is needed; later
				// calls reuse it and only re-initialise it.
				if(xss_model == null){
					xss_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
				}
				root_model=xss_model;
				// The name is changed so it cannot clash with "MyRoleModel", which is looked up by
				// name below.
				root_model.transform.name="other_xss_model";
				break;
			case Const.PLAYER_KIND_CK:
				if(ck_model == null){
					ck_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
				}
				root_model=ck_model;
				root_model.transform.name="other_ck_model";
				break;
			case Const.PLAYER_KIND_MX:
				
				if(mx_model == null){
					mx_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
				}
				root_model=mx_model;
				root_model.transform.name="other_mx_model";
				break;
			case Const.PLAYER_KIND_WD:
				if(wd_model == null){
					wd_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
				}
				root_model=wd_model;
				root_model.transform.name="other_wd_model";
				break;
			}
			if(root_model!=null){
				// Reactivated because the loop above hid every cached model.
				root_model.SetActive(true);
				// Gets the controller, or adds one if missing, so each cached model ends up with
				// exactly one Z_OtherRole_Controller.
				otherRole_controller = root_model.GetComponent<Z_OtherRole_Controller>();
				if(otherRole_controller==null){
					otherRole_controller = root_model.AddComponent<Z_OtherRole_Controller>();
				}
				// Re-parented and reset every time. A freshly instantiated model starts outside
				// player_go, so this places it on the first use.
				root_model.transform.parent = player_go.transform;
				root_model.transform.localPosition = Vector3.zero;
				root_model.transform.localScale = Vector3.one;
				// The prefab is expected to carry Z_Collider_Manager. Without it, GetComponent
				// returns null and the next line throws.
				Z_Collider_Manager collider = root_model.GetComponent<Z_Collider_Manager>();
				collider.isSkillScene =true;
				
				// The Z_OtherRole_Controller is added only once per cached model and
				// re-initialised with the new player each time.
				otherRole_controller.InitOtherInfo(player,false,true);
			}
		}else{ //如果自己玩家
			doushi_btn_go.SetActive(false);
			//开启自己的模型 Update出来 关闭其他模型
			player_model.SetActive(true);
			// The hero model is found by the name set in CreatPlayer, so CreatPlayer must have run
			// first, or role_transform is null and the collider lookup below throws.
			Transform role_transform = player_go.transform.FindChild("MyRoleModel");
			// The controller is looked up only once and then cached for all later hero calls.
			if(myrole_controller==null){
				if(role_transform){
					myrole_controller = role_transform.GetComponent<Z_MyRole_Controller>();
				}
			}
			if(myrole_controller!=null){
				// update_clothes is filled lazily from the same object the first time it is
				// needed.
				if(myrole_controller.update_clothes==null){
					myrole_controller.update_clothes = myrole_controller.GetComponent<Z_UpdateClothes>();
				}
				// Re-dresses the panel model in the hero's current equipment, so changes made by
				// PutDragGoodsItem show up.
				myrole_controller.update_clothes.SetAllMyEquipClothes(true);
			}
			// isSkillScene is set on the panel model for both the hero and other players.
			Z_Collider_Manager collider = role_transform.GetComponent<Z_Collider_Manager>();
			collider.isSkillScene =true;
			//主角同步服装信息
			if(G_CityManager.getInstance()!=null){
				G_CityManager.getInstance().player_touch_controller.update_clothes.SetAllMyEquipClothes(true);
			}
			if(G_ArenaManager.getInstance()!=null){
				G_ArenaManager.getInstance().player_touch_controller.update_clothes.SetAllMyEquipClothes(true);
			}
			//判断装备强化开启功能
		    if(Z_Player_Function.getInstants().function_other_open[3]==0){
				qianghua_btn_box.enabled=false;
				qianghua_btn_bg.color=Color.gray;
			}else{
				qianghua_btn_box.enabled=true;
				qianghua_btn_bg.color=Color.white;
			}
	
		}
		/***********刷新换模型end*******************/
		int cur_lv = player.getPlayeInfo().getActorlv();
		// The name is followed by the level and the "ji" UI string, with two spaces between name
		// and level.
		m_labelName.text = player.getPlayeInfo().getName(true)+"  "+cur_lv+Z_Tools.ui_chars_get("ji"); //等级对应
		
		//更新PK排名
		int arenalv = player.getPlayeInfo().getAreanLv();
		// Default sprite names, kept for arena levels that match no branch below.
		string pk_lv_wz_name = "douzhe";
		string pk_lv_num_wz_name = "pk_lv_1_0";
		// Tiers are five arena levels wide: 1-5 douzhe, 6-10 mingren, 11-15 yinghao, 16-20
		// zhanhun, 21-25 bawang, 26-30 wushuang; level 31 and above keeps the douzhe defaults set
		// just before.
		if(arenalv<6){ 
			pk_lv_wz_name = "douzhe";
			pk_lv_num_wz_name = "pk_lv_1_0";
						
		}else if(arenalv<11){
			pk_lv_wz_name = "mingren";
			pk_lv_num_wz_name = "pk_lv_2_0";
					
		}else if(arenalv<16){ 
			pk_lv_wz_name = "yinghao";
			pk_lv_num_wz_name = "pk_lv_3_0";
						
		}else if(arenalv<21){
			pk_lv_wz_name = "zhanhun";
			pk_lv_num_wz_name = "pk_lv_4_0";
						
		}else if(arenalv<26){ 
			pk_lv_wz_name = "bawang";
			pk_lv_num_wz_name = "pk_lv_5_0";
					
		}else if(arenalv<31){
			pk_lv_wz_name = "wushuang";
			pk_lv_num_wz_name = "pk_lv_6_0";
						
		}
		// The tier sprite is set for both the hero and other players.
		pk_lv_wz.spriteName = pk_lv_wz_name;
		// arenalv%5 picks the star sprite within a tier, and 0 is mapped to 5: arena level 7 gives
		// "pk_lv_2_0" + 2 = "pk_lv_2_02", level 10 gives "pk_lv_2_05", level 5 gives "pk_lv_1_05".
		int nn = arenalv%5;
		// An arena level of 0 also gives remainder 0, so it shows "pk_lv_1_05" like level 5.
		if(nn==0){
			nn=5;
		}
		pk_num_wz.spriteName = pk_lv_num_wz_name+nn;
	}
	
	//当前装备部位脚本的状态
	public void UpdateEquipSpriteBg(Transform trans)
	{
		// Same name switch as getPlayerEquipIndex. A slot whose name is not listed is left
		// unchanged, with no error.
		if(trans.name.Equals("wuqi"))
		{
			trans.GetComponent<SL_Wuqi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shangyi"))
		{ 
		    trans.GetComponent<SL_Shangyi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shiwu")){
			trans.GetComponent<SL_Shiwu>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shouwan")){
			trans.GetComponent<SL_Shouwan>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("xiayi")){
			trans.GetComponent<SL_Xiayi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("xiezi")){
			trans.GetComponent<SL_Xiezi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("xianglian")){
			trans.GetComponent<SL_Xianglian>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("jiezhi")){
			trans.GetComponent<SL_Jiezhi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangwuqi")){
			trans.GetComponent<SL_ShiZhuang_Wuqi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangshangyi")){
			trans.GetComponent<SL_ShiZhuang_Shangyi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangshiwu")){
			trans.GetComponent<SL_ShiZhuang_Shiwu>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangshouwan")){
			trans.GetComponent<SL_ShiZhuang_Shouwan>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangxiayi")){
			trans.GetComponent<SL_ShiZhuang_Xiayi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangxiezi")){
			trans.GetComponent<SL_ShiZhuang_Xiezi>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangxianglian")){
			trans.GetComponent<SL_ShiZhuang_Xianglian>().UpdateSpriteBg(true);
		}
		else if(trans.name.Equals("shizhuangjiezhi")){
			trans.GetComponent<SL_ShiZhuang_Jiezhi>().UpdateSpriteBg(true);
		}
	}
	
	public void OnClickZhuangBei()
	{  
	}
	
	public void OnClickShiZhuang()
	{ 
	}
	
	public void OnClickshuxing()
	{ 
	}
	
	/// <summary>
	/// Always shows the attributes and hides the bag; flag and the two move components are not
	/// used.
	/// </summary>
	private void OnClickTiSheng()
	{
		bool flag = true;
		SL_MyRoleMoveUI move_package  =m_objPackage.GetComponent<SL_MyRoleMoveUI>();
		SL_MyRoleMoveUI move_attribute  =m_objAttribute.GetComponent<SL_MyRoleMoveUI>();
		
		{
			
			// The attribute page is shown while the bag and the whole bag panel are hidden,
			// mirroring OnClickclose.
			m_objAttribute.SetActive(true);
			m_objPackage.SetActive(false);
			total_package_go.SetActive(false);
			m_bInit = false;
		}
	}
	/// <summary>
	/// 禁用window panel
	/// </summary>
	public void DisablePanel(GameObject obj)
	{
		//如果为玩家属性界面，关闭时回归原位
		obj.SetActive(false);
		// Only the attribute panel has its two inner parts moved back, so it reopens in its
		// starting layout; any other panel is just hidden.
		if(m_objAttribute.Equals(obj)){
			SL_AttributeInfoManager att = m_objAttribute.GetComponent<SL_AttributeInfoManager>();
			// 320 on x is the ability part's starting position.
			att.m_tranAbility.localPosition = new Vector3(320,0,0);
			// The attribute part returns to local origin, next to the ability part at x = 320.
			att.m_tranAttribute.localPosition = Vector3.zero;
		}
	}
	
	/// <summary>
	/// PK段位
	/// </summary>
	public void PKLvBtn(){
		// Toggles between the badge view and the model-and-equipment view, so only one is active
		// after each click.
		if(chenghao_go.activeSelf){
			chenghao_go.SetActive(false);
			PlayerAndEquip_go.SetActive(true);
		}else{
			chenghao_go.SetActive(true);
			PlayerAndEquip_go.SetActive(false);
			//根据人物刷新角色上面的“战力”等级
			
			role_doushi.UpdateDouShi(player_manager,isOtherInfo);
		}
	}
}
