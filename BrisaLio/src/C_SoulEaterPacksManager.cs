/*
 * Builds and keeps up the two slot grids of a soul-stone panel: the left grid lists soul items and
 * the right grid lists socketed equipment. RefreshData takes a snapshot of the player's package as
 * PackageBox lists. RefreshPack turns these into C_PackData through GetPackData, sorts the souls
 * with paixuhun, and fills prefab slots, padding the left grid to at least 8 slots and the right
 * grid to 24. The mouse callbacks stored by SetMousefunction are handed to every filled slot, so
 * they must be set before a refresh. Static flags on C_SoulEaterManager choose the mode and hold
 * the current selection, which ResetNumber, XuanZhongGuiZe and GetCanSelectpack read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_SoulEaterPacksManager : MonoBehaviour {
	/// <summary>
	/// Restricted to its bounds by EnableSpringPanel when the soul-eater mode or a main item is
	/// active.
	/// </summary>
	public UIDraggablePanel m_leftdragpanel;
	public UIGrid m_leftgrd = null;
	public UIDraggablePanel m_rightdragpanel;
	public UITable m_rightgrd;
	public GameObject m_leftpaks = null;
	public GameObject m_rightpaks = null;
	public GameObject m_equipobj;
	public UIScrollBar m_scrollbar;
	
	/// <summary>
	/// Loaded on the first RefreshPack and reused for every slot after that.
	/// </summary>
	GameObject m_packprefab = null;
	
	/// <summary>
	/// m_leftpacklist and m_leftsoulpacks run in parallel: index i in both is the same slot object.
	/// Left slots are reused across refreshes and only hidden, never destroyed.
	/// </summary>
	private List<GameObject> m_leftpacklist = new List<GameObject>();
	private List<C_SoulEaterpackManager> m_leftsoulpacks = new List<C_SoulEaterpackManager>();
	
	/// <summary>
	/// Right slots are destroyed and rebuilt on every RefreshPack.
	/// </summary>
	private List<GameObject> m_rightpacklist = new List<GameObject>();
	
	/// <summary>
	/// Holds the data of filled left slots only, and index i matches slot i in m_leftpacklist.
	/// ResetNumber and RefreshSelect therefore never touch the empty padding slots.
	/// </summary>
	private List<C_PackData> m_leftpackdatalist = new List<C_PackData>();
	private List<C_PackData> m_rightpackdatalist = new List<C_PackData>();
	
	private List<C_PackData> m_leftremovelist = new List<C_PackData>();
	private List<C_PackData> m_rightremovelist = new List<C_PackData>();
		
	/// <summary>
	/// The four lists are replaced with new instances by each RefreshData and read by RefreshPack.
	/// </summary>
	private ArrayList m_alldata = new ArrayList();
	private ArrayList m_leftdata = new ArrayList();
	private ArrayList m_equiplist = new ArrayList();
	private ArrayList m_rightdata = new ArrayList();
	
	System.Action m_mousedown;
	System.Action m_mouseup;
	System.Action m_moueclick;
	System.Action m_dropother;
		
	/**
	 * 刷新
	 */
	public void SetRefresh(){
		// RefreshData must run first, because RefreshPack only reads the lists that it fills.
		RefreshData();
		RefreshPack();
	}
	
	/// <summary>
	/// Captured in Awake so the reposition coroutines can snap each panel back to its starting
	/// scroll position and clip range.
	/// </summary>
	Vector3 m_leftoldposition;
	Vector4 m_leftoldcliprange;
	
	Vector3 m_rightoldposition;
	Vector4 m_rightoldcliprange;
	
	/// <summary>
	/// Both pack containers must carry a UIPanel; otherwise tempPanel is null and reading clipRange
	/// fails.
	/// </summary>
	void Awake(){
		m_leftoldposition = m_leftpaks.transform.localPosition;
		UIPanel tempPanel = m_leftpaks.GetComponent("UIPanel") as UIPanel;
		m_leftoldcliprange = tempPanel.clipRange;
		
		m_rightoldposition = m_rightpaks.transform.localPosition;
		UIPanel tempPanel1 = m_rightpaks.GetComponent("UIPanel") as UIPanel;
		m_rightoldcliprange = tempPanel1.clipRange;
		
	}
	
	public void UpdateShow(){
		if(!C_SoulEaterManager.g_isSoulEater || !C_SoulEaterManager.g_ismain){
			// shuaxinleft checks the same condition again after its first delay, so a mode change
			// during the wait cancels the reset.
			StartCoroutine("shuaxinleft");
		}
	}
	
	public void RefreshData(){
		
		m_alldata = new ArrayList();
		m_leftdata = new ArrayList();
		m_equiplist = new ArrayList();
		m_rightdata = new ArrayList();
			
		// Soul IDs from getPidWithSoulInEquip get boxState 1 so that GetPackData treats them as
		// filled rather than as placeholders.
		List<string> list = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getPidWithSoulInEquip(Z_Player_Manager.getInstants());
		for(int i=0; i<list.Count; i++) 
		{	
			PackageBox pb = new PackageBox();
			pb.propID = list[i];
			pb.boxState =1; 
			m_equiplist.Add(pb);
		}
		
		// Entries that are not itemObject are skipped, so m_leftdata can be shorter than the goods
		// list.
		m_alldata = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(3, Z_Player_Manager.getInstants(), new int[]{-1,-1});//魂石
		for(int i=0; i<m_alldata.Count; i++) 
		{	
			itemObject temp = m_alldata[i] as itemObject;
			if(temp != null)
			{
				PackageBox pb = new PackageBox();
				pb.propID = temp.propID;
				pb.boxState = 1; 
				m_leftdata.Add(pb);
			}
		}
		
		// m_alldata is reused here for equipment, after the soul goods list has been consumed.
		m_alldata = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[]{-1,-1});//装备
		string[] temp0 = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
		// The IDs in the worn equipment slots go into m_rightdata before the bag equipment, so
		// they come first. Empty or "0" IDs mark empty slots and are skipped.
		for(int i=0; i<temp0.Length; i++){
			if(!temp0[i].Equals(string.Empty) && !temp0[i].Equals("0")){
				PackageBox pb = new PackageBox();
				pb.propID = temp0[i];
				pb.boxState = 1;
				m_rightdata.Add(pb);
			}
		}
		
		for(int i=0; i<m_alldata.Count; i++) 
		{	
			itemObject temp = m_alldata[i] as itemObject;
			if(temp != null)
			{
					PackageBox pb = new PackageBox();
					pb.propID = temp.propID;
					pb.boxState = 1; 
					m_rightdata.Add(pb);
			}
		}
		
			
	}
	
	public void RefreshPack(){
		
		// Only the left data list is cleared here, while the left slot objects are kept for reuse.
		// Right slots are destroyed outright.
		m_leftpackdatalist.Clear();
		for(int i=0; i<m_rightpacklist.Count; i++) {
			Destroy(m_rightpacklist[i]);
		}
		m_rightpacklist.Clear();		
		m_rightpackdatalist.Clear();
		
		List<C_PackData> showleftlist = new List<C_PackData>();
		List<C_PackData> showrightlist = new List<C_PackData>();
		
		for(int i = 0; i < m_equiplist.Count; i++){
			PackageBox data = m_equiplist[i] as PackageBox;
			C_PackData pack = GetPackData(data);
			// Entries whose item can no longer be found are dropped here, as in the bag loop below.
			if(pack == null)continue;
			showleftlist.Add(pack);
		}
		
		for(int i=0; i<m_leftdata.Count; i++) {
			PackageBox data = m_leftdata[i] as PackageBox;
			C_PackData pack = GetPackData(data);
			if(pack == null)continue;
			showrightlist.Add(pack);
		}
		
		// Each group is sorted on its own, so after joining them the souls from
		// getPidWithSoulInEquip still come before the bag souls.
		paixuhun(showleftlist);
		
		
		paixuhun(showrightlist);
		
		// Outside soul-eater mode, the left grid shows only the bag souls.
		if(!C_SoulEaterManager.g_isSoulEater){
			showleftlist.Clear();
		}
		for(int i=0; i<showrightlist.Count; i++){
			showleftlist.Add(showrightlist[i]);
		}
		
		if(null == m_packprefab){
			m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/SoulEaterpack_prefab");
		}
		
		// A slot is created only when index i has no reusable one yet. New slots are parked at
		// x=10000, off to the side, until the grid repositions them.
		for(int i = 0; i < showleftlist.Count; i++) {
			if(i>=m_leftpacklist.Count){
				GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				pack.transform.name = "SoulPack"+i;
				pack.transform.parent = m_leftpaks.transform;
				pack.transform.localPosition = new Vector3(10000,0,0);
				pack.transform.localScale = Vector3.one;
				
				m_leftpacklist.Add(pack);
				C_SoulEaterpackManager packmanager = pack.GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
				m_leftsoulpacks.Add(packmanager);
			}
			C_PackData data = showleftlist[i];
			m_leftpackdatalist.Add(data);
			m_leftpacklist[i].SetActive(true);
			m_leftsoulpacks[i].refresh(data, m_mousedown, m_mouseup, m_moueclick, EnableSpringPanel, m_dropother);
		}
		
		// This pads the grid to 8 slots: with 3 items, slots 3 to 7 show as empty. With 8 or more
		// items the loop does nothing.
		for(int i = showleftlist.Count; i < 8; i++) {
			if(i>=m_leftpacklist.Count){
				GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				pack.transform.name = "SoulPack"+i;
				pack.transform.parent = m_leftpaks.transform;
				pack.transform.localPosition = new Vector3(10000,0,0);
				pack.transform.localScale = Vector3.one;
				
				m_leftpacklist.Add(pack);
				C_SoulEaterpackManager packmanager = pack.GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
				m_leftsoulpacks.Add(packmanager);
			}
			m_leftpacklist[i].SetActive(true);
			m_leftsoulpacks[i].shownull(true, m_dropother);
		}
		
		// This hides the leftover slots from earlier, larger refreshes. For example, if 12 slots
		// exist and 5 items are shown, slots 5–7 are empty and 8–11 are deactivated.
		int endindex = 8;
		if(showleftlist.Count > 8){
			endindex = showleftlist.Count;
		}
		for(int i = endindex; i < m_leftpacklist.Count; i++) {
			m_leftpacklist[i].SetActive(false);
		}
		
		UpdateShow();
		
		// The right grid is built only outside soul-eater mode. In that mode m_rightpacklist stays
		// empty after the clear above.
		if(!C_SoulEaterManager.g_isSoulEater){
			List<C_PackData> temp0 = new List<C_PackData>();
			for(int i=0; i<m_rightdata.Count; i++){
				PackageBox data = m_rightdata[i] as PackageBox;
				if(data.boxState != 0){
					C_PackData pack = GetPackData(data);
					if(pack == null)continue;
					
					Z_Equip equip = (Z_Equip)pack.m_itemobj.Item;
					Z_Equip_data data0 = (Z_Equip_data) pack.m_itemobj.Data;
					
					int grooveNum = equip.Groove_num;
					// Equipment with no grooves is left out of the right grid completely.
					if(grooveNum == 0) continue;
					
					temp0.Add(pack);
				}
			}
			// showequip reads this count to choose which guide step to run.
			m_equipcount = temp0.Count;
			for(int i=0; i<temp0.Count; i++){
				itemObject itemobj = temp0[i].m_itemobj;
				Z_Equip temp = (Z_Equip)itemobj.Item;
				int grooveNum = temp.Groove_num;
				GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				if(grooveNum == 0){
					// The zero-padded index gives names that sort alphabetically in creation
					// order. For example, i=7 gives "007GroovePack".
					pack.transform.name = i.ToString("d3")+"CommPack";
				}else{
					pack.transform.name = i.ToString("d3")+"GroovePack";
				}
				pack.transform.parent = m_rightpaks.transform;
				pack.transform.localPosition = new Vector3(10000,10000,0);
				pack.transform.localScale = Vector3.one;
				
				m_rightpacklist.Add(pack);
				
				C_PackData data = temp0[i];
				m_rightpackdatalist.Add(data);
				
				C_SoulEaterpackManager packmanager = pack.GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
				
				packmanager.refresh(data, m_mousedown, m_mouseup, m_moueclick, EnableSpringPanel, m_dropother);
			}
			// This pads the right grid to 24 slots and continues the same numbering. With 24 or
			// more equipment entries, no empty slots are added.
			for(int i = temp0.Count; i < 24; i++) {
				GameObject pack = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
				pack.transform.name = i.ToString("d3")+"NullPack";
				pack.transform.parent = m_rightpaks.transform;
				pack.transform.localPosition = new Vector3(10000,10000,0);
				pack.transform.localScale = Vector3.one;
				
				m_rightpacklist.Add(pack);
				
				C_SoulEaterpackManager packmanager = pack.GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
				packmanager.shownull(false, m_dropother);
			}
			
			StartCoroutine("shuaxinright");
		}
		// false skips EnableSpringPanel, so the panels are not pulled back while the coroutines
		// are still repositioning them.
		ResetNumber(false);
	}
	
	/// <summary>
	/// Bubble sort in place, descending by Rank, then lv, then exp, then basicID. For example,
	/// ranks [2,5] become [5,2] after the first comparison. Every entry is cast to Z_Soul and
	/// hunshuxing_Data, so the list must hold only soul items.
	/// </summary>
	public void paixuhun(List<C_PackData> showleftlist){
		C_PackData temp = new C_PackData();
		for(int i = 0; i < showleftlist.Count-1; i++) {
			for(int j = 0; j < showleftlist.Count-1-i; j++) {
				Z_Soul sst = (Z_Soul)showleftlist[j].m_itemobj.Item;
				hunshuxing_Data sstdata = (hunshuxing_Data)showleftlist[j].m_itemobj.Data;
				Z_Soul st = (Z_Soul)showleftlist[j + 1].m_itemobj.Item;
				hunshuxing_Data stdata = (hunshuxing_Data)showleftlist[j + 1].m_itemobj.Data;
				// Outside soul-eater mode, a soul that is in equipment, or whose basicID is
				// 300010, is swapped one place down unconditionally on each pass. Such entries
				// sink toward the end of the list.
				if(!C_SoulEaterManager.g_isSoulEater && showleftlist[j].m_Type == 3){
					if(C_PacksManager.IsInEquiped(showleftlist[j].m_PID) || showleftlist[j].m_itemobj.basicID == 300010){
						temp = showleftlist[j + 1];
						showleftlist[j + 1] = showleftlist[j];
						showleftlist[j] = temp;
						continue;
					}
				}
				
				if(showleftlist[j + 1].m_itemobj.Rank > showleftlist[j].m_itemobj.Rank) {
					temp = showleftlist[j + 1];
					showleftlist[j + 1] = showleftlist[j];
					showleftlist[j] = temp;
					continue;
				}
				
				if(showleftlist[j + 1].m_itemobj.Rank == showleftlist[j].m_itemobj.Rank && st.lv > sst.lv) {
					temp = showleftlist[j + 1];
					showleftlist[j + 1] = showleftlist[j];
					showleftlist[j] = temp;
					continue;
				}
				
				if(showleftlist[j + 1].m_itemobj.Rank == showleftlist[j].m_itemobj.Rank && st.lv == sst.lv && st.exp > sst.exp) {
					temp = showleftlist[j + 1];
					showleftlist[j + 1] = showleftlist[j];
					showleftlist[j] = temp;
					continue;
				}
				
				if(showleftlist[j + 1].m_itemobj.Rank == showleftlist[j].m_itemobj.Rank && st.lv == sst.lv && st.exp == sst.exp && showleftlist[j + 1].m_itemobj.basicID > showleftlist[j].m_itemobj.basicID) {
					temp = showleftlist[j + 1];
					showleftlist[j + 1] = showleftlist[j];
					showleftlist[j] = temp;
					continue;
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 0.1 s so the new slots exist, then asks the grid to reposition. After another 0.2 s it
	/// resets clipping and restores the position and clip range saved in Awake.
	/// </summary>
	public IEnumerator shuaxinleft(){
		yield return new WaitForSeconds(0.1f);
		if(!C_SoulEaterManager.g_isSoulEater || !C_SoulEaterManager.g_ismain){
			m_leftgrd.repositionNow = true;
			yield return new WaitForSeconds(0.2f);
			m_leftdragpanel.repositionClipping = true;
			m_leftpaks.transform.localPosition = m_leftoldposition;
			UIPanel tempPanel = m_leftpaks.GetComponent("UIPanel") as UIPanel;
			tempPanel.clipRange = m_leftoldcliprange;
		}
	}
	
	/// <summary>
	/// Same sequence as shuaxinleft for the right table, but without the mode check.
	/// </summary>
	public IEnumerator shuaxinright(){
		yield return new WaitForSeconds(0.1f);
		m_rightgrd.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		m_rightdragpanel.repositionClipping = true;
		m_rightpaks.transform.localPosition = m_rightoldposition;
		UIPanel tempPanel = m_rightpaks.GetComponent("UIPanel") as UIPanel;
		tempPanel.clipRange = m_rightoldcliprange;
	}
	
	public void EnableSpringPanel(){
		// The condition reduces to g_isSoulEater or g_maindata != null. In that case the left
		// panel is pulled back inside its bounds; otherwise the right panel is.
		if(C_SoulEaterManager.g_isSoulEater || !C_SoulEaterManager.g_isSoulEater && C_SoulEaterManager.g_maindata != null){
			m_leftdragpanel.RestrictWithinBounds(true);
		}else{
			m_rightdragpanel.RestrictWithinBounds(true);
		}
	}
	
	/// <summary>
	/// Returns null when a filled box's item can no longer be found, and callers skip such entries.
	/// A box with boxState 0 gives a transparent placeholder with PID "-1".
	/// </summary>
	public static C_PackData GetPackData(PackageBox temp) 
	{
		C_PackData returntemp  = new C_PackData();
		if(temp.boxState != 0) 
		{
			itemObject item = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(temp.propID);
			if(item == null){
				return null;
			}
			returntemp.m_PID = item.propID;
			returntemp.m_Type = item.type;
			returntemp.m_Number = item.num;
			// The resource string is split into a list whose first entry is the atlas name and
			// whose second is the icon name.
			ArrayList resources = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(item.basicID));
			returntemp.m_atlasname = resources[0].ToString();
			returntemp.m_IcoName = resources[1].ToString();
			returntemp.m_StatusName = "Transparent";
			//根据不同的类型设置不同的数据
			switch(returntemp.m_Type) 
			{
				case 1:
					Z_Equip equip = (Z_Equip)item.Item;
					if(C_PacksManager.IsEquiped(item.propID))
					{
						returntemp.m_StatusName = "wz_equiped";
					}
                    Z_Equip_data data = (Z_Equip_data)item.Data;
					returntemp.m_itemlv = System.Convert.ToInt32(data.getRank());
					returntemp.m_EnhancedLevel = equip.EnhancedLevel;
					break;
				case 2:
                    Z_Item_data kkstingk = (Z_Item_data)item.Data;
                    returntemp.m_itemlv = System.Convert.ToInt32(kkstingk.getRank());
                    break;
				case 5:
                    break;
				case 3:
					if(C_PacksManager.IsInEquiped(item.propID))
					{
						returntemp.m_StatusName = "wz_equiped";
					}
					Z_Soul soul = (Z_Soul)item.Item;
					hunshuxing_Data hundata = (hunshuxing_Data)item.Data;
					int soullv = soul.lv;
					// Soul items override the icon with the soul kind and use a fixed atlas.
					returntemp.m_IcoName = hundata.getKind().ToString();
					returntemp.m_itemlv = hundata.getRank();
					returntemp.m_atlasname = "Atlas_soul_1";
					break;
				case 4:
					Z_Item_data kkstingdd = (Z_Item_data)item.Data;
                    returntemp.m_itemlv = System.Convert.ToInt32(kkstingdd.getRank());
					break;
				default:
					returntemp.m_Number = 0;
					returntemp.m_IcoName = "Transparent";
					returntemp.m_StatusName = "Transparent";
					break;
			}
			returntemp.m_packbox = temp;
			returntemp.m_itemobj = item;
			
			// The displayed number drops by one for each entry in g_disequiplist that holds this
			// same PackageBox object. The test compares references, not IDs.
			for(int i=0; i<C_SoulEaterManager.g_disequiplist.Count; i++){
				if(C_SoulEaterManager.g_disequiplist[i] != null && temp == C_SoulEaterManager.g_disequiplist[i].m_packbox){
					returntemp.m_Number--;
				}
			}
		}else {
			returntemp.m_PID = "-1";
			returntemp.m_Type = -1;
			returntemp.m_Number = 0;
			returntemp.m_StatusName = "Transparent";
			returntemp.m_IcoName = "Transparent";
			returntemp.m_atlasname = "Atlas_soul_1";
		}
		return returntemp;
	}
	
	/// <summary>
	/// The stored callbacks are passed to each slot in RefreshPack. With issetrefresh false, slots
	/// that already exist keep their old callbacks until the next refresh.
	/// </summary>
	public void SetMousefunction(System.Action mousedown, System.Action mouseup, System.Action mouseclick, System.Action dropother, bool issetrefresh = true){
		m_mousedown = mousedown;
		m_mouseup = mouseup;
		m_moueclick = mouseclick;
		m_dropother = dropother;
		
		if(issetrefresh){
			SetRefresh();
		}
	}
	
	/**
	 * 重订魂石的数量显示
	 */
	public void ResetNumber(bool isenble = true){
		// Counts how often each slot's PID appears among the main data and the g_disequiplist
		// entries, and passes that count to the slot. For example, if the main data and two
		// entries share PID "A", the slot for "A" gets 3.
		List<C_PackData> list = new List<C_PackData>();
		if(C_SoulEaterManager.g_maindata != null){
			list.Add(C_SoulEaterManager.g_maindata);
		}
		for(int i=0; i<C_SoulEaterManager.g_disequiplist.Count; i++){
			if(C_SoulEaterManager.g_disequiplist[i] != null){
				list.Add(C_SoulEaterManager.g_disequiplist[i]);
			}
		}
		for(int i=0; i<m_leftpackdatalist.Count; i++){
			int num = 0;
			for(int j=0; j<list.Count; j++){
				if(m_leftpackdatalist[i].m_PID.Equals(list[j].m_PID)){
					num++;
				}
			}
			C_SoulEaterpackManager temp = m_leftpacklist[i].GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
			temp.ResetNumber(num);
		}
		
		for(int i=0; i<m_rightpackdatalist.Count; i++){
			int num = 0;
			for(int j=0; j<list.Count; j++){
				if(m_rightpackdatalist[i].m_PID.Equals(list[j].m_PID)){
					num++;
				}
			}
			C_SoulEaterpackManager temp = m_rightpacklist[i].GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
			temp.ResetNumber(num);
		}
		
		if(isenble){
			EnableSpringPanel();
		}
	}
	
	/// <summary>
	/// Only filled slots are refreshed, because the loops run over the data lists rather than the
	/// slot lists.
	/// </summary>
	public void RefreshSelect() {
		for(int i = 0; i < m_leftpackdatalist.Count; i++) {
			C_SoulEaterpackManager temp = m_leftpacklist[i].GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
			temp.RefreshSelect();
		}
		for(int i = 0; i < m_rightpackdatalist.Count; i++) {
			C_SoulEaterpackManager temp = m_rightpacklist[i].GetComponent("C_SoulEaterpackManager") as C_SoulEaterpackManager;
			temp.RefreshSelect();
		}
	}
	
	public void showequip(){
		// The equipment panel is shown by moving it into view; hideequip moves it 10000 units
		// down.
		m_equipobj.transform.localPosition = new Vector3(0,0,-40);
		if(m_equipcount > 0){
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canfz");
		}else{
			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(100)){
				for(int i=97; i<103; i++){
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(i);
				}
				C_NewbieGuideManager.g_next_is_hide_valuebg = false;
				C_NewbieGuideManager.g_updatehide = true;
			}
		}
	}
	public void hideequip(){
		m_equipobj.transform.localPosition = new Vector3(0,-10000,-40);
	}
	
	public void ClearBtn(){
		// Does nothing while g_allenable is false.
		if(!C_SoulEaterManager.g_allenable){
			return;
		}
		Z_Player_Manager.getInstants().getPlayer_PackageInfo().cleanUp(Z_Player_Manager.getInstants());
	}
	
	/**
	 * 获取魂晶
	 */
	public List<C_PackData> GetCanHun(){
		List<C_PackData> list = new List<C_PackData>();
		for(int i=0; i<m_leftpackdatalist.Count; i++){
			if(m_leftpackdatalist[i].m_itemobj.basicID == 300010){
				int num = m_leftpackdatalist[i].m_itemobj.num;
				for(int j=num; j>0; j--){
					list.Add(m_leftpackdatalist[i]);
				}
			}
		}
		return list;
	}
	
	/// <summary>
	/// Picks the default selection. In soul-eater main mode it takes the last slot whose PID
	/// differs from the main data and scrolls to the end. In non-main mode it takes the first slot.
	/// Otherwise it takes the first slot that is not an equipped soul. If nothing matches, the
	/// selection is cleared.
	/// </summary>
	public void XuanZhongGuiZe(){
		if(m_leftpackdatalist == null)return;
		if(C_SoulEaterManager.g_isSoulEater){
			if(C_SoulEaterManager.g_ismain){
				for(int i=m_leftpackdatalist.Count-1; i>=0; i--){
					if(C_SoulEaterManager.g_maindata.m_PID != m_leftpackdatalist[i].m_PID){
						C_SoulEaterManager.g_selectdata = m_leftpackdatalist[i];
						C_SoulEaterManager.g_selectobj = m_leftpacklist[i];
						m_scrollbar.scrollValue = 1;
						return;
					}
				}
			}else{
				if(m_leftpackdatalist != null){
					if(0 < m_leftpackdatalist.Count){
						C_SoulEaterManager.g_selectdata = m_leftpackdatalist[0];
						C_SoulEaterManager.g_selectobj = m_leftpacklist[0];
						m_scrollbar.scrollValue = 0;
						return;
					}
				}
			}
		}else{
			for(int i=0; i<m_leftpackdatalist.Count; i++){
				if(C_PacksManager.IsInEquiped(m_leftpackdatalist[i].m_PID) && m_leftpackdatalist[i].m_Type == 3){
					continue;
				}
				C_SoulEaterManager.g_selectdata = m_leftpackdatalist[i];
				C_SoulEaterManager.g_selectobj = m_leftpacklist[i];
				m_scrollbar.scrollValue = 0;
				return;
			}
		}
		C_SoulEaterManager.g_selectdata = null;
		C_SoulEaterManager.g_selectobj = null;
	}
	
	
	/// <summary>
	/// Set only by RefreshPack outside soul-eater mode; otherwise it keeps its previous value.
	/// </summary>
	int m_equipcount = 0;
	
	/**
	 * 选择放上去
	 */
	public bool SelectFuhun(){
		// Simulates a click on the first selectable left slot and returns false when there is
		// none.
		C_SoulEaterpackManager temp = GetCanSelectpack();
		if(null == temp){
			return false;
		}
		temp.OnClick();
		return true;
	}
	
	/**
	 * 获取可以选择的包裹
	 */
	public C_SoulEaterpackManager GetCanSelectpack(){
		// Only main mode can have a selectable slot. All created left slots are scanned in index
		// order, padding slots included, and the first that passes checkselect is returned.
		if(!C_SoulEaterManager.g_ismain){
			return null;
		}
		for(int j=0; j<m_leftsoulpacks.Count; j++){
			if(m_leftsoulpacks[j].checkselect()){
				return m_leftsoulpacks[j];
			}
		}
		return null;
	}
}
