/*
 * Shows a timed roll prompt for a dropped item during a fight. ShowRoll instantiates the prompt
 * under the prompt root, places it in the first free of three vertical slots, and calls show to
 * fill the icon, rank frame and rank-colored name. Update counts down 30 seconds, draws the
 * remaining share in time_sp and the seconds after the name, and destroys the prompt at zero.
 * Whether it ends by timeout, back button or roll button, BattleZoneManager.playerRolled is
 * reported once for the drop's pid.
 */
using UnityEngine;
using System.Collections;

public class Z_Tip_DropItemRoll : MonoBehaviour
{

    public UISprite time_sp;
    public UISprite item_icon;
    public UISprite item_icon_lv;

    public GameObject soul_go;
    public UISprite item_icon_soul;
    public UISprite item_icon_soul_kind;

    public UILabel item_name_label;

    /// <summary>
    /// Seconds left. Update divides this by 30f, so a different start value needs that divisor
    /// changed too.
    /// </summary>
    float wait_time = 30;

    string item_name_r;

    public dropItemID io;

    bool roll_reported = false;

    /// <summary>
    /// Slot offsets: center, 170 above and 170 below, tried in that order by ShowRoll.
    /// </summary>
    static Vector3[] roll_tip_item = new Vector3[]{
		new Vector3 (0, 0, 0),
		new Vector3 (0, 170, 0),
		new Vector3 (0, -170, 0)};

    /// <summary>
    /// Grows by one on each ShowRoll and sets the new prompt's z to 20 per step, so each later
    /// prompt gets a larger z.
    /// </summary>
    public static int index_ceng = 0;

    static GameObject fightui_manager_go;

    void Start()
    {

    }

    public void show(dropItemID m_io)
    {
        io = m_io;

        string atlasname = string.Empty;
        string icon_name = string.Empty;
        string item_name = string.Empty;
        string item_color_name = string.Empty;
        int item_id = 0;
        // Starts from the drop's rank; only soul drops replace it with the rank from their own
        // data.
        int item_rank = io.Rank;
        string item_color = "[ffffff]";
        soul_go.SetActive(false);
        item_icon.enabled = true;

        if (io.getItemType() == 2)
        {
            //物品
            Z_Item_data item_data = Z_Item_data_Control.getInstants().getItemDataByID(io.basicID);
            item_id = item_data.getID();
            int item_type = Player_ItemInfo.getItemType(item_data.getID());
            item_name = item_data.getName(true);

        }
        else if (io.getItemType() == 1)
        {//装备


            Z_Equip_data equip_data = Z_Equip_data_Control.getInstants().getEquipDataByID(io.basicID);
            item_id = equip_data.getID();
            int item_type = Player_ItemInfo.getItemType(equip_data.getID());
            item_name = equip_data.getName(true);

        }
        else if (io.getItemType() == 3)
        {//魂兽星


            hunshuxing_Data hunshuxing_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(io.basicID);
            item_id = hunshuxing_data.getID();
            int item_type = Player_ItemInfo.getItemType(hunshuxing_data.getID());
            item_name = hunshuxing_data.getName(true);
            item_rank = hunshuxing_data.getRank();


            string soul_animation_name = "soul_kind_" + hunshuxing_data.getKind().ToString("d2");

            item_icon_soul.spriteName = soul_animation_name + "_000";
            UISpriteAnimation sa = item_icon_soul.GetComponent<UISpriteAnimation>();
            sa.namePrefix = soul_animation_name;

            item_icon_soul_kind.spriteName = "soul_kind1_" + hunshuxing_data.getKind1().ToString("d2");
            item_icon_soul_kind.enabled = true;
            
            item_icon_soul_kind.depth = 5;
            item_icon_soul.depth = 10;

            if (hunshuxing_data.getKind() == 3)					//39只的六种神兽 FPS=20
            {
                sa.framesPerSecond = 20;
            }
            else
            {											 //九龙  FPS = 10
                sa.framesPerSecond = 10;
            }

            item_icon_soul.transform.localScale = new Vector3(50, 50, 1);


            soul_go.SetActive(true);
            // Soul drops show the animated soul sprite in place of the normal icon, though the
            // icon's atlas and sprite are still assigned below.
            item_icon.enabled = false;

        }
        
        //物品等级颜色
        item_color = Const.item_rank_colors[item_rank];

        // The goods resource string is split into a list: the first entry is the atlas name and
        // the second is the sprite name.
        ArrayList atlas_list = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(item_id));
        atlasname = atlas_list[0].ToString();
        icon_name = atlas_list[1].ToString();

        UIAtlas targetAtlas = Z_Tools.GetUIAtlasByName(atlasname);
        item_icon.atlas = targetAtlas;
        item_icon.spriteName = icon_name;
        item_icon_lv.spriteName = "itemstate_" + item_rank;

        // The name is wrapped in the rank color code and closed with [-], the NGUI color end tag.
        item_name_r = item_color + item_name + "[-]";

        item_name_label.text = item_name_r;
    }

    public void hide()
    {
        Destroy(gameObject);
    }

    void Update()
    {

        wait_time -= Time.deltaTime;

        // Destroy is deferred to the end of the frame, so the rest of this Update still runs.
        if (wait_time <= 0)
        {
            hide();
        }

        if (time_sp != null)
        {
            // For example, with 12 seconds left the fill is 0.4 and the label shows the name
            // followed by (12.00).
            time_sp.fillAmount = wait_time / 30f;
            item_name_label.text = item_name_r + "(" + wait_time.ToString("f2") + ")";

        }
    }

    void BackButton()
    {
        hide();
    }

    /// <summary>
    /// Destroy paths, whether timeout, back or roll, all report playerRolled. A roll already
    /// reported by RollButton is not reported again.
    /// </summary>
    void OnDestroy()
    {
        if (!roll_reported && BattleZoneManager.getInstants() != null)
            BattleZoneManager.getInstants().playerRolled(io.pid);
    }

    void RollButton()
    {
        roll_reported = true;
        BattleZoneManager.getInstants().playerRolled(io.pid);
        hide();
    }

    /// <summary>
    /// 	播放掉落物品ROLL提示
    /// </summary>
    /// <param name='d_io'>
    /// 物品掉落信息
    /// </param>
    public static void ShowRoll(dropItemID d_io, int index = 0)
    {
        // Looks up the FightUI object once and caches it in a static field. If the search finds
        // nothing, it falls back to Z_FightUI_Manager.instance.
        if (fightui_manager_go == null)
        {
            fightui_manager_go = GameObject.Find("FightUI");
        }
        if (fightui_manager_go == null)
        {
            fightui_manager_go = Z_FightUI_Manager.instance.gameObject;
        }

        index_ceng++;
        GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/TipFightTollItem")) as GameObject;
        // Parented to the prompt root, where the scan below counts the other rolls.
        go.transform.parent = G_PanelRoot.instance.promptRoot;
        Vector3 temp_p = Vector3.zero;
        // Collects every roll prompt under the prompt root, including the new one, which the loop
        // skips by comparing game objects.
        Z_Tip_DropItemRoll[] temp_rolls = G_PanelRoot.instance.promptRoot.GetComponentsInChildren<Z_Tip_DropItemRoll>();
        bool is_1 = false, is_2 = false, is_3 = false;
            for (int i = 0; i < temp_rolls.Length; i++)
            {
                if (temp_rolls[i].gameObject == go)
                {
                    continue;
                }
                Transform temp_tf = temp_rolls[i].transform;

                // Each other prompt marks a slot as taken by its y: above 10 is the upper slot,
                // below -10 the lower slot, and anything between is the center.
                if (temp_tf.localPosition.y > 10)
                {
                    is_1 = true;
                }
                else if (temp_tf.localPosition.y < -10)
                {
                    is_3 = true;
                }
                else
                {
                    is_2 = true;
                }
            }

            // The first free slot wins, in the order center, upper, lower. If all three are taken,
            // temp_p stays zero and the prompt shares the center. For example, with prompts at 0
            // and 170, the new one goes to -170.
            if (!is_2)
            {
                temp_p = roll_tip_item[0];
            }
            else if (!is_1)
            {
                temp_p = roll_tip_item[1];
            }
            else if (!is_3)
            {
                temp_p = roll_tip_item[2];
            }
        
        go.transform.localPosition = new Vector3(temp_p.x, temp_p.y, 0+index_ceng*20);
        go.transform.localScale = Vector3.one;
        Z_Tip_DropItemRoll tmp = go.GetComponent<Z_Tip_DropItemRoll>();
        tmp.show(d_io);
    }
}
