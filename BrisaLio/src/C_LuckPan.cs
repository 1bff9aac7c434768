/*
 * Shows one card of the flip draw and passes clicks on to the screen controller. init records the
 * card's slot index and home position, then calls setid. setid chooses the atlas, sprite, name,
 * count and rank frame from the codes made by C_LuckDataManager.setluckdata or from goods tables,
 * and uses an animated icon for soul items. Clicks on unflipped, unopened cards go to setselect on
 * the shared C_LuckManager. fanzheng, fanfan and hideanimation drive the Animator. refreshmoney
 * redraws the price or the opened name from the shared data at the stored index.
 */
using UnityEngine;

public class C_LuckPan : MonoBehaviour
{
    public UISprite m_bg;
    public UISprite m_ico;
    public UISprite m_ico_lv;
    public UILabel m_name;
    public UILabel m_num;
    public GameObject icon_soul_go;
    public UISprite m_ico_soul;

    public UISprite m_soul_kind;

    public Z_ItemRankEff m_rankeff;

    public GameObject m_moneyobj;
    public UILabel m_mianfei;
    public UILabel m_nameobj;
    public UILabel m_money;
    public UISprite m_moneyico;
    public Animator m_animation;
    public Vector3 m_oldposition;
    /// <summary>
    /// Slot index into m_fanpanlist, set by init and read by OnClick and refreshmoney.
    /// </summary>
    private int m_index;
    /// <summary>
    /// Set by fanzheng once the card is face up, after which OnClick ignores clicks. Nothing here
    /// clears it.
    /// </summary>
    public bool m_fanzheng = false;

    public UISprite yichouqu_sp;
    public GameObject fankai_eff;
    // Use this for initialization
    void Start ()
    {
     
    }

    // Update is called once per frame
    void Update ()
    {
     
    }

    public void init(int goods_id, int num,int showindex)
    {
        m_index = showindex;
        
        // Captured before any tween moves the card, because C_LuckManager.yihui returns the card
        // to this position.
        m_oldposition = this.transform.localPosition;
        yichouqu_sp.enabled = (false);
        setid(goods_id, num);
    }

    public void setid(int goods_id, int num)
    {
        string spritestri = string.Empty;
        UIAtlas atlas_stri = null;
        int level = 0;
        // The background, rank effect and soul icon are reset first because setid runs again for
        // the same card.
        m_bg.spriteName = "luck_lan";
        m_rankeff.Init(0,0);
        icon_soul_go.SetActive(false);
        m_ico.enabled = true;
        // Codes -2, 1, 2 and 3 use fixed icons with frame levels 2, 0, 1 and 3. All other ids come
        // from the goods tables.
        if (goods_id == -2)//通币
        {
            atlas_stri = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            spritestri = "icon_Bonds";
            m_name.text = Z_Tools.ui_chars_get("daliangtongbi");
            level = 2;
        }
        else if (goods_id == 1)//经验
        {
            atlas_stri = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            spritestri = "ico_jingyan";
            m_name.text = Z_Tools.ui_chars_get("jingyan");
        }
        else if (goods_id == 2)//金币
        {
            atlas_stri = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            spritestri = "icon_gold";
            m_name.text = Z_Tools.ui_chars_get("tongqian");
            level = 1;
        }
        else if (goods_id == 3)//钻石
        {
            atlas_stri = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            spritestri = "icon_diamond";
            m_name.text = Z_Tools.ui_chars_get("xuanshi");
            level = 3;
        }
        else
        {
            // For these two ids the method returns after the reset, so the name, icon, frame and
            // count keep their earlier values.
            if (goods_id == (int)soul.larryXuanning) // 拉里玄宁
            {
                return;
            }
            else if (goods_id == (int)soul.landrike) // 兰德里克
            {
                return;
            }
            m_rankeff.Init(goods_id, 0);
            level = Z_Tools.GetGoodsRankByID(goods_id);
            // When the resource string has fewer than two parts, atlas_stri stays null and the
            // last block is skipped.
            string[] strarray = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(goods_id));
            if (strarray.Length > 1)
            {
                atlas_stri = Z_Tools.GetUIAtlasByName(strarray[0]);
                spritestri = strarray[1];
            }
            m_name.text = Z_Tools.GetGoodsNameByID(goods_id);
            // Names of 16 or more characters are cut to their first 12 characters plus "...".
            if (m_name.text.Length - 11 > 4)
            {
                m_name.text = m_name.text.Substring(0, 12) + "...";
            }
            // Rank above 1 switches to the other background sprite.
            if (level > 1)
            {
                m_bg.spriteName = "luck_hao";
            }
            // Soul items replace the static icon with a sprite animation named from a two-digit
            // kind. For example, kind 7 starts at soul_kind_07_000. Kind YINGZHAN plays at 20 fps
            // and the others at 10.
            if (Player_ItemInfo.getItemType(goods_id) == (int)itemfuntype.SoulFunction)
            {
                m_ico.enabled = false;
                icon_soul_go.SetActive(true);
                hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(goods_id);
                UISpriteAnimation anim = m_ico_soul.GetComponent<UISpriteAnimation>();
                string nameStri = "soul_kind_" + data.getKind().ToString("d2");
                m_ico_soul.spriteName = nameStri + "_000";
                anim.namePrefix =  nameStri;

                m_soul_kind.spriteName = "soul_kind1_" + data.getKind1().ToString("d2");
                m_soul_kind.depth = 5;
                m_ico_soul.depth = 10;
                if (data.getKind() == (int)soulKind_data.YINGZHAN) // 影战
                {
                    anim.framesPerSecond = 20;
                }
                else
                {
                    anim.framesPerSecond = 10;
                }
                m_ico_soul.enabled = (true);
                anim.enabled = (true);
            }
        }

        // When this is null, the icon, level frame and count are left as they were.
        if (null == atlas_stri)
        {
            return;
        }
        m_ico.atlas = (atlas_stri);
        m_ico.spriteName = spritestri;

        // The level chooses the frame sprite, for example itemstate_3 for diamonds.
        m_ico_lv.spriteName = "itemstate_" + level;
        m_num.text = num.ToString();
    }
 

    /// <summary>
    /// Ignores clicks on face-up cards, on empty slots and on opened slots. Everything else is
    /// decided by C_LuckManager.setselect.
    /// </summary>
    void OnClick()
    {
        if (this.m_fanzheng)
        {
            return;
        }
        if (C_LuckDataManager.getInstance().m_fanpanlist[m_index] == null)
        {
            return;
        }
        if (C_LuckDataManager.getInstance().m_fanpanlist[m_index].m_isopen)
        {
            return;
        }

        G_SettleAccountsManager.instance.m_luckmanager.setselect(m_index);
    }

    /// <summary>
    /// fankai passes 1 for the card the player opened, and fankaiweiopen passes 0. The animator is
    /// disabled 1 s later.
    /// </summary>
    public void fanzheng(int type = 0)
    {
        if (type == 1)
        {
            fankai_eff.SetActive(true);
        }
        this.m_fanzheng = true;
        G_MusicManager.playEffectMusic("sys20");
        m_animation.Play("fanzheng");
        Invoke("hideanimation", 1.0f);
    }

    public void hideanimation()
    {
        m_animation.enabled = false;
    }

    public void fanfan()
    {
        m_animation.Play("fanfan");
    }

    public void showmoney()
    {
        m_moneyobj.SetActive(true);
    }

    /// <summary>
    /// Opened cards show their m_showname instead of a price.
    /// </summary>
    public void refreshmoney()
    {
        if (C_LuckDataManager.getInstance().m_fanpanlist[m_index].m_isopen)
        {
            m_mianfei.enabled = (false);
            m_money.enabled = (false);
            m_moneyico.enabled = (false);
            m_nameobj.enabled = (true);
            m_nameobj.text = C_LuckDataManager.getInstance().m_fanpanlist[m_index].m_showname;
            return;
        }

        // Unopened cards show the next flip's price in gold (type 1) or diamonds (type 2), in red
        // when the player cannot pay it. Type -1 leaves the labels unchanged.
        switch (C_LuckDataManager.getInstance().m_type)
        {
            case -1:
                break;
            case 1:
                m_mianfei.enabled = (false);
                m_money.enabled = (true);
                m_moneyico.enabled = (true);
                m_moneyico.spriteName = "icon_gold";
                m_money.text = C_LuckDataManager.getInstance().m_value.ToString();
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < C_LuckDataManager.getInstance().m_value)
                {
                    m_money.color = Color.red;
                }
                else
                {
                    m_money.color = Color.white;
                }
                break;
            case 2:
                m_mianfei.enabled = (false);
                m_money.enabled = (true);
                m_moneyico.enabled = (true);
                m_moneyico.spriteName = "icon_diamond";
                m_money.text = C_LuckDataManager.getInstance().m_value.ToString();
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < C_LuckDataManager.getInstance().m_value)
                {
                    m_money.color = Color.red;
                }
                else
                {
                    m_money.color = Color.white;
                }
                break;
        }
    }
}
