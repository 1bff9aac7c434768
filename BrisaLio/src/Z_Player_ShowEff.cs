/*
 * Drives the meridian-pulse body effect of an actor, and can spawn a pet that follows it. Either
 * Init overload stores a collider manager and raises a redraw flag. UpdateJingjieEffect then calls
 * SetJingJieEffect, which hides every effect object on that manager and shows one or two coded
 * ones tinted by the pulse count. The instance set up with a player manager polls the player's
 * current pulse count every frame, while the count-based overload draws once at setup. Two flags
 * on Const are shared by every instance, and whichever instance redraws first clears them.
 */
using UnityEngine;

public class Z_Player_ShowEff : MonoBehaviour {

    /// <summary>
    /// Editor test switch: when set, the next UpdateJingjieEffect uses jj_lv as the pulse count and
    /// then clears this flag.
    /// </summary>
    public bool isUpdateTestEffect = false;

    /// <summary>
    /// Per-instance redraw request, consumed and cleared by UpdateJingjieEffect.
    /// </summary>
    public bool isUpdateThisEffect = false;
    GameObject jingjie_effect_go;
    public int jj_lv = 2;
    public GameObject pet_go;
    public Z_Enemy_PetControl pet;
    Z_Player_Manager player_manager;
    Z_Collider_Manager collider_manager;

    int jingjie_lv = 0;
    int pulse_num = 0;
    Transform myTransform;
    public Transform jingjie_body_tran;
    public Transform jingjie_down_tran;
    UISprite shadow_sp;

    bool isInUI = false;
    bool isInMenu = false;
    G_PulseBaseData g_pluse_base_data;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Player-bound setup. Raising both shared Const flags forces a redraw on the next Update even
    /// when the player's pulse count still equals the initial pulse_num of 0.
    /// </summary>
    public void Init(Z_Player_Manager m_player_manager, Z_Collider_Manager m_collider_manager, bool m_isInUI = false) {

        if (myTransform == null) {
            myTransform = transform;
        }
        isInUI = m_isInUI;
        player_manager = m_player_manager;
        collider_manager = m_collider_manager;


        // In UI views the collider manager is told to keep its effect at full scale.
        if (isInUI && collider_manager != null) {
            collider_manager.jj_scale_100=true;
        }

        if (collider_manager != null && collider_manager.shadow_go != null) {
            shadow_sp = collider_manager.shadow_go.GetComponent<UISprite>();
        }

        isUpdateThisEffect = true;

        Const.PLAYER_JINGJIE_EFFECT_UPDATE = true;
        Const.PLAYER_PULSE_EFFECT_UPDATE = true;
        
    }

    /// <summary>
    /// Count-based setup for actors with no player manager. Update never redraws them, so the
    /// effect is drawn here once. collider_manager must not be null, since its shadow_go is read
    /// without a check.
    /// </summary>
    public void Init(int m_jingjie_lv, int m_pulse_num, Z_Collider_Manager m_collider_manager, bool m_isInUI,bool m_isInMenu=false) {

        if (myTransform == null) {
            myTransform = transform;
        }
        isInUI = m_isInUI;
        isInMenu = m_isInMenu;

        jingjie_lv = m_jingjie_lv;
        pulse_num = m_pulse_num;
        collider_manager = m_collider_manager;

        

        if (collider_manager.shadow_go != null) {
            shadow_sp = collider_manager.shadow_go.GetComponent<UISprite>();
        }

        isUpdateThisEffect = true;

        // This call also clears the shared Const flags if another instance had raised them.
        UpdateJingjieEffect();
    }

    /// <summary>
    /// Spawns the pet whose id is my_pet_infos[0]; an empty array or id 0 means no pet. The pet
    /// becomes a sibling of this actor, so it moves in the same parent space and not with this
    /// transform.
    /// </summary>
    public void InitMyPet(int[] my_pet_infos, float speed, string father_name, Color father_color) {
        if (myTransform == null)
            myTransform = transform;
        if (my_pet_infos == null || my_pet_infos.Length == 0) {
            return;
        }

        int pet_id = my_pet_infos[0];

        if (pet_id == 0) {
            return;
        }

        Monster_Info_Data monster_info_data = Monster_Info_Data_control.getInstants().GetDataByID(pet_id);
        string pet_res_name = monster_info_data.getResource_name();
        string pet_name = monster_info_data.getName();
        string father_name2 = father_name;
        Color father_color2 = father_color;

        int pet_color_type = int.Parse(monster_info_data.getSpirit_type());

        Vector3 local_scale = Vector3.one;

        pet_go =GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Enemy/" + pet_res_name)) as GameObject; ;
        pet_go.transform.parent = myTransform.parent;
        C_Map_Monster_Data c_monsters = C_Map_Monster_Data_Control.getInstance().GetMonsterInfoByID(pet_id);
        // A pet size of 0 is treated as 1, so a missing size gives unit scale; for example size
        // 1.5 gives scale (1.5, 1.5, 1.5).
        float pet_size = c_monsters.getPet_size();

        if (pet_size == 0)
            pet_size = 1;

        pet_go.transform.localScale = new Vector3(pet_size, pet_size, pet_size);

        // The prefab's own collider manager is hidden and disabled, and control passes to the
        // added Z_Enemy_PetControl, which gets this transform as the one it follows.
        Z_Collider_Manager pet_Collider_Manager = pet_go.GetComponent<Z_Collider_Manager>();
        pet_Collider_Manager.HideBodyCollider();
        pet_Collider_Manager.enabled = false;

        pet = pet_go.AddComponent<Z_Enemy_PetControl>();
        pet.Init(my_pet_infos, myTransform, speed, pet_name, father_name2, father_color2);
    }

    /// <summary>
    /// Both pet calls do nothing when no pet has been spawned.
    /// </summary>
    public void UpdateMyPetColor(Color name_color) {
        if (pet != null) {
            pet.SetMyColor(name_color);
        }
    }

    public void BackToMaster() {
        if (pet != null) {
            pet.BackToPet();
        }

    }
	
	// Update is called once per frame
    void Update()
    {

        // Only the player-bound Init sets player_manager, so only that instance polls each frame.
        if (player_manager != null)
        {
            UpdateJingjieEffect();
        }
	}

    /// <summary>
    /// Only pulse_num decides what is shown; the jingjie_lv argument does not change the result.
    /// Without a passed collider manager, the one on this object is used.
    /// </summary>
    public void SetJingJieEffect(int jingjie_lv,int pulse_num) {

        if (myTransform == null) {
            myTransform = transform;
        }
        if (collider_manager == null) {
            collider_manager = myTransform.GetComponent<Z_Collider_Manager>();
        }
        
        // Everything is hidden first, so a pulse count of 0 or above 8 leaves no effect showing.
        collider_manager.hideAllJJGo();

        if ( pulse_num > 0) {

            Color go_color = Color.white;

                // Color bands are 1, 2 to 3, 4 to 5, and 6 to 8, with the last two branches giving
                // the same color.
                if (pulse_num <= 1) {
                    go_color = Z_Tools.ConvertColor(new Vector4(0f, 198f, 255f, 255f));
                } else if (pulse_num <= 3) {
                    go_color = Z_Tools.ConvertColor(new Vector4(252f, 68f, 233f, 255f));
                    
                } else if (pulse_num <= 5) {
                    go_color = Z_Tools.ConvertColor(new Vector4(255f, 42f, 0f, 255f));
                    
                } else if (pulse_num <= 7) {
                    
                    go_color = Z_Tools.ConvertColor(new Vector4(255f, 156f, 0f, 255f));
                } else if (pulse_num <= 8) {
                    go_color = Z_Tools.ConvertColor(new Vector4(255f, 156f, 0f, 255f));
                }

            // Each count from 1 to 8 shows one or two effect objects by code. For example 3 shows
            // "32" and "13", and 4 swaps "32" for "23".
            if (pulse_num == 1) {
                collider_manager.ShowJJGo("21", go_color);
            } else if (pulse_num == 2) {
                collider_manager.ShowJJGo("21", go_color);
                collider_manager.ShowJJGo("13", go_color);
            } else if (pulse_num == 3) {
                collider_manager.ShowJJGo("32", go_color);
                collider_manager.ShowJJGo("13", go_color);
            } else if (pulse_num == 4) {
                collider_manager.ShowJJGo("23", go_color);
                collider_manager.ShowJJGo("13", go_color);

            } else if (pulse_num == 5) {
                collider_manager.ShowJJGo("23", go_color);
                collider_manager.ShowJJGo("41", go_color);
            } else if (pulse_num == 6) {
                collider_manager.ShowJJGo("32", go_color);
                collider_manager.ShowJJGo("42", go_color);
            } else if (pulse_num == 7) {
                collider_manager.ShowJJGo("42", go_color);
                collider_manager.ShowJJGo("33", go_color);
            } else if (pulse_num == 8) {
                collider_manager.ShowJJGo("43", go_color);
                collider_manager.ShowJJGo("33", go_color);

            }
        }
    }

    public void UpdateJingjieEffect() {
        // A change in the player's pulse count both updates pulse_num and requests a redraw.
        if (player_manager != null && pulse_num != player_manager.getPlayeInfo().getCurrent_jingmai()) {
            pulse_num = player_manager.getPlayeInfo().getCurrent_jingmai();
            isUpdateThisEffect = true;
        }


        // Redraws when any of the four flags is set. With the test flag, jj_lv overrides the
        // count; for example jj_lv 2 shows "21" and "13".
        if (Const.PLAYER_JINGJIE_EFFECT_UPDATE || Const.PLAYER_PULSE_EFFECT_UPDATE || isUpdateThisEffect||isUpdateTestEffect) {

            if (isUpdateTestEffect) {
                pulse_num = jj_lv;
            }



            SetJingJieEffect(jingjie_lv,pulse_num);

            if (isUpdateThisEffect) {
                isUpdateThisEffect = false;
            }
            if (isUpdateTestEffect) {
                isUpdateTestEffect = false;
            }

            // Once cleared here, instances that have not yet run this frame no longer see the
            // shared flags.
            if (Const.PLAYER_JINGJIE_EFFECT_UPDATE) {
                Const.PLAYER_JINGJIE_EFFECT_UPDATE = false;
            }

            if (Const.PLAYER_PULSE_EFFECT_UPDATE) {
                Const.PLAYER_PULSE_EFFECT_UPDATE = false;
            }
        }
    }
}
