/*
 * Acts as a drop and click target that writes its own type into the shared
 * C_ForgeMonoManager.g_clicktype before invoking the callback given to Init, so that callback can
 * tell which slot fired.
 */
using System;
using UnityEngine;

public class C_Forge_Drop : MonoBehaviour 
{
    public UISprite m_ico;
    public UISprite m_icolv;

    private Action m_dropother;
    private Action m_dropremove;

    private int m_type = -1;

    public void Init(int type, Action dropother, Action dropremove)
    {
        m_type = type;
        m_dropother = dropother;
        m_dropremove = dropremove;
    }

    private void OnClick()
    {
        if (m_dropremove != null)
        {
            C_ForgeMonoManager.g_clicktype = m_type;
            m_dropremove();
        }
    }
       
    private void OnDrop(GameObject drag)
    {

        // A drop only counts while a pack has been published to g_clickdata; a click needs no such
        // data.
        if (m_dropother != null && C_ForgeMonoManager.g_clickdata != null)
        {
            C_ForgeMonoManager.g_clicktype = m_type;
            m_dropother();
        }
    }
}
