/*
 * Runs the invite panel. show sends the "init" command, clears the code input, resets the rows and
 * fills the invitee reward icons from a flat id and count string. initshow then redraws from
 * InviteFriend and PlayerMiniVoControl. Players below the invite level see the code entry view,
 * and others see their own code and up to three invited players. Each invited player maps to a
 * block of four reward states. A claim sends m_selectindex*4+index with the "inviteAward" command,
 * and lingfinish redraws the selected block.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_ZentarenQingWanJiaManager : MonoBehaviour {

    #region ui
    public GameObject m_yaoqingobj;
    public GameObject m_wodeobj;
    public GameObject m_shuruobj;
    public GameObject m_yiyaoqingobj;

    public C_Task_Jiangli[] m_yaoqingjianglis;

    public C_ZentarenQingJiangLiPack[] m_jiangpacks;
    public C_BeiZentarenQingRenPack[] m_yaoqingpacks;

    public UIInput m_yaoqingmainput;
    public UILabel m_wodeyaoqingma;

    public GameObject m_guizeobj;
    #endregion

    #region var
    private int m_selectindex = -1;
    #endregion

    public void show(){
        gameObject.SetActive(true);

        NetworkManager.getInstants().initInviteFriend("init", string.Empty,-1);
        C_WaiteControl.ShowDialog();

        m_yaoqingmainput.text = string.Empty;

        // In show, this branch always starts on the already-invited object. initshow later picks
        // between that object and the input, depending on getBeInvitedByWho.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < ClientConst.getInstants().getInviteLevel())
        {
            m_yaoqingobj.SetActive(true);
            m_wodeobj.SetActive(false);

            m_shuruobj.SetActive(false);
            m_yiyaoqingobj.SetActive(true);
        }
        else
        {
            m_yaoqingobj.SetActive(false);
            m_wodeobj.SetActive(true);
        }
        for (int i = 0; i < m_jiangpacks.Length; ++i)
        {
            m_jiangpacks[i].show(i);
        }

        string yaoqingjiangstring = ClientConst.getInstants().getBeinvited_reward();

        // The array is read in pairs, with k stepping by two and i by one. So [a,b,c,d] shows
        // (a,b) in slot 0 and (c,d) in slot 1, stopping when either array runs out.
        int[] yaoqingjianglis = Z_Tools.SplitStringToIntArray(yaoqingjiangstring);
        for (int i = 0, k = 0; k < yaoqingjianglis.Length && i < m_yaoqingjianglis.Length; k++, i++, k++)
        {
            m_yaoqingjianglis[i].show(yaoqingjianglis[k], yaoqingjianglis[k + 1]);
        }

        // The three invited-player rows are hard-coded, so m_yaoqingpacks needs at least three
        // entries.
        for (int i = 0; i < 3; ++i)
        {
            m_yaoqingpacks[i].show(i, null);
        }

        setnull();
    }

    /// <summary>
    /// 服务器发送的信息，来刷新我的邀请界面数据
    /// </summary>
    public void initshow()
    {
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < ClientConst.getInstants().getInviteLevel())
        {
            m_yaoqingobj.SetActive(true);
            m_wodeobj.SetActive(false);

            if (!InviteFriend.getInstance().getBeInvitedByWho().Equals(string.Empty))
            {
                m_shuruobj.SetActive(false);
                m_yiyaoqingobj.SetActive(true);
            }
            else
            {
                m_shuruobj.SetActive(true);
                m_yiyaoqingobj.SetActive(false);
            }
        }
        else
        {
            m_yaoqingobj.SetActive(false);
            m_wodeobj.SetActive(true);

            m_wodeyaoqingma.text = InviteFriend.getInstance().getmycode();
        }

        // Up to three employ-list entries fill the rows in order, and the next loop blanks the
        // rest. For example, two entries leave row 2 empty.
        for (int i = 0; i < PlayerMiniVoControl.getInstance().getEmployList().Count && i < 3; ++i)
        {
            m_yaoqingpacks[i].show(i, PlayerMiniVoControl.getInstance().getEmployList()[i]);
        }
        for (int i = PlayerMiniVoControl.getInstance().getEmployList().Count; i < 3; ++i)
        {
            m_yaoqingpacks[i].show(i, null);
        }

        // When any invited player exists, the first one is selected so its reward states show.
        // Otherwise all states are reset.
        if (PlayerMiniVoControl.getInstance().getEmployList().Count > 0)
        {
            setselect(0);
        }
        else
        {
            setnull();
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void setselect(int index)
    {
        m_selectindex = index;
        List<int> inviteres = InviteFriend.getInstance().getInviteRewards();
        int jiangindex =0;
        // Each invited player owns four consecutive entries of getInviteRewards. Index 1 reads
        // entries 4 to 7 into packs 0 to 3.
        for (int i = index * 4; i < index*4+4; ++i)
        {
            m_jiangpacks[jiangindex].setcanling(inviteres[i]);
            jiangindex++;
        }

        for (int i = 0; i < 3; ++i)
        {
            m_yaoqingpacks[i].setselect(m_selectindex);
        }
    }

    public void setnull()
    {
        // -1 marks no selection. Every reward pack gets setcanling(0), and each row is told -1.
        m_selectindex = -1;
        for (int i = 0; i < m_jiangpacks.Length; ++i)
        {
            m_jiangpacks[i].setcanling(0);
        }
        for (int i = 0; i < 3; ++i)
        {
            m_yaoqingpacks[i].setselect(-1);
        }
    }

    public void lingqu()
    {
        string yaoqingma = m_yaoqingmainput.text;
        // An empty code returns without any server call or wait dialog.
        if (yaoqingma.Equals(string.Empty))
        {
            return;
        }
        NetworkManager.getInstants().initInviteFriend("inputInviteCode", yaoqingma, -1);
        C_WaiteControl.ShowDialog();
    }

    //完成邀请
    public void finishyaoqing()
    {
        if (!InviteFriend.getInstance().getBeInvitedByWho().Equals(string.Empty))
        {
            m_shuruobj.SetActive(false);
            m_yiyaoqingobj.SetActive(true);
        }
        else
        {
            m_shuruobj.SetActive(true);
            m_yiyaoqingobj.SetActive(false);
        }
    }

    /// <summary>
    /// 领取邀请奖励
    /// </summary>
    public void lingqudengji(int index)
    {
        // Example: selected player 2 and reward 1 send 9, the same flat index that setselect
        // reads.
        int sendindex = m_selectindex*4+index;
        NetworkManager.getInstants().initInviteFriend("inviteAward",string.Empty, sendindex);
        C_WaiteControl.ShowDialog();
    }

    public void lingfinish()
    {
        // Re-reads the reward states for the current selection after a claim completes.
        setselect(m_selectindex);
    }

    public void showguize()
    {
        m_guizeobj.SetActive(true);
    }

    public void hideguize()
    {
        m_guizeobj.SetActive(false);
    }
}
