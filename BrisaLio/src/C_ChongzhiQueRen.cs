/*
 * A single shared prompt that shows a message together with the player's diamond count and runs an
 * OK or cancel callback. getInstance builds it from a prefab under the prompt root on first use,
 * and OnDestroy clears the static reference so a later call builds a new one. show stores both
 * callbacks, fills the labels and widens the count's background to fit. OkBtn and CancelBtn hide
 * the prompt and then run the matching stored callback.
 */
using UnityEngine;

//充值

public class C_ChongzhiQueRen : MonoBehaviour
{
    public UILabel m_showlabel;
    public UILabel m_xuanshi;
    public UISprite m_xuanshi_bg;

    private float m_addlength = 50;

    private System.Action m_okaction;
    private System.Action m_cancelaction;

    static private C_ChongzhiQueRen instance;
    static public C_ChongzhiQueRen getInstance()
    {
        if (null == instance)
        {
            // Only the first call loads and parents the prefab; later calls reuse the same
            // component until it is destroyed.
            GameObject go = Instantiate(Resources.Load("Prefabs/UI/Base/xuanshibuzu")) as GameObject;
           
            go.transform.parent = G_PanelRoot.instance.promptRoot;

            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, 0, -30f);
            instance = go.GetComponent<C_ChongzhiQueRen>();
        }
        return instance;
    }

    void OnDestroy()
    {
        // Only the current singleton clears the static reference, so destroying some other copy
        // does not drop the live prompt.
        if (this == instance)
        {
            instance = null;
        }
    }
    
   
    

    public void show(string showlabel, System.Action okaction, System.Action hideaction = null)
    {
        m_okaction = okaction;
        m_cancelaction = hideaction;

        m_showlabel.text = showlabel; 

        int diamonds = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
        string ss = diamonds.ToString();
        // From one million up, the count is shown in units of ten thousand with the localized
        // "wan" suffix: 1234567 / 10000 gives 123 with integer division.
        if(diamonds >= 1000000)
        {
            string shu = (diamonds/10000).ToString();
            ss = shu + Z_Tools.ui_chars_get("wan");
        }
        m_xuanshi.text = ss;
        

        float length = Z_Tools.GetLabelTextLength(m_xuanshi);
        // The background's x scale follows the label: text length plus the fixed 50-unit margin.
        m_xuanshi_bg.transform.localScale = new Vector3(length + m_addlength, m_xuanshi_bg.transform.localScale.y, m_xuanshi_bg.transform.localScale.z);

        gameObject.SetActive(true);
    }

    public void OkBtn()
    {
        // The prompt is hidden before the callback runs, so the callback can still read or reuse this prompt.
        System.Action action = m_okaction;
        hide();
        if (action != null)
        {
            action();
        }
    }

    public void CancelBtn()
    {
        // The callback is copied before hide() for the same reason as in OkBtn.
        System.Action action = m_cancelaction;
        hide();
        if (action != null)
        {
            action();
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
    

}
