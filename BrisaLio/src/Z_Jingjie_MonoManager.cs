/*
 * Drives one UI panel: six lightable buttons, twelve slots holding ids, an energy pool, gold
 * display and score stars, all kept in step with a shared Z_Jingjie_Manager. Clicks store a button
 * state on that manager and send network requests. Results come back as flags on the manager
 * (m_recive, m_recivexishou, m_maichu, m_dianliang), which Update polls and clears each frame.
 * Each result plays a pooled star animation between fixed local positions. When a star arrives,
 * the slot array, slot icons and button states are refreshed. show or breakshow must set
 * jingjie_manager before Update runs, because Update reads its flags without a null check.
 */
using UnityEngine;
using System.Collections;
/**
 * Z_Jingjie_MonoManager
 * 功能 ：境界 monomanager
 * 
 * */
public class Z_Jingjie_MonoManager : MonoBehaviour {

	/// <summary>
	/// Cached reference fetched from Z_Player_Manager in show/breakshow; cleared whenever the
	/// static g_breakline flag is seen so it is fetched again.
	/// </summary>
	private Z_Jingjie_Manager jingjie_manager;
	/// <summary>
	/// Six top buttons; element a is initialised with id a+1, so HunButtonState 1–6 maps to index
	/// state-1.
	/// </summary>
	public C_JingYuanBtnShow[] InHunButtons;
	/// <summary>
	/// One entry per slot of kengArr, filled by UpdateBeiBao; the loop assumes this array is at
	/// least as long as kengArr.
	/// </summary>
	public C_JingYuanBeiBao[] OutHunButtons;

	//Particle
	private GameObject jj_ani_star_go;
	//金币计数器
	public UILabel m_gold;
	//兑换试管
	public C_ConverManager m_converobj;
	//吸收按钮
	public UISprite m_xssy_bg;
	public UISprite m_xssy_label;
	public BoxCollider m_xssy_colorder;
	//出售魂
	public GameObject m_chushoubtn;
	/// <summary>
	/// True when at least one slot passes checkcanfei; recomputed by UpdateBtn and read by
	/// CheckCanMai and yjtzButton.
	/// </summary>
	bool m_nengfei = false;
	/// <summary>
	/// True only when absorbing is not possible and some slot is not -1; set by CheckCanMai.
	/// </summary>
	bool m_nengmai = false;
	//界面底部的星级
	public G_Number m_num;

	//境界帮助的文字
	public GameObject m_detailhelp;
	//买魂确认框
	public C_MaiHunManager m_maihunmanager;
	//完成动画
	public Animator m_dachenggong;
	public Animator m_xiaochenggong;

	//能量池中心
	private Vector3 ExpCenterPosition;
	//石棺顶部位置
	private Vector3[] DragonCenterPosition = new Vector3[7];
	//魂出生点
	private Vector3[] HunOutPosition = new Vector3[12];
	private bool[] HunOutNumChange = new bool[7];

	/// <summary>
	/// Fills the fixed local positions used by the star animation: DragonCenterPosition is indexed
	/// by button state 1–6, HunOutPosition holds the twelve slots as two rows of six (y 129 for
	/// slots 0–5, y 51 for 6–11), and ExpCenterPosition is the pool origin. All share z -200.
	/// </summary>
	void Start () {
		//星星
		jj_ani_star_go = Z_Tools.LoadResourcesPrefab("UI/Jingjie/jj_ani_star");

		//石棺顶部位置
		DragonCenterPosition[0] = new Vector3(-74f, -110f,-200f);
		DragonCenterPosition[1] = new Vector3(-80f, -110f,-200f);
		DragonCenterPosition[2] = new Vector3(-2f, -110f,-200f);
		DragonCenterPosition[3] = new Vector3(76f, -110f,-200f);
		DragonCenterPosition[4] = new Vector3(155f, -110f,-200f);
		DragonCenterPosition[5] = new Vector3(233f, -110f,-200f);
		DragonCenterPosition[6] = new Vector3(312f, -110f,-200f);

		//能量池中心
		ExpCenterPosition = new Vector3 (-340f, +95f, -200f);

		//魂出生点
		HunOutPosition[0] = new Vector3(-77f, 129f, -200f);
		HunOutPosition[1] = new Vector3(+10f, 129f, -200f);
		HunOutPosition[2] = new Vector3(92f, 129f, -200f);
		HunOutPosition[3] = new Vector3(168f, 129f, -200f);
		HunOutPosition[4] = new Vector3(244f, 129f, -200f);
		HunOutPosition[5] = new Vector3(326f, 129f, -200f);
		HunOutPosition[6] = new Vector3(-77f, 51f, -200f);
		HunOutPosition[7] = new Vector3(+10f, 51f, -200f);
		HunOutPosition[8] = new Vector3(92f, 51f, -200f);
		HunOutPosition[9] = new Vector3(168f, 51f, -200f);
		HunOutPosition[10] = new Vector3(244f, 51f, -200f);
		HunOutPosition[11] = new Vector3(326f, 51f, -200f);
	}

	#region 界面底部的星级
	/// <summary>
	/// The score comes back as a long and is cast to int for the bottom number display.
	/// </summary>
	public void Updatesoce(){
		long num = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().GetJingJieScore(Z_Player_Manager.getInstants());
		m_num.refreshShow((int)num);
	}
	#endregion

	#region 更新魂中心的数量
	/// <summary>
	/// Copies kengArr into temp_current_jingyuans_num, a 12-entry working copy that the fly-to-pool
	/// animation marks with -1 per slot until the next copy.
	/// </summary>
	public void UpdateCurrentNum(){
		for (int a = 0; a < jingjie_manager.kengArr.Length; a++) {
			temp_current_jingyuans_num [a] = jingjie_manager.kengArr[a];
		}
	}
	#endregion

	#region 显示界面
	public void show(){
		// A pending g_breakline here only drops the cached manager so it is fetched fresh below;
		// breakshow is not called from this path.
		if (g_breakline) {
			g_breakline = false;
			jingjie_manager = null;
		}
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(10,3,1,0);

		C_CommMainbgManager.SetShow(1);

		// The panel is shown and hidden by moving it: 0,0 here, 10000,10000 in hide, keeping its
		// z.
		transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
		if (jingjie_manager == null) {
			jingjie_manager = Z_Player_Manager.getInstants().getJingjieManager();
		}
		// The order matters: the working copy is refreshed first, and UpdateBtn runs last because
		// it derives the absorb and sell flags from the current slots.
		UpdateCurrentNum();
		m_converobj.init();
		UpdateMuBei();
		UpdateBeiBao();
		Updatesoce ();
		UpdateBtn();
		
		SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("jingjie"),string.Empty);
	}
	#endregion

	#region 隐藏界面
	public void hide(){
		C_CommMainbgManager.SetHide();
		transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
		// Only when both singletons exist is this panel's hide callback removed from the hall's
		// pending hide list.
		if(null!=G_LevelManager.instance&&null!=Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
	}
	#endregion

	/// <summary>
	/// Static so any code can ask the open panel to reload; both show and Update clear it when they
	/// act on it.
	/// </summary>
	public static bool g_breakline = false;
	/// <summary>
	/// Lighter refresh than show: refetches the manager, recopies the slots and the score, and
	/// raises the global effect-update flag; slot icons and buttons are not redrawn here.
	/// </summary>
	public void breakshow(){
		if (jingjie_manager == null) {
			jingjie_manager = Z_Player_Manager.getInstants().getJingjieManager();
		}
		UpdateCurrentNum();
		Updatesoce ();
		Const.PLAYER_JINGJIE_UI_EFFECT_UPDATE = true;
	}

	#region 相关逻辑---回调事件（需要手动处理事件）
	void Update () {
		// On a reload request the frame does only breakshow and returns, so this frame's result
		// flags wait until the next Update.
		if (g_breakline) {
			g_breakline = false;
			jingjie_manager = null;
			breakshow();
			return;
		}
		UpdateAddExp_Ani();
		Play_Ani_Star_Logic();//飞的动画

		updatereciveserver();
		UpdateMai();

		//点亮魂
		if (jingjie_manager.m_dianliang) {
			jingjie_manager.m_dianliang = false;
			UpdateMuBei();
		}
	}

	/// <summary>
	/// Handles a generation result: x is the pressed top button (1–6), so the star flies from
	/// DragonCenterPosition[x] to the slot the server filled (m_kengindex), coloured by the new id.
	/// </summary>
	public void updatereciveserver(){
		if (jingjie_manager.m_recive) {
			jingjie_manager.m_recive=false;
			int x = jingjie_manager.HunButtonState;
			
			// Speed is set per launch because one shared value drives all stars; 800 here, 1000
			// for stars flying into the pool.
			ani_star_speed = 800f;
			Play_Ani_Star_Start(DragonCenterPosition[x],HunOutPosition[jingjie_manager.m_kengindex],jingjie_manager.m_hunid);
			InHunButtons[x-1].setshowtexiao();
			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo ().GetGuideIsFinis(40)){
				if(jingjie_manager.m_hunid>0){
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","liehun");
				}
				
			}
			
			showshenmumessage();
			UpdateMuBei();
		}
	}
	//升级魂提示信息
	public void showshenmumessage(){
        // The [XXX] placeholder of the localised text is replaced by the id's colour tag, its name
        // and the closing [-] tag.
        string labstr = Z_Tools.ui_chars_get("huodexxqixi").Replace("[XXX]", g_showlabelcolors[jingjie_manager.m_hunid] + Z_Tools.ui_chars_get("qixi_" + jingjie_manager.m_hunid) + "[-]");
		// A result equal to the button's highest id plays the large success animation; any other
		// non-zero id plays the small one; id 0 plays neither.
		int maxhun = Z_Jingjie_Manager.getMaxHun(jingjie_manager.HunButtonState);
		bool isspecial = false;
		if (maxhun == jingjie_manager.m_hunid) {
			m_dachenggong.gameObject.SetActive(true);
			m_dachenggong.Play("shenyuan");
			labstr += "    " + g_showlabelcolors[jingjie_manager.m_hunid] + C_JingYuanBeiBao.GetShowAdd(jingjie_manager.m_hunid, 1) + "[-]";
			Invoke("hideda",1.2f);
			isspecial=true;
			G_MusicManager.playEffectMusic("sys151",true);
		}else if(jingjie_manager.m_hunid!=0){
			m_xiaochenggong.gameObject.SetActive(true);
			m_xiaochenggong.Play("shenyuan");
			labstr += "    " + g_showlabelcolors[jingjie_manager.m_hunid] + C_JingYuanBeiBao.GetShowAdd(jingjie_manager.m_hunid, 1) + "[-]";
			Invoke("hidexiao",1.2f);
			isspecial=true;
			G_MusicManager.playEffectMusic("sys151",true);
		}

        // When the unlocked button is now beyond the one just pressed, an extra line is put before
        // the message.
        if (jingjie_manager.CanTouchHunButton > jingjie_manager.HunButtonState)
        {
			labstr = Z_Tools.ui_chars_get ("chenggongdianlianggenggaojishenmu")+"\n"+labstr;
		}

		// Kept in a field because Invoke cannot pass arguments to showtiplabel.
		m_showlabel = labstr;
		// With an animation playing, the tip waits 1 second; the animation object is hidden after
		// 1.2 seconds.
		if(isspecial){
			Invoke("showtiplabel",1f);
		}else{
			showtiplabel();
		}
	}
	public void hideda(){
		m_dachenggong.gameObject.SetActive(false);
	}
	public void hidexiao(){
		m_xiaochenggong.gameObject.SetActive(false);
	}
	private string m_showlabel=string.Empty;
	public void showtiplabel(){
		Z_Tip_Manager.getInstants().StartTipLabel(m_showlabel, 0,false);
	}

	#region 颜色的值
    /// <summary>
    /// Particle colours indexed directly by id 0–6; Play_Ani_Star_Start reads g_showcolors[id], so
    /// ids outside 0–6 would go out of range.
    /// </summary>
    public static Color[] g_showcolors = {
											new Color( 51 / 255f,  32 / 255f,  32 / 255f), 
											new Color(255 / 255f, 255 / 255f, 255 / 255f), 
											new Color(  0 / 255f, 255 / 255f,  12 / 255f), 
											new Color(  0 / 255f, 118 / 255f, 255 / 255f),
											new Color(251 / 255f,   0 / 255f, 255 / 255f), 
											new Color(255 / 255f,   0 / 255f,   0 / 255f),
											new Color(230 / 255f, 255 / 255f,   0 / 255f)
										};

	/// <summary>
	/// Text colour tags indexed by id 0–6, in [rrggbb] form and closed with [-] where used.
	/// </summary>
	public static string[] g_showlabelcolors = {
										"[dd8c8c]", 
										"[ffffff]", 
										"[00ff0c]", 
										"[0076ff]",
										"[fb00ff]", 
										"[ff0000]",
										"[e6ff00]"
									};
	/// <summary>
	/// Ids 1–6 get their own tag; id 1 and every other value fall back to white.
	/// </summary>
	public static string GetColorQiXi(int id)
	{
		string c = "[ffffff]";
		switch (id)
		{
			case 1: c = "[ffffff]"; break;
			case 2: c = "[35941e]"; break;
			case 3: c = "[17e1d9]"; break;
			case 4: c = "[d612e1]"; break;
			case 5: c = "[f62a2e]"; break;
			case 6: c = "[ffca39]"; break;

			default: c = "[ffffff]"; break;
		}
		return c;
	}
	#endregion


	#endregion
	#region 回调常见
	/// <summary>
	/// m_nengfei is computed first because CheckCanMai reads it; the sell button is hidden, then
	/// shown again only in the branch where absorbing is not possible.
	/// </summary>
	public void UpdateBtn(){
		//能否放弃 
		m_nengfei = false;
		for (int a = 0; a < jingjie_manager.kengArr.Length; a++) {
			if(checkcanfei(a)){
				m_nengfei = true;
				break;
			}
		}
		//出售魂
		CheckCanMai ();
		m_chushoubtn.SetActive(false);

		if (m_nengfei) {
			// Swaps every "1" in the sprite name for "3" and back, so for example "btn_1" becomes
			// "btn_3"; the collider is disabled with it so the greyed button ignores clicks.
			m_xssy_bg.spriteName = m_xssy_bg.spriteName.Replace("3","1");
			m_xssy_label.color = Color.white;
			m_xssy_colorder.enabled = true;
			//引导
			if(Z_Player_Manager.getInstants().getPlayer_GuideInfo ().GetGuideIsFinis(40)){
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","canxina");
			}
		} else {
			m_xssy_bg.spriteName = m_xssy_bg.spriteName.Replace("1","3");
			m_xssy_label.color = Color.gray;
			m_xssy_colorder.enabled = false;
			if(m_nengmai){
				m_chushoubtn.SetActive(true);
			}
			//引导
			if(Z_Player_Manager.getInstants().getPlayer_GuideInfo ().GetGuideIsFinis(40)){
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","xina");
			}
		}
	}
	//魂button icon + 顶层显示
	public void UpdateMuBei(){
		// Gold is written plain here and rewritten in red below if the lit button reports a
		// shortage.
		m_gold.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + "";
		for (int a = 0; a < InHunButtons.Length; a++) {
			InHunButtons[a].init(a + 1);
			// Only the button at CanTouchHunButton-1 is lit; for example CanTouchHunButton 3
			// lights index 2, and all others are darkened.
			if (jingjie_manager.CanTouchHunButton - 1 == a) {
				InHunButtons[a].SetWhite();

				// A '[' in the button's gold text means it holds a colour tag, which is treated as
				// the not-enough-gold state.
				if(InHunButtons[a].m_gold_value.text.Contains("[")){        //当金币数量不够时会发光
                    m_gold.text = "[ff0000]" + Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + "";


					if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo ().GetGuideIsFinis(40)){
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(7);
                        C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                    }

				}else{
					//引导
					if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo ().GetGuideIsFinis(40)){
						Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","canliehun");
					}
				}
			} else {
				InHunButtons[a].SetDark();
			}
		}
	}
	//背包魂button icon + 顶层剩余数量显示
	public void UpdateBeiBao(){
		for (int a = 0; a < jingjie_manager.kengArr.Length; a++) {
			OutHunButtons [a].show(jingjie_manager.kengArr [a]);
		}
	}
	//魂，进入能量池动画。，，同时数值
	public void UpdateAddExp_Ani(){
		// Handles an absorb result once. A single click (hun_to_exp_center_one) flies one slot;
		// the one-key path flies every slot index listed in m_feilist.
		if (jingjie_manager.m_recivexishou) {
			jingjie_manager.m_recivexishou=false;
			ani_star_speed = 1000f;
			if (hun_to_exp_center_one) {
				// Outer states are 100–111, so %100 gives the slot index; for example 105 gives
				// slot 5.
				int x = (jingjie_manager.HunButtonState % 100);
				if (temp_current_jingyuans_num [x] != 0 && temp_current_jingyuans_num [x]!=-1) {
					// The target is stacked by id below the pool origin, 52 units apart: id 3
					// lands at y 95 - 2*52 = -9.
					Play_Ani_Star_Start (HunOutPosition [x], new Vector3(ExpCenterPosition.x, ExpCenterPosition.y-(temp_current_jingyuans_num [x]-1)*cha, ExpCenterPosition.z), temp_current_jingyuans_num [x]);
					// Marking -1 stops the same slot flying again before the next UpdateCurrentNum
					// recopies the slots.
					temp_current_jingyuans_num[x]=-1;
				}
				hun_to_exp_center_one = false;
			} else if (hun_to_exp_center_all) {
				for(int a=0;a<jingjie_manager.m_feilist.Count;a++){
					int id = jingjie_manager.m_feilist[a];
					Play_Ani_Star_Start (HunOutPosition [id], new Vector3(ExpCenterPosition.x, ExpCenterPosition.y-(temp_current_jingyuans_num [id]-1)*cha, ExpCenterPosition.z), temp_current_jingyuans_num [id]);
					temp_current_jingyuans_num[id]=-1;
				}
				hun_to_exp_center_all = false;
			}

			// The score is read after the server changed the pools and animated with numAddTo; the
			// battle value is then recalculated.
			int flush_score = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().GetJingJieScore(Z_Player_Manager.getInstants());
			m_num.numAddTo(flush_score);
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(),0,null);
			string s = Z_Tools.ui_chars_get("shenyuanyibeixishourenwunenglitisheng");//适配多语言
			Z_Tip_Manager.getInstants().StartTipLabel(s);
		}
	}
	//检查能否放弃吸收 
	public bool checkcanfei(int index){
		// Empty (-1) and id-0 slots can never be absorbed.
		int hunid = jingjie_manager.kengArr [index];
		if(hunid==-1|| hunid == 0){
			return false;
		}
		int count = 0;
		// Counts copies of this id in slots 0..index inclusive, so later duplicates include the
		// earlier ones. For example, kengArr starting [2,2] with pool 2 at 9 of max 10: index 0
		// gives 9+1=10 (allowed), index 1 gives 9+2=11 (refused).
		for(int a=0;a<(index+1);a++){
			if(jingjie_manager.kengArr[a] == hunid){
				count++;
			}
		}
		//够不够放入魂池
		int max = jingjie_manager.jingyuans[hunid-1].GetExp_Data().getMax();
		int current = jingjie_manager.jingyuans[hunid-1].getOnnum();
		if (current + count > max) {
			return false;
		}
		return true;
	}
	#endregion

	#region   魂，飞到能量池 动画处理

	/// <summary>
	/// Vertical spacing between per-id landing points in the pool.
	/// </summary>
	private int cha = 52;
	/**
	 * StartPosition    魂的起始值
	 * EndPosition      魂能量池的最终位置 
	 * 
	 * */
	public void Play_Ani_Star_Start(Vector3 startPosition, Vector3 endPosition,int jingyuan_id){
		// Reuses an idle pooled entry when one exists; a fresh entry gets its GameObject
		// instantiated from the prefab loaded in Start.
		Ani_Star_Class temp = Play_Ani_Star_GetAsc();

		if (temp.go == null) {
            temp.go = Instantiate(jj_ani_star_go) as GameObject;
		}
		temp.give_jingyuan_id = jingyuan_id;

		temp.EndPosition = endPosition;
		temp.go.SetActive(true);
		C_JingJieParticles temptest = temp.go.GetComponentInChildren<C_JingJieParticles>();
		Color color = g_showcolors[jingyuan_id];
		temptest.setcolor(color);
		temptest.setsize(jingyuan_id);

		temp.go.transform.name = "Ani_Star" + jingyuan_id;
		// Parented to this panel so the positions are in the panel's local space, matching the
		// fixed positions from Start.
		temp.go.transform.parent = transform;
		
		temp.go.transform.localPosition = startPosition;
		temp.go.transform.localScale = Vector3.one;

		// A reused entry is already in the list; only a new one is added.
		if (!ani_star_go_list.Contains (temp)) {
			ani_star_go_list.Add(temp);
		}
	
		Start_Ani_Star = true;
	}
	
	/// <summary>
	/// Set when a star starts, but Play_Ani_Star_Logic recomputes it every frame from the active
	/// entries.
	/// </summary>
	bool Start_Ani_Star = false;
	/// <summary>
	/// Pool of Ani_Star_Class entries; entries are never removed, only deactivated and reused.
	/// </summary>
	private ArrayList ani_star_go_list = new ArrayList();
	/// <summary>
	/// Units per second for MoveTowards; overwritten before each launch (800 or 1000).
	/// </summary>
	public float ani_star_speed = 0.0002f;
	
	/// <summary>
	/// One pooled star: its GameObject, its target and the id it carries; an inactive GameObject
	/// means the entry is free.
	/// </summary>
	public class Ani_Star_Class{
		public int give_jingyuan_id;
		public GameObject go;
		public Vector3 EndPosition;
	}
	
	/// <summary>
	/// Returns the first entry whose GameObject is inactive, or a new entry that is not yet in the
	/// list and has no GameObject.
	/// </summary>
	public Ani_Star_Class Play_Ani_Star_GetAsc(){
		for (int a = 0; a < ani_star_go_list.Count; a++) {
			Ani_Star_Class temp = ani_star_go_list[a] as Ani_Star_Class;
			if (!temp.go.activeSelf) {
				return temp;
			}
		}
		return new Ani_Star_Class();
	}
	
	/// <summary>
	/// Moves stars each frame while any is active. MoveTowards returns the target exactly once
	/// within one step, so the exact Equals test detects arrival.
	/// </summary>
	public void Play_Ani_Star_Logic(){
		Start_Ani_Star = false;
		foreach (Ani_Star_Class temp in ani_star_go_list) {
			if(temp.go.activeSelf){
				Start_Ani_Star = true;
				break;
			}
		}
		
		//判断
		if (Start_Ani_Star) {
			foreach (Ani_Star_Class temp in ani_star_go_list) {
				temp.go.transform.localPosition = Vector3.MoveTowards(temp.go.transform.localPosition, temp.EndPosition, ani_star_speed * Time.deltaTime);
				
				Vector3 now = temp.go.transform.localPosition;
				if(now.Equals(temp.EndPosition)){
					// Only stars aimed at the pool share its x, so only those reinitialise the
					// converter.
					if(temp.EndPosition.x == ExpCenterPosition.x){
						m_converobj.init();
					}
					// On arrival the working slot copy, slot icons and buttons are refreshed and
					// the star is deactivated for reuse.
					UpdateCurrentNum();
					UpdateBeiBao();
					UpdateBtn();
					temp.go.SetActive(false);
				}
			}
			Start_Ani_Star = false;
		}
	}

	#endregion


	#region 境界开始界面

	#region 按钮处理
	/*
	 *  根据按钮id 传输不同id 值  
	 *  能量池 1, 2, 3,4 ,5,6
	 *  能量池坑 100,101,102,103,104,105,106,107,108,109,110,111
	 * */
	public void InHunButton1(){
		// Top buttons pass 1–6; slot buttons pass 100–111, which BeiBaoClick turns into slot index
		// 0–11 with %100.
		ChangeHunButtonState(1);
	}
	public void InHunButton2(){
		ChangeHunButtonState(2);
	}
	public void InHunButton3(){
		ChangeHunButtonState(3);
	}
	public void InHunButton4(){
		ChangeHunButtonState(4);
	}
	public void InHunButton5(){
		ChangeHunButtonState(5);
	}
	public void InHunButton6(){
		ChangeHunButtonState(6);
	}
	public void OutHunButton1(){
		ChangeHunButtonState(100);
	}
	public void OutHunButton2(){
		ChangeHunButtonState(101);
	}
	public void OutHunButton3(){
		ChangeHunButtonState(102);
	}
	public void OutHunButton4(){
		ChangeHunButtonState(103);
	}
	public void OutHunButton5(){
		ChangeHunButtonState(104);
	}
	public void OutHunButton6(){
		ChangeHunButtonState(105);
	}
	public void OutHunButton7(){
		ChangeHunButtonState(106);
	}
	public void OutHunButton8(){
		ChangeHunButtonState(107);
	}

	public void OutHunButton9(){
		ChangeHunButtonState(108);
	}
	public void OutHunButton10(){
		ChangeHunButtonState(109);
	}
	public void OutHunButton11(){
		ChangeHunButtonState(110);
	}
	public void OutHunButton12(){
		ChangeHunButtonState(111);
	}
	/// <summary>
	/// Choose which path UpdateAddExp_Ani takes when the absorb result arrives; set by BeiBaoClick
	/// and yjtzButton.
	/// </summary>
	private bool hun_to_exp_center_one = false;
	private bool hun_to_exp_center_all = false;

	//图标暗掉
	public void hidexuanzhuan(){
		for (int a = 0; a < InHunButtons.Length; a++) {
			InHunButtons[a].SetDark();
		}
	}

	private int[] temp_current_jingyuans_num = new int[12];

	/* 按钮处理
	 * */
	public void ChangeHunButtonState(int i )
	{
		// The state is stored on the shared manager first, because the click handlers and the
		// later server results read it from there; values outside both ranges are stored but
		// trigger nothing.
		jingjie_manager.HunButtonState = i;
		switch (jingjie_manager.HunButtonState) {
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
			MuBeiClick();//能量池
			break;
		case 100:
		case 101:
		case 102:
		case 103:
		case 104:
		case 105:
		case 106:
		case 107:
		case 108:
		case 109:
		case 110:
		case 111:
			BeiBaoClick();//魂，能量池
			break;
		}
	}
	#endregion


	#region 功能实现

	//黑市商店
	public void heishi(){
		// Opens the mall with type 1; buyfinish redraws the top buttons and gold after a purchase.
		C_SpecialMallManager.getInstance().show(1, buyfinish);
	}
	public void buyfinish(){
		UpdateMuBei();
	}
    /// <summary>
    /// 显示帮助
    /// </summary>
    public void showhelper()
    {
		// Does nothing until guide 56 is finished.
		if (!Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().GetGuideIsFinis(56)) {
			return;}
		C_JingMaiManager.getInstance ().hide ();
		C_GameHelper.g_selecttype = 4;
		Z_Hall_MonoManager.Instance.bianqiang ();
    }

	public void HelpBtn(){
		if (m_detailhelp.activeSelf) {
			m_detailhelp.SetActive(false);
		} else {
			m_detailhelp.SetActive(true);
		}
	}

	//艾尔法币不够的情况
	public void XuanshiToTongbiClick()
	{
		// need_buy_gold_diamond_num is the value computed by the last shortage prompt in
		// MuBeiClick; with enough diamonds the request is sent with argument 1, otherwise a
		// confirm box leads to the diamond shop.
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= need_buy_gold_diamond_num)
		{
			NetworkManager.getInstants().sendJingJieInfo("innerButtonClick", 1, null);
		}
		else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"),executeBuy);
		}
	}

	//艾尔法卡不足
	public void executeBuy()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
	}
	/// <summary>
	/// Filled when MuBeiClick reports too little energy, and read later by the prompt's callback.
	/// </summary>
	int need_buy_gold_num = 0;
	int need_buy_gold_diamond_num = 0;
	//魂能量池点击事件
	public void MuBeiClick(){
		// Only the currently unlocked button generates; any other button goes to the paid unlock
		// path below.
		if(jingjie_manager.HunButtonState == jingjie_manager.CanTouchHunButton)
		{
			bool isCanTouch = false;
			// At least one slot must be -1 (empty) to receive a result.
			for (int a = 0; a < jingjie_manager.kengArr.Length; a++) {
				if(jingjie_manager.kengArr[a]==-1){
					isCanTouch=true;
				}
			}
			if(!isCanTouch){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxianxishouhuochushoushenyuanzaijibai"));
				return;
			}


            //金币不足出现的弹窗
            if (!jingjie_manager.HaveEnoughEnergy(jingjie_manager.HunButtonState))
			{
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"));

				jingyuanshengcheng_Data scdata = jingyuanshengcheng_Data_Control.getInstants().getShengChengData(jingjie_manager.HunButtonState);
				int mm = scdata.getCost_button();
				// For button n above 1, if pool jingyuans[n-2] is full, the second cost applies;
				// for example button 3 checks jingyuans[1].
				if(jingjie_manager.HunButtonState>1){
					Z_Jingjie_yuan jingyuan = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[jingjie_manager.HunButtonState - 2];
					if (jingyuan.getOnnum() >= jingyuan.GetExp_Data().getMax())//已经达到了最大值
					{
						mm = scdata.getCost_button2();
					}
				}
				
				// The shortfall in gold is converted to a diamond price, and the XX and YY
				// placeholders take the diamond and gold amounts.
				need_buy_gold_num = mm - Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
				need_buy_gold_diamond_num = Z_Tools.BuyGoldNeedDiamondNum(need_buy_gold_num);
				string content = Z_Tools.ui_chars_get ("xuanshitotongbi_shenmu").Replace ("XX", ""+need_buy_gold_diamond_num);
				content = content.Replace ("YY", ""+need_buy_gold_num);
				string title = Z_Tools.ui_chars_get("tongbibuzutitle");
				Z_BaseTip01.ShowBaseTip01(XuanshiToTongbiClick, null, content, title);
			} else
			{
				NetworkManager.getInstants().sendJingJieInfo("innerButtonClick", 0, null);
				C_WaiteControl.ShowDialog();
			}
		}else
		{
			if (!Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().GetGuideIsFinis(40)) {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(7);
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
			}
			//点亮下一个可点亮的魂
			string Shenmudianliang = ClientConst.getInstants().getShenmuDL();
			// The config is read as three triples of vip level, button state and diamond price at
			// indexes 0–2, 3–5 and 6–8; the first triple whose state matches and whose vip level
			// is met is used.
			int[] dianliang = Z_Tools.SplitStringToIntArray(Shenmudianliang);
			
			
			if (dianliang[1] == jingjie_manager.HunButtonState && Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() >= dianliang[0])
			{
				int extra_need_diamond_num = dianliang[2];
				if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()<extra_need_diamond_num)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
					G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
					return;
				}
				string content = Z_Tools.ui_chars_get ("shifouquerenhuafeixxxuanshidianliangdangqianmubei").Replace ("[XXX]", extra_need_diamond_num.ToString());
				// The confirm text names the button at index 2, 3 or 4 by triple, not by the
				// pressed state.
				content = content.Replace ("[XX]", InHunButtons [2].m_name_label.text);
				C_AffirmManager.ShowAffirm(content,dianliangmubei);
			}else if (dianliang[4] == jingjie_manager.HunButtonState && Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() >= dianliang[3])
			{
				int extra_need_diamond_num = dianliang[5];
				if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()<extra_need_diamond_num)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
					G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
					return;
				}
				string content = Z_Tools.ui_chars_get ("shifouquerenhuafeixxxuanshidianliangdangqianmubei").Replace ("[XXX]", extra_need_diamond_num.ToString());
				content = content.Replace ("[XX]", InHunButtons [3].m_name_label.text);
				C_AffirmManager.ShowAffirm(content,dianliangmubei);
			}else if (dianliang[7] == jingjie_manager.HunButtonState && Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() >= dianliang[6])
			{
				int extra_need_diamond_num = dianliang[8];
				if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()<extra_need_diamond_num)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
					G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
					return;
				}
				string content = Z_Tools.ui_chars_get ("shifouquerenhuafeixxxuanshidianliangdangqianmubei").Replace ("[XXX]", extra_need_diamond_num.ToString());
				content = content.Replace ("[XX]", InHunButtons [4].m_name_label.text);
				C_AffirmManager.ShowAffirm(content,dianliangmubei);
			}
		}
	}

	public void dianliangmubei(){
		// Rechecks for an empty slot when the confirm is accepted before requesting the unlock for
		// the stored state.
		bool isCanTouch = false;
		for (int a = 0; a < jingjie_manager.kengArr.Length; a++) {
			if(jingjie_manager.kengArr[a]==-1){
				isCanTouch=true;
			}
		}
		if(!isCanTouch){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxianxishouhuochushoushenyuanzaijibai"));
			return;
		}
		NetworkManager.getInstants().lightTombStone(jingjie_manager.HunButtonState);
		C_WaiteControl.ShowDialog();
	}




	//魂背包->吸收点击事件
	public void BeiBaoClick()
	{
		// Clicks on empty (-1) or id-0 slots send nothing; otherwise the single-slot absorb path
		// is armed and the state is sent.
		int x = (jingjie_manager.HunButtonState % 100);
		if (jingjie_manager.kengArr[x] == -1)
		{
			return;
		}
		if (jingjie_manager.kengArr[x] == 0)
		{
			return;
		}
        hun_to_exp_center_one = true;
        hun_to_exp_center_all = false;
        NetworkManager.getInstants().sendJingJieInfo("outterButtonClick",0,null,jingjie_manager.HunButtonState,0,0);
	}
	
	//返回
	public void BackButton()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","jingjieclosed");
		hide();
	}
	#endregion

	#region 炼魂
	//一键炼魂
	public void yjtzButton()
	{
		// Refused unless UpdateBtn found a slot that fits its pool; arms the all-slots animation
		// path.
		if (!m_nengfei) {
			return;
		}
        NetworkManager.getInstants().sendJingJieInfo("oneButtonGetExp",0,null);
		hun_to_exp_center_one = false;
		hun_to_exp_center_all = true;
		C_WaiteControl.ShowDialog();
	}
	#endregion

	#region 卖魂

	public void maichubtn(){
		if (!m_nengmai) {
			return;
		}
		// Counts slots per id; ids are used as indexes 0–6, and empty slots (-1) are skipped.
		int[] yuanshen = new int[7];
		for (int a = 0; a < yuanshen.Length; a++) {
		    yuanshen[a]=0;
		}
		for(int a=0;a<jingjie_manager.kengArr.Length;a++){
			if(jingjie_manager.kengArr[a]!=-1){
				yuanshen[jingjie_manager.kengArr[a]]++;
			}
		}
		m_maihunmanager.show(yuanshen);
	}
	//check能否出售魂
	public void CheckCanMai(){
		// Selling is offered only when nothing can be absorbed and at least one slot is not empty,
		// including id-0 slots.
		if (m_nengfei) {
			m_nengmai = false;
		} else {
			for (int a = 0;a < jingjie_manager.kengArr.Length; a++) {
				if(jingjie_manager.kengArr[a]!=-1){
					m_nengmai = true;
					return;
				}
			}
			m_nengmai = false;
		}
	}

	//卖魂
	public void okmaichu(){
		NetworkManager.getInstants ().sendJingJieInfo ("oneKeySell", 0, null);
		C_WaiteControl.ShowDialog ();
	}

	//更新出售魂动画
	public void UpdateMai(){
		// Handles a sell result once: closes the dialog, then refreshes slots, buttons and gold.
		if (jingjie_manager.m_maichu) {
			jingjie_manager.m_maichu = false;
			m_maihunmanager.hide();
			UpdateCurrentNum();
			UpdateBeiBao();
			UpdateBtn();
			m_gold.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + "";
			G_MusicManager.playEffectMusic("sys114",true);
		}
	}

	#endregion
	#endregion

	#region  根据qixiid取颜色

	public static UnityEngine.Color GetQiXiColor(int qixiid)
	{
		// Ids 1–6 return their own colour (1 and 6 are equal); any other id keeps the default
		// created here.
		Color c = new UnityEngine.Color(206/255f,194/255f,183/255f);
		switch (qixiid)
		{
		case 1:c=new Color(255.0f/255,202.0f/255,57.0f/255);break;
		case 2:c=new Color(53.0f/255,148.0f/255,30.0f/255);break;
		case 3:c=new Color(23.0f/255,225.0f/255,217.0f/255);break;
		case 4:c=new Color(214.0f/255,18.0f/255,225.0f/255);break;
		case 5:c=new Color(246.0f/255,42.0f/255,46.0f/255);break;
		case 6:c=new Color(255.0f/255,202.0f/255,57.0f/255);break;
		default:return c;
		}
		return c;
	}

	public static string GetQiXiStrColor(int qixiid)
	{
		string c =string.Empty;
		switch (qixiid)
		{
		// Convert.ToString(x, 16) gives lowercase hex without padding; every component here is at
		// least 16, so each gives two digits, for example case 2 yields "[35941e]".
		case 1:c="["+System.Convert.ToString(255, 16)+System.Convert.ToString(202, 16)+System.Convert.ToString(57, 16)+"]";break;
		case 2:c="["+System.Convert.ToString(53, 16)+System.Convert.ToString(148, 16)+System.Convert.ToString(30, 16)+"]";break;
		case 3:c="["+System.Convert.ToString(23, 16)+System.Convert.ToString(225, 16)+System.Convert.ToString(217, 16)+"]";break;
		case 4:c="["+System.Convert.ToString(214, 16)+System.Convert.ToString(18, 16)+System.Convert.ToString(255, 16)+"]";break;
		case 5:c="["+System.Convert.ToString(246, 16)+System.Convert.ToString(42, 16)+System.Convert.ToString(46, 16)+"]";break;
		case 6:c="["+System.Convert.ToString(255, 16)+System.Convert.ToString(202, 16)+System.Convert.ToString(57, 16)+"]";break;
		default:c="["+System.Convert.ToString(206, 16)+System.Convert.ToString(194, 16)+System.Convert.ToString(183, 16)+"]";break;
		}
		return c;
	}

	#endregion
}
