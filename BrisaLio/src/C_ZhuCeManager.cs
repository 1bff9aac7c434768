/*
 * Validates the account, password and code fields of a form and passes them on. huoquyanzhengma
 * checks the account and then the password before asking for a code. zhuce checks all three fields
 * before sending them with AlsaVel.C2S_Regist. The static Check* methods stop at the first rule
 * broken, show that message through Z_Tip_Manager and return false, so each attempt shows only one
 * message. The *OnSubmit handlers apply the same rules to a single field but report to the login
 * tip manager in slots 1, 2 and 3, and hide their slot when the field passes.
 */
using UnityEngine;

public class C_ZhuCeManager : MonoBehaviour
{
    public UIInput m_zhanghao;
    public UIInput m_mima;
    public UIInput m_yanzhengma;


    public void show()
    {
        gameObject.SetActive(true);
        // Clears any code left over from an earlier showing; the account and password fields keep
        // their text.
        m_yanzhengma.text = string.Empty;
    }


    public void hide()
    {
        gameObject.SetActive(false);
    }


    //返回
    public void fanhui()
    {
        // Going back is left entirely to C_DengLuXiTongManager; this panel does not hide itself
        // here.
        C_DengLuXiTongManager.getInstance().fanhui();
    }


    //获取验证码
	public void huoquyanzhengma()
    {
        string yonghuming = m_zhanghao.text;
        // The account is checked before the password, so a bad account stops the method before any
        // password problem is reported.
        if (CheckYongHuMing(yonghuming) == false)
        {
            return;
        }

        string mima = m_mima.text;
        if (CheckMiMa(mima) == false)
        {
            // CheckMiMaLabel only changes an empty field, so a password that is too short keeps
            // its masked text.
            CheckMiMaLabel(m_mima);
            return;
        }

        // The login manager is told about the account first, and then the code request is sent
        // with the registOrBinding type.
        C_DengLuXiTongManager.getInstance().huoquyanzhengma(yonghuming);
        AlsaVel.C2S_GetVCode(AlsaVel.enum_vcodeType.registOrBinding, yonghuming, null);
    }


    //注册
    public void zhuce()
    {
		string yonghuming = m_zhanghao.text;
		if (CheckYongHuMing(yonghuming) == false)
        {
            return;
        }

        string mima = m_mima.text;
        if (CheckMiMa(mima) == false)
        {
            CheckMiMaLabel(m_mima);
            return;
        }

        string yanzhengma = m_yanzhengma.text;
        if (CheckYanZhengMa(yanzhengma) == false)
        {
            return;
        }
        
        //发包  C2S_Regist
        AlsaVel.C2S_Regist(yonghuming, mima, yanzhengma, string.Empty, false);
    }

    //检查用户名
    public static bool CheckYongHuMing(string yonghuming)
    {
        // Null and empty text share one message; any other text must pass
        // Z_Tools.CheckPhoneNumber, or the format message is shown.
        if (yonghuming == null || yonghuming.Length == 0)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhanghaobunengweikong"), 0, false);
            return false;
        }
        else if (Z_Tools.CheckPhoneNumber(yonghuming) == false)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingshuruzhengquegeshidezhanghao"), 0, false);
            return false;
        }

        return true;
    }


    //检查认证手机号
    public static bool CheckYanZhengShouJie(string num)
    {
        // Uses the same two rules as CheckYongHuMing, but its tip texts are fixed literals rather
        // than lookups through Z_Tools.ui_chars_get.
        if (string.IsNullOrEmpty(num))
        {
            Z_Tip_Manager.getInstants().StartTipLabel("认证手机号不能为空", 0, false);
            return false;
        }
        else if (Z_Tools.CheckPhoneNumber(num) == false)
        {
            Z_Tip_Manager.getInstants().StartTipLabel("请输入正确的认证手机号", 0, false);
            return false;
        }

        return true;
    }


    //检查密码
    public static bool CheckMiMa(string mima)
    {
        // The rules apply in order: not empty, at least 6 characters, then Z_Tools.CheckMiMa. For
        // example, "abc" fails the length rule and never reaches the character check.
        if (mima == null || mima.Length == 0)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("mimabunengweikong"), 0, false);
            return false;
        }
        else if (6 > mima.Length)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("mimataiduan"), 0, false);
            return false;
        }
        else if (Z_Tools.CheckMiMa(mima) == false)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("mimageshishuzizimu"), 0, false);
            return false;
        }

        return true;
    }


    //检查验证码
    public static bool CheckYanZhengMa(string yanzhengma)
    {
        // Uses the same minimum of 6 characters as the password; a code that is too short and one
        // that fails Z_Tools.CheckYanZhengMa get the same message.
        if (yanzhengma == null || yanzhengma.Length == 0)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yanzhengmabunengweikong"), 0, false);
            return false;
        }
        else if (6 > yanzhengma.Length)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yanzhengmacuowu"), 0, false);
            return false;
        }
        else if (Z_Tools.CheckYanZhengMa(yanzhengma) == false)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yanzhengmacuowu"), 0, false);
            return false;
        }

        return true;
    }


    /// <summary>
    /// Only an empty field is changed: its text is set to empty and its label's password flag is
    /// turned off. The label is null-checked because it may be missing.
    /// </summary>
    public static void CheckMiMaLabel(UIInput mimainput)
    {
        if (mimainput.text.Length == 0)
        {
            mimainput.text = string.Empty;
            if (null != mimainput.label)
            {
                mimainput.label.password = false;
            }
        }
    }


    //账号输入结束
    public void ZhanghaoOnSubmit()
    {
        // Reports to slot 1 of m_denglutipmanager; checkhide(1) runs only when the account passes
        // both rules.
        string yonghuming = m_zhanghao.text;

        if (yonghuming==null || yonghuming.Length==0)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(1, Z_Tools.ui_chars_get("zhanghaobunengweikong"));
            return;
        }
        else if (Z_Tools.CheckPhoneNumber(yonghuming) == false)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(1, Z_Tools.ui_chars_get("qingshuruzhengquegeshidezhanghao"));
            return;
        }

        C_DengLuXiTongManager.getInstance().m_denglutipmanager.checkhide(1);
    }


    //密码输入结束
    public void MimaOnSubmit()
    {
        // Slot 2 follows the same rules as CheckMiMa, and each failure also passes the field to
        // CheckMiMaLabel.
        string mima = m_mima.text;

        if (mima == null || mima.Length == 0)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(2, Z_Tools.ui_chars_get("mimabunengweikong"));
            CheckMiMaLabel(m_mima);
            return;
        }
        else if (6 > mima.Length)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(2, Z_Tools.ui_chars_get("mimataiduan"));
            CheckMiMaLabel(m_mima);
            return;
        }
        else if (Z_Tools.CheckMiMa(mima) == false)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(2, Z_Tools.ui_chars_get("mimageshishuzizimu"));
            CheckMiMaLabel(m_mima);
            return;
        }

        C_DengLuXiTongManager.getInstance().m_denglutipmanager.checkhide(2);
    }


    //验证码输入结束
    public void YanzhengmaOnSubmit()
    {
        // Slot 3 follows the same rules as CheckYanZhengMa, with one message shared by the length
        // and format failures.
        string yanzhengma = m_yanzhengma.text;

        if (yanzhengma == null || yanzhengma.Length == 0)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(3, Z_Tools.ui_chars_get("yanzhengmabunengweikong"));
            return;
        }
        else if (6 > yanzhengma.Length)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(3, Z_Tools.ui_chars_get("yanzhengmacuowu"));
            return;
        }
        else if (Z_Tools.CheckYanZhengMa(yanzhengma) == false)
        {
            C_DengLuXiTongManager.getInstance().m_denglutipmanager.show(3, Z_Tools.ui_chars_get("yanzhengmacuowu"));
            return;
        }

        C_DengLuXiTongManager.getInstance().m_denglutipmanager.checkhide(3);
    }
}
