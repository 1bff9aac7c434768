using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>53 FENGSHENG: the FengShen tournament (C_FSJinJiePanelManage.zhunbeibtn -> chat-zone ext fengshengSystem;
    /// pushes routed by RequestType in GL_HolyBattleHandler).</summary>
    [Collection("UnityEngine")]
    public class FengShengTests : ModesHost
    {
        static C_Player_JiangeInfo Info { get { return Z_Player_Manager.getInstants().getPlayer_JiangeInfo(); } }

        [Fact]
        public void TheReadyButtonSendsItsRequestTypeAndTheTimePushSetsStageAndSeconds()
        {
            ConnectMainZone();
            ConnectChatZone();
            Z_Player_Manager.getInstants().setPlayer_JiangeInfo(new C_Player_JiangeInfo());
            C_FSJinJiePanelManage ui = Panel<C_FSJinJiePanelManage>();
            UICamera.Notify(ui.gameObject, "zhunbeibtn", null);
            Sfs2X.Entities.Data.ISFSObject p = Sent("fengshengSystem").Params;
            Assert.Equal(0x40009, p.GetInt("RequestType"));
            Assert.Equal(Uid, p.GetUtfString("u_id"));

            Reply("fengshengSystem", Obj("RequestType", 0x40008, "result", 4, "isJoin", 1, "stage", 2,
                "shengyuTime", 30999L, "zongTime", 90500L, "changci", 3), "ChatZone");
            Assert.Equal(2, Info.m_stage);
            Assert.Equal(1, Info.m_isjoin);
            Assert.Equal(3, Info.m_changci);
            Assert.Equal(90L, Info.m_zongtime);
            Assert.Equal(30L, Info.m_shengyutime);
        }

        [Fact]
        public void ATotalTimeOfMinusOneIsKeptAsNoTime()
        {
            ConnectMainZone();
            ConnectChatZone();
            Z_Player_Manager.getInstants().setPlayer_JiangeInfo(new C_Player_JiangeInfo());
            Reply("fengshengSystem", Obj("RequestType", 0x40008, "result", 4, "isJoin", 0, "stage", 0,
                "shengyuTime", 0L, "zongTime", -1L, "changci", 0), "ChatZone");
            Assert.Equal(-1L, Info.m_zongtime);
        }
    }
}
