/*
 * Controls the function-unlock panel. show blocks actor control, activates the panel and plays a
 * sound effect. When the current guide's function kind is non-zero, it also fills the normal01
 * view from C_NewbieGuideManager.g_showguidefunction. hide gives control back, deactivates the
 * panel and destroys the icon that the normal01 view created.
 */
using UnityEngine;

/// <summary>
/// 功能开启管理器
/// </summary>
public class C_FunctionActivateManager : MonoBehaviour {

    public GameObject normal01_go;//普通1形态界面
    public C_GuideAct_Normal01 m_normal01;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // While the panel is active, control is switched off again on any frame where something
        // has re-enabled it.
        if (Const.GameActorControl)
        {
            Const.setGameActorControl(false);
        }
	}

    public void show()
    {
        Const.setGameActorControl(false);
        this.gameObject.SetActive(true);
        G_MusicManager.playEffectMusic("sys09", true, false, 0, 0);

        normal01_go.SetActive(false);
        if (C_NewbieGuideManager.g_showguidefunction.m_guide_data.getFunckind() != 0)
        {
            Z_Hall_MonoManager.isHideMiddleTip = true;
            normal01_go.SetActive(true);
            m_normal01.Show(C_NewbieGuideManager.g_showguidefunction.m_guide_data);
        }
    }

    public void hide()
    {
        Const.setGameActorControl(true);
        this.gameObject.SetActive(false);
        if (null != m_normal01.m_icoobj)
        {
            Destroy(m_normal01.m_icoobj);
        }
    }

    void OnDestroy()
    {
        Z_Hall_MonoManager.isHideMiddleTip = false;
    }

}
