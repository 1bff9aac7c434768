/*
 * Password reset panel. It prefills the saved account and password and clears the code field on
 * each show. huoquyanzhengma requests a reset code for the account and phone number. chongzhimima
 * sends the account, new password and code. Both run the shared C_ZhuCeManager checks in order and
 * stop at the first failure.
 */
using System;
using UnityEngine;

public class C_MiMaManager : MonoBehaviour
{
    public UIInput m_zhanghao;
    public UIInput m_mima;
    public UIInput m_yanzhengma;
    public UIInput m_shoujiyanzheng;
    public void show()
    {
        gameObject.SetActive(true);

        if (AlsaVel.HasSavedLoginInfo())
        {
            AlsaVel.GetLoginInfoFromLocal();
            m_zhanghao.text = AlsaVel.loginInfo.Account;
            m_mima.text = AlsaVel.loginInfo.Password;
        }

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

        String shoujihao = m_shoujiyanzheng.text;
        if (!C_ZhuCeManager.CheckYanZhengShouJie(shoujihao))
        {
            return;
        }

        // The shared cooldown starts as soon as validation passes, before the request goes out and
        // whatever the server replies.
        C_DengLuXiTongManager.getInstance().huoquyanzhengma(zhanghao);

        AlsaVel.C2S_GetVCode(AlsaVel.enum_vcodeType.resetPassword, zhanghao, shoujihao);
    }


    public void chongzhimima()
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

        // Sent only after the account, password and code have all passed.
        AlsaVel.C2S_ResetPassword(zhanghao, mima, yanzhengma);
    }

}
