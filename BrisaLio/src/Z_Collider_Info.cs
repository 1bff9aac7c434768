/*
 * Describes one box collider of an actor: its team, actor name and kind, tied to a
 * Z_Collider_Manager that is either passed in or found on the parent object. init sets these
 * fields and adds a kinematic, gravity-free Rigidbody. send and GetData write and read the same
 * three values in the same order, so an array built by one side can rebuild the info on the other.
 * OnDrag spins a display model's MainBone, and OnClick sets static flags that open player info
 * panels. IsInMyEffectTeam checks a team id against the manager's list, and CalculateBox works out
 * the collider's local center and size from the transform scale.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Linq;
using Sfs2X.Entities;
[RequireComponent(typeof(BoxCollider))]
public class Z_Collider_Info : MonoBehaviour
{
    public enum Collider_Kind
    {
        Collider_Kind_Body = 0,
        Collider_Kind_Attack = 1,
        Collider_Kind_Skill = 2,
    }

    public int team;                //队伍
    public string pid = string.Empty;           //玩家ID
    public bool isSelf;             //是否表示玩家本身（攻击撞到自己队伍中，是自己时，用得到这个变量）
    public string Actor_name;       //Actor的名字   没有特殊需求时，身体collider、技能collider、攻击collider 的名称可以相同
    public Collider_Kind Collider_kind;   //Collider 的类型
    /// <summary>
    /// Set by init or GetData, or looked up lazily on the parent in Start, OnDrag and OnClick;
    /// those lookups assume the object has a parent.
    /// </summary>
    private Z_Collider_Manager collider_manager;
    public RENLETEC_ActorControl actor_basic;
    public Vector3 attack_box_pos;
    public Vector3 attack_box_size;
    Transform myTransform;
    BoxCollider box_collider;

    public string p_uid = string.Empty;
    public string p_name = string.Empty;
    /// <summary>
    /// Copied from the manager's name only in init, so before init it is empty and OnDrag matches
    /// no model.
    /// </summary>
    private string tran_name = string.Empty;

    /// <summary>
    /// 我自己的Bone（MainBone）骨骼
    /// </summary>
    Transform my_MainBone_tran=null;
    public bool isClickToInfo;
    private Collider other_collider;
    private Z_Collider_Info attacker_info;
    public Z_Collider_Manager getColliderManager()
    {
        return collider_manager;
    }

    // Use this for initialization
    void Start()
    {
        // Start caches the transform and BoxCollider that OnDrag and CalculateBox use, so those
        // need Start to have run first.
        myTransform = transform;
        box_collider = myTransform.GetComponent<BoxCollider>();
        if (collider_manager == null)
        {
            collider_manager = transform.parent.GetComponent<Z_Collider_Manager>();
        }
    }

    /// <summary>
    /// 初始化这个碰撞体. 是哪个队伍，属于谁，是什么类型.
    /// </summary>
    /// <param name="m_tram"></param>
    /// <param name="m_Actor_name"></param>
    /// <param name="ck"></param>
    /// <param name="m_collider_manager"></param>
    public void init(int m_tram, string m_Actor_name, Collider_Kind ck, Z_Collider_Manager m_collider_manager)
    {
        team = m_tram;
        Actor_name = m_Actor_name;
        Collider_kind = ck;
        collider_manager = m_collider_manager;
        // The name is captured once here; later renames of the manager are not seen by OnDrag.
        tran_name = collider_manager.name.ToString();
        // This covers every kind the enum defines. A kinematic Rigidbody lets the collider report
        // contacts without physics moving or dropping the object.
        if (Collider_kind == Collider_Kind.Collider_Kind_Attack || Collider_kind == Collider_Kind.Collider_Kind_Skill ||
            Collider_kind == Collider_Kind.Collider_Kind_Body)
        {
            Rigidbody rig = gameObject.GetComponent<Rigidbody>();
            if (rig == null)
            {
                rig = gameObject.AddComponent<Rigidbody>();
            }
            rig.useGravity = false;
            rig.isKinematic = true;
        }
    }

    /// <summary>
    /// 拖拽事件：按水平拖动量旋转模型
    /// </summary>
    /// <param name="args"></param>
    void OnDrag(Vector2 args)
    {
        if (collider_manager == null)
        {
            collider_manager = transform.parent.GetComponent<Z_Collider_Manager>();
        }
        if (collider_manager != null)
        {
            if (tran_name.Equals("MyRoleModel") || tran_name.Equals("MyStoreRoleModel")||
                tran_name.Equals("other_xss_model") || tran_name.Equals("other_ck_model") ||
                tran_name.Equals("other_mx_model") || tran_name.Equals("other_wd_model")||
                tran_name.Contains("chongwu"))
            {
                if (my_MainBone_tran == null)
                {
                    // The bone lookup is cached after it succeeds; if it fails, it is retried on
                    // each drag.
                    my_MainBone_tran = collider_manager.myTransform.FindChild("MainBone");
                }
                if (tran_name.Equals("MyStoreRoleModel") || tran_name.Equals("MyRoleModel"))
                {
                    // The player's own models get their collider's X scale reset to 1 before
                    // rotating.
                    box_collider.transform.localScale = new Vector3(1, box_collider.transform.localScale.y, box_collider.transform.localScale.z);
                }
                if (my_MainBone_tran != null)
                {
                    // The horizontal drag is subtracted from the bone's Y angle, for example 90
                    // degrees with a drag of 10 gives 80.
                    float friction = my_MainBone_tran.localEulerAngles.y - args.x;
                    my_MainBone_tran.localEulerAngles = new Vector3(my_MainBone_tran.localEulerAngles.x,
                        friction, my_MainBone_tran.localEulerAngles.z);
                }

            }
        }
    }

    /// <summary>
    /// 单击事件
    /// </summary>
    void OnClick()
    {
        if (collider_manager == null)
        {
            collider_manager = transform.parent.GetComponent<Z_Collider_Manager>();
        }
        if (collider_manager!=null)
        {
            // This runs only when the manager has a player id and the level is not a fight level;
            // clicking your own model is ignored below.
            if ((!collider_manager.p_id.Equals(string.Empty)) && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_FIGHT)
            {
                
                if (!collider_manager.p_id.Equals(Z_Player_Manager.getInstants().getU_id()))
                {
                    Const.other_info_open = true;
                    Const.other_pid = collider_manager.p_id;
                }
            }
        }
        // This does not depend on the manager and runs on every click while the flag is set.
        if (isClickToInfo)
        {
            C_TeamPanelManager.g_waibuuserid = p_uid;
            C_TeamPanelManager.g_waibuusername = p_name;
            C_TeamPanelManager.g_waibudeatiluser = true;

            SL_MyRoleManager.s_bRefresh = false;
            C_TeamPanelManager.MyRole_no_ActorControl = false;
        } 
    }

    /// <summary>
    /// 把本碰撞体的信息，发送到Send中
    /// </summary>
    /// <param name="sfsa"></param>
    public void send(ISFSArray sfsa)
    {
        // The order team, name, kind must match GetData's reads.
        sfsa.AddInt(team);
        sfsa.AddUtfString(Actor_name);
        // The kind is written as the enum's numeric value, so 0, 1 and 2 line up with the enum.
        if (Collider_kind == Collider_Kind.Collider_Kind_Body)
        {
            sfsa.AddInt(0);
        }
        else if (Collider_kind == Collider_Kind.Collider_Kind_Attack)
        {
            sfsa.AddInt(1);
        }
        else if (Collider_kind == Collider_Kind.Collider_Kind_Skill)
        {
            sfsa.AddInt(2);
        }
    }

    /// <summary>
    ///从其他ISFSArray 中解析出来，组装此Collider_info
    /// </summary>
    /// <param name="sfsa"></param>
    public void GetData(ISFSArray sfsa, Z_Collider_Manager my_Collider_manager)
    {
        int indext = 0;
        team = sfsa.GetInt(indext++);
        Actor_name = sfsa.GetUtfString(indext++);
        int ke_xing = sfsa.GetInt(indext++);
        // A code other than 0, 1 or 2 leaves Collider_kind as it was.
        if (ke_xing == 0)
        {
            Collider_kind = Collider_Kind.Collider_Kind_Body;
        }
        else if (ke_xing == 1)
        {
            Collider_kind = Collider_Kind.Collider_Kind_Attack;
        }
        else if (ke_xing == 2)
        {
            Collider_kind = Collider_Kind.Collider_Kind_Skill;
        }
        collider_manager = my_Collider_manager;
    }

    /// <summary>
    /// 是否是本队伍（本队伍：返回true; 非本队伍：返回false.）
    /// </summary>
    /// <param name="m_team_id"></param>
    /// <returns></returns>
    public bool IsInMyEffectTeam(int m_team_id)
    {
        if (collider_manager == null)
        {
            return false;
        }
        foreach (int tmp_team_id in collider_manager.effectTeam_list)
        {
            // Integer division drops the last two digits, for example 305 / 100 = 3, which matches
            // a list entry of 3. With no manager or an empty list the result is false.
            if (tmp_team_id == m_team_id / 100)
            {
                return true;
            }
        }
        return false;
    }

    public Vector3 my_angle;
    bool isRightLayer;
    public void CalculateBox()
    {
        Vector3 my_localScale = myTransform.localScale;

        my_angle = myTransform.eulerAngles;
        // A world Y angle above 150 is taken as facing the other way. X is negated so the center
        // offset mirrors; for example, scale x 2 and center x 0.5 give an offset of -1 at 180
        // degrees and +1 at 0.
        if (my_angle.y > 150)
        {
            my_localScale = new Vector3(-my_localScale.x, my_localScale.y, my_localScale.z);
        }
        else
        {
            my_localScale = myTransform.localScale;
        }
        attack_box_pos = myTransform.localPosition + new Vector3(
            my_localScale.x * box_collider.center.x,
            my_localScale.y * box_collider.center.y,
            my_localScale.z * box_collider.center.z);

        // The size uses the unflipped scale, and Abs keeps each side positive even when a scale
        // axis is negative.
        attack_box_size = new Vector3(
            Mathf.Abs(myTransform.localScale.x * box_collider.size.x),
            Mathf.Abs(myTransform.localScale.y * box_collider.size.y),
            Mathf.Abs(myTransform.localScale.z * box_collider.size.z));
    }
}
