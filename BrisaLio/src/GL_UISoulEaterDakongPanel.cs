/*
 * Handles the equipment groove panel. GL_SoulEaterDakongManager is a lazily created singleton that
 * instantiates the panel prefab once, reactivates it afterwards and forwards show and Refresh to
 * the panel's Init. Init gives each soul slot one of four states, places the unlock marker on the
 * next slot, and cailiaoXiaohao then checks that slot's level and material requirements and sets
 * m_type. DaKong reads m_type either to send the request or to show a tip; Hide closes the panel
 * and runs the caller's hide action.
 */
using UnityEngine;
using System;

public class GL_SoulEaterDakongManager {
    private static GL_SoulEaterDakongManager s_Manager = null;
    private GameObject m_objDakongPanel;
    private GL_UISoulEaterDakongPanel dakongPanel;

    /// <summary>
    /// 显示界面
    /// </summary>
    public void show(itemObject itemobj,Action hideaction = null)
    {
        if (null == m_objDakongPanel)
        {
            // Created once under the prompt root at z -1200; later calls only reactivate it.
            m_objDakongPanel = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/SoulEater/SoulEaterDakongPanel")) as GameObject;
            m_objDakongPanel.transform.parent = G_PanelRoot.instance.promptRoot;
            m_objDakongPanel.transform.localScale = Vector3.one;
            m_objDakongPanel.transform.localPosition = new Vector3(0, 0, -1200);
            dakongPanel = m_objDakongPanel.GetComponent<GL_UISoulEaterDakongPanel>();
        }
        else
        {
            m_objDakongPanel.SetActive(true);
        }

        if (null == dakongPanel)
        {
            dakongPanel = m_objDakongPanel.GetComponent<GL_UISoulEaterDakongPanel>();
        }
        dakongPanel.Init(itemobj, hideaction);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void Refresh(itemObject itemobj)
    {
        // Same lazy creation as show, so Refresh also works before show; the panel keeps the hide
        // action from its previous Init.
        if (null == m_objDakongPanel)
        {
            m_objDakongPanel = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/SoulEater/SoulEaterDakongPanel")) as GameObject;
            m_objDakongPanel.transform.parent = G_PanelRoot.instance.promptRoot;
            m_objDakongPanel.transform.localScale = Vector3.one;
            m_objDakongPanel.transform.localPosition = new Vector3(0, 0, -1200);
            dakongPanel = m_objDakongPanel.GetComponent<GL_UISoulEaterDakongPanel>();
        }
        else
        {
            m_objDakongPanel.SetActive(true);
        }

        if (null == dakongPanel)
        {
            dakongPanel = m_objDakongPanel.GetComponent<GL_UISoulEaterDakongPanel>();
        }
        dakongPanel.Refresh(itemobj);
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void Hide()
    {
        // Calling Hide before any show does nothing; it only deactivates the object and never
        // destroys it.
        if (null == m_objDakongPanel)
        {
            return;
        }
        m_objDakongPanel.SetActive(false);
    }

    public void Dakong(string pid)
    {
        NetworkManager.getInstants().AddEquipGrooveNum(pid);
    }

    public static GL_SoulEaterDakongManager GetInstance()
    {
        if (s_Manager == null)
        {
            s_Manager = new GL_SoulEaterDakongManager();
        }
        return s_Manager;
    }
}

public class GL_UISoulEaterDakongPanel : MonoBehaviour {
    public UILabel soulNum;
    public UILabel levelNum;
    public UILabel successRate;
    public GameObject jiesuoObj;
    public UISprite lvjiantou;
    public UISprite dakongButton;
    public Z_OnlyItem[] items;
    public Z_Tip_EquipSoul[] equip_souls;
    private int m_iSoulNum = 0;
    private itemObject m_itemObject;
    private int m_type;//type0可以打孔 type1等级不足 type2材料不足
    private System.Action m_hideaction;

    /// <summary>
    /// Re-runs Init with the stored hide action, so the callback from the first show survives
    /// refreshes.
    /// </summary>
    public void Refresh(itemObject itemob)
    {
        Init(itemob,m_hideaction);
    }

    public void Init(itemObject itemobj,System.Action hideaction = null)
    {
        m_itemObject = itemobj;
        m_hideaction = hideaction;
        // Assumes the itemObject wraps a Z_Equip with Z_Equip_data.
        Z_Equip equ = (Z_Equip)itemobj.Item;
        Z_Equip_data data = (Z_Equip_data)itemobj.Data;
        int groove_num = equ.Groove_num;//已经打孔数
        int max_num = data.getsoul_max_num();//最大魂晶槽数
        // m_iSoulNum is the 1-based number of the next groove, e.g. 2 opened of 4 gives 3. A fully
        // opened item hides the panel, which also runs the hide action just stored.
        if (max_num > groove_num)
        {
            m_iSoulNum = groove_num + 1;
        }
        else
        {
            Hide();
            Z_Tools.DebugLog("~~~当前装备不能打孔! 装备pid："+itemobj.propID+"~~~~", null);
            return;
        }

        int soul_num = equ.GetGroove_Soul_List().Count;// 魂晶数;
        for (int i = 0; i < equip_souls.Length; i++)
        {
            string groove_pid = null;
            int groovestate = 0;
            // Slots past the end of the soul list get a null pid; the lookup then falls back to
            // Const.GetOtherItemObjectByPid.
            if (i < equ.GetGroove_Soul_List().Count)
            {
                groove_pid = equ.GetGroove_Soul_List()[i];
            }
            itemObject soulobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(groove_pid);
            if (soulobj == null)
            {
                soulobj = Const.GetOtherItemObjectByPid(groove_pid);
            }

            // E.g. with 2 opened and a maximum of 4 over five slots the states are 0, 0, 1, 2, 3.
            if (groove_num > i)
            {
                groovestate = 0;
            }
            else if (groove_num == i)
            {
                groovestate = 1;
            }
            else if (groove_num < i && max_num > i)
            {
                groovestate = 2;
            }
            else if(max_num <= i)
            {
                groovestate = 3; 
            }
            equip_souls[i].InitDakong(itemobj.propID, soulobj, groovestate);

            //显示打孔
            jiesuoObj.SetActive(false);
            // The marker is reparented to slot m_iSoulNum - 1, the slot given state 1; the arrow
            // is hidden only for the first groove.
            if (0 < m_iSoulNum && max_num >= m_iSoulNum)
            {
                jiesuoObj.transform.parent = equip_souls[m_iSoulNum - 1].gameObject.transform;
                jiesuoObj.transform.localPosition = Vector3.zero;
                jiesuoObj.SetActive(true);

                if (m_iSoulNum == 1)
                {
                    lvjiantou.enabled = false;
                }
                else
                {
                    lvjiantou.enabled = true;
                }
            }
            
        }

        cailiaoXiaohao();
    }

    //材料消耗
    private void cailiaoXiaohao()
    {
        // 材料消耗
        Dakong_Data datas = Dakong_Data_Control.getInstance().GetDakongDataByIndex(m_iSoulNum);
        if (datas == null)
        {
            return;
        }

        // Starts at 0; a level shortfall sets 1, and any material shortfall sets 2, which
        // overrides 1 because the material checks run later.
        m_type = 0;
        //槽打孔等级
        soulNum.text = m_iSoulNum.ToString();
        //成功几率 + 
        successRate.text = "成功率：" + (datas.getJilv() * 100).ToString() + "%";
        //等级不足
        int level = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
        if (datas.getNeedlv() <= level)
        {
            levelNum.enabled = false;
        }
        else
        {
            m_type = 1;
            levelNum.enabled = true;
            levelNum.text = "(需要人物达到" + datas.getNeedlv().ToString() + "级)";
        }
        //材料不足
        if (!jiexiCailiao(datas.getNeeditem1(), 0))
        {
            m_type = 2;
        }
        if (!jiexiCailiao(datas.getNeeditem2(), 1))
        {
            m_type = 2;
        }
        if (!jiexiCailiao(datas.getNeeditem3(), 2))
        {
            m_type = 2;
        }

        updataButton();
        //确定按钮 级别足 + 材料足 ==>>  按钮按下

    }
    /// <summary>
    /// 解析所需材料
    /// </summary>
    private bool jiexiCailiao(string needitem, int index)
    {
        // Expects exactly two ';'-separated integers, type then count, e.g. 1;5000 means 5000 of
        // type 1. Any other shape returns false without touching items[index], and a non-numeric
        // part makes int.Parse throw.
        string[] arr = needitem.Split(new char[]{ ';' });
        int targettype = 0;
        int num = 0;
        if (arr.Length == 2)
        {
            targettype = int.Parse(arr[0]);
            num = int.Parse(arr[1]);
            itemObject itemob = new itemObject();
            itemob.NewItemObject(targettype);
            items[index].InitDakong(itemob, num, true);
            int hasnum = 0;
            // Type 1 is compared against gold, type 2 against diamonds, and any other type against
            // the package count for that item id.
            if (targettype == 1)
            {
                hasnum = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
            }
            else if (targettype == 2)
            {
                hasnum = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
            }
            else
            {
                hasnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(targettype, Z_Player_Manager.getInstants());
            }
            return num <= hasnum ? true : false;
        }

        return false;
    }
    //按钮更改
    private void updataButton()
    {
        if (m_type == 0)
        {
            dakongButton.color = Color.white;
        }
        else
        {
            dakongButton.color = Color.gray;
        }
    }

    public void Hide()
    {
        // Goes through the manager so the shared panel object is deactivated, then runs the
        // caller's callback.
        GL_SoulEaterDakongManager.GetInstance().Hide();
        if( m_hideaction != null )
        {
            m_hideaction();
        }
    }

    public void DaKong()
    {
        // Only type 0 sends the request and shows the waiting dialog; types 1 and 2 show their
        // matching tip.
        if (m_type == 0)
        {
            GL_SoulEaterDakongManager.GetInstance().Dakong(m_itemObject.propID);
            C_WaiteControl.ShowDialog();
        }
        else if (m_type == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongdengjibuzu"), 0f, false);
        }
        else if (m_type == 2)
        {
             Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongcailiaobuzu"), 0f, false);
        }
    }

}
