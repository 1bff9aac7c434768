/*
 * Shows one soul slot in three states: show fills the icon, name and attribute labels from an
 * itemObject, showkong shows the empty state, and showsuo sets the locked icon with every label
 * hidden. hide deactivates the slot. m_data is set only by show with a non-null item, and both the
 * icon spin in Update and the OnClick tip depend on it.
 */
using UnityEngine;

public class C_showsoul : MonoBehaviour {
    private itemObject m_data;
    public UISprite m_icosprite;
    public UILabel m_jichu_value1_label;
    public UILabel m_jichu_value2_label;
    public UILabel m_erjie_value_label;
    public UILabel m_sanjie_value_label;
    public UILabel m_konglabel;
    public UILabel m_showlabel;
    public GameObject m_zhaibtn;

    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;


    /// <summary>
    /// Degrees; keeps growing without reset while an item is shown.
    /// </summary>
    private float icon_angle = 0;
	// Update is called once per frame
	void Update () {
        if( m_data != null )
        {
            // 100 degrees per second, independent of frame rate through Time.deltaTime.
            icon_angle += 100 * Time.deltaTime;
            m_icosprite.transform.localEulerAngles = new Vector3(0f, 0f, icon_angle);
        }
	}

    public void show(itemObject itemdata)
    {
        gameObject.SetActive(true);
        // A null item only hides the icon; labels keep whatever the previous call left.
        if (itemdata == null)
        {
            m_data = itemdata;
            m_icosprite.gameObject.SetActive(false);
        }
        else
        {
            m_data = itemdata;
            // Assumes the itemObject wraps a Z_Soul with hunshuxing_Data; other types throw
            // InvalidCastException.
            Z_Soul item = (Z_Soul)itemdata.Item;
            hunshuxing_Data data = (hunshuxing_Data)itemdata.Data;
            int lv = item.lv;
            m_icosprite.transform.localScale = new Vector3(45f, 45f, 1f);
            m_icosprite.gameObject.SetActive(true);
            m_icosprite.spriteName = data.getKind().ToString();

            icon_soul_go.SetActive(true);
            // The static sprite's renderer is turned off but its object stays active, so the
            // animated icon under icon_soul_go is what is seen.
            m_icosprite.enabled = false;

            UISpriteAnimation soul_lvani = m_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation ico_soul_ani = m_ico_soul.GetComponent<UISpriteAnimation>();
            // E.g. kind 3 gives the prefix soul_kind_03 and the first frame soul_kind_03_000.
            string nameprefix = "soul_kind_" + data.getKind().ToString("d2");
            m_ico_soul.spriteName = nameprefix + "_000";
            ico_soul_ani.namePrefix = nameprefix;
            m_soul_kind.spriteName = "soul_kind1_" + data.getKind1().ToString("d2");
            // Depth puts the kind overlay (5) below the animated icon (10).
            m_soul_kind.depth = 5;
            m_ico_soul.depth = 10;
            if (data.getKind() == 3)
            {
                ico_soul_ani.framesPerSecond = 20;
            }
            else
            {
                ico_soul_ani.framesPerSecond = 10;
            }
            m_ico_soul.transform.localScale = new Vector3(47f, 47f, 1f);

            m_soul_kind.enabled = true;
            // All animated sprites borrow m_icosprite's atlas, so their frames must be in that
            // atlas.
            m_soul_kind.atlas = m_icosprite.atlas;
            m_soul_lv.enabled = true;
            m_soul_lv.atlas = m_icosprite.atlas;
            m_ico_soul.atlas = m_icosprite.atlas;
            m_ico_soul.enabled = true;
            soul_lvani.enabled = true;
            ico_soul_ani.enabled = true;

            m_showlabel.text = item.lv+Z_Tools.ui_chars_get("ji")+ data.getName(true);
            
            m_showlabel.gameObject.SetActive(true);
            m_zhaibtn.SetActive(true);
            m_konglabel.gameObject.SetActive(false);

            string[] jichu_value;
            int jichu_num = 0;
            // GetJiChu must return at least one entry, since index 0 is read.
            C_XiaohaoshowManager.GetJiChu(item, out jichu_value, out jichu_num);
            m_jichu_value2_label.text = jichu_value[0];
            // The born value is truncated to int and appended after a green NGUI colour tag.
            m_jichu_value1_label.text = C_XiaohaoshowManager.GetShowStr(item) + "[00ff00]+" + (int)item.born;
        
            m_jichu_value1_label.gameObject.SetActive(true);
            m_jichu_value2_label.gameObject.SetActive(true);
            m_erjie_value_label.text = C_XiaohaoshowManager.GetErJie(item);
            m_sanjie_value_label.text = C_XiaohaoshowManager.GetSanJie(item );

            int buhuo_lv = 10;
            // Tiers by level: below 6 shows only base values, 6 to 10 adds the erjie label, 11 and
            // up adds the sanjie label too; e.g. lv 8 shows erjie only.
            if (item.lv < 6)
            {
                m_erjie_value_label.gameObject.SetActive(false);
                m_sanjie_value_label.gameObject.SetActive(false);
            }
            else if (item.lv < 11)
            {
                m_erjie_value_label.gameObject.SetActive(true);
                m_sanjie_value_label.gameObject.SetActive(false);
            }
            else
            {
                m_erjie_value_label.gameObject.SetActive(true);
                m_sanjie_value_label.gameObject.SetActive(true);
            }
        }
    }

    public void showkong() 
    {
		m_data = null;
        gameObject.SetActive(true);
        m_showlabel.text = "[918477]" + Z_Tools.ui_chars_get("weifuhun");
        m_showlabel.gameObject.SetActive(true);
        m_konglabel.gameObject.SetActive(true);
        m_icosprite.gameObject.SetActive(false);

        icon_soul_go.SetActive(false);
        
        m_zhaibtn.SetActive(false);

        m_jichu_value1_label.gameObject.SetActive(false);
        m_jichu_value2_label.gameObject.SetActive(false);
        m_erjie_value_label.gameObject.SetActive(false);
        m_sanjie_value_label.gameObject.SetActive(false);
    }

    public void showsuo() 
    {
		m_data = null;
        this.gameObject.SetActive(false);
        // Locked state keeps only the lock icon object active; m_data was cleared, so the icon
        // neither spins nor responds to clicks.
        m_icosprite.spriteName = "sou_suo";
        m_icosprite.gameObject.SetActive(true);

        icon_soul_go.SetActive(false);

        m_konglabel.gameObject.SetActive(false);
        m_showlabel.gameObject.SetActive(false);
        m_zhaibtn.SetActive(false);

        m_jichu_value1_label.gameObject.SetActive(false);
        m_jichu_value2_label.gameObject.SetActive(false);
        m_erjie_value_label.gameObject.SetActive(false);
        m_sanjie_value_label.gameObject.SetActive(false);
    }

    public void hide()
    {
		m_data = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// NGUI sends OnClick to this component when its collider is clicked; with no item shown the
    /// click is ignored.
    /// </summary>
    void OnClick()
    {
        if( m_data != null )
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_data.basicID.ToString(), (itemObject)null, null);
    }
}
