/*
 * Fills an encounter-battle result panel once, in Start, from GL_ZaoyuzhanManager. The two entries
 * of m_control feed slot 0 and slot 1 of each UI list with icon, level, name and arena title.
 * Closing waits one second, then hides the panel and asks the manager to settle with the server.
 */
using UnityEngine;
using System.Collections.Generic;

// 遭遇战 UI 展示类
public class GL_ZaoyuzhanUI : MonoBehaviour
{
    public List<GameObject> m_shengbai;  // 胜败 [0] == 胜利
    public List<UISprite> m_touxiang;  // [0] == 胜利
    public List<UILabel> m_dengji;   // [0] == 胜利
    public List<UILabel> m_name;    // [0] == 胜利
    public List<UISprite> m_chenghao; 
    private int m_iShengLi;  // 0 ：胜利主角索引  1：失败主角索引
    private const string nameSuffix = "icon_0";

	void Start () 
    {
        // 初始化胜利者的数据到UI
        var controls = GL_ZaoyuzhanManager.GetInstance().m_control;

        // A win shows m_shengbai[0] and a loss shows m_shengbai[1]; the other entry keeps its
        // scene state.
        m_iShengLi = GL_ZaoyuzhanManager.GetInstance().m_bShengLi?0:1;
        m_shengbai[m_iShengLi].SetActive(true);
        // Profession 2 gives the sprite "icon_02".
        m_touxiang[0].spriteName = nameSuffix + controls[0].getPlayerManager().getPlayeInfo().getProfession();
        m_touxiang[1].spriteName = nameSuffix + controls[1].getPlayerManager().getPlayeInfo().getProfession();

        m_dengji[0].text = "" + controls[0].getPlayerManager().getPlayeInfo().getActorlv();
        m_dengji[1].text = "" + controls[1].getPlayerManager().getPlayeInfo().getActorlv();

        m_name[0].text = controls[0].getPlayerManager().getPlayeInfo().getName(true);
        m_name[1].text = controls[1].getPlayerManager().getPlayeInfo().getName(true);

        int iArenaScore = controls[0].getPlayerManager().getPlayer_ArenaInfo().GetArenaPoint();
        int iArenaLV = Arena_Data_Control.getInstance().getLv(iArenaScore);
        // Arena level 1 has no title sprite, so the title is hidden; level 4 gives "pk_ch_03".
        if (iArenaLV > 1)
        {
            string sp_str = "pk_ch_" + (iArenaLV - 1).ToString("d2");
            m_chenghao[0].spriteName = sp_str;
        }
        else
        {
            m_chenghao[0].gameObject.SetActive(false);
        }

        iArenaScore = controls[1].getPlayerManager().getPlayer_ArenaInfo().GetArenaPoint();
        iArenaLV = Arena_Data_Control.getInstance().getLv(iArenaScore);
        if (iArenaLV > 1)
        {
            string sp_str = "pk_ch_" + (iArenaLV - 1).ToString("d2");
            m_chenghao[1].spriteName = sp_str;
        }
        else
        {
            m_chenghao[1].gameObject.SetActive(false);
        }

    }

    public void CloseBtn()
    {
        // Invoke finds ClosePanel by its string name, so renaming the method breaks closing.
        Invoke("ClosePanel", 1f);
    }

    // 关闭界面
    private void ClosePanel()
    {
        gameObject.SetActive(false);
        // 主动设置结算 通知 服务器
        GL_ZaoyuzhanManager.GetInstance().ChuFaJieSuan();
    }
}
