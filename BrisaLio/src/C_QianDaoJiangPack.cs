/*
 * One reward cell in a list. show picks one of three looks from the cell's threshold cishu, the
 * reached total zongcishu and the ling flag, then reads the item string for its index from
 * QiandaoData and shows the item id and count through m_jiangli. A tap calls lingqu, which
 * forwards the index to the owning manager only while m_canling is true. setling switches to the
 * used look and clears that flag, and getcanling reports the flag for counting.
 */
using UnityEngine;

public class C_QianDaoJiangPack : MonoBehaviour {

    public C_Task_Jiangli m_jiangli;
    public GameObject m_lingobj;
    public UISprite m_ling_bg;
    public UISprite m_ling_label;

    public GameObject m_showobj;
    public UILabel m_showlabel;


    int m_index;
    private bool m_canling = false;



	void Start () {
	
	}
	void Update () {	
	}

    public void show(int index, int cishu, QiandaoData qiandao, int zongcishu, int ling)
    {
        m_index = index;
        gameObject.SetActive(true);
        // If the threshold is reached and ling is 0, the active button shows; if it is reached
        // with any other ling value, setling applies the used look; if it is not reached, the
        // required count replaces the button. For example, cishu 7 with zongcishu 5 takes the text
        // branch.
        if (cishu <= zongcishu && ling == 0)   // 可以领取
        {   
            m_showobj.SetActive(false);
            m_lingobj.SetActive(true);
            // Sprite names are toggled by swapping the digits 1 and 3 in the current name, so this
            // branch and setling undo each other.
            m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
            m_ling_label.spriteName = "wz_lingqu";
            m_ling_label.transform.localScale = new Vector3(43.5f, 20f, 1f);
            m_canling = true;
        }
        else if (cishu <= zongcishu)
        {
            setling();
        }
        else
        {
            m_showlabel.text = Z_Tools.ui_chars_get("qiandaoxxxci").Replace("[XXX]", cishu.ToString());
            m_showobj.SetActive(true);
            m_lingobj.SetActive(false);
            m_canling = false;
        }
        // Only indexes 0 to 10 map to a getter; any other index leaves itemid empty before
        // parsing.
        string itemid = string.Empty;
        switch (index)
        {
            case 0:
                itemid = qiandao.getItem1();
                break;
            case 1:
                itemid = qiandao.getItem2();
                break;
            case 2:
                itemid = qiandao.getItem3();
                break;
            case 3:
                itemid = qiandao.getItem4();
                break;
            case 4:
                itemid = qiandao.getItem5();
                break;
            case 5:
                itemid = qiandao.getItem6();
                break;
            case 6:
                itemid = qiandao.getItem7();
                break;
            case 7:
                itemid = qiandao.getItem8();
                break;
            case 8:
                itemid = qiandao.getItem9();
                break;
            case 9:
                itemid = qiandao.getItem10();
                break;
            case 10:
                itemid = qiandao.getItem11();
                break;
        }
        // The string is read as id,count pairs. A six-value string holds three pairs, and the id
        // matching the player's profession is chosen while the first pair's count is kept.
        int[] datas = Z_Tools.SplitStringToIntArray(itemid);
        int basicid = datas[0];
        int num = datas[1];
        if (datas.Length == 6)
        {
            basicid = getBasicIDByProfession(datas, Z_Player_Manager.getInstants().getPlayeInfo().getProfession());
        }
        m_jiangli.show(basicid, num);

        if (null != m_jiangli.m_texiaoobj)
        {
            m_jiangli.m_texiaoobj.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        }
    }

    /// <summary>
    /// Walks the even positions as item ids and returns the first id with item type 1 whose equip
    /// data has the given profession or a profession of 0 or less; otherwise it returns the first
    /// id.
    /// </summary>
    public int getBasicIDByProfession(int[] reward,int profession)
    {
        for (int i = 0; i < reward.Length; i += 2)
        {
            int basicid = reward[i];
            int itemtype = Player_ItemInfo.getItemType(basicid);
            if (itemtype == 1)
            {
                Z_Equip_data eq = Z_Equip_data_Control.getInstants().getEquipDataByID(basicid);
                if (eq != null)
                {
                    if (eq.getProfession() == profession || eq.getProfession() <= 0)
                    {
                        return basicid;
                    }
                }
            }
        }
        return reward[0];
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void lingqu()
    {
        if(m_canling)
        {
            C_JiangsManager.getInstance().m_qiandaomanager.lingqu(m_index);
        }
    }

    public void setling()
    {
        m_canling = false;
        m_showobj.SetActive(false);
        m_lingobj.SetActive(true);
        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
        m_ling_label.spriteName = "wz_yilingqu";
        m_ling_label.transform.localScale = new Vector3(59.5f, 20f, 1f);
    }

    public bool getcanling()
    {
        if (m_canling)
        {
            return true;
        }
        return false;
    }
}
