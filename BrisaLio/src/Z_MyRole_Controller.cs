/*
 * Sets up and animates the character model shown on the role screen. Init takes the player data
 * (the local player by default), dresses the model, loads the profession-specific animator, starts
 * an idle pose and sets up the name tag. Every frame, Update keeps the idle animation running
 * unless the tiaoxin or dazuo modes are on, shows or hides the name, and plays tiaoxin at
 * intervals. The clothing methods call Init themselves if it has not run yet.
 */
using UnityEngine;

[RequireComponent(typeof(Z_Player_ShowEff))]
[RequireComponent(typeof(Z_Player_UpName))]
[RequireComponent(typeof(Z_UpdateClothes))]
public class Z_MyRole_Controller : MonoBehaviour {
	
	public Animator Body_Animator;
    /// <summary>
    /// Y rotation given to the MainBone child during Init.
    /// </summary>
    public float mainbone_angle_y = 180f;
    private Transform MainBone_tran;

    public Z_UpdateClothes update_clothes;
    /// <summary>
    /// Set either in the Inspector or through InitPlayerInfo before Init; otherwise Init falls back
    /// to the local player singleton.
    /// </summary>
    public Z_Player_Manager player_manager;
    private Z_Collider_Manager collider_manager;
    private Z_Player_ShowEff jingjie_eff;

    public bool isNeedTiaoXinAni;
    public bool isNeedDaZuoAni;


    private Color my_name_color = Color.white;

    public Z_Player_UpName up_name;
    private float tiaoxin_delay_time;

    private float name_start_x;

    public bool isShowName;

    public bool isUpdateMyName;
	void Start () {

        // Init may already have run through one of the clothing methods. collider_manager is set
        // only by Init, so it shows whether Init has run.
        if (collider_manager == null)
        {
            Init();
        }
	}

    public void Init()
    {

        if (player_manager == null)
        {
            player_manager = Z_Player_Manager.getInstants();
        }

        collider_manager = transform.GetComponent<Z_Collider_Manager>();
        // The body collider is set up with id 999 and an empty string, and the shadow object is
        // hidden.
        collider_manager.BodyCollider_team.init(999, string.Empty, Z_Collider_Info.Collider_Kind.Collider_Kind_Body, collider_manager);
        collider_manager.shadow_go.SetActive(false);

        update_clothes = transform.GetComponent<Z_UpdateClothes>();
        update_clothes.InitMyClothes(player_manager, -1, false);
        update_clothes.SetAllMyEquipClothes(true);

        MainBone_tran = transform.FindChild("MainBone");
        MainBone_tran.localEulerAngles = new Vector3(0, mainbone_angle_y, 0);
        Body_Animator = MainBone_tran.GetComponent<Animator>();

        RuntimeAnimatorController body_anim = null;
        // A profession that matches none of these four leaves the animator's existing controller
        // in place.
        if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
        {
            body_anim = Resources.Load("Prefabs/Actor/AnimatorController/CK_ChoseController") as RuntimeAnimatorController;
        }
        else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
        {
            body_anim = Resources.Load("Prefabs/Actor/AnimatorController/XSS_ChoseController") as RuntimeAnimatorController;
        }
        else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_WD)
        {
            body_anim = Resources.Load("Prefabs/Actor/AnimatorController/WD_ChoseController") as RuntimeAnimatorController;
        }
        else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
        {
            body_anim = Resources.Load("Prefabs/Actor/AnimatorController/MX_ChoseController") as RuntimeAnimatorController;
        }

        if (body_anim != null)
        {
            Body_Animator.runtimeAnimatorController = body_anim;
        }

        if (up_name == null)
        {
            up_name = this.gameObject.GetComponent<Z_Player_UpName>();
        }

        up_name.UpdateName(player_manager,false);

        if (isNeedDaZuoAni)
        {
            Body_Animator.Play("Dazuo");
        }
        else
        {
            Body_Animator.Play("LiangxiangBreath");
        }
        // Sets the animator's "state" parameter to 999 after the starting pose is chosen.
        Body_Animator.SetInteger("state", 999);
        jingjie_eff = this.transform.GetComponent<Z_Player_ShowEff>();
        jingjie_eff.Init(player_manager, collider_manager, true);

        // Removes the Rigidbody component from this object.
        Destroy(this.rigidbody);

        if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
        {
            name_start_x = 17;
        }

        // The model named MyStoreRoleModel never shows its name tag, because Update checks
        // isShowName every frame.
        if ( this.transform.name.Equals("MyStoreRoleModel") )
        {
            isShowName = false;
        }
    }
    public void InitPlayerInfo(Z_Player_Manager m_player_manager)
    {
        player_manager = m_player_manager;
    }
    //0武器 1衣服 2鞋
    //4披风 3项链 5腰带
    public void SetOneEquipClothes(int profession,itemObject io, int m_part_index)
    {
        if (update_clothes == null)
        {
            Init();
        }
        
        update_clothes.StartUpdateOneClothes(profession, io, m_part_index);

    }

    public void ResetAllMyClothes()
    {
        if (update_clothes == null)
        {
            Init();
        }
        update_clothes.SetAllMyEquipClothes(true);
    }

    /// <summary>
    /// 设置主角外型
    /// </summary>
    /// <param name="zhuanzhi_num"></param>
    public void SetZhuanZhiNumHairTao(int profession, int zhuanzhi_num)
    {
        if (update_clothes == null)
        {
            Init();
        }
        // The zhuanzhi count is forced onto the clothes manager before the hair is changed, so
        // both use the same count.
        update_clothes.clothes_manager.ForceSetZhuanZhiNum(zhuanzhi_num);
        // 设置主角的外型
        update_clothes.clothes_manager.ChangePlayerHair(profession,zhuanzhi_num);
    }
	
	// Update is called once per frame
	void Update () {
        // In plain idle mode, any other animation state is replaced by LiangxiangBreath on the
        // next frame.
        if (!isNeedTiaoXinAni && !isNeedDaZuoAni && Body_Animator != null)
        {
            if (!Body_Animator.GetCurrentAnimatorStateInfo(0).IsName("LiangxiangBreath"))
            {
                Body_Animator.Play("LiangxiangBreath");
            }
        }
        if (isShowName)
        {
            UpdateMyName();
        }
        else
        {
            HideMyName();
        }

        UpdateTiaoXinAni();
	}

    public void UpdateTiaoXinAni()
    {
        // Counts time in the current state. After 5 seconds it plays tiaoxin, and while tiaoxin is
        // the current state the timer stays at 0, so the next 5 seconds start only after it ends.
        if (isNeedTiaoXinAni)
        {
            tiaoxin_delay_time += Time.deltaTime;
            if( tiaoxin_delay_time > 5f ){
                tiaoxin_delay_time = 0;
                Body_Animator.Play("tiaoxin");
            }
            if (Body_Animator.GetCurrentAnimatorStateInfo(0).IsName("tiaoxin"))
            {
                tiaoxin_delay_time = 0;
            }
        }
    }

    public void HideMyName()
    {
        if (up_name == null)
        {
            up_name = this.gameObject.GetComponent<Z_Player_UpName>();
        }
        // Expects name_tran to be assigned, unlike ShowMyName, which checks it.
        up_name.name_tran.gameObject.SetActive(false);
    }
    public void ShowMyName()
    {
        if (up_name == null)
        {
            up_name = this.gameObject.GetComponent<Z_Player_UpName>();
        }
        if (up_name != null && up_name.name_tran != null)
        {
            up_name.name_tran.gameObject.SetActive(true);
        }
    }

    
    public void InitName()
    {
    }

    public void UpdateMyName()
    {
        if (up_name == null)
        {
            up_name = this.gameObject.GetComponent<Z_Player_UpName>();
        }


        // The shared Const.isUpdateMyName flag is cleared by the first controller that handles it,
        // so other controllers showing names will not see it afterwards.
        if(isUpdateMyName || Const.isUpdateMyName)
        {
            if (up_name != null)
            {
                up_name.UpdateName(player_manager, false);
            }
            Const.isUpdateMyName = false;
            isUpdateMyName = false;
        }
    }
}
