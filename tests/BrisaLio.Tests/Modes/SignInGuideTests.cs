using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>71 GUIDE: in-game guides pointing at shipped views' buttons by the names their code finds. The gift guide
    /// (guide row 37, a strength guide shown when the hero reaches level 2) frames the hall's gift button
    /// "HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/03_LiBao" (C_MiddleGuide.QianDaoGuide); its click asks for the sign-in
    /// (Z_Hall_MonoManager.libao) and the welfare hub opens on its sign-in tab, whose "10;canqian" event (C_QianDaoManager.show,
    /// today unsigned) shows the sign-in guide (row 38) on "qiandaopanel/qiandao"; that click signs in.</summary>
    [Collection("UnityEngine")]
    public class SignInGuideTests : EventsHost
    {
        [Fact]
        public void TheGiftGuideOpensTheSignInWhoseGuideFramesTheSignInButtonAndSignsIn()
        {
            BootWith = d =>
            {
                Items(d, 250001, 250002);
                EmptyBag(d, 5);
                SignInMonth(d);
                Stage(d, 2000101);
                d.AddRow("actorlv", 1, 100, "", "", 0, "", "1:2:3");
                d.AddRow("actorlv", 2, 200, "", "", 0, "", "1:2:3");
                // Guide.getData: id, text, next, series, type, shown text, appear (event type;value), disappear 1 and 2.
                d.AddRow("guide", 37, "", 0, 6, 1, "Your gifts", "9;2", "8;37", "0;0");
                d.AddRow("guide", 38, "", 0, 6, 0, "Sign in here", "10;canqian", "8;38", "0;0");
            };
            ConnectMainZone();
            // A finished hang-up on a stage pays 120 exp: level 2.
            Reply("HangUp", Obj("method", "endHangUp", "result", 1, "gold", 0, "exp", 120, "needStart", false, "levelID", 2000101, "difficulty", 1));
            Assert.Equal(2, Player.getActorlv());
            Transform gift = UpButton("03_LiBao");
            Click(GuideFrame(gift, "Your gifts"), "guideclick");
            Assert.True(Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(37));
            Assert.NotNull(Sent("playerQiandao", "getQiandaoInfo"));
            Reply("playerQiandao", Obj("method", "getQiandaoInfo", "result", 1, "qiandao", Arr(Enumerable.Range(0, 31).Select(i => (object)(i == 0 ? 1 : 0)).ToArray()),
                "qdReward", Arr(0, 0), "qiandaoTIme", Today, "serverTime", Today));
            C_JiangsManager hub = Hall.ComMainBg_tran.GetComponentInChildren<C_JiangsManager>();
            Assert.True(hub.m_qiandaomanager.gameObject.activeInHierarchy);
            C_GuideFrameMono frame = GuideFrame(hub.m_qiandaomanager.transform.Find("qiandao"), "Sign in here");
            Assert.Null(Server.Requests.LastOrDefault(r => r.Command == "playerQiandao" && r.Params.GetUtfString("method") == "saveQiandao"));

            Click(frame, "guideclick");
            Assert.Equal(4, Sent("playerQiandao", "saveQiandao").Params.GetInt("position"));
            Assert.True(Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(38));
        }
    }
}
