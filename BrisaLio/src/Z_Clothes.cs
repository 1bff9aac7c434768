/*
 * Dresses a character model by switching which child meshes under its MainBone node are active,
 * and by giving the chosen mesh a newly made material with a texture loaded from Resources. Meshes
 * are named prefix_set_part and textures prefix_set_number_part. SetMyClothes builds a texture
 * name, ChangeClothes loads it, and ChangeClothesTex hides rival meshes for the same part before
 * showing the match. UpdateAllEquipClothes is the full redraw: it clears effects, redoes hair,
 * walks equipment and then clothing, and reapplies dyed and wing items last. A SetClothesTaoHao
 * override replaces item set numbers in every later SetMyClothes call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Z_Clothes : MonoBehaviour
{
	#region Fields

	private Transform myTransform;
	/// <summary>
	/// Found lazily by name under this transform. Its direct children are the swappable part
	/// meshes, named like CK_04_02: profession prefix, two-digit set, two-digit part.
	/// </summary>
	private Transform MainBone; // 主骨骼
	public Z_Collider_Manager my_collider_manager;

	private ArrayList current_clothes_list = new ArrayList();

	private bool isWeaponLogo = false;
	private Vector4 WeaponLogoColor = new Vector4 (246, 127, 0, 255);

	private Dictionary<string, Dictionary<string, SkinnedMeshRenderer>> data = new Dictionary<string, Dictionary<string, SkinnedMeshRenderer>>();

	/// <summary>
	/// Once true it is never cleared here, so the tao and hao given to SetClothesTaoHao win over
	/// item data in SetMyClothes, and its qh drives the weapon effect.
	/// </summary>
	private bool isSetClothes  = false;
	private bool isSetFirstClothes = false;
	private int setClothes_surface_tao = 10;
	private int setClothes_surface_hao = 1;
	private int setClothes_surface_qh = 10;

	/// <summary>
	/// Read only when no SetClothesTaoHao override exists; SetMyClothes fills them during teaching
	/// levels.
	/// </summary>
	private int setClothes_First_surface_tao = 10;
	private int setClothes_First_surface_hao = 1;
	private int setClothes_First_surface_qh = 10;

	private DaoGuangController daoguang_controller;

	private bool isNeedShadow = false;
	public bool isDebug {
		get {
			return Const.isDebug;
		}
	}

	/// <summary>
	/// A nonzero value replaces the zhuanzhi number passed to ChangePlayerHair; 0 means no
	/// override.
	/// </summary>
	private int force_zhuanzhi_num = 0;

	#endregion

	#region Functions
	private void Awake ()
	{
		myTransform = transform;
	}

	public void Init ()
	{
	}

	public void ChangeClothes(string part_mesh_name, string res_prefab_name)
	{
		// part_mesh_name is not read; the texture name alone decides the mesh. Example:
		// CK_04_01_02 loads Prefabs/Actor/Equip/CK_04_01_02 and targets mesh CK_04_02.
		Transform act  = null;
		if (myTransform == null) {
			myTransform 	= transform;
		}

		if(MainBone == null){
			MainBone 	= myTransform.FindChild("MainBone");
		}

		string[] arr  = res_prefab_name.Split ('_');
	    string strRes = res_prefab_name;
	    string other_content = string.Empty;
	    if (arr.Length > 3) {
	      other_content = arr[0] + "_" + arr[1] + "_" + arr[3];
	    }

		Texture2D tex2D = null;
		// The name ends with the two-digit part, so parts 06, 07 and 10 never load. Part index -1
		// never loads either, because d2 formats it as -01 (see SetMyClothes).
		if (strRes.EndsWith("06") || strRes.EndsWith("07") 
			|| strRes.EndsWith("10") || strRes.EndsWith("-01")) {
			return;
		}
		// Loaded as a plain object and cast, so an asset of another type yields null; that is
		// logged and then ignored by ChangeClothesTex.
		UnityEngine.Object obj = Resources.Load ("Prefabs/Actor/Equip/" + strRes);
		if (obj != null) {
			tex2D = obj as Texture2D;
		}

		if (tex2D == null) {
			Debug.Log ("tex2D == null name is " + strRes);
		}

		ChangeClothesTex (tex2D, strRes);
	}

	public void ChangeClothesTex(Texture2D tex2D, string res_tex_name)
	{
		// Needs MainBone already found, which ChangeClothes does, and a name with at least four
		// underscore fields. The fourth field must parse as an int or int.Parse throws.
		if (tex2D != null) {
	      	string strRes = res_tex_name;
		    string[] arr = strRes.Split ('_');
		    string other_content = string.Empty;
		    if (arr.Length > 3) {
		      other_content = arr[0] + "_" + arr[1] + "_" + arr[3];
		    }
		    if (string.IsNullOrEmpty (other_content)){
		    	return;
		    }
		    int surface_part_num = int.Parse(arr[3]);
			// 如果当前模型都不激活，先激活父模型
			if (!MainBone.gameObject.activeSelf) {
				MainBone.gameObject.SetActive (true);
			}
			// Hides every other active mesh for the same part: its third name field must equal the
			// part, either as a number or as text.
			for (int i=0; i <MainBone.childCount; i++) {
				Transform mesh = MainBone.GetChild (i);
				if(mesh.gameObject.activeSelf && !mesh.name.Equals(other_content)){
		          	// Parts above 10 check every active mesh, not only names containing the part
		          	// text. For them the mesh for part minus 11 is also hidden, e.g. part 13 hides
		          	// an active XX_yy_02.
		          	if (mesh.name.Contains (arr[3]) || surface_part_num > 10) {
		            string[] tmps = mesh.name.Split ('_');
		            int tmp_num = -1;
		            // Names without exactly three fields keep tmp_num -1 and are never hidden
		            // here.
		            if (tmps.Length == 3) {
		              tmp_num = int.Parse (tmps [2]);
		            }
		            if (tmp_num == surface_part_num || (tmps.Length == 3 && tmps [2].Equals(arr[3]))) {
		              mesh.gameObject.SetActive (false);
		            } 
		            // 时装处理
		            if (surface_part_num > 10 && tmp_num == (surface_part_num - 11)) {
		              mesh.gameObject.SetActive (false);
		            }
		          	}
	          	}
			}
			// The matching mesh must already exist under MainBone; nothing is instantiated.
			Transform act = MainBone.FindChild (other_content);
			if (act == null) {
				Debug.Log ("clothes mesh is null:" + other_content);
				return;
			}
			SkinnedMeshRenderer sr = act.GetComponent<SkinnedMeshRenderer> ();
			// 是否有影子
			if (isNeedShadow) {
				sr.castShadows = true;
		    } else {
		       sr.castShadows = false;
		    }

			// Each call builds a new material on the same shader. Part 00 and the default case
			// tint it mid-grey, 08 keeps the shader's colour, and 09 also moves it to render queue
			// 1000.
			Material mat = null;
			if (arr[3].Equals("00")) {
				mat = new Material(Shader.Find("VelbeRio2/rim light(cutoff)"));

				mat.SetColor("_MainColor", new Color(0.5f, 0.5f, 0.5f, 1));
			} else if (arr[3].Equals("08")) {
				mat = new Material(Shader.Find("VelbeRio2/rim light(cutoff)"));
			} else if (arr[3].Equals("09")) {
				mat = new Material(Shader.Find("VelbeRio2/rim light(cutoff)"));
				mat.SetColor("_MainColor", new Color(0.5f, 0.5f, 0.5f, 1));
				mat.renderQueue = 1000;
			} else {
				mat = new Material(Shader.Find("VelbeRio2/rim light(cutoff)"));
				mat.SetColor("_MainColor", new Color(0.5f, 0.5f, 0.5f, 1));
			}

			mat.name = "clothes_mat";
            
			mat.mainTexture = tex2D;
			sr.material = mat;

			// Activated last, after the material is in place.
			act.gameObject.SetActive(true);
		} 
	}

	// 设置当前使用的衣服
	public void SetClothesTaoHao(int tao, int hao, int qh, int jingjie_lv, int pulse_num)
	{
		// Stores the override set, number and qh read later by SetMyClothes and
		// SetMyClothesEffect; it does not redraw anything itself.
		isSetClothes = true;
		setClothes_surface_tao = tao;
		setClothes_surface_hao = hao;
		setClothes_surface_qh = qh;

		if(myTransform == null){
			myTransform	= transform;
		}
		if (myTransform != null && my_collider_manager == null) {
			my_collider_manager	= myTransform.GetComponent<Z_Collider_Manager> ();
		}
		// Assumes a Z_Collider_Manager was assigned or sits on this object. The show-effect
		// component is added only when jingjie_lv is above 0, so level 0 just updates an existing
		// one.
		Z_Player_ShowEff player_show_eff = my_collider_manager.gameObject.GetComponent<Z_Player_ShowEff> ();

		if (player_show_eff == null && jingjie_lv > 0) {
			player_show_eff = my_collider_manager.gameObject.AddComponent<Z_Player_ShowEff> ();
		}

		if (player_show_eff != null) {
			player_show_eff.SetJingJieEffect (jingjie_lv, pulse_num);
		}
	}

	// 设置一张初始的衣服
	public void SetFirstClothesTaoHao(int tao, int hao, int qh, int jingjie_lv, int pulse_num)
	{
		// Same as SetClothesTaoHao but writes the first-clothes fields, which SetMyClothes reads
		// only in a teaching level with no SetClothesTaoHao override.
		isSetFirstClothes = true;
		setClothes_First_surface_tao = tao;
		setClothes_First_surface_hao = hao;
		setClothes_First_surface_qh = qh;

		if(myTransform == null){
			myTransform	= transform;
		}
		if (myTransform != null && my_collider_manager == null) {
			my_collider_manager	= myTransform.GetComponent<Z_Collider_Manager> ();
		}
		Z_Player_ShowEff player_show_eff = my_collider_manager.gameObject.GetComponent<Z_Player_ShowEff> ();
		if (player_show_eff == null && jingjie_lv > 0) {
			player_show_eff = my_collider_manager.gameObject.AddComponent<Z_Player_ShowEff> ();
		}

		if (player_show_eff != null) {
			player_show_eff.SetJingJieEffect (jingjie_lv, pulse_num);
		}
	}

	public void SetMyClothes(int profession, itemObject io, int m_part_index)
	{
		// Turns one slot into a texture name of the form prefix_set_number_part, hands it to
		// ChangeClothes, then calls SetMyClothesEffect. Example: a CK item with surface 4,1 and
		// part 2 gives CK_04_01_02.
		Z_Equip_data equip_data = null;
		int surface_taonum 	= 0;
		int surface_haonum 	= 0;
		int part_index 		= -1;
		Transform effect_parent_tran = null;
		if (io != null) {
			equip_data = ((Z_Equip_data)io.Data);
			ArrayList arr 	 = Z_Tools.createIntListFromString(equip_data.getSurface());
			// An item with no surface numbers falls back to set 10, number 1 at the slot's
			// position; otherwise the first two numbers and the item's own part are used.
			if (arr.Count == 0) {
				surface_taonum 	= 10;
				surface_haonum 	= 1;
				part_index 		= m_part_index;
			}else{
				surface_taonum 	= (int)arr[0];
				surface_haonum 	= (int)arr[1];
				part_index	 	= equip_data.getPart();
			}
		} else {
			if (m_part_index <= 10) {
				// An empty slot from 0 to 10 draws the default set 10, number 1 for that part.
				surface_taonum 	= 10;
				surface_haonum 	= 1;
				part_index 		= m_part_index;
			} else if (m_part_index >= 11) {
				// 清除所有已有时装的parent items
				if(MainBone == null){
					// Empty fashion slot: active meshes whose name contains the slot number and
					// whose set is 1000 or more are hidden. part_index stays -1 and set 0 becomes
					// 10 below, so the name ends in -01 and ChangeClothes loads nothing.
					MainBone 	= myTransform.FindChild("MainBone");
				}
				for (int i=0; i <MainBone.childCount; i++) {
					Transform mesh = MainBone.GetChild (i);
					if(mesh.gameObject.activeInHierarchy ) {
						if(mesh.name.Contains(m_part_index.ToString())){
							string[] tmps = mesh.name.Split ('_');
							int tmp_num = 0;
							if (tmps.Length == 3) {
								tmp_num = int.Parse (tmps [1]);
							}
							if (tmp_num >= 1000) {
								mesh.gameObject.SetActive (false);
							}

						}
					}
				}

			}
		}
		if (surface_taonum == 0) {
			surface_taonum = 10;
		}
		// 调节自身的显示
		string part_mesh_name = "part" + part_index.ToString ("d2");
		string res_prefab_name = string.Empty;
		// Professions other than these four add no prefix.
		if (profession == Const.PLAYER_KIND_CK) {
			res_prefab_name += "CK_";
		} else if (profession == Const.PLAYER_KIND_XSS) {
			res_prefab_name += "XSS_";
		} else if (profession == Const.PLAYER_KIND_WD) {
			res_prefab_name += "WD_";
		} else if (profession == Const.PLAYER_KIND_MX) {
			res_prefab_name += "MX_";
		}

		// 记录特殊情况下的衣装
		if (isSetClothes) {
			// The override replaces set and number for every slot, while the part still comes from
			// the item or slot.
			surface_taonum = setClothes_surface_tao;
			surface_haonum = setClothes_surface_hao;
		} else if (G_GameDataCentre.IsTeachLevel () && !Application.loadedLevelName.Equals ("MainMenu")) {
			// Outside MainMenu in a teaching level, CK, XSS and MX are forced to set 4, number 1;
			// WD keeps whatever first-clothes values were stored.
			if (profession == Const.PLAYER_KIND_CK) {
				SetFirstClothesTaoHao (4, 1, 10, 10, 8);
			} else if (profession == Const.PLAYER_KIND_XSS) {
				SetFirstClothesTaoHao (4, 1, 10, 10, 8);
			} else if (profession == Const.PLAYER_KIND_MX) {
				SetFirstClothesTaoHao (4, 1, 10, 10, 8);
			}
			surface_taonum = setClothes_First_surface_tao;
			surface_haonum = setClothes_First_surface_hao;
		}

		res_prefab_name = res_prefab_name + surface_taonum.ToString ("d2") + "_" + surface_haonum.ToString("d2") + "_" + part_index.ToString("d2");
		ChangeClothes (part_mesh_name, res_prefab_name);
		SetMyClothesEffect (profession, io, surface_taonum, part_index, effect_parent_tran);
	}

	public void SetMyClothesEffect (int profession, itemObject io, int surface_taonum, int part_index, Transform effect_parent_tran)
	{
		// Only a weapon (part 0) gets an effect here: first from the item's enhanced level, which
		// is 0 when the item is not a Z_Equip, then again from a recorded override.
		if (io != null) {
			if(myTransform == null){
				myTransform	= transform;
			}
			if (myTransform != null && my_collider_manager == null) {
				my_collider_manager	= myTransform.GetComponent<Z_Collider_Manager> ();
			}
			if (my_collider_manager != null) {
				Z_Equip equip = (Z_Equip)io.Item;
				Z_Equip_data equip_data = ((Z_Equip_data)io.Data);
				int eh_num = 0;
				int equip_part_index = equip_data.getPart ();
				if (equip != null) {
					eh_num = equip.EnhancedLevel;
				}
				if(equip_part_index == 0){
					my_collider_manager.SetMyWeaponEffect (profession, eh_num);
				}
			}
		}
		// The override qh is applied after the item's level, and only when it is above 0.
		if (isSetClothes) {
		  	if (setClothes_surface_qh > 0 && part_index == 0) {
				my_collider_manager.SetMyWeaponEffect (profession, setClothes_surface_qh);
			}
		} else if (isSetFirstClothes) {
			if (setClothes_First_surface_qh > 0 && part_index == 0) {
				my_collider_manager.SetMyWeaponEffect (profession, setClothes_First_surface_qh);
			}
		}
	}

	public void SetOtherPartEffect(int profession, int surface_taonum, int part, int qh_num)
	{
		// Adds a scrolling glow layer to one body part when qh_num is 3 or more and the part is 1
		// to 5; other values do nothing.
		Transform act = null;
		if (qh_num >= 3 &&
			part >= 1 &&
			part <= 5) {
			// 查看是否需要有装备的显示效果
			if(MainBone == null){
				MainBone 	= myTransform.FindChild("MainBone");
			}
			if(MainBone != null){
				for (int i=0; i <MainBone.childCount; i++) {
					Transform mesh = MainBone.GetChild (i);
					// Looks for names ending in set_part, e.g. set 4 part 2 matches CK_04_02. If
					// several active meshes match, the last child wins.
					string cur_mesh_name = surface_taonum.ToString("d2") + "_" + part.ToString("d2");
					if(mesh.name.EndsWith(cur_mesh_name) && mesh.gameObject.activeSelf )
					{
						act				= mesh;
					}
				}
			}
			if (act != null) {
				SkinnedMeshRenderer sr = act.GetComponent<SkinnedMeshRenderer>();
				if (sr != null && sr.materials.Length > 0) {
					
					Material mat 		= null;
					Texture tex		= null;
					Color c			= Color.white;
				// Levels 3 to 9 each pick a texture and a colour: 6 reuses qh_01, and 7 to 9 share
				// qh_04 with different colours. Every level of 10 or more uses qh_05.
				if (qh_num == 3) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_01") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (255, 255, 0, 255));
				} else if (qh_num == 4) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_02") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (101, 179, 255, 255));
				} else if (qh_num == 5) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_03") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (145, 234, 45, 255));
				} else if (qh_num == 6) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_01") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (255, 144, 0, 255));
				} else if (qh_num == 7) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_04") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (208, 66, 57, 255));
				} else if (qh_num == 8) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_04") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (245, 45, 248, 255));
				} else if (qh_num == 9) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_04") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (255, 79, 0, 255));
				} else if (qh_num >= 10) {
						tex = Resources.Load ("Prefabs/Effect/Actor/qh_05") as Texture;
						c = Z_Tools.ConvertColor (new Vector4 (255, 0, 0, 255));
					} 
					
					// The glow needs a second material slot, so a single-slot mesh gets a two-slot
					// array that keeps its first material.
					if (sr.materials.Length >= 2) {
						sr.materials [1] = new Material (Shader.Find ("Diffuse"));
					} else {
						Material m = sr.materials [0];
						Material[] mats = new Material[2];
						mats [0] = m;
						mats [1] = new Material (Shader.Find ("Diffuse"));
						sr.materials = mats;
						sr.material = m;
					}

					sr.materials [1].shader 	= Shader.Find ("Custom/new01");
					mat 				= sr.materials [1];
					mat.name 			= "qh_effect";
					mat.mainTexture 	= tex;
					mat.SetColor("_MainColor", c);

            		// An existing UV animator is reused and told to scroll this material.
            		Z_Clothes_EffectUVAni tmp_uv_ani = act.GetComponent<Z_Clothes_EffectUVAni> ();
					if(tmp_uv_ani == null){
						tmp_uv_ani = act.gameObject.AddComponent<Z_Clothes_EffectUVAni>();
					}
					tmp_uv_ani.Init(mat);
				}
			}
		}
	}
    
	public void ClearAllOtherPartEffect()
	{
		// Undoes SetOtherPartEffect: any child with two or more materials keeps only the first,
		// and its UV animator drops its material so it stops scrolling. Nothing is cleared while
		// MainBone is unset.
		if(MainBone!=null){
			for (int i=0; i <MainBone.childCount; i++) {
				Transform mesh = MainBone.GetChild (i);
				SkinnedMeshRenderer sr = mesh.GetComponent<SkinnedMeshRenderer>();
				if (sr != null) {
					if (sr.materials.Length >= 2) {
						Material m = sr.materials[0] ;
						Material[] mats = new Material[1];
						mats[0] = m;
						sr.materials = mats;

						// Clear UV Ani
						Z_Clothes_EffectUVAni tmp_uv_ani = mesh.GetComponent<Z_Clothes_EffectUVAni> ();
						if(tmp_uv_ani != null){
							tmp_uv_ani.Clear();
						}
					}
				}
			}
		}
	}
	

	public void MyClothesEffectLogic(Hashtable h_table)
	{

		if(MainBone == null){
			MainBone 	= myTransform.FindChild("MainBone");
		}
		foreach(string key in h_table.Keys){
			if(key.Contains("daoguang")){
				string h_table_value	= h_table[key].ToString();
				if(key.Equals("daoguang_height")){
					float h_t_v_f		= float.Parse(h_table_value);
				}else if(key.Equals("daoguang_color")){
					ArrayList arr		= Z_Tools.createIntListFromString(h_table_value);
					Color cc			= Z_Tools.ConvertColor(new Vector4((int)arr[0] , (int)arr[1], (int)arr[2], (int)arr[3]));
				}else if(key.Equals("weapon_logo_active")){
					if(h_table_value.Equals("true")){
						isWeaponLogo	= true;
					}else{
						isWeaponLogo	= false;
					}
				}else if(key.Equals("weapon_logo_color")){
					ArrayList arr		= Z_Tools.createIntListFromString(h_table_value);
					WeaponLogoColor	= new Vector4((int)arr[0] , (int)arr[1], (int)arr[2], (int)arr[3]);
				}
			}
		}
	}

	public void UpdateAllEquipClothes(int profession, ArrayList clothes_objects, ArrayList equip_objects, bool m_isNeedShadow, int zhuanzhi_num)
	{
		// Stored first because ChangeClothesTex reads it for every mesh drawn below. The order
		// that follows is fixed: effects, hair, glow layers, equipment, then clothing, so later
		// steps override earlier meshes.
		isNeedShadow = m_isNeedShadow;
		if (myTransform == null) {
			myTransform = transform;
		}
		if (myTransform != null && my_collider_manager == null) {
			my_collider_manager	= myTransform.GetComponent<Z_Collider_Manager> ();
		}
		if (my_collider_manager != null) {
			my_collider_manager.HideMyWeaponEffect();

			my_collider_manager.HideTaoZhuangEff ();
			my_collider_manager.HideChiBang ();
		}
		ChangePlayerHair (profession, zhuanzhi_num);
		ClearAllOtherPartEffect ();
		// 武器记录装备
		int part_num = 0;

		// part_num counts every equipment entry that is not skipped, null ones included, so a null
		// entry draws the default set for its position.
		foreach (itemObject io in equip_objects) {
			if (io != null) {
				Z_Equip_data equip_data = ((Z_Equip_data)io.Data);
				if (equip_data != null) {
					if (equip_data.getPart () > 11) {
						// 已经已替换装备的形式显示了
						continue;
					}
				}
			}
			SetMyClothes (profession, io, part_num);
			part_num++;
		}
		// 服装记录装备时装
		if (!isSetClothes && !isSetFirstClothes) {
			// Clothing is skipped entirely while any override is recorded; otherwise its slots are
			// numbered from 11.
			part_num = 11;
			foreach (itemObject io in clothes_objects) {
				if (io != null) {
					if (io.Data != null) {
						Z_Equip_data equip_data = ((Z_Equip_data)io.Data);					
						int[] surface_datas 	= Z_Tools.SplitStringToIntArray (equip_data.getSurface());
						// The first surface value is indexed directly, so each clothing item needs
						// a non-empty surface string. Set 1002 with number 2 or 1 picks set effect
						// 0 or 1.
						if (surface_datas [0] == 1002 && surface_datas [1] == 2) {
							// 第一个玩家模型的tao，这个地方可以存服务器数据变化
							my_collider_manager.ShowTaoZhuangEff (0);
						} else if (surface_datas [0] == 1002 && surface_datas [1] == 1) {
							my_collider_manager.ShowTaoZhuangEff (1);
						}
						// The wing sets 1904, 1901, 1900, 1902 and 1903 map to wings 0 to 4. They
						// hide only set-1000+ meshes and end the loop, so later clothing items are
						// not drawn.
						if (surface_datas [0] == 1904) {
							// 翅膀代码
							HideAllEquipClothes (true);
							my_collider_manager.ShowChiBang (0);
							break;
						} else if (surface_datas [0] == 1901) {
							// 翅膀代码
							HideAllEquipClothes (true);
							my_collider_manager.ShowChiBang (1);
							break;
						} else if (surface_datas [0] == 1900) {
							// 翅膀代码
							HideAllEquipClothes (true);
							my_collider_manager.ShowChiBang (2);
							break;
						} else if (surface_datas [0] == 1902) {
							// 翅膀代码
							HideAllEquipClothes (true);
							my_collider_manager.ShowChiBang (3);
							break;
						} else if (surface_datas [0] == 1903) {
							// 翅膀代码
							HideAllEquipClothes (true);
							my_collider_manager.ShowChiBang (4);
							break;
						}
					SetMyClothes (profession, io, part_num);

					}else{
						SetMyClothes (profession, io, part_num);
					}
				} else {
					SetMyClothes (profession, io, part_num);
				}
				part_num++;
			}
			// 如果有染色坎肩，就重新显示各个部件
			itemObject io_4 = null;
			// A second pass finds the part 11 and part 12 items, the last of each in the list
			// winning.
			itemObject io_5 = null;
			foreach (itemObject io in clothes_objects) {
				if (io != null && io.Data != null) {
					Z_Equip_data equip_data = ((Z_Equip_data)io.Data);
					if (equip_data.getPart () == 11) {
						io_5 = io;
					} else if (equip_data.getPart () == 12) {
						io_4 = io;
					}
				}
			}
			if (io_4 != null) {
				Z_Equip_data equip_data = ((Z_Equip_data)io_4.Data);
				int[] surface_datas = Z_Tools.SplitStringToIntArray (equip_data.getSurface ());
				if (surface_datas [0] == 1002 && surface_datas [1] == 2) {
					// 第一个玩家模型的tao，这个地方可以存服务器数据变化
					my_collider_manager.ShowTaoZhuangEff (0);
				} else if (surface_datas [0] == 1002 && surface_datas [1] == 1) {
					my_collider_manager.ShowTaoZhuangEff (1);
				}
				// 隐藏之前的装备
				HideAllEquipClothes ();
				// 重新换件
				int real_cur_part_num = equip_data.getPart ();
				// The part 12 item is drawn as parts 12 to 18 by rewriting its part.
				// ChangeClothesTex treats a part p above 10 as hiding part p minus 11, so this
				// covers parts 1 to 7. The original part is restored afterwards, leaving the item
				// data as it was.
				for (int i = 0; i < 7; i++) {
					equip_data.setPart (12 + i);
					SetMyClothes (profession, io_4, 0);
				}
				// 恢复掉坎肩部位数值
				equip_data.setPart (real_cur_part_num);
			}
			if (io_5 != null) {
				Z_Equip_data equip_data = ((Z_Equip_data)io_5.Data);
				int[] surface_datas = Z_Tools.SplitStringToIntArray (equip_data.getSurface ());
				// Same wing mapping as in the first loop, but without hiding meshes.
				if (surface_datas [0] == 1904) {
					// 翅膀代码
					my_collider_manager.ShowChiBang (0);
				} else if (surface_datas [0] == 1901) {
					// 翅膀代码
					my_collider_manager.ShowChiBang (1);
				} else if (surface_datas [0] == 1900) {
					// 翅膀代码
					my_collider_manager.ShowChiBang (2);
				} else if (surface_datas [0] == 1902) {
					// 翅膀代码
					my_collider_manager.ShowChiBang (3);
				} else if (surface_datas [0] == 1903) {
					// 翅膀代码
					my_collider_manager.ShowChiBang (4);
				}
			}
			
			// 隐藏头发
			HideHair (profession);

		}
		// 战场中要把其他的mesh清除掉
		if (BattleZoneManager.getInstants () != null && BattleZoneManager.getInstants ().state != BattleZoneManager.BattleZoneState.None) {
			// In a battle zone every mesh left inactive is destroyed.
			ClearAllOtherMesh ();
		}
	}

	public void ClearAllOtherMesh ()
	{
		// Destroy takes effect at the end of the frame, so childCount and indices stay stable
		// during the loop. Afterwards those parts can no longer be re-shown by ChangeClothesTex.
		if (MainBone != null) {
			for (int i = 0; i < MainBone.childCount; i++) {
				Transform mesh = MainBone.GetChild (i);
				if (!mesh.gameObject.activeSelf) {
					Destroy (mesh.gameObject);
				}
			}
		}
	}

	// 装备更改时，只隐藏装备的其他装备（surface id 为1000开头的），这样装备可以跟着其他装备变化
	public void HideAllEquipClothes (bool only_hide_tao = false)
	{
		// Names need at least three fields, with numeric second and third fields, and parts 0, 8
		// and 9 are always kept. With only_hide_tao, only sets 1000 and above are hidden, e.g.
		// CK_1002_03 but not CK_04_03.
		if (MainBone != null) {
			for (int i = 0; i < MainBone.childCount; i++) {
				Transform mesh = MainBone.GetChild (i);
				string cur_mesh_name = mesh.name;
				string[] tmps 		= cur_mesh_name.Split ('_');
				if (tmps.Length > 2) {
					int tmp_num = int.Parse (tmps [1]);
					int real_part_num = int.Parse (tmps [2]);
					// 时装，武器，头发
					if (real_part_num == 8 || real_part_num == 0 || real_part_num == 9) {
						continue;
					}
					if (only_hide_tao) {
						if (tmp_num >= 1000) {
							mesh.gameObject.SetActive (false);
						}
					} else {
						mesh.gameObject.SetActive (false);
					}
				}
			}
		}
	}

	public void ForceSetZhuanZhiNum(int force_zhuanzhi_num)
	{
		this.force_zhuanzhi_num = force_zhuanzhi_num;
	}

	public void ChangePlayerHair(int profession, int zhuanzhi_num)
	{
		// 头发处理
		string part_mesh_name = string.Empty;
		// WD gets no prefix. Its three-field name makes ChangeClothesTex return, so nothing is
		// drawn for WD hair.
		if (profession == Const.PLAYER_KIND_CK) {
			part_mesh_name += "CK_";
		} else if (profession == Const.PLAYER_KIND_XSS) {
			part_mesh_name += "XSS_";
		} 
		if (profession == Const.PLAYER_KIND_MX) {
			part_mesh_name += "MX_";
		}
		int profession_hair_type = 1;
		if (force_zhuanzhi_num != 0) {
			zhuanzhi_num = force_zhuanzhi_num;
		}
		// The nengli string is read as id, level pairs, and the level of the last pair with id 34
		// becomes the hair set; otherwise the set is 1. Example: hair set 2 for CK builds
		// CK_02_01_08, shown on mesh CK_02_08.
		Tupo_Data tupo_data = Tupo_Data_Control.getInstance().getDataByID(zhuanzhi_num);
		if (tupo_data != null) {
			int[] skills = Z_Tools.SplitStringToIntArray (tupo_data.getNengli ());
			for (int i = 0; i < skills.Length; i+=2) {
				int e_id = skills [i];
				int lvl = skills [i + 1];
				if (e_id == 34) {
					profession_hair_type = lvl;
				}
			}
		}
		part_mesh_name = part_mesh_name + profession_hair_type.ToString ("d2") + "_01" + "_08";
		// Hair goes through ChangeClothes like any part 08, so it also hides other active part-08
		// meshes.
		ChangeClothes (string.Empty, part_mesh_name);
	}

	/// <summary>
	/// A worn fashion set (a shown mesh whose set number is 1000 or more) brings its own head, so
	/// this profession's hair meshes (part 08, see ChangePlayerHair) are hidden; otherwise the
	/// hair stays.
	/// </summary>
	public void HideHair(int profession)
	{
		// 头发处理
		string hair_prefix = string.Empty;
		if (profession == Const.PLAYER_KIND_CK) {
			hair_prefix = "CK_";
		} else if (profession == Const.PLAYER_KIND_XSS) {
			hair_prefix = "XSS_";
		} else if (profession == Const.PLAYER_KIND_MX) {
			hair_prefix = "MX_";
		}
		if (MainBone == null || string.IsNullOrEmpty (hair_prefix)) {
			return;
		}
		bool has_fashion = false;
		for (int i = 0; i < MainBone.childCount; i++) {
			Transform mesh = MainBone.GetChild (i);
			string[] tmps = mesh.name.Split ('_');
			int tmp_num = 0;
			if (mesh.gameObject.activeSelf && tmps.Length == 3 && int.TryParse (tmps [1], out tmp_num) && tmp_num >= 1000) {
				has_fashion = true;
			}
		}
		if (!has_fashion) {
			return;
		}
		// Every mesh of this profession with part 08 is hidden, active or not.
		for (int i = 0; i < MainBone.childCount; i++) {
			Transform mesh = MainBone.GetChild (i);
			string[] tmps = mesh.name.Split ('_');
			if (mesh.name.StartsWith (hair_prefix) && tmps.Length == 3 && tmps [2].Equals ("08")) {
				mesh.gameObject.SetActive (false);
			}
		}
	}
	#endregion
}
