/*
 * Visitor binding panel that registers a real account. huoquyanzhengma checks account and
 * password, starts the shared cooldown, and requests a registOrBinding code with no phone number.
 * bangding checks all three fields and sends the registration with this device's identifier and a
 * final true flag. The three OnSubmit handlers check one field each as it is submitted. They show
 * a tip on rows 1, 2 and 3 of the shared tip manager, or clear it when the field passes.
 */
using System;
using UnityEngine;

public class C_YouKeManager : MonoBehaviour
{
    public UIInput m_zhanghao;
    public UIInput m_mima;
    public UIInput m_yanzhengma;
    public void show()
    {
        gameObject.SetActive(true);

        // Only the code field is cleared on show; the account and password keep what was typed.
        m_yanzhengma.text = string.Empty;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void fanhui()
    {
        C_DengLuXiTongManager.getInstance().fanhui();
    }

    public void huoquyanzhengma()
    {
        String zhanghao = m_zhanghao.text;
        if (!C_ZhuCeManager.CheckYongHuMing(zhanghao))
        {
            return;
        }

        String mima = m_mima.text;
        if (!C_ZhuCeManager.CheckMiMa(mima))
        {
            C_ZhuCeManager.CheckMiMaLabel(m_mima);
            return;
        }

        C_DengLuXiTongManager.getInstance().huoquyanzhengma(zhanghao);

        AlsaVel.C2S_GetVCode(AlsaVel.enum_vcodeType.registOrBinding, zhanghao, null);
    }

    public void bangding()
    {
        String zhanghao = m_zhanghao.text;
        if (!C_ZhuCeManager.CheckYongHuMing(zhanghao))
        {
            return;
        }

        String mima = m_mima.text;
        if (!C_ZhuCeManager.CheckMiMa(mima))
        {
            C_ZhuCeManager.CheckMiMaLabel(m_mima);
            return;
        }

        String yanzhengma = m_yanzhengma.text;
        if (!C_ZhuCeManager.CheckYanZhengMa(yanzhengma))
        {
            return;
        }


        // Read from Unity's SystemInfo at the moment of binding.
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        AlsaVel.C2S_Regist(zhanghao, mima, yanzhengma, deviceId, true);
    }

    /// <summary>
    /// Each failure shows the tip at row 1 and returns. Only a valid account calls checkhide(1),
    /// which hides the tip only if row 1 owns it, so a tip shown for another row stays.
    /// </summary>
    public void ZhanghaoOnSubmit()
    {
        String zhanghao = m_zhanghao.text;
        if (zhanghao == null || zhanghao.Length == 0)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(1, Z_Tools.ui_chars_get("zhanghaobunengweikong"));
            return;
        }

        if (!Z_Tools.CheckPhoneNumber(zhanghao))
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(1, Z_Tools.ui_chars_get("qingshuruzhengquegeshidezhanghao"));
            return;
        }
        C_DengLuXiTongManager.getInstance().m_denglutipmanager.checkhide(1);
    }

    /// <summary>
    /// Checks go in this order: empty, shorter than 6 characters, then Z_Tools.CheckMiMa. Each
    /// failure shows a row 2 tip and marks the field through CheckMiMaLabel. For example, "abc"
    /// fails on length before the character check runs.
    /// </summary>
    public void MimaOnSubmit()
    {
        String mima = m_mima.text;
        if (mima == null || mima.Length == 0)
		{
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show( 2, Z_Tools.ui_chars_get("mimabunengweikong"));
            C_ZhuCeManager.CheckMiMaLabel(m_mima);
			return;
		}
        if (6 > mima.Length)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(2, Z_Tools.ui_chars_get("mimataiduan"));
            C_ZhuCeManager.CheckMiMaLabel(m_mima);
			return;
        }
        if (!Z_Tools.CheckMiMa(mima))
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(2, Z_Tools.ui_chars_get("mimageshishuzizimu"));
            C_ZhuCeManager.CheckMiMaLabel(m_mima);
            return;
        }

        C_DengLuXiTongManager.getInstance().m_denglutipmanager.checkhide(2);
    }

    /// <summary>
    /// A code must be non-empty, at least 6 characters long, and pass Z_Tools.CheckYanZhengMa. A
    /// short code and a badly formed code show the same message key.
    /// </summary>
    public void YanzhengmaOnSubmit()
    {
        String yanzhengma = m_yanzhengma.text;
        if ((yanzhengma == null) || (yanzhengma.Length == 0))
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(3, Z_Tools.ui_chars_get("yanzhengmabunengweikong"));
            return;
        }
        if (6 > yanzhengma.Length)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(3, Z_Tools.ui_chars_get("yanzhengmacuowu"));
            return;
        }
        if (!Z_Tools.CheckYanZhengMa(yanzhengma))
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(3,Z_Tools.ui_chars_get("yanzhengmacuowu"));
            return;
        }

        C_DengLuXiTongManager.getInstance().m_denglutipmanager.checkhide(3);
    }
}
