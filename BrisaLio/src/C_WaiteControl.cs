/*
 * Shows a spinning wait indicator as a scene-wide singleton. The static ShowDialog and HideDialog
 * calls reach the one live instance through mInstance and call show or hide, which toggle the
 * object and start or stop the C_icoRoate spinner. While the indicator is shown with the timeout
 * check on, Update adds up frame time and, after 35 seconds, reports once to
 * C_NewbieGuideManager.SetBreakLine.
 */
using UnityEngine;

public class C_WaiteControl : MonoBehaviour {

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so the static calls do nothing while no instance
    /// exists.
    /// </summary>
    public static C_WaiteControl mInstance = null;
    public  C_icoRoate m_icoroate;
    Transform m_Trans;
    bool m_isstart = false;
    float m_waitetime = 0f;
    [HideInInspector]
    public bool needCheckTimeOut = false;

	// Use this for initialization

    void Awake()
    {
        mInstance = this;
    }
    void OnDestroy()
    {
        mInstance = null;
    }

	void Start () {
        m_Trans = transform;
        // Starts hidden and pushed to z -2000, so nothing shows until show is called.
        m_Trans.transform.localPosition = new Vector3(0f, 0f, -2000f);
        if (gameObject != null)
        {
            gameObject.SetActive(false);
        }	
	}
	
	// Update is called once per frame
	void Update () {
        if(needCheckTimeOut)
        {
            if (m_isstart)
            {
                m_waitetime = m_waitetime + Time.deltaTime;
                // Clearing m_isstart makes the report fire once per show; at 60 frames per second
                // the limit is passed after roughly 2100 frames.
                if (m_waitetime > 35)
                {
                    m_isstart = false;
                    C_NewbieGuideManager.SetBreakLine(1, "40");
                }
            }
        }
		
	}

    public void show()
    {
        if (gameObject != null)
        {
            gameObject.SetActive(true);
        }
        m_icoroate.StartRote();
        // Restarting from zero gives each show a full 35 seconds.
        m_waitetime = 0f;
        m_isstart = true;
    }
    public void hide()
    {
        if (gameObject != null)
        {
            gameObject.SetActive(false);
        }
        m_icoroate.StopRote();
        m_waitetime = 0f;
        m_isstart = false;
    }

    public static void ShowDialog()
    {
        if (mInstance != null)
        {
        // Only this path turns the timeout check on; hide leaves the flag as it is.
        mInstance.needCheckTimeOut = true;
        mInstance.show();
        }
    }
    public static void ShowDialogNotCheckTimeOut()
    {
    }
    public static void HideDialog()
    {
        if (mInstance != null)
        {
            mInstance.hide();
        }
    }
}
