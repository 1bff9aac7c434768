/*
 * Draws one socket slot of an equipment item in one of four states: filled with a soul (show),
 * empty and ready for socketing (showkong), locked with an optional unlock button (showsuo), or
 * unavailable and greyed (showsuono). setnull hides everything. Each state method switches the
 * buttons, the overlays and the name labels, and records the slot index that the button handlers
 * report back to C_XiangQianManager.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using LitJson;

public class C_XiangQianKong : MonoBehaviour 
{
    public UISprite m_bg;
    public GameObject m_chaichubtn;
    /// <summary>
    /// C_XiangQianManager.checkcanxiangqian reads whether this button is active to decide if the
    /// selected equipment has a free socket.
    /// </summary>
    public GameObject m_xiangqianbtn;
    public GameObject m_dakongbtn;
    public GameObject m_kongobj;
    public GameObject m_suoobj;
    public GameObject m_suonoobj;
    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;
    public UILabel m_hunname;
    public UILabel m_hunzhandouli;
    /// <summary>
    /// The soul is set only in the filled state; the other states reset it to null.
    /// </summary>
    private itemObject m_souitem;
    private int m_index;

	/**********************************************************************************
    *   public function start.
   *********************************************************************************/

    public void show(itemObject souitem, int index)
    {
        m_souitem = souitem;
        m_index = index;

        // set bg icon.
        m_bg.color = Color.white;

        m_chaichubtn.SetActive(true);
        m_xiangqianbtn.SetActive(false);
        m_dakongbtn.SetActive(false);

        icon_soul_go.SetActive(true);

        m_kongobj.SetActive(false);
        m_suoobj.SetActive(false);
        m_suonoobj.SetActive(false);

        m_hunname.enabled = true;
        m_hunzhandouli.enabled = true;

        Z_Soul zsoulitem = (Z_Soul)souitem.Item;
        hunshuxing_Data zsoudata = (hunshuxing_Data)souitem.Data;
        m_hunname.text = zsoudata.getName(true) + "   lv." + zsoulitem.lv;

        UISpriteAnimation kindLvAni = m_soul_lv.GetComponent<UISpriteAnimation>();
        UISpriteAnimation kindAni = m_ico_soul.GetComponent<UISpriteAnimation>();
        // The kind is formatted with two digits, so kind 3 gives the prefix "soul_kind_03" and the
        // first frame "soul_kind_03_000".
        string kindPreName = "soul_kind_" + zsoudata.getKind().ToString("d2");
        m_ico_soul.spriteName = kindPreName + "_000";
        kindAni.namePrefix = kindPreName;
        m_soul_kind.spriteName = "soul_kind1_" + zsoudata.getKind1().ToString("d2");


        // The kind badge is drawn at depth 5, below the soul icon at depth 10.
        m_soul_kind.depth = 5;
        m_ico_soul.depth = 10;

        // Kind 3 animates at 20 frames per second, and every other kind at 10.
        if (zsoudata.getKind() == 3)
        {
            kindAni.framesPerSecond = 20;
        }
        else
        {
            kindAni.framesPerSecond = 10;
        }
        m_soul_kind.enabled = true;
        m_soul_lv.enabled = true;
        m_ico_soul.enabled = true;
        kindLvAni.enabled = true;
        kindAni.enabled = true;
    }

    public void showkong(int index)
    {
        m_souitem = null;
        m_index = index;
        m_bg.color = Color.white;

        m_chaichubtn.SetActive(false);
        m_xiangqianbtn.SetActive(true);
        m_dakongbtn.SetActive(false);

        icon_soul_go.SetActive(false);

        m_kongobj.SetActive(true);
        m_suoobj.SetActive(false);
        m_suonoobj.SetActive(false);
        m_hunname.enabled = false;
        m_hunzhandouli.enabled = false;
    }

    public void showsuo(int index, int onesuo)
    {
        m_souitem = null;
        m_index = index;
        m_bg.color = Color.white;

        m_chaichubtn.SetActive(false);
        m_xiangqianbtn.SetActive(false);
        // Only a locked slot passed 0 shows the unlock button. C_XiangQianManager passes 0 to the
        // first locked slot only.
        if (onesuo == 0)
        {
            m_dakongbtn.SetActive(true);
        }
        else
        {
            m_dakongbtn.SetActive(false);
        }

        icon_soul_go.SetActive(false);

        m_kongobj.SetActive(false);
        m_suoobj.SetActive(true);
        m_suonoobj.SetActive(false);
        m_hunname.enabled = false;
        m_hunzhandouli.enabled = false;
    }

    public void showsuono(int index)
    {
        m_souitem = null;
        m_index = index;
        m_bg.color = Color.gray;

        m_chaichubtn.SetActive(false);
        m_xiangqianbtn.SetActive(false);
        m_dakongbtn.SetActive(false);

        icon_soul_go.SetActive(false);

        m_kongobj.SetActive(false);
        m_suoobj.SetActive(false);
        m_suonoobj.SetActive(true);
        m_hunname.enabled = false;
        m_hunzhandouli.enabled = false;
    }

    /// <summary>
    /// setnull leaves m_souitem, m_index and the background colour unchanged; it only hides the
    /// controls.
    /// </summary>
    public void setnull()
    {
        m_chaichubtn.SetActive(false);
        m_xiangqianbtn.SetActive(false);
        m_dakongbtn.SetActive(false);

        icon_soul_go.SetActive(false);

        m_kongobj.SetActive(false);
        m_suoobj.SetActive(false);
        m_suonoobj.SetActive(false);
        m_hunname.enabled = false;
        m_hunzhandouli.enabled = false;
    }


    /*************end**************/
    public void chaichubtn()
    {
        if (m_souitem != null)
        {
            // The slot index goes to the manager, which stores it for the confirm callback that
            // later removes the soul at that position.
            C_ShiHunPanelManager.getInstance().m_xiangqianmanager.zhaihunqueren(m_souitem, m_index);
        }
    }

    public void soulclick()
    {
        // m_souitem is null in every state except the filled one.
        Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_souitem.basicID.ToString(), m_souitem, null);
    }
}
