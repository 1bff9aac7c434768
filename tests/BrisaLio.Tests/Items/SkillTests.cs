using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 35 SKILLS: Z_Skill_Manager.sendSaveWuXueSkill / sendResetWuXue (skill panel save/reset) -> ext playerSkillInfo -> handlePlayerSkill.
    [Collection("UnityEngine")]
    public class SkillTests : ItemsHost
    {
        [Fact]
        public void SavingTheLoadoutSendsItAndTheReplySetsThePointsAndTheSaveFlag()
        {
            BootMainZone();
            C_SkilMonolManager.g_recivesave = false;
            Z_Player_Manager.getInstants().getSkillManager().sendSaveWuXueSkill(new[] { 11, 12 }, new[] { 2, 1 }, new[] { 12, 0 }, 3);

            ISFSObject p = Sent("playerSkillInfo", "saveWuXueSkill").Params;
            Assert.Equal(new[] { 11, 12 }, p.GetIntArray("ids"));
            Assert.Equal(new[] { 2, 1 }, p.GetIntArray("lvs"));
            Assert.Equal(3, p.GetInt("skillpoint"));

            SFSObject r = Obj("saveWuXueSkill");
            r.PutInt("result", 1); r.PutInt("currentPoint", 3);
            Reply("playerSkillInfo", r);
            Assert.Equal(3, Z_Player_Manager.getInstants().getSkillManager().m_currentpoint);
            Assert.True(C_SkilMonolManager.g_result);
            Assert.True(C_SkilMonolManager.g_recivesave);
        }

        [Fact]
        public void AResetRefusedForAFullBagStillTakesTheServersPoints()
        {
            BootMainZone();
            C_SkilMonolManager.g_result = true;
            Z_Player_Manager.getInstants().getSkillManager().sendResetWuXue();
            Assert.NotNull(Sent("playerSkillInfo", "resetWuXue"));

            SFSObject r = Obj("resetWuXue");
            r.PutInt("result", 2); r.PutInt("currentPoint", 7);
            Reply("playerSkillInfo", r);
            Assert.Equal(7, Z_Player_Manager.getInstants().getSkillManager().m_currentpoint);
            Assert.False(C_SkilMonolManager.g_result);
            Assert.True(C_SkilMonolManager.g_recivereset);
        }
    }
}
