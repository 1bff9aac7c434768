/*
 * One row in a list. show reads one of four ClientConst strings by index; when the string parses
 * to exactly five integers, the first becomes the level text and the next two id,count pairs go to
 * m_jianglis. setcanling sets the button look from a state value, and lingqu forwards the index to
 * the manager only in state 1.
 */
using UnityEngine;

public class C_ZentarenQingJiangLiPack : MonoBehaviour {

    public UILabel m_dengji;
    public C_Task_Jiangli[] m_jianglis;
    public UISprite m_lingbg;
    public UISprite m_linglabel;
    public GameObject m_lingtexiao;

    int m_lingstate;
    int m_index;


    public void show(int index)
    {
        m_index=index;
        string str=string.Empty;
        switch(m_index)
        {
            case 0:
               str= ClientConst.getInstants().getInvite_firstReward();
                break;
            case 1:
                str = ClientConst.getInstants().getInvite_secondReward();
                break;
            case 2:
                str = ClientConst.getInstants().getInvite_thirdReward();
                break;
            case 3:
                str = ClientConst.getInstants().getInvite_fourthReward();
                break;
        }
        int[] datas = Z_Tools.SplitStringToIntArray(str);
        // Any other length leaves the row's labels as they were. The pairs are read at positions
        // 1-2 and 3-4, so m_jianglis needs two entries.
        if (datas.Length == 5)
        {
            m_dengji.text = datas[0].ToString();
            int c = 0;
            for (int i = 1; i < datas.Length; i++,i++)
            {
                m_jianglis[c].show(datas[i], datas[i + 1]);
                c++;
            }
        }
    }

    public void setcanling(int lingstate)
    {
        m_lingstate = lingstate;
         // Only state 1 brightens the background (digit 3 swapped to 1) and turns on the effect.
         // State 0 keeps the first label on a dimmed background, and any other value shows the
         // used label at a wider scale.
         if (m_lingstate == 0)
        {
            m_lingbg.spriteName = m_lingbg.spriteName.Replace("1", "3");
            m_linglabel.spriteName = "wz_lingqu";
            m_linglabel.transform.localScale = new Vector3(52.2f, 24f, 1f);
            m_lingtexiao.SetActive(false);
        }
        else if (m_lingstate == 1)
        {
            m_lingbg.spriteName = m_lingbg.spriteName.Replace("3", "1");
            m_linglabel.spriteName = "wz_lingqu";
            m_linglabel.transform.localScale = new Vector3(52.2f, 24f, 1f);
            m_lingtexiao.SetActive(true);
        }
        else
        {
            m_lingbg.spriteName = m_lingbg.spriteName.Replace("1", "3");
            m_linglabel.spriteName = "wz_yilingqu";
            m_linglabel.transform.localScale = new Vector3(71.4f, 24f, 1f);
            m_lingtexiao.SetActive(false);
        }
    }

    public void lingqu()
    {
        if (m_lingstate == 1)
        {
            C_JiangsManager.getInstance().m_yaoqingmanager.lingqudengji(m_index);
        }
    }    
}
