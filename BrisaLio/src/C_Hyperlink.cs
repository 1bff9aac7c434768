/*
 * Stores a chat entry's data and, when clicked, publishes it through C_MessagelistManager's static
 * fields before running the given callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Hyperlink : MonoBehaviour {
    private List<string> m_showchat;
    private int m_type = -1;
    private string m_pid = string.Empty;
    private string m_name = string.Empty;
    private int m_userprofession = 0;
    private int m_gm = 0;
    private System.Action m_mousedown;

    public void show(List<string> showchat,string  pid,string name,int type,System.Action mousedown,int userprofession = 0 , int gm = 0)
    {
        m_showchat = showchat;
        m_type = type;
        m_pid = pid;
        m_name = name;
        m_mousedown = mousedown;
        m_userprofession = userprofession;
        m_gm = gm;
    }

    void OnClick()
    {
        // Clicks do nothing until show has set a non-empty pid and a callback; the static fields
        // are filled first so that the callback can read the clicked entry.
        if(string.Empty != m_pid && null != m_mousedown)
        {
            C_MessagelistManager.g_clicktype = m_type;
            C_MessagelistManager.g_clickid = m_pid;
            C_MessagelistManager.g_clickname = m_name;
            C_MessagelistManager.g_userprofession = m_userprofession;
            C_MessagelistManager.g_gm = m_gm;
            C_MessagelistManager.g_selectmesslist = m_showchat;

            m_mousedown();
        }
    }
}
