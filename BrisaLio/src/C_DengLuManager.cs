/*
 * Login panel. show fills the account and password fields from locally saved login info when any
 * exists. denglu runs the shared C_ZhuCeManager checks and sends the login request only if both
 * fields pass.
 */
using System;
using UnityEngine;

public class C_DengLuManager : MonoBehaviour
{
    public UIInput m_zhanghao;
    public UIInput m_mima;
    public void show()
    {
        gameObject.SetActive(true);

        if (AlsaVel.HasSavedLoginInfo())
        {
            AlsaVel.GetLoginInfoFromLocal();
            m_zhanghao.text = AlsaVel.loginInfo.Account;
            m_mima.text = AlsaVel.loginInfo.Password;
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void denglu()
    {
        String zhanghao = m_zhanghao.text;
        if (!C_ZhuCeManager.CheckYongHuMing(zhanghao)) 
        {
            return;
        }

        String mima = m_mima.text;
        if (!C_ZhuCeManager.CheckMiMa(mima))
        {
            // Only a password failure also marks the field; a bad account just stops the login.
            C_ZhuCeManager.CheckMiMaLabel(m_mima);
            return;
        }


        AlsaVel.C2S_Login(zhanghao, mima);
    }
}
