/*
 * Displays one reward slot. show picks an atlas and sprite for the reward id, from fixed cases for
 * experience, gold and bound gold or from the goods table, then draws the count, the rank frame
 * and a rank effect prefab. Soul goods replace the plain icon with an animated soul icon group.
 * The id is kept so OnClick can open the matching tip popup, and hide deactivates the slot and
 * removes any spawned effect.
 */
using UnityEngine;

public class C_Task_Jiangli:MonoBehaviour
{
    public UISpriteAnimation m_texiao;
    public UISprite m_ico;
    public UISprite m_ico_lv;
    public UISprite m_bg;
    public UILabel m_number;
    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;
    public GameObject m_texiaoobj;

    /// <summary>
    /// When false, show spawns no rank effect prefab.
    /// </summary>
    public bool m_istexiao=true;
    /// <summary>
    /// Reward id from the last show call; OnClick picks its tip from it.
    /// </summary>
    int m_basid;

    public GameObject taozhuang_eff_go;
    public Z_ItemRankEff m_rankeff;

    public void show(int goods_id,int jianglinum){
        m_basid=goods_id;
        gameObject.SetActive(true);
        string sName=string.Empty;
        UIAtlas atlas= null;
        int rank=0;
        // Resets the rank effect first. Only the bound-gold and table-goods branches set it again,
        // so every other reward shows none.
        m_rankeff.Init(0,0);
        if (goods_id==Z_Constant.REWARD_EXP)
        {
            atlas=Z_Tools.GetUIAtlasByName("Atlas_items_1");
            sName="ico_jingyan";
        }
        else if (goods_id==Z_Constant.REWARD_GOLD)
        {
            atlas=Z_Tools.GetUIAtlasByName("Atlas_items_1");
            if (jianglinum>1000){
                sName="icon_gold";
            }else{
                sName="icon_gold";
            }
            // Gold gets rank 1, which only selects the 'itemstate_1' frame below; rank 1 spawns no
            // effect prefab.
            rank=1;
        }
        else if (goods_id==Z_Constant.REWARD_GOLD_BIND)
        {
            atlas=Z_Tools.GetUIAtlasByName("Atlas_items_1");
            sName="icon_diamond";
            rank=3;
            m_rankeff.Init (0,rank);
        }
        else if (goods_id==Z_Constant.REWARD_GOLD_XINGXIA||goods_id==Z_Constant.REWARD_GOLD_BIND_XINGXIA)
        {
        }
        else{
            // Table goods: the resource string splits into the atlas name, then the sprite name,
            // and the rank comes from the goods table.
            rank=Z_Tools.GetGoodsRankByID(goods_id);
            string[] pathandname= Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(goods_id));
            atlas=Z_Tools.GetUIAtlasByName(pathandname[0]);
            sName=pathandname[1];
            m_rankeff.Init(goods_id,0);
        }
        // Atlas stays null for the two xingxia ids, which set nothing, and whenever the lookup
        // yields null. The slot is already active with m_basid set, so it keeps whatever icon it
        // held before.
        if (null==atlas){
            return;
        }

        // The soul group and suit effect start hidden on each call; the soul branch below turns
        // the soul group back on.
        icon_soul_go.SetActive(false);
        if(taozhuang_eff_go != null)
            taozhuang_eff_go.SetActive(false);

        m_ico.enabled=true;
        m_ico.atlas=atlas;
        m_ico.spriteName=sName;
        m_ico.color=Color.white;
        int n_itemType=Player_ItemInfo.getItemType(goods_id);
        if(n_itemType==Z_Constant.ITEM_GOODS_SOUR){
            m_ico.enabled=false;
            icon_soul_go.SetActive(true);

            // Soul sprites are named from the kind in two digits. Kind 3 gives prefix
            // 'soul_kind_03' and first frame 'soul_kind_03_000', and the animation plays frames
            // under that prefix.
            hunshuxing_Data tempdata= hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
            UISpriteAnimation tempanimlv=m_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation tempsoulico=m_ico_soul.GetComponent<UISpriteAnimation>();

            string tempsoulprefix="soul_kind_"+tempdata.getKind().ToString("d2");
            m_ico_soul.spriteName=tempsoulprefix+"_000";
            tempsoulico.namePrefix=tempsoulprefix;

            m_soul_kind.spriteName="soul_kind1_"+tempdata.getKind1().ToString("d2");
            // The kind badge at depth 5 draws beneath the soul icon at depth 10.
            m_soul_kind.depth =5;
            m_ico_soul.depth=10;
            // SOUL_JIN souls animate twice as fast, at 20 frames per second against 10.
            if(tempdata.getKind()==Z_Constant.SOUL_JIN)
            {
                tempsoulico.framesPerSecond=20;
            }else{
                tempsoulico.framesPerSecond=10;
            }
            m_ico_soul.transform.localScale=new Vector3(80,80,1);


            m_soul_kind.enabled=true;
            m_soul_kind.atlas=atlas;

            m_soul_lv.enabled=true;
            m_soul_lv.atlas=atlas;

            m_ico_soul.atlas=atlas;
            m_ico_soul.enabled=true;
            tempanimlv.enabled=true;
            tempsoulico.enabled=true;
        }else if(n_itemType==Z_Constant.ITEM_GOODS_EQUIP && taozhuang_eff_go != null){
            Z_Equip_data equipdata=Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id);
        }

        // Rank picks the frame sprite: rank 3 gives 'itemstate_3', and experience keeps rank 0,
        // giving 'itemstate_0'.
        m_ico_lv.spriteName="itemstate_"+rank;
        string tempstr=string.Empty;
        // Either way the count is prefixed with 'x', so 25 shows as 'x25'.
        if (jianglinum>10000){
            tempstr="x" + jianglinum.ToString();
        }else{
            tempstr="x" + jianglinum.ToString();
        }

        m_number.text=tempstr;

        // The previous effect is destroyed first so repeated show calls don't pile effect objects
        // onto the slot.
        if (null != m_texiaoobj){
            Destroy(m_texiaoobj); 
        }
        if (m_istexiao){
            // Ranks 2, 3 and 4 map to prefabs _01, _03 and _02. Each is parented to this slot at z
            // -2 with unit scale so it sits on the slot's center.
            if (rank==2){
                m_texiaoobj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Pack/zhuangbeitishi_01"), Vector3.zero, Quaternion.identity) as GameObject;
                m_texiaoobj.transform.parent = transform;
                m_texiaoobj.transform.localPosition=new Vector3(0, 0,-2);
                m_texiaoobj.transform.localScale=Vector3.one;
            }
            else if (rank==3){
                m_texiaoobj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Pack/zhuangbeitishi_03"), Vector3.zero, Quaternion.identity) as GameObject;
                m_texiaoobj.transform.parent = transform;
                m_texiaoobj.transform.localPosition=new Vector3(0, 0, -2);
                m_texiaoobj.transform.localScale=Vector3.one;
            }else if (rank==4){
                m_texiaoobj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Pack/zhuangbeitishi_02"), Vector3.zero, Quaternion.identity) as GameObject;
                m_texiaoobj.transform.parent = transform;
                m_texiaoobj.transform.localPosition=new Vector3(0, 0,-2);
                m_texiaoobj.transform.localScale=Vector3.one;
            }
        }
        // Every show call that gets past the null-atlas check leaves the m_texiao object's parent
        // hidden.
        if (null!=m_texiao){
            m_texiao.transform.parent.gameObject.SetActive(false);
        }


    }
    public void hide(){
        gameObject.SetActive(false);
        m_texiao.transform.parent.gameObject.SetActive(false);
        if (null != m_texiaoobj){
            Destroy(m_texiaoobj); 
        }
    }
    public void OnClick()
    {
        // Experience, gold and bound gold share the gold/experience tip; the xingxia ids open no
        // tip.
        if(m_basid == Z_Constant.REWARD_GOLD || m_basid == Z_Constant.REWARD_GOLD_BIND || m_basid == Z_Constant.REWARD_EXP)
        {
            Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(m_basid);
        }
        else if(m_basid == Z_Constant.REWARD_GOLD_XINGXIA || m_basid == Z_Constant.REWARD_GOLD_BIND_XINGXIA)
        {
        }
        else if(  (m_basid/Z_Constant.BASE_TYPE_EQUIP) == 1)
        {
            // Reached when integer division by BASE_TYPE_EQUIP yields 1, which covers ids from
            // BASE_TYPE_EQUIP up to just under twice it. This test runs before the soul test
            // below.
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0,m_basid.ToString(),null,false,true);
        }
        else if(  (m_basid/100000) == 3)
        {
            // Ids 300000 to 399999 are treated as souls. The tip receives a built item carrying
            // the soul table data and a level 1 soul with 1 exp, since no owned soul is passed.
            hunshuxing_Data item_info = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(m_basid);
            
            itemObject itemObj=new itemObject();
            itemObj.Data=item_info;

            Z_Soul item_soul=new Z_Soul();
            itemObj.Item=item_soul;
            item_soul.lv=1;
            item_soul.basicID=m_basid;
            item_soul.exp=1;
            itemObj.type=Z_Constant.ITEM_GOODS_SOUR;

            Z_Tip_Manager.getInstants().StartTipPopItemInfo (0,m_basid.ToString(),itemObj,null);
        }
        else
        {
            // The cast selects the StartTipPopItemInfo overload that takes an itemObject.
            Z_Tip_Manager.getInstants().StartTipPopItemInfo (0,m_basid.ToString(),(itemObject)null,null);
        }

    }

}
