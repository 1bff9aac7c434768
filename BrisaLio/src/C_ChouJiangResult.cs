/*
 * Reveals draw results one at a time. show loads the PIDs and counts into the single-slot or
 * multi-slot layout with everything hidden, and setshow plays the opening animation. animafinish
 * then starts a chain in which checkshow picks each result's reveal path. Ordinary results flash
 * an effect and appear half a second later, while high-rank results go through an enlarged
 * showcase that waits for teshuclick. m_index is the shared cursor, advanced only by showitem, and
 * showbtns runs once every result is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class C_ChouJiangResult : MonoBehaviour 
{
    public C_ItemPack[] m_items;
    public C_ItemPack m_oneitem;
    public int m_type = -1;
    public UISprite m_ico;

    public GameObject m_btnobj;

    public GameObject m_oneobj;

    public GameObject m_tenobj;

    public GameObject m_nexttexiao;

    public GameObject m_oneitem_texiao;

    public GameObject[] m_tenitem_texiaos;

    public GameObject m_teshubtn;
    public GameObject m_teshutexiao;
    public GameObject m_teshufinishtexiao;
    public C_ItemPack m_teshuitem;

    public UILabel m_teshuname;

    public Animator m_animation;

    /// <summary>
    /// show keeps the passed lists by reference, and the reveal chain reads them by index.
    /// </summary>
    List<string> m_pids;
    List<int> m_nums;
    int m_index;

	// Use this for initialization
	void Start () 
    {
	
	}

    /// <param name="id">ID为-1表示免费 0：集元币 1：铜钱 2：玄石</param>
    /// <param name="pids">抽到的物品PID</param>
    /// <param name="nums">抽到的物品数量</param>
    /// <param name="type">抽到的类型 0：福禧 1：盘古</param>
    public void show(int id, List<string> pids,List<int> nums,int type)
    {
        m_pids = pids;
        m_nums = nums;
        m_type = type;

        m_teshubtn.SetActive(false);
        m_btnobj.SetActive(false);

        m_oneitem_texiao.SetActive(false);
       
        m_oneitem.gameObject.SetActive(false);

        // Every slot and its effect start hidden; m_tenitem_texiaos needs at least as many entries
        // as m_items.
        for (int i = 0; i < m_items.Length; i++)
        {
            m_tenitem_texiaos[i].SetActive(false);
            m_items[i].gameObject.SetActive(false);
        }
        // The icon sprite is switched by editing its name: kind 0 replaces every "2" with "1", and
        // other kinds do the reverse.
        if (type == 0)
        {
            m_ico.spriteName = m_ico.spriteName.Replace("2", "1");
        }
        else
        {
            m_ico.spriteName = m_ico.spriteName.Replace("1", "2");
        }

        // One result uses the single slot; more results fill m_items in order, which needs at
        // least pids.Count entries. Slots are filled here but stay hidden until showitem.
        if (pids.Count == 1)
        {
            m_oneitem.show(pids[0], nums[0]);
            m_oneobj.SetActive(true);
            m_tenobj.SetActive(false);
        }
        else
        {
            for (int i = 0; i < pids.Count; i++)
            {
                m_items[i].show(pids[i], nums[i]);
            }
            m_oneobj.SetActive(false);
            m_tenobj.SetActive(true);
        }
    }

    public void setshow()
    {
        gameObject.SetActive(true);
        m_teshubtn.SetActive(false);
        m_teshutexiao.SetActive(false);
        m_teshufinishtexiao.SetActive(false);
        m_teshuitem.gameObject.SetActive(false);
        m_teshubtn.SetActive(false);

        m_nexttexiao.SetActive(true);

        // The animator is enabled here and disabled again in animafinish.
        m_animation.enabled = true;

        m_animation.Play("choujiang_01");
        G_MusicManager.playEffectMusic("sys110");
    }

    public void hide()
    {
        gameObject.SetActive(false);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "hideresult");
    }

    /// <summary>
    /// Disables the animator and restarts the reveal cursor at the first result.
    /// </summary>
    public void animafinish()
    {
        m_animation.enabled = false;
        m_index = 0;
        checkshow();
    }

    public void checkshow()
    {
        if (m_index < m_pids.Count)
        {
            itemObject itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(m_pids[m_index]);

            // The rank threshold depends on the kind. An item is special above rank 1 for kind 0
            // and above rank 2 for kind 1, so kind 1 with a rank 3 item takes the showcase path.
            // PIDs without an item object always take the ordinary path.
            int lunhuirank = 1;

            if (m_type == 0)
            {
                lunhuirank = 1;
            }
            else if (m_type == 1)
            {
                lunhuirank = 2;
            }

            if (itemobj != null && itemobj.Rank > lunhuirank)//有特殊道具
            {
                showteshutexiao();
            }
            else
            {
                showputongitem();
            }
        }
        else
        {
            showbtns();
        }
    }

    public void showputongitem()
    {
        if (m_pids.Count == 1)
        {
            m_oneitem_texiao.SetActive(true);
        }
        else
        {
            m_tenitem_texiaos[m_index].SetActive(true);
        }
        // Invoke calls showitem by method name after 0.5 s, so the effect plays before the slot
        // appears.
        Invoke("showitem", 0.5f);
    }

    public void showitem()
    {
        if (m_pids.Count == 1)
        {
            m_oneitem_texiao.SetActive(false);
            m_oneitem.gameObject.SetActive(true);
        }
        else
        {
            m_tenitem_texiaos[m_index].SetActive(false);
            m_items[m_index].gameObject.SetActive(true);
        }

        // Hides the showcase copy, which is still visible when this call follows teshuclick.
        m_teshuitem.gameObject.SetActive(false);
        m_teshubtn.SetActive(false);

        // Advancing and recursing continues the chain; after the last result, checkshow calls
        // showbtns.
        m_index++;
        checkshow();
    }

    public void showteshutexiao()
    {
        m_teshufinishtexiao.SetActive(false);
        m_teshutexiao.SetActive(true);
        Invoke("showteshuitem", 0.5f);
    }

    public void showteshuitem()
    {
        m_teshutexiao.SetActive(false);
        m_teshufinishtexiao.SetActive(true);

        // Removes tweens left from an earlier teshuclick, so the fixed position and scale set
        // below are not overridden.
        TweenPosition tweenobj = m_teshuitem.gameObject.GetComponent<TweenPosition>();
        if (null != tweenobj)
        {
            Destroy(tweenobj);
        }
        TweenScale tweenscale = m_teshuitem.gameObject.GetComponent<TweenScale>();
        if (null != tweenscale)
        {
            Destroy(tweenscale);
        }

        m_teshuitem.show(m_pids[m_index], m_nums[m_index]);

        itemObject itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(m_pids[m_index]);

        // PIDs without an item object are numeric codes: 1 gold, 2 diamonds, 3 experience. Any
        // other code leaves the previous name in place.
        if (itemobj == null)
        {
            int v = Convert.ToInt32(m_pids[m_index]);
            switch (v)
            {
                case 1:
                    m_teshuname.text = Z_Tools.ui_chars_get("jinbi");
                    break;
                case 2:
                    m_teshuname.text = Z_Tools.ui_chars_get("xuanshi");
                    break;
                case 3:
                    m_teshuname.text = Z_Tools.ui_chars_get("jingyan");
                    break;
            }
        }
        else
        {
            string name = Z_Tools.GetGoodsNameByID(itemobj.basicID,true);
            m_teshuname.text =  name;
        }



        // The item is shown at double size at z -30, and the chain pauses here until teshuclick.
        m_teshuitem.transform.localPosition = new Vector3(0, 0, -30);
        m_teshuitem.transform.localScale = new Vector3(2, 2,2 );
        m_teshuitem.gameObject.SetActive(true);
        m_teshubtn.SetActive(true);
    }

    public void teshuclick()
    {
        m_teshufinishtexiao.SetActive(false);
        m_teshubtn.SetActive(false);
        Vector3 end;
        if (m_pids.Count == 1)
        {
            end = new Vector3(0, 0, -2);
        }
        else
        {
            // The target is offset from the slot's local position by -189.3 on x and +77.5 on y,
            // at z -30.
            end = new Vector3(m_items[m_index].transform.localPosition.x - 189.3f, m_items[m_index].transform.localPosition.y + 77.5f, -30);
        }
        // Shrinks to 1.3 and moves over 0.3 s. showitem runs after 0.5 s, hides the copy, shows
        // the slot and resumes the chain.
        Z_Tools.playScaleAnim(m_teshuitem.gameObject, 0.3F,m_teshuitem.transform.localScale, new Vector3(1.3F, 1.3F, 1.3F), 0);
        Z_Tools.playPositionAnim(m_teshuitem.gameObject,0.3f, m_teshuitem.transform.localPosition, end, 0);
        Invoke("showitem", 0.5f);
    }

    public void showbtns()
    {
        m_btnobj.SetActive(true);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "xuyuanresult");
    }
}
