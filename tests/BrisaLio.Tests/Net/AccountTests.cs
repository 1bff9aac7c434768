using System.Linq;
using BrisaLio.Host;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 2 ACCOUNT: on an own channel the login step opens the account screens (DengLu); a phone
    /// registration goes through the login zone's alsavel and signs in with loadLoginInfo.</summary>
    [Collection("UnityEngine")]
    public class AccountTests : NetHost
    {
        static void Type(Transform field, string text)
        {
            UICamera.Notify(field.gameObject, "OnInput", text);
        }

        [Fact]
        public void RegisteringAPhoneAccountOnTheAccountScreenSignsItIn()
        {
            // A build of the game's own channel: the host reports it with the device (setDevID), as the native layer does.
            HostStart.Channel = "hr_android";
            try { Boot(); } finally { HostStart.Channel = "debug"; }
            Server.SetExtensionHandler("alsavel", q => q.Session.SendExtensionResponse("alsavel",
                q.Params.GetUtfString("method") == "checkhasvisitor" ? Obj("method", "hasvisitor", "has", false) : Obj("method", "registsuccess")));
            Transform denglu = null;
            Assert.True(RunUntil(() => (denglu = MainMenuManager.getInstance().transform.parent.Find("DengLu")) != null, 1000));
            Assert.True(denglu.Find("m_denglumanager").gameObject.activeInHierarchy);

            UICamera.Click(denglu.Find("m_denglumanager/zhuceBtn").gameObject);
            Assert.NotNull(Sent("alsavel", "checkhasvisitor"));
            Transform form = denglu.Find("m_zhucemanager");
            Assert.True(RunUntil(() => form.gameObject.activeInHierarchy));
            Assert.False(denglu.Find("m_denglumanager").gameObject.activeSelf);

            Type(form.Find("m_zhanghao"), "13800138000");
            Type(form.Find("m_mima"), "ab12");
            Type(form.Find("m_yanzhengma"), "654321");
            UICamera.Click(form.Find("zhuceBtn").gameObject);
            Assert.Equal(Z_Tools.ui_chars_get("mimataiduan"), Z_Tip_Manager.getInstants().ShowTipLabelText);
            RunUntil(() => false, 5);
            Assert.Null(Last("alsavel", "regist"));

            Type(form.Find("m_mima"), "c3");
            UICamera.Click(form.Find("zhuceBtn").gameObject);
            ReceivedRequest regist = Sent("alsavel", "regist");
            Assert.Equal("13800138000", regist.Params.GetUtfString("acc"));
            Assert.Equal("ab12c3", regist.Params.GetUtfString("pw"));
            Assert.Equal("654321", regist.Params.GetUtfString("mc"));

            // Registered: the account signs in and the login goes on to the main menu.
            Assert.True(AtMainMenu());
            ReceivedRequest login = Server.Requests.Last(r => r.Command == "loadLoginInfo");
            Assert.Equal("13800138000", login.Params.GetUtfString("acc"));
            Assert.Equal("ab12c3", login.Params.GetUtfString("pw"));
            Assert.Equal("hr_android", login.Params.GetUtfString("chanelID"));
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, login.Params.GetUtfString("devID"));
            Assert.False(denglu.gameObject.activeSelf);
            // The saved password is kept enciphered on the device and read back as typed.
            Assert.DoesNotContain("ab12c3", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
            AlsaVel.loginInfo = null;
            AlsaVel.GetLoginInfoFromLocal();
            Assert.Equal("13800138000", AlsaVel.loginInfo.Account);
            Assert.Equal("ab12c3", AlsaVel.loginInfo.Password);
        }
    }
}
