/*
 * Drives the login system UI. It is a singleton built from a prefab on first use, and child panels
 * reach it through getInstance. It switches among the login, register, visitor binding and
 * password panels, and starts the visitor waiting screen. The register button only asks the server
 * whether a visitor account exists. The answer comes back through AlsaVel.onCallBackHasVisitor,
 * which is subscribed only while this object is enabled, and chooses the next panel. It also runs
 * the 60-second verification-code cooldown that both code-requesting panels share.
 */
using System;
using UnityEngine;

public class C_DengLuXiTongManager : MonoBehaviour
{
    static private C_DengLuXiTongManager instance = null;
    public C_DengLuManager m_denglumanager;
    public C_ZhuCeManager m_zhucemanager;
    public C_YouKeManager m_youkemanager;
    public C_MiMaManager m_mimamanager;
    public C_YouKeDengLuing m_youkedengluingmanager;
    public C_DengLuTipManager m_denglutipmanager;
    public C_ZhuanZhengQueRen m_zhuanzhengqueren;
    public BoxCollider[] m_yanzhengma_coliders;
    public UISprite[] m_yanzhengma_labels;
    public UILabel[] m_yanzhengma_daojishis;
    bool m_isdaojishi;
    float m_daojishitime = 60.0f;
    string m_openurl = "http://www.gamesite.example/platform/xieyi.html";
    string m_openguangwang = "http://portal.gamesite.example/";

    /// <summary>
    /// Builds the instance from Prefabs/UI/DengLu on the first call and places it beside the main
    /// menu. It logs an error and returns null if the prefab does not load or MainMenuManager has
    /// no instance.
    /// </summary>
    static public C_DengLuXiTongManager getInstance()
    {
        if (null == instance)
        {
            // The stack trace records which caller caused the panel to be created.
            Debug.Log(StackTraceUtility.ExtractStackTrace());
            GameObject temp = Instantiate(Resources.Load("Prefabs/UI/DengLu")) as GameObject;
            if (temp == null)
            {
                Debug.LogError("Cannot find Prefabs/UI/DengLu");
                return null;
            }

            MainMenuManager mmm = MainMenuManager.getInstance();
            if (mmm == null)
            {
                Debug.LogError("mainmenumanager is null");
                // The spawned prefab is destroyed so a failed call leaves no stray object behind.
                Destroy(temp);
                return null;
            }

            temp.transform.parent = MainMenuManager.getInstance().transform.parent;
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = new Vector3(0, 0, -15);
            temp.name = "DengLu";
            instance = temp.GetComponent<C_DengLuXiTongManager>();
        }
        return instance;
    }

    /// <summary>
    /// Clears the static reference only when this object is the registered instance, so the next
    /// getInstance builds a new one.
    /// </summary>
    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means the visitor check reply is handled
    /// only while this object is active.
    /// </summary>
    public void OnEnable()
    {
        AlsaVel.onCallBackHasVisitor += OnCallbackHasVisitor;
    }

    public void OnDisable()
    {
        AlsaVel.onCallBackHasVisitor -= OnCallbackHasVisitor;
    }

    void OnCallbackHasVisitor(bool hasvisitor)
    {
        if (hasvisitor)
        {
            m_zhuanzhengqueren.show();
        }
        else
        {
            show_Zhuche();
        }
    }

    /// <summary>
    /// While the cooldown runs, each countdown label shows the whole seconds left, truncated; 59.7
    /// shows "(59)". At zero the send buttons and their labels come back. The label and collider
    /// arrays are indexed in step with m_yanzhengma_daojishis, so each must hold at least as many
    /// entries.
    /// </summary>
    void Update()
    {
        if (m_isdaojishi)
        {
            for (int i = 0; i < m_yanzhengma_daojishis.Length; i++)
            {
                m_yanzhengma_daojishis[i].text = "(" + (int)m_daojishitime + ")";
            }
            m_daojishitime -= Time.deltaTime;
            if (m_daojishitime <= 0.0f)
            {
                for (int i = 0; i < m_yanzhengma_daojishis.Length; i++)
                {
                    m_yanzhengma_daojishis[i].enabled = false;
                    m_yanzhengma_labels[i].enabled = true;
                    m_yanzhengma_coliders[i].enabled = true;

                }
            }
        }

    }


    /// <summary>
    /// Countdown labels start hidden, then the login panel opens.
    /// </summary>
    public void show()
    {
        for (int i = 0; i < m_yanzhengma_daojishis.Length; i++)
        {
            m_yanzhengma_daojishis[i].enabled = false;
        }
        denglu();
    }

    public void hide()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Activates the system if needed and leaves only the login panel visible; every child panel's
    /// fanhui ends here.
    /// </summary>
    public void denglu()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        this.m_denglumanager.show();
        this.m_zhucemanager.hide();
        this.m_youkemanager.hide();
        this.m_mimamanager.hide();
    }

    /// <summary>
    /// Switches no panel itself; OnCallbackHasVisitor picks the panel when the server replies.
    /// </summary>
    public void zhuce()
    {
        AlsaVel.C2S_CheckHasVisitor();
    }

    public void show_Zhuche()
    {
        this.m_denglumanager.hide();
        this.m_zhucemanager.show();
        this.m_youkemanager.hide();
        this.m_mimamanager.hide();
    }

    public void youkebangding()
    {
        this.m_denglumanager.hide();
        this.m_zhucemanager.hide();
        this.m_youkemanager.show();
        this.m_mimamanager.hide();
    }

    public void xiugaimima()
    {
        this.m_denglumanager.hide();
        this.m_zhucemanager.hide();
        this.m_youkemanager.hide();
        this.m_mimamanager.show();
    }

    /// <summary>
    /// Index 1 makes the waiting screen send the visitor login when its timer runs down.
    /// </summary>
    public void youkedenglu()
    {
        this.m_youkedengluingmanager.show(1);
        this.m_denglumanager.hide();
        this.m_zhucemanager.hide();
        this.m_youkemanager.hide();
        this.m_mimamanager.hide();
    }

    /// <summary>
    /// Starts the shared cooldown: countdown labels are shown, send labels and colliders are
    /// disabled, and the timer is set to 60 seconds.
    /// </summary>
    public void huoquyanzhengma(String zhanghao)
    {
        for (int i = 0; i < m_yanzhengma_daojishis.Length; i++)
		{
            m_yanzhengma_daojishis[i].enabled = true;
            m_yanzhengma_labels[i].enabled = false;
            m_yanzhengma_coliders[i].enabled = false;
		}
        m_daojishitime = 60.0f;
        m_isdaojishi = true;
    }

    public void fanhui()
    {
        denglu();
    }

    public void zhucexieyi()
    {
        Application.OpenURL(m_openurl);
    }

    public void guanwang()
    {
        Application.OpenURL(m_openguangwang);
    }
}
