/*
 * Sets up and animates a display copy of another player's character. InitOtherInfo takes a
 * Z_Player_Manager and configures the body collider, the name plate, the clothes and weapons from
 * the equip list, and the profession's animator controller, then starts an idle or seated clip.
 * Update keeps the idle clip playing unless taunt or seated mode is on, refreshes the name plate
 * once when names are shown, and replays the taunt about every five seconds when it is enabled.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Z_Player_ShowEff))]
[RequireComponent(typeof(Z_Player_UpName))]
[RequireComponent(typeof(Z_UpdateClothes))]
public class Z_OtherRole_Controller : MonoBehaviour {

    public Animator Body_Animator;//身体上的动画组件
	Transform MainBone_tran;//骨架的顶端
    public Z_UpdateClothes update_clothes;//控制服装的脚本
    Z_Player_Manager player_manager;//每个角色里面都有个脚本，存储角色信息，建立的时候有
	Color my_name_color = Color.white;//名字颜色
    Z_Collider_Manager collider_manager;//碰撞
    public bool isNeedNameChengHao = false;
    public bool isNeedTiaoXinAni = false;
    public bool isNeedDaZuoAni = false;
    public Z_Player_UpName up_name;

    float tiaoxin_delay_time = 0;//调戏的频率控制

    public float mainbone_angle_y = 180;

    public void InitOtherInfo(Z_Player_Manager pm, bool m_isShowName = false, bool isNeedChengHao = true)
    {
        player_manager = pm;
        isShowName = m_isShowName;
        isNeedNameChengHao = isNeedChengHao;
        isUpdateMyName = isShowName;

        collider_manager = transform.GetComponent<Z_Collider_Manager>();
        collider_manager.BodyCollider_team.init(999, string.Empty, Z_Collider_Info.Collider_Kind.Collider_Kind_Body, collider_manager);
        collider_manager.shadow_go.SetActive(false);

        //移动头顶上的UI图标,隐藏体力值与头顶名字
        if (up_name == null)
        {
            up_name = gameObject.GetComponent<Z_Player_UpName>();
        }
        up_name.UpdateName(player_manager, isNeedChengHao);

        // 服装
        update_clothes = transform.GetComponent<Z_UpdateClothes>();
        ArrayList clothes = new ArrayList();
        ArrayList weapon = new ArrayList();
        weapon.Clear();
        clothes.Clear();

        // Equip slots are split by index: 0 to 10 go to weapon, 11 to 21 go to clothes, and later
        // slots are dropped. Empty slots add null, so each list keeps its slots in order.
        string[] equip = pm.getPlayeInfo().getEquip();
        for (int i = 0; i < equip.Length; i++)
        {
            itemObject io = new itemObject();
            if (equip[i] != null && !equip[i].Equals(string.Empty))
            {
                // For the local player, the item comes from its own item info; for anyone else, it
                // comes from the temporary equip data held by that player's manager.
                if (pm.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
                {
                    io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equip[i]);
                }
                else
                {
                    io = player_manager.GetTmpEquipItemObjectPropID(equip[i]);
                }
            }
            else
            {
                io = null;
            }
            if (i >= 0 && i <= 10)
            {
                weapon.Add(io);
            }
            else if (i >= 11 && i <= 21)
            {
                clothes.Add(io);
            }
        }
        update_clothes.InitMyClothes(player_manager.getPlayeInfo().getProfession(), clothes, weapon, player_manager.getPlayeInfo().getZhuanzhi_num());
        update_clothes.SetAllMyEquipClothes(true);
        MainBone_tran = transform.FindChild("MainBone");
        // MainBone must be a direct child. It is turned to mainbone_angle_y (180 by default) and
        // carries the body Animator.
        MainBone_tran.localEulerAngles = new Vector3(0, mainbone_angle_y, 0);

        Body_Animator = MainBone_tran.GetComponent<Animator>();

        RuntimeAnimatorController rac = null;
        // Each of the four professions has its own controller; any other profession keeps the
        // animator's existing controller.
        if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
        {
            rac = Resources.Load("Prefabs/Actor/AnimatorController/CK_ChoseController") as RuntimeAnimatorController;
        }
        else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
        {
            rac = Resources.Load("Prefabs/Actor/AnimatorController/XSS_ChoseController") as RuntimeAnimatorController;
        }
        else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_WD)
        {
            rac = Resources.Load("Prefabs/Actor/AnimatorController/WD_ChoseController") as RuntimeAnimatorController;
        }
        else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
        {
            rac = Resources.Load("Prefabs/Actor/AnimatorController/MX_ChoseController") as RuntimeAnimatorController;
        }
        if (rac != null)
        {
            Body_Animator.runtimeAnimatorController = rac;
        }

        // Seated mode also lowers the name plate to y -70.
        if (isNeedDaZuoAni)
        {
            up_name.name_tran.localPosition = new Vector3(up_name.name_tran.localPosition.x, -70, up_name.name_tran.localPosition.z);
            Body_Animator.Play("Dazuo");
        }
        else
        {
            Body_Animator.Play("LiangxiangBreath");
        }
        Body_Animator.SetInteger("state", 999);

        int level = pm.getPlayeInfo().getCurrent_jingmai();
        if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
        {
            // name_start_x is 17 for the CK profession and otherwise stays at 33.
            name_start_x = 17;
        }

        Destroy(rigidbody);
    }

    void Start()
    {

    }
    void Update()
    {
        // Without taunt or seated mode, any layer-0 state other than LiangxiangBreath is replaced
        // by it on every frame.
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

        }
        UpdateTiaoXinAni();
    }

    public bool isShowName = false;


    /// <summary>
    /// 更新调戏动画
    /// </summary>
    public void UpdateTiaoXinAni()
    {
        if (isNeedTiaoXinAni)
        {
            // The timer grows each frame and is reset while the taunt clip is playing, so the next
            // taunt starts about five seconds after the previous one ends.
            tiaoxin_delay_time += Time.deltaTime;
            if (tiaoxin_delay_time > 5)
            {
                tiaoxin_delay_time = 0;
                Body_Animator.Play("tiaoxin");
            }
            if (Body_Animator.GetCurrentAnimatorStateInfo(0).IsName("tiaoxin"))
            {
                tiaoxin_delay_time = 0;
            }
        }
    }


    float name_start_x = 33;
    public void InitName()
    {

    }

    bool isUpdateMyName = false;
    public void UpdateMyName()
    {
        if (up_name == null)
        {
            up_name = gameObject.GetComponent<Z_Player_UpName>();
        }
        // isUpdateMyName is copied from isShowName in InitOtherInfo and cleared after one refresh,
        // so the plate is redrawn once after init rather than every frame.
        if (isUpdateMyName)
        {
            if (up_name != null)
            {
                up_name.UpdateName(player_manager, isNeedNameChengHao);
            }
            isUpdateMyName = false;
        }
    }

}
