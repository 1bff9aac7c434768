/*
 * Draws one points-reward chest and its click behaviour, set up by show() from a reward data row
 * and a claim state. The state is 0 while locked, 1 when claimable and any other value once
 * claimed. The state picks the sprite and effect on show, and the action taken on click.
 */
using UnityEngine;

public class C_JiFen_BaoXiang_Pack : MonoBehaviour {
    public UILabel m_fen_label;
    public UISprite m_ico;
    public GameObject m_baoxiangtexiao;
    private Fengsheng_Data m_showdata;
    private int m_fen;
    private int m_baoxiangstate;
    private int m_index=-1;

    public void show(int index,Fengsheng_Data showdata,int baoxiangstate)
    {
        m_index=index;
        m_showdata = showdata;
        m_baoxiangstate = baoxiangstate;

        // The first integer of the reward string is read as the points needed for this chest.
        int[] jiangli = Z_Tools.SplitStringToIntArray(m_showdata.getJiangli());
        m_fen = jiangli[0];
        m_fen_label.text = m_fen + Z_Tools.ui_chars_get("fen");
        m_baoxiangtexiao.SetActive(false);
        if (m_baoxiangstate == 0)//不可领取
        {
            // Sprite names are built from the 1-based chest position, so index 0 gives
            // "chengjiu_baoxiang01_01", and "_02" once claimed.
            m_ico.spriteName = "chengjiu_baoxiang0" + (index + 1) + "_01";
            
        }
        else if (m_baoxiangstate == 1)//可领取
        {
            m_ico.spriteName = "chengjiu_baoxiang0" + (index + 1) + "_01";
            m_baoxiangtexiao.SetActive(true);
            //播放特效
        }
        else//已领取
        { 
            //图片换掉
            m_ico.spriteName = "chengjiu_baoxiang0" + (index + 1) + "_02";
        }

    }

    /// <summary>
    /// A claimable chest sends the claim request with its index and waits for the reply. A locked
    /// chest shows the required points. A claimed chest does nothing.
    /// </summary>
    void OnClick()
    {
        if (m_baoxiangstate == 1)
        {
            ChatManager.getInstance().JifensaiBaoxiang(65545, m_index);
            C_WaiteControl.ShowDialog();//等待
        }
        else if (m_baoxiangstate == 0)
        {
            string kelingqu = Z_Tools.ui_chars_get("gerenjifendadaoxxhoukelingqu");
            kelingqu = kelingqu.Replace("[XXX]", m_fen.ToString());
            Z_Tip_Manager.getInstants().StartTipLabel(kelingqu, 0.0f, false);
        }

    }

}
