/// <summary>
/// Drives a head-mounted HP bar for one enemy. One of two Init overloads binds it either to a
/// Z_Collider_Manager or to a RENLETEC_ActorControl. Every frame, Update reads that source to set
/// the bar's fill to current over maximum HP, to hide the bar at zero HP, and to mirror it on X to
/// match the source's direction. Until Init runs, Update does nothing.
/// </summary>
public class Z_Enemy_HeadHpBar : UnityEngine.MonoBehaviour
{
    public UISprite hp_bar;
    public UnityEngine.GameObject line_go;
    public UnityEngine.Transform scale_tran;
    Z_Collider_Manager collider_manager;
    RENLETEC_ActorControl actor_control;
    UnityEngine.Transform myTransform;
    // Use this for initialization
    void Start()
    {

    }
    public void Init(Z_Collider_Manager col_manager)
    {
        myTransform = transform;
        collider_manager = col_manager;

    }
    public void Init(RENLETEC_ActorControl m_actor_control, int enemy_sprite_type)
    {
        myTransform = transform;
        actor_control = m_actor_control;
        // Resets sprite, marker line and scale to the plain look first, so a bar set up earlier
        // for type 2013 returns to normal when re-initialised for another type.
        line_go.SetActive(false);
        hp_bar.spriteName = "enemy_xuetiao";
        scale_tran.localScale = UnityEngine.Vector3.one;
        if (enemy_sprite_type == 2013)//是boss
        {
            hp_bar.spriteName = "enemy_xuetiao02";
            line_go.SetActive(true);
            scale_tran.localScale = new UnityEngine.Vector3(1.5f, 1.5f, 1.5f);
            // Zeroes only the local z, keeping x and y as they were.
            myTransform.localPosition = new UnityEngine.Vector3(myTransform.localPosition.x, myTransform.localPosition.y, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (collider_manager != null)
        {
            hp_bar.fillAmount = collider_manager.my_hp / collider_manager.max_hp;
            if (collider_manager.my_hp <= 0)
            {
                // Deactivating the object also stops this Update, so the bar stays hidden until
                // something reactivates it.
                gameObject.SetActive(false);
            }
            // Direction 0 keeps scale (1,1,1); any other value sets X to -1, mirroring the bar.
            // The whole local scale is overwritten each frame.
            if (collider_manager.my_direction == 0)
            {
                myTransform.localScale = new UnityEngine.Vector3(1, 1, 1);
            }
            else
            {
                myTransform.localScale = new UnityEngine.Vector3(-1, 1, 1);
            }
        }
        // Runs after the collider block, so if both sources were set, the actor's values win for
        // fill and facing.
        if (actor_control != null)
        {
            hp_bar.fillAmount = actor_control.battleInfo.battleValue.Current_hp / actor_control.battleInfo.battleValue.getActormax_hp();
            if (actor_control.battleInfo.battleValue.Current_hp <= 0)
            {
                gameObject.SetActive(false);
            }
            if (actor_control.direction == 0)
            {
                myTransform.localScale = new UnityEngine.Vector3(1, 1, 1);
            }
            else
            {
                myTransform.localScale = new UnityEngine.Vector3(-1, 1, 1);
            }
        }
    }
}
