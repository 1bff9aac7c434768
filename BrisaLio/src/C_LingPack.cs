/*
 * Shows one reward entry with its icon, rank badge, name and count, and opens a tip when clicked.
 * show looks up the goods' rank, resource string and type. For soul goods (type 3) it swaps the
 * plain icon for an animated sprite group. OnClick picks the tip by the id's range and builds a
 * level 1 soul object for the soul range.
 */
using UnityEngine;

// 几率的显示物料，由挡板验证器驱动。用法要和道具包里的那个packbox做区分开。
public class C_LingPack : MonoBehaviour
{
	
    public UILabel m_name;              // 名称
    public UISprite m_ico;              // 图标

    public UISprite m_ico_lv;           // 级别
    public UISprite m_bg;               // 背景

    public UILabel m_number;			// 几率
	
	
    public GameObject icon_soul_go;   //  魂兽go				
    public UISprite m_ico_soul;			// 魂兽图标
    public UISprite m_soul_kind;		// 魂兽种类
    public UISprite m_soul_lv;			// 魂兽等级
	
	public Z_ItemRankEff m_rankeff;		// 物件等级特效
	
    GameObject m_texiaoobj;
	
    /// <summary>
    /// Set by show and read by setresolve and OnClick.
    /// </summary>
    int m_basid;		// 我自己的ID
    int m_num;			// 此物料的数量

    public C_LingPack()
    {

    }

    // 注意，此物料上的数据没有canuse无法使用的属性
    public void show(int goods_id, int jianglinum)
    {
        m_basid = goods_id;
        m_num = jianglinum;
		
		
		m_rankeff.Init(m_basid,0);
		
		
        string iconame = string.Empty;
        UIAtlas icoatlas = null;
        int rank = 0;


        rank = Z_Tools.GetGoodsRankByID(goods_id);          // 获取该物体的品级
        // The resource string splits into an atlas name first and a sprite name second.
        string[] resource = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(goods_id));
        icoatlas = Z_Tools.GetUIAtlasByName(resource[0]);
        iconame = resource[1];
        // If the atlas is not found, the method stops here, and the name, count and badge keep
        // whatever an earlier show set.
        if (null == icoatlas)
            return;
		 
        m_ico.enabled = true;
        this.icon_soul_go.SetActive(false);

        m_ico.atlas = icoatlas;
        m_ico.spriteName = iconame;         // 图标
        m_ico.color = Color.white;

        int type = Player_ItemInfo.getItemType(goods_id);      // 物件类型，3是魂兽

        if (type == 3)										// 魂兽特殊处理
        {
            m_ico.enabled = false;
            this.icon_soul_go.SetActive(true);

            hunshuxing_Data nn = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);

            UISpriteAnimation spriteani = this.m_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation spriteani1 = this.m_ico_soul.GetComponent<UISpriteAnimation>();

            // Kind 4 gives the prefix soul_kind_04 and the first frame soul_kind_04_000; the
            // animation steps through the sprites with that prefix.
            string targetname = "soul_kind_" + (nn.getKind().ToString("d2"));
            this.m_ico_soul.spriteName = targetname + "_000";
            spriteani1.namePrefix = targetname;
            this.m_soul_kind.spriteName = "soul_kind1_" + nn.getKind1().ToString("d2");

            // 这个地方不能用SCALE。效果不好
            this.m_soul_kind.depth = 5;
            this.m_ico_soul.depth = 10;
            // Kind 3 animates at 20 frames per second, every other kind at 10.
            if (nn.getKind() == 3)
            {
                spriteani1.framesPerSecond = 20;
            }
            else
            {
                spriteani1.framesPerSecond = 10;
            }
			
           	this.m_ico_soul.transform.localScale = new Vector3(50, 50, 1);
			

            this.m_soul_kind.enabled = true;
            this.m_soul_kind.atlas = icoatlas;

            this.m_soul_lv.enabled = true;
            this.m_soul_lv.atlas = icoatlas;

            this.m_ico_soul.atlas = icoatlas;
            this.m_ico_soul.enabled = true;

            spriteani.enabled = true;
            spriteani1.enabled = true;
			
			 

        }

        m_ico_lv.spriteName = ("itemstate_" + rank);


        // A count of 1 leaves the label empty; a count of 5 shows 5.
        if (1 == jianglinum)
        {
            m_number.text = string.Empty;
        }
        else
        {
            m_number.text = jianglinum.ToString();
        }
        this.m_name.text = Z_Tools.GetGoodsNameByID(goods_id, true);
    }

	// 这个可能是掉落分解用的。
    public void setresolve()
    {
        // Must follow show, which writes the name; each call appends again, so with a count of 5
        // the name ends in x5 after one call.
        m_number.enabled = false;
        m_name.text += "x" + m_num;
    }

    void OnClick()
    {
        


        // Integer division picks the range: 100000 to 199999 opens the equipment tip, 300000 to
        // 399999 builds a soul item, and everything else opens the plain item tip.
        if (m_basid / 100000 == 1)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, m_basid.ToString(), null, false, true);
        }
        else if(m_basid / 100000 == 3)
        {
            hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(m_basid);
            itemObject itemObj = new itemObject();
            itemObj.Data = data;
            Z_Soul soul = new Z_Soul();
            itemObj.Item = soul;
            soul.lv = 1; soul.basicID = m_basid; soul.exp = 1;
            itemObj.type = 3;


            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_basid.ToString(), itemObj, null);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_basid.ToString(), (itemObject)null, null);
        }
    }
}
