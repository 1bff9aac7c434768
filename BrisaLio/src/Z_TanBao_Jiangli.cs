/*
 * Shows one reward cell: an icon chosen by item type, a rank frame and an optional X count label.
 * Init can be called repeatedly on the same cell and replays the count animation only when the
 * count changes. OnClick opens a detail tip based on the stored item's type.
 */
using UnityEngine;

public class Z_TanBao_Jiangli : MonoBehaviour
{
    itemObject io;

    /// <summary>
    /// Last count shown. Because it starts at 0, the first Init with a nonzero count plays the
    /// number animation.
    /// </summary>
    int item_num = 0;
    bool isShowNumAni = false;

    public Animator animator;

    //显示item
    public UISprite m_ico;

    public UISprite m_ico_lv;

    //魂兽
    public GameObject ico_soul_go;
    public UISprite m_ico_soul;

    public UISprite m_soul_kind;

    public UISprite m_soul_lv;

    public UILabel numbaer_label;

    void Start()
    { 
    }

    public void Init(itemObject m_io, bool isShowNum = true)
    {
        // Every call starts from the plain icon layout, because an earlier soul entry may have
        // hidden it.
        ico_soul_go.SetActive(false);
        m_ico.enabled = true;

        io = m_io;
        if (item_num != io.num)
        {
            isShowNumAni = true;
            item_num = io.num;
        }

        numbaer_label.enabled = isShowNum;
        numbaer_label.text = "X" + io.num;

        if (isShowNumAni)
        {
            animator.Play("jiangli_number");
            isShowNumAni = false;
        }

        //显示魂兽
        if (io.type == 3)
        {
            // Type 3 is drawn as an animated soul icon in place of the plain icon.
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
            // Kind 4 gives the prefix soul_kind_04 and the first frame soul_kind_04_000. The
            // animation cycles frames with that prefix, at 20 fps for kind 3 and 10 fps for other
            // kinds.
            string prifxName = "soul_kind_" + _hunshuxing_Data.getKind().ToString("d2");
            m_ico_soul.spriteName = prifxName + "_000";

            UISpriteAnimation spriteAnimation = m_ico_soul.GetComponent<UISpriteAnimation>();
            spriteAnimation.namePrefix = prifxName;
            m_soul_kind.atlas = this_atlas;
            m_soul_kind.spriteName = "soul_kind1_" + _hunshuxing_Data.getKind1().ToString("d2");
            m_soul_kind.depth = 5;
            m_ico_soul.depth = 10;

            if ( _hunshuxing_Data.getKind() == 3)
            {
                spriteAnimation.framesPerSecond = 20;
            }else
            {
                spriteAnimation.framesPerSecond = 10;
            }

            m_ico_soul.transform.localScale = new Vector3(50, 50, 1);
            m_ico_lv.spriteName = "itemstate_" + rank;
            int hunshou_lv_to_show = 1;
            if(_hunshou.lv >0){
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

            string[] resources_item = Z_Tools.SplitStringToArray(item_data1.getResource());

            // The resource string splits into an atlas name followed by a sprite name.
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
            m_soul_kind.enabled = false;
        }
    }

    void OnClick()
    {
        // Before any Init there is no item, so clicks do nothing.
        if (io != null)
        {
            // Types 8 and 10 open the fixed descriptions 2 and 5. Type 1 opens an equipment tip,
            // and every other type opens an item tip keyed by basicID.
            if (io.type == 8)
            {
                C_GoldAndExpManager.Showdetailmiaoshu(2);
            }
            else if (io.type == 10)
            {
                C_GoldAndExpManager.Showdetailmiaoshu(5);
            }
            else if (io.type == 1)
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, io.basicID + "", null);
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, io.basicID + "", (itemObject)null);
            }
        }
    }
}
