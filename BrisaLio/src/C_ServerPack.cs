/*
 * One row in the server list. show fills the row from a Zone: a load value of 0 to 3 picks the
 * status dot and its text, state 0 shows the new-server marker, and the player count comes from
 * PlayerAccountList for the zone's id. A click does not change the row itself. OnClick hands the
 * zone to the main menu's server manager, which calls setselect on every visible row, including
 * this one. Each row then turns its checkbox and background on or off by comparing zone ids.
 */
using UnityEngine;

//C_ServerPacks(服务器背景板list容器)下面的项， 显示一个背景板
public class C_ServerPack : MonoBehaviour
{
    public UICheckbox m_select;//UICheckbox组件 
    public UILabel m_name;//服务器名字
    public UISprite m_new;//新服
    public UISprite m_status;//良好；拥挤；火爆；维护
    public UISprite m_selectbg;//选中状态时的背景图
    public UILabel m_status_label;
    public UILabel m_renshu;//是否可选中获得该zone下的用户数来实现
    private Zone m_zone;
    private bool isSelected;
    private string nameLC = "point_green";
    private string nameBM = "point_red";
    private string nameYJ = "point_yellow";
    private string nameWH = "point_grey";

    //初始化方法
    public void show(Zone zongdata)
    {
        gameObject.SetActive(true);
        m_zone = zongdata;
        // Load 0 to 3 maps to green, red, yellow and grey. Rows are reused, so any other value
        // leaves the sprite and text from the previous zone in place.
        switch (m_zone.getLoad())
        {
            case 0: m_status.spriteName = nameLC;
                m_status_label.text = Z_Tools.ui_chars_get("lianghao");
                break;
            case 1: m_status.spriteName = nameBM;
                m_status_label.text = Z_Tools.ui_chars_get("yongji");
                break;
            case 2: m_status.spriteName = nameYJ;
                m_status_label.text = Z_Tools.ui_chars_get("huobao");
                break;
            case 3: m_status.spriteName = nameWH;
                m_status_label.text = Z_Tools.ui_chars_get("weihu");
                break;
        }
        
        m_name.text = m_zone.getName();
        // Only state 0 shows the new-server marker. Every other state hides it.
        if (m_zone.getState() == 0)
        {
            m_new.enabled =true;
        }
        else
        {
            m_new.enabled =false;
        }

        //通过这个服务器获取该服务器的玩家。之后获得该服务器的玩家人数

        PlayerAccountOfOneZone temp = PlayerAccountList.GetInstance().getPlayerAccountById(m_zone.getId());
        // A missing account entry and a missing player list both show "0". Otherwise the row shows
        // the list's size, so 3 players gives "3".
        if (temp == null || temp.getPlayerList() == null)
        {
            m_renshu.text = "0";
        }
        else
        {
            m_renshu.text = string.Empty + temp.getPlayerList().Count;
        }
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    //选择项改变。如果自己被选择，自己改变视图。否则自己改变视图 //设置为选中状态
    public void setselect(Zone selectzong)
    {
        // Zones are matched by id, not by reference, so a Zone object from another list still
        // matches. show must already have run so that m_zone is set.
        isSelected = selectzong.getId() == m_zone.getId();
        if (isSelected)
        {
            m_select.isChecked = true;
            m_selectbg.enabled = true;
        }
        else
        {
            m_select.isChecked = false;
            m_selectbg.enabled = false;
        }

    }

    void OnClick()
    {
        // The row's look is updated when the manager pushes the selection back through setselect.
        MainMenuManager.getInstance().m_servermanager.setselect(m_zone);
    }
}
