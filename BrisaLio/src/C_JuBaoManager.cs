/*
 * Fills a report form from a chat entry and sends the report through ChatManager, at most once
 * every 180 seconds for each instance.
 */
using UnityEngine;


using System.Collections.Generic;



public class C_JuBaoManager : MonoBehaviour
{
    public UIInput m_username;
    public UIInput m_detail;

    List<string> m_onechatlist;

    private float       m_sendtime;
    private float       m_waitetime = 180;
    public void show(List<string> onechatlist)
    {
        m_onechatlist = onechatlist;
        gameObject.SetActive(true);
        string id = onechatlist[4];
        string name = onechatlist[3];
        m_username.text = name;
        m_detail.text = string.Empty;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void jubaobtn()
    {
        // m_sendtime stays 0 until a report is sent. Example: after a send at Time.time 100, a
        // click at 250 gives 150, which is not over 180, so the tip shows and nothing is sent; a
        // click at 281 goes through.
        if(m_sendtime != 0)
        {
            if (Time.time - m_sendtime > m_waitetime)
			{
			}
			else 
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("niyijubaoguowanjiaqingshaohoujifenzhongzaishi"), 0, false);
				return;
			}

		}
		
        string detail = m_detail.text;
        if(detail.Equals(string.Empty))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingtianxiejubaoneirong"), 0,false);
            return;
        }

        ChatManager.getInstance().ReportChatToServer(m_onechatlist, detail);
		m_sendtime = Time.time;
        hide();
    }
}
