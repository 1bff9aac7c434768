/*
 * Shows the local player's stats as "name:value" labels and hides them while the panel sits far to
 * the right. Start finds 22 child labels, keys a dictionary by each label's initial text, then
 * fills every label once from freshly calculated battle values. Update watches the panel's local x
 * position: it switches all labels off beyond 200 and back on otherwise, and it touches them only
 * when that state changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SL_RoleInfo : MonoBehaviour
{
    /// <summary>
    /// Keyed by each label's text at startup, not by its object name. UpdateAttributeInfo matches
    /// these keys against stat names such as "lidao", so that initial text must equal one of those
    /// names for a value to appear.
    /// </summary>
    Dictionary<string, UILabel> m_dicPlayerInfo;
    Transform myTransform;
    /// <summary>
    /// isIn records whether the panel is past x=200, and isEnable records the state last applied to
    /// the labels. isEnable starts false, so the first frame at x&lt;=200 switches every label on.
    /// </summary>
    bool isIn = false;
    bool isEnable = false;
	// Use this for initialization
	void Start () {
        myTransform = transform;
        m_dicPlayerInfo = new Dictionary<string, UILabel>();
        InitAttributeInfo();
        UpdateAttributeInfo();
	}
	
	// Update is called once per frame
	void Update () {
        // The test is strictly greater than 200, so at exactly 200 the panel counts as not in and
        // the labels stay enabled.
        if (myTransform.localPosition.x > 200)
            isIn = true;
        else
            isIn = false;
        // Each branch flips isEnable, so the labels are toggled once per change of position state
        // instead of every frame.
        if (isIn && isEnable)
        {
            isEnable = false;
            if (m_dicPlayerInfo != null)
            {
                foreach (KeyValuePair<string, UILabel> pair in m_dicPlayerInfo)
                {
                    pair.Value.enabled = false;
                }
            }
        }
        else if (!isIn && !isEnable)
        {
            isEnable = true;
            if (m_dicPlayerInfo != null)
            {
                foreach (KeyValuePair<string, UILabel> pair in m_dicPlayerInfo)
                {
                    pair.Value.enabled = true;
                }
            }
        }
	}
    public void InitAttributeInfo()
    {
        // Every child must exist and carry a UILabel. A missing name makes this chain throw, which
        // stops Start before any label is filled.
        UILabel m_labelLiDaoDes = transform.FindChild("lidao").GetComponent<UILabel>();
        UILabel m_labelNianLiDes = transform.FindChild("nianli").GetComponent<UILabel>();
        // The child "yizhi" is the JingShen label; UpdateAttributeInfo gives that key the getMin
        // value.
        UILabel m_labelJingShenDes = transform.FindChild("yizhi").GetComponent<UILabel>();
        UILabel m_labelTiZhiDes = transform.FindChild("tizhi").GetComponent<UILabel>();
        UILabel m_labelXueLiangHuiFuDes = transform.FindChild("xuelianghuifulv").GetComponent<UILabel>();
        UILabel m_labelQiLiangHuiFuDes = transform.FindChild("qilianghuifulv").GetComponent<UILabel>();
        UILabel m_labelJiNengFangYuDes = transform.FindChild("zhuangbeijinengfangyu").GetComponent<UILabel>();
        UILabel m_labelWuLiFangYuDes = transform.FindChild("zhuangbeiwulifangyu").GetComponent<UILabel>();
        UILabel m_labelYingZhiDes = transform.FindChild("yingzhi").GetComponent<UILabel>();
        UILabel m_labelJiangZhiDes = transform.FindChild("jiangzhi").GetComponent<UILabel>();
        UILabel m_labelPoJiaShangHaiDes = transform.FindChild("pojiashanghai").GetComponent<UILabel>();
        UILabel m_labelShenTouShangHaiDes = transform.FindChild("shentoushanghai").GetComponent<UILabel>();
        UILabel m_labelBaoJiShangHaiDes = transform.FindChild("baojishanghai").GetComponent<UILabel>();
        UILabel m_labelMingZhongLvDes = transform.FindChild("mingzhonglv").GetComponent<UILabel>();
        UILabel m_labelNuDes = transform.FindChild("nu").GetComponent<UILabel>();    
        UILabel m_labelYiDongSuDuDes = transform.FindChild("yidongsudu").GetComponent<UILabel>();
        UILabel m_labelGongJiSuDuDes = transform.FindChild("gongjisudu").GetComponent<UILabel>();
        UILabel m_labelShiFangSuDuDes = transform.FindChild("shifangsudu").GetComponent<UILabel>();
        UILabel m_labelShangHaiHuoMianDes = transform.FindChild("shanghaihuomian").GetComponent<UILabel>();
        UILabel m_labelDuLiShangHaiDes = transform.FindChild("dulishanghai").GetComponent<UILabel>();
        UILabel m_labelHuiBiLvlDes = transform.FindChild("huibilv").GetComponent<UILabel>();
        UILabel m_labelBaoJiLvDes = transform.FindChild("baojilv").GetComponent<UILabel>();
        // Add throws if two labels start with the same text, because keys must be unique. Keys are
        // taken only here, so later text changes do not rekey the dictionary.
        m_dicPlayerInfo.Add(m_labelLiDaoDes.text, m_labelLiDaoDes);
        m_dicPlayerInfo.Add(m_labelNianLiDes.text, m_labelNianLiDes);
        m_dicPlayerInfo.Add(m_labelJingShenDes.text, m_labelJingShenDes);
        m_dicPlayerInfo.Add(m_labelTiZhiDes.text, m_labelTiZhiDes);
        m_dicPlayerInfo.Add(m_labelXueLiangHuiFuDes.text, m_labelXueLiangHuiFuDes);
        m_dicPlayerInfo.Add(m_labelQiLiangHuiFuDes.text, m_labelQiLiangHuiFuDes);
        m_dicPlayerInfo.Add(m_labelJiNengFangYuDes.text, m_labelJiNengFangYuDes);
        m_dicPlayerInfo.Add(m_labelWuLiFangYuDes.text, m_labelWuLiFangYuDes);
        m_dicPlayerInfo.Add(m_labelYingZhiDes.text, m_labelYingZhiDes);
        m_dicPlayerInfo.Add(m_labelJiangZhiDes.text, m_labelJiangZhiDes);
        m_dicPlayerInfo.Add(m_labelPoJiaShangHaiDes.text, m_labelPoJiaShangHaiDes);
        m_dicPlayerInfo.Add(m_labelShenTouShangHaiDes.text, m_labelShenTouShangHaiDes);
        m_dicPlayerInfo.Add(m_labelBaoJiShangHaiDes.text, m_labelBaoJiShangHaiDes);
        m_dicPlayerInfo.Add(m_labelMingZhongLvDes.text, m_labelMingZhongLvDes);
        m_dicPlayerInfo.Add(m_labelNuDes.text, m_labelNuDes);
        m_dicPlayerInfo.Add(m_labelYiDongSuDuDes.text, m_labelYiDongSuDuDes);
        m_dicPlayerInfo.Add(m_labelGongJiSuDuDes.text, m_labelGongJiSuDuDes);
        m_dicPlayerInfo.Add(m_labelShiFangSuDuDes.text, m_labelShiFangSuDuDes);
        m_dicPlayerInfo.Add(m_labelShangHaiHuoMianDes.text, m_labelShangHaiHuoMianDes);
        m_dicPlayerInfo.Add(m_labelDuLiShangHaiDes.text, m_labelDuLiShangHaiDes);
        m_dicPlayerInfo.Add(m_labelHuiBiLvlDes.text, m_labelHuiBiLvlDes);
        m_dicPlayerInfo.Add(m_labelBaoJiLvDes.text, m_labelBaoJiLvDes);
    }
    public void UpdateAttributeInfo()
    {
        // Always recalculates for the local player; unlike SL_AttributeInfoManager, this panel has
        // no path for showing another player.
        Player_BattleValue_Manager pbm = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateValue(Z_Player_Manager.getInstants());
        if (m_dicPlayerInfo != null)
        {
            foreach (KeyValuePair<string, UILabel> pair in m_dicPlayerInfo)
            {
                // The key doubles as the localized text key, and the value is appended below. A
                // key that matches no branch leaves the label as just the name and a colon.
                pair.Value.text = Z_Tools.ui_chars_get(pair.Key) + ":";
                
                if (pair.Key.Equals("lidao"))
                {
                    pair.Value.text += pbm.getStr().ToString();
                }
                else if (pair.Key.Equals("nianli"))
                {
                    pair.Value.text += pbm.getIntt().ToString();
                }
                else if (pair.Key.Equals("yizhi"))
                {
                    pair.Value.text += pbm.getMin().ToString();
                }
                else if (pair.Key.Equals("tizhi"))
                {
                    pair.Value.text += pbm.getVit().ToString();
                }
                else if (pair.Key.Equals("xuelianghuifulv"))
                {
                    // Fractional stats get 0.5 added before the int cast, which rounds half up,
                    // e.g. 12.5 shows as 13. Values appended without it are written as returned.
                    pair.Value.text += ((int)(pbm.getAddhp() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("qilianghuifulv"))
                {
                    pair.Value.text += ((int)(pbm.getAddSp() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("zhuangbeijinengfangyu"))
                {
                    // The defense labels show the plain getMdef and getDef values, not the
                    // coefficient-scaled armor and resistance that SL_AttributeInfoManager
                    // computes.
                    pair.Value.text += pbm.getMdef().ToString();
                }
                else if (pair.Key.Equals("zhuangbeiwulifangyu"))
                {
                    pair.Value.text += pbm.getDef().ToString();
                }
                else if (pair.Key.Equals("yingzhi"))
                {
                    pair.Value.text += ((int)(pbm.getSpa1() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("jiangzhi"))
                {
                    pair.Value.text += ((int)(pbm.getSpa2() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("pojiashanghai"))
                {
                    pair.Value.text += pbm.getWsdef().ToString();
                }
                else if (pair.Key.Equals("shentoushanghai"))
                {
                    pair.Value.text += ((int)(pbm.getDefdamage() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("baojishanghai"))
                {
                    pair.Value.text += ((int)(pbm.getCrt1() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("mingzhonglv"))
                {
                    pair.Value.text += ((int)(pbm.getHit() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("nu"))
                {
                    pair.Value.text += ((int)(pbm.getNu() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("yidongsudu"))
                {
                    // Speed is reduced by 1 before dividing by Const.fight_damage_xishu04 and
                    // truncating, while SL_AttributeInfoManager divides the raw speed. A speed of
                    // exactly 1 shows 0.
                    int yidongsudu = (int)((pbm.getSpeed1()-1) / Const.fight_damage_xishu04);
                    // A speed below 1 gives a negative quotient, which is clamped to 0. Attack and
                    // release speed use the same offset and clamp.
                    if(yidongsudu<0)
                    {
                        yidongsudu = 0;
                    }
                    pair.Value.text += yidongsudu.ToString();
                }
                else if (pair.Key.Equals("gongjisudu"))
                {
                    int gongjisudu = (int)((pbm.getSpeed2()-1) / Const.fight_damage_xishu04);
                    if(gongjisudu<0)
                    {
                        gongjisudu = 0;
                    }
                    pair.Value.text += gongjisudu.ToString();
                }
                else if (pair.Key.Equals("shifangsudu"))
                {
                    int shifangsudu = (int)((pbm.getSpeed3()-1) / Const.fight_damage_xishu04);
                    if(shifangsudu<0)
                    {
                        shifangsudu = 0;
                    }
                    pair.Value.text += shifangsudu.ToString();
                }
                else if (pair.Key.Equals("shanghaihuomian"))
                {
                    pair.Value.text += pbm.getTuredef().ToString();
                }
                else if (pair.Key.Equals("dulishanghai"))
                {
                    pair.Value.text += pbm.getTuredamage().ToString();
                }
                else if (pair.Key.Equals("huibilv"))
                {
                    pair.Value.text += ((int)(pbm.getFlee() + 0.5f)).ToString();
                }
                else if (pair.Key.Equals("baojilv"))
                {
                    pair.Value.text += ((int)(pbm.getCrt() + 0.5f)).ToString();
                }
            }
        }
    }
}
