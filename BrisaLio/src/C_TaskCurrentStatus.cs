/*
 * setclick highlights each row whose object name contains the given text by swapping '1' for '2'
 * in its background sprite name. callWhenFinished runs after a tween; it shows a minus icon when
 * the tween's vertical scale exceeds 0.9 and a plus icon otherwise. Then it stores this row's name
 * in a shared static and runs the callback saved by show.
 */
using UnityEngine;
public class C_TaskCurrentStatus : MonoBehaviour
{
    public UISprite m_status;
    public UISprite m_bg;
    public GameObject m_tween;
    System.Action m_setclick;

    public void show(System.Action setclick)
    {
        m_setclick=setclick;
    }
    public void setclick(string clickname)
    {
        if (name.Contains(clickname))
        {
            m_bg.spriteName=m_bg.spriteName.Replace("1","2");
        }else{
            m_bg.spriteName=m_bg.spriteName.Replace("2","1");
        }
    }
    public void callWhenFinished(){
        
        if(m_tween.transform.localScale.y>0.9)
        {
            m_status.spriteName="renwu_-";
        }else{
            m_status.spriteName="renwu_+";
        }
        if(m_setclick!=null)
        {
            Z_CurrentTaskManager.g_clickname=name;
            m_setclick();
        }
    }
}
