using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>14 LEVELSEL: chapter rating chests (G_BaoXiangPanelManager.getAward -> ext playerGetAward
    /// getJiaShangAward -> handlegetlibao, JiaShangRecordControl). Entering a stage loads a level scene with its
    /// art; the chest claims are the part that runs here.</summary>
    [Collection("UnityEngine")]
    public class LevelSelectTests : ModesHost
    {
        int ClaimsSent()
        {
            return Server.Requests.Count(r => r.Command == "playerGetAward" && r.Params.GetUtfString("method") == "getJiaShangAward");
        }

        [Fact]
        public void AChestIsClaimedOnceForEnoughStarsAndTheReplyRecordsItAndAddsThePoints()
        {
            ConnectMainZone();
            Z_Player_Manager.getInstants().setSkillManager(new Z_Skill_Manager());
            // The chapter records as the server sends them: chapter 1 of map 101, nothing claimed.
            SFSArray records = Arr(1, 101, 1);
            records.AddUtfString("");
            Reply("playerGetAward", Obj("method", "initJiaShangTimes", "jiaShang", records));

            G_BaoXiangPanelManager ui = Panel<G_BaoXiangPanelManager>();
            ui.portalID = 101; ui.zhang = 1; ui.havejiaShangNum = 12;
            UICamera.Notify(ui.gameObject, "getAward", 15);
            RunUntil(() => false, 5);
            Assert.Equal(0, ClaimsSent());

            UICamera.Notify(ui.gameObject, "getAward", 9);
            UICamera.Notify(ui.gameObject, "getAward", 9);
            ISFSObject p = Sent("playerGetAward", "getJiaShangAward").Params;
            Assert.Equal(101, p.GetInt("portalID"));
            Assert.Equal(9, p.GetInt("awardIndex"));
            Assert.Equal(1, p.GetInt("zhang"));
            RunUntil(() => false, 5);
            Assert.Equal(1, ClaimsSent());

            int points = Z_Player_Manager.getInstants().getSkillManager().m_currentpoint;
            Reply("playerGetAward", Obj("method", "getJiaShangAward", "result", 0, "portalID", 101, "awardIndex", 9, "rewardPoint", 2, "zhang", 1));
            Assert.Equal(new[] { 9 }, JiaShangRecordControl.getInstance().getAlreadyGetAwardPointByPortalID(101, 1));
            Assert.Equal(points + 2, Z_Player_Manager.getInstants().getSkillManager().m_currentpoint);
        }

        [Fact]
        public void AFailedClaimRecordsNothing()
        {
            ConnectMainZone();
            Z_Player_Manager.getInstants().setSkillManager(new Z_Skill_Manager());
            SFSArray records = Arr(1, 101, 1);
            records.AddUtfString("3");
            Reply("playerGetAward", Obj("method", "initJiaShangTimes", "jiaShang", records));
            Reply("playerGetAward", Obj("method", "getJiaShangAward", "result", 1, "portalID", 101, "awardIndex", 9, "rewardPoint", 2, "zhang", 1));
            Assert.Equal(new[] { 3 }, JiaShangRecordControl.getInstance().getAlreadyGetAwardPointByPortalID(101, 1));
        }
    }
}
