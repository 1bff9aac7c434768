using UnityEngine;

/// <summary>
/// 状态图界面总管理类
/// </summary>
public class SL_StateDiagramMainManager : MonoBehaviour 
{
    /// <summary>
    /// 包裹界面集合
    /// </summary>
    public GameObject m_objPackage;

    /// <summary>
    /// 工坊界面集合
    /// </summary>
    public GameObject m_objGongFang;

    /// <summary>
    /// 状态界面集合
    /// </summary>
    public GameObject m_objState;

    /// <summary>
    /// Set from anywhere to queue one tip. Only the value present at the next Update is shown, so
    /// earlier sets in the same frame are lost.
    /// </summary>
    [HideInInspector]
    public static string s_strTipInfo = null;

    [HideInInspector]
    public static Color s_colorTipInfo;

	// Use this for initialization
	void Start () 
    {
        G_LevelLoadingManager.getInstance().showLoadingForDuration(1.0f, null);
    }
	
	// Update is called once per frame
	void Update () 
    {

        if (s_strTipInfo != null)
        {
            // Cleared after showing, so each value is shown only once.
            Z_Tip_Manager.getInstants().StartTipLabel(s_strTipInfo, s_colorTipInfo, 0.00f);
            s_strTipInfo = null;
        }
    }
}
