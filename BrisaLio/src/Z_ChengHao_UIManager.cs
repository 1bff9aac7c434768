/*
 * Drives the title screen, which shows a column of category buttons, a column of title buttons and
 * a description panel. Selecting a category or title only records the choice and raises flags.
 * Update then does the work in a fixed order: rebuild category buttons, rebuild or patch title
 * buttons, refresh the description, refresh selection highlights, sync the sliders, and refresh
 * the count labels. Each flag is cleared after its pass runs. The static flags can be raised from
 * any class, and Update acts on them in the next frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Z_ChengHao_UIManager : MonoBehaviour {

	public static bool isUpdateChengHaoEquipNum = false;
	
	public UITable fenlei_table;
	public UITable mingcheng_table;
	
	public Z_ChengHao_UIDes des;
	public GameObject fenlei_res_go;
	public GameObject mingcheng_res_go;
	public UIScrollBar fenlei_scroll_bar;
	public UISlider fenlei_slider;
	public UIScrollBar mingcheng_scroll_bar;
	
	public UISlider mingcheng_slider;
	public UILabel chenghao_get_num_label;
	//刷新称号装备数量
	
	public UILabel chenghao_equipnum_label;

	
	/// <summary>
	/// -1 means nothing is selected yet, so the first Set call gets past its equality check.
	/// </summary>
	private int current_fenlei_index = -1;
	private int current_chenghao_id = -1;
	
	private bool isUpdateFenLei = false;
	public static bool isUpdateMingCheng = false;
	public static bool isResetMingChengPos = false;
	/// <summary>
	/// A nonzero value limits the next title refresh to the buttons showing that id.
	/// UpdateMingCheng resets it to 0.
	/// </summary>
	public static int update_mingcheng_btn_ch_id = 0;
	public static bool isUpdateChengHaoInfo = false;
	
	private bool isUpdateBtns = false;
	private bool isNeedBtnAni = false;
	
	private bool isUpdateChengHaoGetNum = false;
	
	
	public List<ChenghaoData> chenghaoList = new List<ChenghaoData>();
	public ArrayList fenlei_index_list = new ArrayList();
	
	
	private List<Z_ChengHao_FenLeiBtn> fenlei_btns = new List<Z_ChengHao_FenLeiBtn>();
	private List<Z_ChengHao_MingChengBtn> mingcheng_btns = new List<Z_ChengHao_MingChengBtn>();
	
	// Use this for initialization
	void Start () {
	
	}
	public int getCurrentChengHaoID(){
		return current_chenghao_id;
	}
	
	public int getCurrentFenLeiIndex(){
		return current_fenlei_index;
	}
	
	public void show(){
		//称号界面的装备数量同步刷新
		C_CommMainbgManager.SetShow(0, false);
		Init ();
		//称号获得比例要每次打开界面都必须刷新
		isUpdateChengHaoGetNum = true;
		isUpdateChengHaoEquipNum = true;
		UpdateChengHaoGetNum();
		
		UpdateChengHaoEquipNum();
		this.transform.localPosition = new Vector3(0f,0f,this.transform.localPosition.z);
		//称号新手相关
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14","chenghao");
	}
	/**
	 * 刷新称号装备数量
	 * */
	public void UpdateChengHaoEquipNum()
	{
	
		if(isUpdateChengHaoEquipNum)
		{
			int equipnumcenghao=Z_Player_Manager.getInstants().GetChengHaoManager().equip_chenghao_list.Count;
			int vipequipnum=Z_Player_Manager.getInstants().GetVIPManager().GetChengHaoEquipNum();
			string strTemp = Z_Tools.ui_chars_get("chenghaoequipinfodes01");
			// The "XX" placeholder becomes "equipped/allowed", e.g. "2/3".
			strTemp = strTemp.Replace("XX",equipnumcenghao+"/"+vipequipnum);
			Vip vipinfo=VipControl.getInstance().getNextVipAddEquipChengHao(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
			if(vipinfo!=null)
			{
				int nexvip=vipinfo.getViplv();
				int equipednum=Z_Player_Manager.getInstants().GetVIPManager().GetAddChengHaoEquipNum();
				
				// This is how many slots the next qualifying level would add. For example, if
				// getFunction17 gives 3 and 1 is already added, Y becomes 2.
				int nextaddnum=vipinfo.getFunction17()-equipednum;
				string strTemp2 = Z_Tools.ui_chars_get("chenghaoequipinfodes02");
				strTemp2 = strTemp2.Replace("X",nexvip.ToString());
				strTemp2 = strTemp2.Replace("Y",nextaddnum.ToString());
				strTemp+=strTemp2;
				
			}
			
			chenghao_equipnum_label.text=strTemp;
			isUpdateChengHaoEquipNum=false;
		}
	}
	
	public void Init(){
		fenlei_index_list = ChenghaoDataControl.getInstance().getChengHaoFenleiList();
		
		fenlei_scroll_bar.scrollValue = 0f;
		
		// If the category is already 0 from an earlier opening, the early return in
		// SetCurrentFenLeiIndex leaves the title list and flags unchanged.
		SetCurrentFenLeiIndex(0);
	}
	
	public void SetCurrentFenLeiIndex(int index){
		// Reselecting the same category does nothing, so the buttons are not rebuilt.
		if(current_fenlei_index == index){
			return;
		}
		
		current_fenlei_index = index;
		
		chenghaoList = ChenghaoDataControl.getInstance().getChengHaoListByFenLeiIndex(current_fenlei_index);
		
		// The category must hold at least one title; its first title becomes the selection.
		ChenghaoData chenghaodata = chenghaoList[0];
		SetCurrentChengHaoID(chenghaodata.getID());
		
		isUpdateFenLei = true;
		isUpdateMingCheng = true;
		isResetMingChengPos = true;
		
		isUpdateBtns = true;
		// A category change repaints the highlights without animation. A title change inside a
		// category animates them.
		isNeedBtnAni = false;
	}
	
	public void SetCurrentChengHaoID(int chenghao_id){
		if(current_chenghao_id == chenghao_id){
			return;
		}
		
		current_chenghao_id = chenghao_id;
		
		des.Init(this, current_chenghao_id);
		
		isUpdateBtns = true;
		isNeedBtnAni = true;
	}
	
	public void OnFenLeiSliderChange(){
		// The slider drives the scroll bar here. UpdateScrollBar copies values back the other way
		// each frame.
		fenlei_scroll_bar.scrollValue = fenlei_slider.sliderValue;
	}
	
	public void OnMingChengSliderChange(){
		mingcheng_scroll_bar.scrollValue = mingcheng_slider.sliderValue;
	}
	
	public void hide(){
		C_CommMainbgManager.SetHide();
		Const.setGameActorControl(true);
		
		if(transform != null){
			// The panel is hidden by moving it far away, not by deactivating it. z is kept.
			transform.localPosition = new Vector3(10000f,10000f,transform.localPosition.z);
		}
		
		// The hide action is unregistered only when both singletons exist.
		if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance){
			Z_Hall_MonoManager.Instance.ClearHideActionList(this.hide);
		}
		
		fenlei_scroll_bar.scrollValue = 0f;
		mingcheng_scroll_bar.scrollValue = 0f;
		//在隐藏界面的时候通知
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","chenghaoclosed");
	}
	
	// Update is called once per frame
	void Update () {
		UpdateFenLei();
		UpdateMingCheng();
		UpdateChengHaoInfo();
		UpdateBtns();
		UpdateScrollBar();
		UpdateChengHaoGetNum();
		UpdateChengHaoEquipNum();
	}
	
	public void UpdateFenLei(){
		if(isUpdateFenLei){
			fenlei_btns.Clear();
			for(int v = 0; v < fenlei_index_list.Count; v++){
				int current_index = (int)fenlei_index_list[v];
				// An existing child with a matching name is reused, and a new one is instantiated
				// only if none exists. "d2" pads the index, e.g. 3 becomes "fenlei_btn03".
				Transform temp_fenlei_btn = fenlei_table.transform.FindChild("fenlei_btn" + current_index.ToString("d2"));
				if(temp_fenlei_btn == null){
					GameObject go_fenlei = UnityEngine.Object.Instantiate(this.fenlei_res_go) as GameObject;
					temp_fenlei_btn = go_fenlei.transform;
				}
				
				temp_fenlei_btn.name = "fenlei_btn" + current_index.ToString("d2");
				temp_fenlei_btn.parent = fenlei_table.transform;
				// Buttons are stacked 88 units apart: index v = 2 sits at y = -176.
				temp_fenlei_btn.localPosition = new Vector3(0f,-88 * v,0f);
				temp_fenlei_btn.localScale = Vector3.one;
				
				Z_ChengHao_FenLeiBtn fenlei_btn = temp_fenlei_btn.GetComponent<Z_ChengHao_FenLeiBtn>();
				
				fenlei_btn.Init(this,current_index);
				
				fenlei_btns.Add(fenlei_btn);
			}
			
			mingcheng_scroll_bar.scrollValue = 0f;
			
			
			isUpdateFenLei = false;
		}
	}
	
	public void UpdateMingCheng(){
		if(isUpdateMingCheng){
			//仅仅更新界面上正在显示的按钮
			if(update_mingcheng_btn_ch_id != 0){
				foreach(Z_ChengHao_MingChengBtn mingchengbtn in mingcheng_btns){
					if(mingchengbtn.chenghao_id == update_mingcheng_btn_ch_id){
						mingchengbtn.Init(this, update_mingcheng_btn_ch_id);
					}
				}
			}else{
				mingcheng_btns.Clear();
				//先将本界面上孩子都是的显示都置为 不显示
				for(int i=0;i<mingcheng_table.transform.childCount;i++){
					Transform temp_mingcheng_btn = mingcheng_table.transform.GetChild(i);
					temp_mingcheng_btn.gameObject.SetActive(false);
				}
				List<ChenghaoData> chenghaoList1 = new List<ChenghaoData>();
				// Two passes build the display order: owned titles first, then the rest. Each
				// group keeps its order from chenghaoList.
				for(int v = 0; v < chenghaoList.Count; v++){
					ChenghaoData chenghaodata = chenghaoList[v];
					int chenghao_id = chenghaodata.getID();
					bool isHaveChengHao = Z_Player_Manager.getInstants().GetChengHaoManager().IsChengHaoGet(chenghao_id);
					if(isHaveChengHao)
					{
						chenghaoList1.Add(chenghaodata);
					}
				}
				for(int v = 0; v < chenghaoList.Count; v++){
					ChenghaoData chenghaodata = chenghaoList[v];
					int chenghao_id = chenghaodata.getID();
					bool isHaveChengHao = Z_Player_Manager.getInstants().GetChengHaoManager().IsChengHaoGet(chenghao_id);
					if(!isHaveChengHao)
					{
						chenghaoList1.Add(chenghaodata);
					}
				}
				for(int v = 0; v < chenghaoList1.Count; v++){
					ChenghaoData chenghaodata = chenghaoList1[v];
					int chenghao_id = chenghaodata.getID();
					Transform temp_mingcheng_btn = mingcheng_table.transform.FindChild("mingcheng" + chenghao_id.ToString("d2"));
					// An owned title's button carries the "00_" prefix its Init gave it.
					if(temp_mingcheng_btn == null){
						temp_mingcheng_btn = mingcheng_table.transform.FindChild("00_mingcheng" + chenghao_id.ToString("d2"));
					}
					
					if(temp_mingcheng_btn == null){
					GameObject go_mingcheng = UnityEngine.Object.Instantiate(this.mingcheng_res_go) as GameObject;
					temp_mingcheng_btn = go_mingcheng.transform;
					}
					
					// The button is given the plain name before Init. That way the next rebuild
					// can find it under either name.
					temp_mingcheng_btn.name = "mingcheng" + chenghao_id.ToString("d2");
					temp_mingcheng_btn.parent = mingcheng_table.transform;
					// Rows are 80 units apart from y = -17.5: v = 2 gives -177.5.
					temp_mingcheng_btn.localPosition = new Vector3(99.4f,-17.5f - v * 80,0f);
					
					
					temp_mingcheng_btn.localScale = Vector3.one;
					
					temp_mingcheng_btn.gameObject.SetActive(true);
					
					Z_ChengHao_MingChengBtn mingcheng_btn = temp_mingcheng_btn.GetComponent<Z_ChengHao_MingChengBtn>();
					
					mingcheng_btn.Init(this, chenghao_id);
					
					mingcheng_btns.Add(mingcheng_btn);
				}
			}
			
			
			// The scroll position resets only on a category change, not on partial updates.
			if(isResetMingChengPos){
				mingcheng_scroll_bar.scrollValue = 0f;
				
				isResetMingChengPos = false;
			}
			
			isUpdateMingCheng = false;
			update_mingcheng_btn_ch_id = 0;
		}
	}
	
	public void UpdateChengHaoInfo(){
		if(isUpdateChengHaoInfo){
			des.Init(this, current_chenghao_id);
			isUpdateChengHaoInfo = false;
		}
	}
	
	public void UpdateBtns(){
		if(isUpdateBtns){
			foreach(Z_ChengHao_FenLeiBtn fenleibtn in fenlei_btns){
				fenleibtn.SetSelectFenLeiBtn();
			}
			
			// isNeedBtnAni is applied as it stood when the flag was raised. A category change
			// leaves it false.
			foreach(Z_ChengHao_MingChengBtn mingchengbtn in mingcheng_btns){
				mingchengbtn.SetSelectChengHaoBtn(isNeedBtnAni);
			}
			
			isUpdateBtns = false;
		}
	}
	
	public void UpdateScrollBar(){
		// One-way sync from scroll bar to slider. The inequality check skips assignments when the
		// values already match.
		if(fenlei_slider.sliderValue != fenlei_scroll_bar.scrollValue){
			fenlei_slider.sliderValue = fenlei_scroll_bar.scrollValue;
		}
		
		if(mingcheng_slider.sliderValue != mingcheng_scroll_bar.scrollValue){
			mingcheng_slider.sliderValue = mingcheng_scroll_bar.scrollValue;
		}
	}
	
	public void UpdateChengHaoGetNum(){
		if(isUpdateChengHaoGetNum){
			int get_num = Z_Player_Manager.getInstants().GetChengHaoManager().GetChengHaoNum();
			int total_num = ChenghaoDataControl.getInstance().getChenghaoList().Count;
			
			// "XX" becomes "owned/total", where total counts every title across all categories.
			chenghao_get_num_label.text = Z_Tools.ui_chars_get("chenghaohuodexxge").Replace("XX", get_num + "/" + total_num);
			
			isUpdateChengHaoGetNum = false;
		}
	}
	
	public void helpBtn(){
		Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chenghaoshoujihelpstr"), 1f, false);
	}
}
