using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 2 ACCOUNT: phone registration and account sign-in through the login zone's alsavel / loadLoginInfo.</summary>
    [Collection("UnityEngine")]
    public class AccountTests : NetHost
    {
        C_ZhuCeManager form;

        C_ZhuCeManager Form(string phone, string password, string code)
        {
            if (form == null)
            {
                BootToLoginZone();
                Object.Instantiate(Prefab("UI/Test/ZhuCe", typeof(C_ZhuCeManager)));
                form = Object.FindObjectOfType<C_ZhuCeManager>();
            }
            form.m_zhanghao.text = phone;
            form.m_mima.text = password;
            form.m_yanzhengma.text = code;
            return form;
        }

        [Fact]
        public void RegisterSendsTheAccountPasswordAndSmsCode()
        {
            Form("13800138000", "abc123", "654321").zhuce();
            ReceivedRequest sent = Sent("alsavel", "regist");
            Assert.NotNull(sent);
            Assert.Equal("13800138000", sent.Params.GetUtfString("acc"));
            Assert.Equal("abc123", sent.Params.GetUtfString("pw"));
            Assert.Equal("654321", sent.Params.GetUtfString("mc"));
        }

        [Fact]
        public void RegisterRefusesABadPhoneOrAShortOrDigitOnlyPassword()
        {
            Form("12345", "abc123", "654321").zhuce();
            Form("13800138000", "ab12", "654321").zhuce();
            Form("13800138000", "123456", "654321").zhuce();
            RunUntil(() => false, 10);
            Assert.Null(Last("alsavel"));
        }

        [Fact]
        public void AnOwnChannelSignInSendsTheAccountWithLoadLoginInfo()
        {
            BootToLoginZone();
            PlayerDevID.getInstants().channelID = "hr_android";
            AlsaVel.C2S_Login("13800138000", "abc123");
            ReceivedRequest sent = Sent("loadLoginInfo");
            Assert.Equal("13800138000", sent.Params.GetUtfString("acc"));
            Assert.Equal("abc123", sent.Params.GetUtfString("pw"));
            Assert.False(sent.Params.GetBool("isvisitor"));
        }
    }
}
