/*
 * Uses the same reusable prompt pattern as Z_XianShiTip01, with a third callback stored in
 * m_bianqiangbtn beside OK and cancel. The static ShowBaseTip01 finds or creates the single
 * instance named ZhanDouLiLow01 under the prompt root and fills it through show. Each handler runs
 * its callback before hiding, so a callback that reopens this prompt sees it closed again straight
 * afterwards.
 */
using UnityEngine;
using System;
public class Z_ZhanDouLiLow : MonoBehaviour
{

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;
    public GameObject title_go;
    public UILabel title_label;
    public UILabel des_label;
    void Start ()
    {
	
	}
    Action m_okbtn;
    Action m_bianqiangbtn;
    Action m_cancelbtn;
    /// <summary>
    /// Only the OK and cancel button objects are switched on; no button object is toggled for the
    /// third callback.
    /// </summary>
    public void show(Action okbtn,Action bianqiangbtn, Action cancelbtn,string des,string title)
    {
        m_okbtn = okbtn;
        m_bianqiangbtn = bianqiangbtn;
        m_cancelbtn = cancelbtn;
        des_label.text = des;
        this.gameObject.SetActive(true);
        if(title == null)
        {
            title_go.SetActive(false);
        }
        else
        {
            title_go.SetActive(true);
            title_label.text = title;
        }
        ok_btn_go.SetActive(true);
        cancel_btn_go.SetActive(true);
    }
    public void hide()
    {
        this.gameObject.SetActive(false);
    }
    void OkBtn()
    {
        if (m_okbtn != null)
            m_okbtn();
        hide();
    }
    void BianQiangBtn()
    {
        if (m_bianqiangbtn != null)
            m_bianqiangbtn();
        hide();
    }
    void CancelBtn()
    {
        if (m_cancelbtn != null)
            m_cancelbtn();
        hide();
    }
    public static void ShowBaseTip01(Action okbtn,Action bianqiangbtn, Action cancelbtn, string des, string title_str = null)
    {
        // Looks under promptRoot for ZhanDouLiLow01, the name a new instance receives below, so
        // repeated calls reuse a single prompt.
        var tip_t = G_PanelRoot.instance.promptRoot.FindChild("ZhanDouLiLow01");
        Transform parent_t = null;
        if (null == parent_t)
        {
            if (BattleZoneManager.getInstants().state != BattleZoneManager.BattleState.arena)
            {
                parent_t = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                parent_t = G_PanelRoot.instance.promptRoot;
            }
        }
        if(tip_t == null)
        {
            var go = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/ZhanDouLiLow")) as GameObject;
            tip_t = go.transform;
            tip_t.name = "ZhanDouLiLow01";
            tip_t.parent = parent_t;
            tip_t.localScale = Vector3.one;
            tip_t.localPosition = new Vector3(0, 0,-1500f);
        }
        var tip = tip_t.GetComponent<Z_ZhanDouLiLow>();
        tip.show(okbtn, bianqiangbtn, cancelbtn, des, title_str);
    }
}
