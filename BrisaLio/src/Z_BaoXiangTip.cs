/*
 * Shows a reward chest popup with its skill point reward, progress toward the required points and
 * a claim button. ShowBaoXiangTip reuses a child named baoXiangTip under the prompt root, or loads
 * and places a new one, then calls show. show fills the labels, styles the button from the claimed
 * and claimable states, and raises a guide event. The claim button runs the stored callback only
 * when the chest is claimable and not yet claimed.
 */
using System;
using UnityEngine;

public class Z_BaoXiangTip : MonoBehaviour
{
    public UILabel get_num_label;

    public UILabel btn_label;

    public UISprite btn_bg_sp;

    public UISprite btn_wz_sp;

    public UISprite jindu_sp;

    public UILabel jindu_label;

    public UILabel title_label;

    private Action m_okbtn;

    private bool isCanLingQu;

    private bool isGetted;

    private void Start()
    {
    }

    public void show(Z_BaoXiangBtn baoxiang_btn, Action okbtn, int jineng_point_num, bool isCanLingQu)
    {
        this.m_okbtn = okbtn;
        this.isCanLingQu = isCanLingQu;
        this.get_num_label.text = "X" + jineng_point_num + Z_Tools.ui_chars_get("jinengdian");
        // count_index is 0-based, so the title shows it plus one in place of X.
        int num = baoxiang_btn.count_index + 1;
        this.title_label.text = Z_Tools.ui_chars_get("levelbaoxiangtiptitle").Replace("X", num.ToString());
        // Progress ratio for the bar; for example, 3 of 5 points fills 0.6 of it.
        float fillAmount = (float)baoxiang_btn.baoxiang_p_manager.havejiaShangNum / (float)baoxiang_btn.point;
        this.jindu_label.text = baoxiang_btn.baoxiang_p_manager.havejiaShangNum + "/" + baoxiang_btn.point;
        this.jindu_sp.fillAmount = fillAmount;
        this.isGetted = baoxiang_btn.isGetted;
        // A claimed chest is never claimable and shows the claimed text sprite at a wider scale.
        if (this.isGetted)
        {
            this.isCanLingQu = false;
            this.btn_wz_sp.spriteName = "wz_yilingqu";
            this.btn_wz_sp.transform.localScale = new Vector3(72f, 24f, 1f);
        }
        else
        {
            this.btn_wz_sp.spriteName = "wz_lingqu";
            this.btn_wz_sp.transform.localScale = new Vector3(52.2f, 24f, 1f);
        }
        // Button parts are white when the chest is claimable and grey otherwise.
        if (this.isCanLingQu)
        {
            this.btn_label.color = Color.white;
            this.btn_bg_sp.color = Color.white;
            this.btn_wz_sp.color = Color.white;
        }
        else
        {
            this.btn_label.color = Color.gray;
            this.btn_bg_sp.color = Color.gray;
            this.btn_wz_sp.color = Color.gray;
        }
        base.gameObject.SetActive(true);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "lingbaoxiang");
    }

    public void hide()
    {
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clicks on a claimed chest are ignored silently, while an unclaimable chest shows a tip.
    /// </summary>
    public void LingQuBtn()
    {
        if (this.isGetted)
        {
            return;
        }
        if (this.isCanLingQu)
        {
            if (this.m_okbtn != null)
            {
                this.m_okbtn();
            }
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tiaojianbuzuwufalingqu"), 0f, false);
        }
    }

    public static void ShowBaoXiangTip(Z_BaoXiangBtn baoxiang_btn, Action okbtn, int jineng_point_num, bool isCanLingQu)
    {
        Transform transform = G_PanelRoot.instance.promptRoot;
        Transform tip = transform.FindChild("baoXiangTip");
        if (tip == null)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/SelecFightSceneBigmap/baoXiangTip")) as GameObject;
            tip = gameObject.transform;
            tip.name = "baoXiangTip";
            tip.parent = transform;
            tip.localScale = Vector3.one;
            // Named and placed at z -1500 inside the prompt root, so later calls find and reuse
            // this instance.
            tip.localPosition = new Vector3(0f, 0f, -1500f);
        }
        tip.GetComponent<Z_BaoXiangTip>().show(baoxiang_btn, okbtn, jineng_point_num, isCanLingQu);
    }
}
