/*
 * Draws one cell of the tanbao grid and handles clicks on it. Init maps the cube's state to a
 * face: the start cell, a closed cell, an openable cell, or an opened cell showing its item icon.
 * An unopened end cell also gets an overlay. A click on an openable cell checks the move count and
 * bag space, then sends the tanBao request. Update then plays the flip animation once the state
 * reported through Init becomes opened. All cells share the static isOnClick lock, which the
 * screen manager releases after a second.
 */
using UnityEngine;

public class Z_TanBao_UICube : MonoBehaviour
{
    Z_TanBao_OneCube tanbao_cube;

    public GameObject open_go;
    public GameObject no_open_go;
    public UISprite state_sp;
    public UISprite first_sp;
    public GameObject end_go;
    public UISprite end_sp;
    public UISprite no_item_sp;

    //显示item
    public GameObject ico_go;

    //魂兽
    public GameObject ico_soul_go;
    public UISprite m_ico_soul;

    public UISprite m_soul_kind;

    public UISprite m_soul_lv;

    public UISprite m_ico;

    public UISprite m_ico_lv;

    public UILabel numbaer_label;

    itemObject io;

    public Animator turn_cube_go;
    AnimatorStateInfo currentStateInfo; 

    /// <summary>
    /// True for an unopened end cell. It lets a click proceed even when the bag has no empty slot.
    /// </summary>
    bool End_to_Give_diamond = false;

    /// <summary>
    /// Last state drawn. -1 means nothing has been drawn yet.
    /// </summary>
    public int current_state = -1;

    float anim_time;
    bool isPlayAni = false;

    /// <summary>
    /// Set after a request is sent. Update starts the flip only once the state has become opened.
    /// </summary>
    bool isClickAni = false;
    void Start()
    {
        
    }
    /// <summary>
    /// One lock shared by all cells. A click is ignored while it is set, and Z_TanBan_UIManager
    /// releases it after a second.
    /// </summary>
    public static bool isOnClick = false;
    public void Init(Z_TanBao_OneCube m_tanbao_cube, bool isEnd, bool isFirst, bool isAllClear)
    {
        // Redrawing is skipped when the state has not changed, unless a full reset is requested,
        // so routine rebuilds leave an unchanged cell and its visible faces as they are.
        if (current_state == m_tanbao_cube.state && !isAllClear)
        {
            return;
        }
        // The incoming state is stored before the first-cube override below, so on later calls the
        // first cell is compared against its reported state.
        current_state = m_tanbao_cube.state;

        tanbao_cube = m_tanbao_cube;
        if (isFirst)
        {
            // The first cell is set to FirstCube on the stored cube, so it is drawn and clicked as
            // the start cell whatever state was reported.
            tanbao_cube.state = Const.Cube_State_FirstCube;
        }

        // A full reset returns the animator to its idle state, cancels a pending flip and restores
        // the scale.
        if (isAllClear)
        {
            turn_cube_go.Play("New State");
            isPlayAni = false;
            transform.localScale = Vector3.one;
        }
        // Both faces are hidden first, and the matching face is turned on by the state branches
        // below.
        open_go.SetActive(false);
        no_open_go.SetActive(false);
        if (tanbao_cube.state == Const.Cube_State_FirstCube)
        {
            no_open_go.SetActive(true);
            first_sp.enabled = true;
            state_sp.enabled = false;
            end_go.SetActive(false);
            end_sp.enabled = false;
        }
        else if (tanbao_cube.state == Const.Cube_State_No_Open)
        {
            no_open_go.SetActive(true);
            state_sp.enabled = true;
            first_sp.enabled = false;
            end_go.SetActive(false);
            end_sp.enabled = false;
            state_sp.spriteName = "tanbao_sf";
        }
        else if (tanbao_cube.state == Const.Cube_State_Can_Open)
        {
            no_open_go.SetActive(true);
            state_sp.enabled = true;
            first_sp.enabled = false;
            end_go.SetActive(false);
            end_sp.enabled = false;
            state_sp.spriteName = "tanbao_fangkai";
        }
        else if (tanbao_cube.state == Const.Cube_State_Openned)
        {
            open_go.SetActive(true);

            ico_soul_go.SetActive(false);
            m_ico.enabled = true;

            io = tanbao_cube.item_obj;
            // An opened cube with no item shows the empty marker instead of an icon.
            if (io == null)
            {
                ico_go.SetActive(false);
                no_item_sp.enabled = true;
            }
            else
            {
                ico_go.SetActive(true);
                no_item_sp.enabled = false;
                m_ico.enabled = true;

                numbaer_label.text = "" + tanbao_cube.isHaveItem;

                //铜币
                if (io.basicID == 0)
                {
                    m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                    m_ico.spriteName = "icon_gold";
                    m_ico_lv.spriteName = "itemstate_0";
                }
                //钻石
                else if (io.basicID == 1)
                {
                    m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                    m_ico.spriteName = "icon_diamond";
                    m_ico_lv.spriteName = "itemstate_0";
                }
                //显示魂兽
                else if (io.type == 3)
                {
                    m_ico.enabled = false;
                    ico_soul_go.SetActive(true);

                    hunshuxing_Data _hunshuxing_Data = (hunshuxing_Data)io.Data;
                    Z_Soul _hunshou = (Z_Soul)io.Item;
                    int rank = _hunshuxing_Data.getRank();
                    string name = "";
                    name = _hunshuxing_Data.getName();
                    string[] resources = Z_Tools.SplitStringToArray(_hunshuxing_Data.getResource1());

                    UIAtlas this_atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");

                    m_ico_soul.atlas = this_atlas;
                    string prifxName = "soul_kind_" + _hunshuxing_Data.getKind().ToString("d2");
                    m_ico_soul.spriteName = prifxName + "_000";

                    UISpriteAnimation spriteAnimation = m_ico_soul.GetComponent<UISpriteAnimation>();
                    spriteAnimation.namePrefix = prifxName;
                    m_soul_kind.atlas = this_atlas;
                    m_soul_kind.spriteName = "soul_kind1_" + _hunshuxing_Data.getKind1().ToString("d2");
                    m_soul_kind.depth = 5;
                    m_ico_soul.depth = 10;

                    if (_hunshuxing_Data.getKind() == 3)
                    {
                        spriteAnimation.framesPerSecond = 20;
                    }
                    else
                    {
                        spriteAnimation.framesPerSecond = 10;
                    }

                    m_ico_soul.transform.localScale = new Vector3(50, 50, 1);
                    m_ico_lv.spriteName = "itemstate_" + rank;
                    int hunshou_lv_to_show = 1;
                    if (_hunshou.lv > 0)
                    {
                        hunshou_lv_to_show = _hunshou.lv;
                    }

                    m_soul_kind.enabled = true;
                    spriteAnimation.enabled = true;
                    m_soul_lv.atlas = this_atlas;
                }
                else if (io.type == 2)
                {
                    Z_Item item = (Z_Item)io.Item;
                    Z_Item_data item_data1 = (Z_Item_data)io.Data;
                    int ranl = io.Rank;
                    string name_;
                    string describle;
                    name_ = item_data1.getName();
                    describle = item_data1.getDescribe();

                    string[] resources_item = Z_Tools.SplitStringToArray(item_data1.getResource());

                    m_ico.atlas = Z_Tools.GetUIAtlasByName(resources_item[0]);
                    m_ico.spriteName = resources_item[1];
                    m_ico_lv.spriteName = "itemstate_" + ranl;
                    m_soul_kind.enabled = false;
                }
                else if (io.type == 1)
                {
                    Z_Equip_data _data = (Z_Equip_data)io.Data;
                    int rank = io.Rank;
                    string[] resources = Z_Tools.SplitStringToArray(_data.getResource());
                    m_ico.atlas = Z_Tools.GetUIAtlasByName(resources[0]);
                    m_ico.spriteName = resources[1];
                    m_ico_lv.spriteName = "itemstate_" + rank;
                }

            }
        }

        End_to_Give_diamond = false;
        // An unopened end cell shows the end overlay over the closed face, whichever state branch
        // ran above.
        if (tanbao_cube.state != Const.Cube_State_Openned && isEnd)
        {
            no_open_go.SetActive(true);
            first_sp.enabled = false;
            state_sp.enabled = true;
            end_go.SetActive(true);
            End_to_Give_diamond = true;
            end_sp.enabled = true;
        }
    }

    public void Update()
    {
        // The flip needs both a sent request and the opened state, so it starts only after Init
        // has received the result.
        if (isClickAni && tanbao_cube.state == Const.Cube_State_Openned)
        {
            turn_cube_go.Play("turn_cube_go");
            isPlayAni = true;
            isClickAni = false;
        }
        if (isPlayAni)
        {
            
            currentStateInfo = turn_cube_go.GetCurrentAnimatorStateInfo(0);
            anim_time = currentStateInfo.normalizedTime;
            // Below 0.5 normalized time the closed face stays. From 0.5 to 1 the open face appears
            // and the check stops: 0.3 shows closed, and 0.6 swaps.
            if (anim_time >= 0.5f && anim_time <= 1)
            {
                no_open_go.SetActive(false);
                open_go.SetActive(true);
                isPlayAni = false;

            }
            else
            {
                no_open_go.SetActive(true);
                open_go.SetActive(false);
            }
        }


    }

    void OnClick()
    {
        if (isOnClick)
        {
            return;
        }
        // The lock is taken before the state checks, so even a click on the start cell or a closed
        // cell blocks other cells until it is released.
        isOnClick = true;

        if (tanbao_cube.state == Const.Cube_State_FirstCube)
        {
            return;
        }
        else if (tanbao_cube.state == Const.Cube_State_No_Open)
        {
            return;
        }
        else if (tanbao_cube.state == Const.Cube_State_Can_Open)
        {
            int bag_empty_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum();

            int move_num = Z_Player_Manager.getInstants().getPlayeInfo().getTanBaoMoveNum();

            if (move_num > 0)
            {
                // A request needs a remaining move and either an empty bag slot or the end cell.
                // When a condition fails, a tip is shown instead.
                if (bag_empty_num > 0 || End_to_Give_diamond)
                {
                    NetworkManager.getInstants().tanBao(tanbao_cube.index);
                    isClickAni = true;
                    // isClickAni arms the flip in Update while the wait dialog is shown.
                    C_WaiteControl.ShowDialog();
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0); ;
                }
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tanbaonomovenum"), 0); ;
            }
        }
        else if (tanbao_cube.state == Const.Cube_State_Openned)
        {
            if (io != null)
            {
                // Opened cells follow Init's icon choice: gold and diamond first, then types 3 and
                // 2 as item tips, and type 1 as an equipment tip keyed by propID.
                if (io.basicID == 0)
                {
                    C_GoldAndExpManager.Showdetailmiaoshu(2);
                }
                else if (io.basicID == 1)
                {
                    C_GoldAndExpManager.Showdetailmiaoshu(5);
                }
                else if (io.type == 3 || io.type == 2)
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, io.basicID + "", (itemObject)null);
                }
                else if (io.type == 1)
                {
                    Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, io.propID, null);
                }
            }
        }
    }
}
