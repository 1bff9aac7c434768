/*
 * Runs the server-selection panel. refresh builds the zone list, picks a default zone (the given
 * one, or else the first in the list), fills the rows and copies server addresses from
 * G_GameDataCentre into the connection managers' static fields. show records the player's current
 * zone, or the default, as the start zone and selects it. Row clicks reach setselect, which
 * updates the rows and the main-screen status dot. Confirm stores the selection on PlayerDevID.
 * Cancel puts the start zone back. The panel is shown and hidden by moving it, not by deactivating
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_ServerPanelManager : MonoBehaviour
{
    public UISprite m_serverstatus;//主界面服务器状态
    public C_ServerPacks m_packs;//外层list的容器

    private Zone m_defaultzone;//服务器列表返回的默认的zone
    private Zone m_selectzone;//当前选中的zong
    private Zone m_startzone;//点击列表按钮时的服务器
    private string nameLC = "point_green";
    private string nameBM = "point_red";
    private string nameYJ = "point_yellow";
    private string nameWH = "point_grey";
    //显示。隐藏。刷新面板视图
    public void show()
    {
        // Shown at y 0 and hidden at y 10000. The object stays active either way.
        transform.localPosition = new Vector3(0, 0, -300);
        m_startzone = PlayerDevID.getInstants().zone;
        if (m_startzone == null)
        {
            m_startzone = m_defaultzone;
        }
        // Clearing the selection stops setselect's same-id early return, so rows and the status
        // dot refresh even when the start zone matches the last selection.
        m_selectzone = null;
        setselect(m_startzone);

    }
    public void hide()
    {
        transform.localPosition = new Vector3(0, 10000, -300);
        m_startzone = null;
        m_selectzone = null;
    }
    public void refresh(ArrayList zonelist, ArrayList historylist, Zone defaultzone)
    {
        
        m_defaultzone = defaultzone;
        List<Zone> list = new List<Zone>();
        for (int i = 0; i < zonelist.Count; i++)
        {
            // An entry that is not a Zone is added as null.
            list.Add(zonelist[i] as Zone);
            // With no default given, the first zone becomes the default. With an empty list the
            // default stays null.
            if (i == 0 && m_defaultzone == null)
            {
                m_defaultzone = list[i];
            }
        }
        m_packs.refreshlist(list);
        refreshServerData();
    }

    //设置选中项
    public void setselect(Zone selectzone)
    {
        // Choosing the zone that is already selected returns early without touching the rows or
        // the status dot.
        if (m_selectzone != null && m_selectzone.getId() == selectzone.getId())
        {
            return;
        }
        m_selectzone = selectzone;
        m_packs.setselect(m_selectzone);
        setmainserver();
    }
   
    public void clickConfirmBtn()
    {
        // The selection is stored on PlayerDevID before player info and server addresses are
        // refreshed.
        PlayerDevID.getInstants().zone = m_selectzone;
        MainMenuManager.getInstance().selectMenu.refreshPlayerInfo(true);
        refreshServerData();
        MainMenuManager.getInstance().hideServerPanel();
        if(null != LogSender.getInstants())
        {
            LogSender.getInstants().sendLog("selectZone");
        }
    }
    public void clickCancelBtn()
    {
        // Undoes any choice made while the panel was open. The rows are not updated here, but the
        // next show selects the start zone again.
        m_selectzone = m_startzone;
        PlayerDevID.getInstants().zone = m_selectzone;
        setmainserver();
        MainMenuManager.getInstance().selectMenu.refreshPlayerInfo(true);
        MainMenuManager.getInstance().hideServerPanel();
    }
    public void setmainserver()
    {
        // A load outside 0 to 3 leaves the status sprite unchanged.
        switch (m_selectzone.getLoad())
        {
            case 0: m_serverstatus.spriteName = nameLC; break;
            case 1: m_serverstatus.spriteName = nameBM; break;
            case 2: m_serverstatus.spriteName = nameYJ; break;
            case 3: m_serverstatus.spriteName = nameWH; break;
        }
    }

    private void refreshServerData()
    {
        // Copies the login, battle, chat and main addresses and ports into each manager's static
        // fields.
        LoginZoneManager.serverName = G_GameDataCentre.getLoginZoneServer();
        LoginZoneManager.serverPort = G_GameDataCentre.getLoginZonePort();
        BattleZoneManager.serverName = G_GameDataCentre.getBattleZoneServer();
        BattleZoneManager.serverPort = G_GameDataCentre.getBattleZonePort();
        ChatManager.m_strServerIP = G_GameDataCentre.getChatServer();
        ChatManager.m_nPort = G_GameDataCentre.getChatZonePort();
        SConnectionGUI.serverName = G_GameDataCentre.getMainZoneServer();
        SConnectionGUI.serverPort = G_GameDataCentre.getMainZonePort();
    }
}
