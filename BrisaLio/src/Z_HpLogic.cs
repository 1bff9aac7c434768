/*
 * Runs a monster health panel. show and hide move the panel on or off screen and swap its
 * visibility with the fight map, and Logic re-derives isShow from the position every frame.
 * DrawHp01 to DrawHp04 position, color and fill up to four bar layers, with colors chosen by bar
 * count. White sprites come from a pool: getEmptyWhiteSprite hands them out, and HideHpWhite or
 * clearAllHp return them. A death icon plays from StartShowDead until its animation stops.
 */
using UnityEngine;
using System.Collections;

public class Z_HpLogic : MonoBehaviour {
	public UISprite monster_hp_bg01;	// 小怪血条底框
	public UISprite monster_hp_bg_boss;	// boss血条底框

	public UISprite hp_color_01;
	public UISprite hp_color_02;
	public UISprite hp_color_03;
	public UISprite hp_color_04;
	public UISprite[] hp_color_whites;
	/// <summary>
	/// Parallel to hp_color_whites by index. A 1 marks a sprite in use and a 0 marks it free.
	/// </summary>
	public int[] hp_color_white_flag;
	/// <summary>
	/// Both arrays are indexed by hp_num modulo colors.Length, so dark_colors needs at least as
	/// many entries as colors.
	/// </summary>
	public Color[] colors;
	public Color[] dark_colors;
																		
	public UILabel hp_num_label;
	public UISprite monster_icon;
	public Transform hp_scale_tran;
	public Transform monster_hp_tran;
	public Transform hp_bg03;
	public Transform hp_hw;
																	
	UISprite hp_hw_sp;
	float hp_bg03_sx;
	float hp_hw_sx;
																	
	public UISprite dead_sp;
	public UILabel name_label;
	public UILabel lv_label;
	
	/// <summary>
	/// Seconds a non-boss panel stays visible before ExitTime hides it.
	/// </summary>
	float exit_max_time = 5;

	RENLETEC_ActorControl target_manager;
	bool isBoss = false;
	bool isShow = false;
	float exit_time = 0;
	
	Transform myTransform;
	
	// 战斗地图
	public GameObject Map_go;
	Z_FightUI_MapManager fight_mapManager;
																	
	// Use this for initialization
	void Start () {
		// Cached before hide() because hide writes to myTransform.
		myTransform = this.transform;
		hide();

		hp_bg03_sx = hp_bg03.localScale.x;
		hp_hw_sx = hp_hw.localScale.x;
		hp_hw_sp = hp_hw.GetComponent<UISprite>();
	}

	public void show(RENLETEC_ActorControl actor_control){
		isShow = true;
		target_manager = actor_control;

		myTransform.localPosition = Vector3.zero;

		RENLETEC_ActorControl tempctl = actor_control;
		// int.Parse throws on non-numeric text. The category is type/10, so a type of 1025 gives
		// 102 and a blue name, while 101 keeps white.
		int temp_type = int.Parse (tempctl.enemy_InfoData.getSpirit_type());
		string temp_str = string.Empty;
		string color = "[ffffff]";
		if( temp_type/10 == 101)//精英怪
		{
		}
		else if(temp_type/10 == 102)//精灵怪
		{
			color = "[00a0ff]";
		}
		else if(temp_type/10 == 103)//神兽
		{
			color = "[f100ff]";
		}

		// NGUI color markup: [rrggbb] starts a color and [-] ends it.
		name_label.text = color + actor_control.enemy_InfoData.getName() + "[-]";

		lv_label.text = actor_control.enemy_attData.getLevel().ToString();

		// The map manager is looked up once, on first use by either show or hide.
		if(fight_mapManager == null)
		{
			fight_mapManager = Map_go.GetComponent<Z_FightUI_MapManager>();
		}
		fight_mapManager.hide();
	}

	public void hide(){
		isShow = false;
		// The panel is parked far off screen instead of being deactivated, so Update keeps
		// running. Logic reads this position back to decide isShow.
		myTransform.localPosition = new Vector3(100000, 100000, 0); ;

		// The map comes back only if it is not globally hidden.
		if(Z_FightUI_MapManager.isHideFightMap == false)
		{
			if(fight_mapManager == null)
			{
				fight_mapManager = Map_go.GetComponent<Z_FightUI_MapManager>();
			}
			fight_mapManager.show();
		}
	}

	void Update() {
		Logic();
		ShowDead();
	}

	public void Logic(){
		if(target_manager != null){
			isBoss = target_manager.enemy_isBoss;
		}
		
		// 真nnd判断很丑陋，位置判断是否显示
		if(myTransform.localPosition.x == 0.0f){
			isShow = true;
		}else{
			isShow = false;
		}

	}

	/// <summary>
	/// Counts seconds while a non-boss panel is shown. After 5 seconds it hides the panel and
	/// resets the count, so boss panels never time out this way.
	/// </summary>
	public void ExitTime(){
		if(isShow == true && isBoss == false){
			exit_time += Time.deltaTime;
			if(exit_time >= exit_max_time){
				exit_time = 0;
				hide();
			}
		}
	}


	[HideInInspector]
	public bool isShowDead = false;
	/// <summary>
	/// ShowDead enables the sprite on the next frame and clears the flag once the animation stops.
	/// dead_sp stays enabled until HideShowDead is called.
	/// </summary>
	public void StartShowDead(string iconName){
		isShowDead = true;
		monster_icon.spriteName = iconName;
		// Uses the legacy Animation component on the sprite.
		dead_sp.animation.Play();
	}
	public void HideShowDead(){
		isShowDead = false;
		dead_sp.enabled = false;
	}
	
	public void ShowDead() {
		if(isShowDead == true){
			dead_sp.enabled = true;
			if(dead_sp.animation.isPlaying == false){
				isShowDead = false;
			}
		}
	}

	public void ScaleHp(float max_hp ,string Monster_sprite_type1,System.Collections.ArrayList temp_info_list){
		monster_hp_bg01.enabled = true;
		monster_hp_bg_boss.enabled = false;
		
		int temp_Monster_sprite_type1 = int.Parse(Monster_sprite_type1);
		// Categories 103 to 105 use the boss frame. 101, 102 and any other category keep the
		// normal frame.
		if(temp_Monster_sprite_type1 /10 == 101){
		}else if(temp_Monster_sprite_type1 /10 == 102){	
		}else if(temp_Monster_sprite_type1 /10 == 103 || temp_Monster_sprite_type1 /10 == 104 ||temp_Monster_sprite_type1 /10 == 105){
			monster_hp_bg01.enabled = false;
			monster_hp_bg_boss.enabled = true;
		}
		// The state list is handed on through static Const fields, with a flag marking it for
		// update.
		Const.UpdateMonsterStateIcon = true;
		Const.monster_state_list = temp_info_list;
	}

	
	public void DrawHp01(string icon_name ,int hp_num   ,float x ,float y,float w,float h,int depth){
		if(hp_num < 0){
			return;
		}
		if(hp_color_01.enabled == false){
			hp_color_01.enabled = true;
		}

		// With 5 colors and hp_num 7 the index is 2, so layer colors cycle with the bar count.
		int temp = hp_num % colors.Length;
		hp_color_01.color = colors[temp];
		hp_color_01.depth = depth;
		
		Vector3 pos = hp_color_01.transform.localPosition;
		pos.Set(x,y,hp_color_01.transform.localPosition.z );
		hp_color_01.transform.localPosition = pos;
		

		
		// The fill is width divided by x scale, so w 150 with scale 300 gives 0.5.
		hp_color_01.fillAmount = w / hp_color_01.transform.localScale.x;

		// A multiplier such as "X3" appears only when more than one bar remains.
		if(hp_num > 1){
			hp_num_label.text = "X"+hp_num;
		}else{
			hp_num_label.text = string.Empty;
		}

		monster_icon.spriteName = icon_name;

	}

	public void DrawHp03(int hp_num   ,float x ,float y,float w,float h,int depth){
		if(hp_num < 0){
			return;
		}
		if(hp_color_03.enabled == false){
			hp_color_03.enabled = true;
		}
		int temp = hp_num % colors.Length;
		hp_color_03.color = colors[temp];
		hp_color_03.depth = depth;
		
		Vector3 pos = hp_color_03.transform.localPosition;
		pos.Set(x,y,hp_color_03.transform.localPosition.z );
		hp_color_03.transform.localPosition = pos;


		hp_color_03.fillAmount = w / hp_color_03.transform.localScale.x;
	}

	public void DrawHp02(int hp_num   ,float x ,float y,float w,float h,int depth){
		if(hp_num < 0){
			return;
		}
		if(hp_color_02.enabled == false){
			hp_color_02.enabled = true;
		}
		// The index is computed from colors.Length but used on dark_colors.
		int temp = hp_num % colors.Length;

		hp_color_02.color = dark_colors[temp];
		hp_color_02.depth = depth;

		hp_color_02.transform.localPosition = new Vector3(x,y,hp_color_02.transform.localPosition.z);
		hp_color_02.fillAmount = w / hp_color_02.transform.localScale.x;

	}

	public void DrawHp04(int hp_num   ,float x ,float y,float w,float h,int depth){
		if(hp_num < 0){
			return;
		}
		if(hp_color_04.enabled == false){
			hp_color_04.enabled = true;
		}

		int temp = hp_num % colors.Length;
		hp_color_04.color = dark_colors[temp];
		hp_color_04.depth = depth;

		hp_color_04.transform.localPosition = new Vector3(x,y,hp_color_04.transform.localPosition.z);
		hp_color_04.fillAmount = w / hp_color_04.transform.localScale.x;
	}

	/// <summary>
	/// Sizes the flag array on first use, then marks and returns the first free white sprite.
	/// Returns null when every sprite is taken.
	/// </summary>
	public UISprite getEmptyWhiteSprite(){
		if(hp_color_white_flag == null){
			hp_color_white_flag = new int[hp_color_whites.Length];
		}
		for(int i = 0;i < hp_color_white_flag.Length; i++){
			if(hp_color_white_flag[i] == 0){
				hp_color_white_flag[i] = 1;
				return hp_color_whites[i];
			}
		}
		return null;
	}

	public void DrawHpWhite(float x ,float y,float w,float h,int depth,UISprite w_sp){
		
		// The color is reset to white only when the sprite goes from disabled to enabled.
		if(w_sp.enabled == false){
			w_sp.enabled = true;
			w_sp.color = Color.white;
		}
		w_sp.depth = depth;
		
		w_sp.transform.localPosition = new Vector3(x,y,w_sp.transform.localPosition.z);
		w_sp.fillAmount = w / w_sp.transform.localScale.x;
		
	}

	/// <summary>
	/// Frees the slot whose sprite matches this reference. A null argument is ignored.
	/// </summary>
	public void HideHpWhite(UISprite sp){
		if(sp != null){
			sp.enabled = false;
			sp.color = Color.white;
			sp.fillAmount = 0;
			for(int i = 0;i < hp_color_white_flag.Length; i++){
				if(hp_color_whites[i] == sp){
					hp_color_white_flag[i] = 0;
				}
			}
		}
	}

	/// <summary>
	/// Frees and hides every white sprite. The four colored layers are emptied but stay enabled.
	/// </summary>
	public void clearAllHp(){

		for(int i = 0 ; i < hp_color_white_flag.Length; i++){
			hp_color_white_flag[i] = 0;
			hp_color_whites[i].fillAmount = 0;
			hp_color_whites[i].enabled = false;
		}

		hp_color_04.fillAmount = 0;
		hp_color_03.fillAmount = 0;
		hp_color_02.fillAmount = 0;
		hp_color_01.fillAmount = 0;
	}
}
