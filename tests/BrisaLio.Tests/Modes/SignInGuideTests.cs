using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>71 GUIDE: an in-game guide pointing at a shipped view's button by the name its code finds: the sign-in
    /// guide (guide table row 38, shown on the "10;canqian" event that the sign-in tab C_QianDaoManager.show raises while
    /// today is unsigned) frames "qiandaopanel/qiandao" (C_MiddleGuide.QianDaoGuide) and its click signs in.</summary>
    [Collection("UnityEngine")]
    public class SignInGuideTests : EventsHost
    {
        [Fact]
        public void TheSignInGuideFramesTheSignInButtonAndItsClickSignsIn()
        {
            BootWith = d =>
            {
                Items(d, 250001, 250002);
                EmptyBag(d, 5);
                SignInMonth(d);
                // Guide.getData: id, text, next, series, type, shown text, appear (event type;value), disappear 1 and 2.
                d.AddRow("guide", 38, "", 0, 3, 0, "Sign in here", "10;canqian", "8;38", "0;0");
            };
            ConnectMainZone();
            Click(Hall, "HuoYueBtn");
            C_JiangsManager hub = Hall.ComMainBg_tran.GetComponentInChildren<C_JiangsManager>();
            Click(hub, "tab1");
            Transform button = hub.m_qiandaomanager.transform.Find("qiandao");
            Assert.True(RunUntil(() => button.Find("guideframe") != null && button.Find("guideframe").gameObject.activeSelf, 100));
            C_GuideFrameMono frame = button.Find("guideframe").GetComponent<C_GuideFrameMono>();
            Assert.Equal("Sign in here", frame.m_showlabel.text);
            Assert.Null(Server.Requests.LastOrDefault(r => r.Command == "playerQiandao" && r.Params.GetUtfString("method") == "saveQiandao"));

            Click(frame, "guideclick");
            Assert.Equal(4, Sent("playerQiandao", "saveQiandao").Params.GetInt("position"));
            Assert.True(Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(38));
        }
    }
}
