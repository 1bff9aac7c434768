/*
 * Shows the start button for the running mode with the rest of the UI hidden, then starts the run
 * on OK and forwards the two quick-time buttons to the run manager as QTE 0 and 1.
 */
using UnityEngine;

public class GL_FightUI_PaoKuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {

        G_GameDataCentre.hideUI();
	}

    void OnGUI()
    {
    }

    /// <summary>
    /// Destroys the button, opens UI 7, marks the run as begun and brings the rest of the UI back.
    /// </summary>
    public void ClickOK()
    {
        Destroy(gameObject);
        G_LevelManager.instance.openUI( 7 , 0.0f, false);
        GL_PaoKu_Manager.GetInstance().m_bBegin = true;

        G_GameDataCentre.showUI();
    }


    public void ClickA()
    {
        GL_PaoKu_Manager.GetInstance().ReceiveQTE( 0 );
    }

    public void ClickB()
    {

        GL_PaoKu_Manager.GetInstance().ReceiveQTE(1);
    }
}
