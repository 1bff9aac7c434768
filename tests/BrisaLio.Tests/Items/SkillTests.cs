using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 35 SKILLS: hall button 05 -> UI/SkillPanel (C_SkilMonolManager); a skill picked in the list (C_OneSkillPack),
    // learned and upgraded with skill points (AddBtn), the loadout saved on leaving (ExitBtn) -> ext playerSkillInfo
    // saveWuXueSkill -> handlePlayerSkill.
    [Collection("UnityEngine")]
    public class SkillTests : GrowthHost
    {
        /// <summary>A skillmain row (Z_Skill_main_data_Info.init): its level, the character level it needs and its point cost.</summary>
        static object[] Skill(int id, string name, int lv, int needLv, int cost)
        {
            return new object[] { id, 1, name, lv, needLv, "", cost, 5, 1, "", "0;10", "0", "", 0, 0f, "", id / 100, "icon_" + id, "", "0;0", "0", "100;20", 1, 0, 0 };
        }

        /// <summary>The profession's twelve skills (two basic attacks, eight skills, the ultimate, the dodge; a skill's next
        /// level is its id + 1): Fireball learned at level 1, Ice Wall not yet, Thunder needs level 10; 5 points.</summary>
        static void Skills(SfsBootData b)
        {
            int[] types = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 99, 98 };
            List<object[]> rows = new List<object[]>();
            foreach (int t in types)
            {
                int id = 100001 + t * 100;
                string name = t == 3 ? "Fireball" : t == 4 ? "Ice Wall" : t == 5 ? "Thunder" : "Skill " + t;
                rows.Add(Skill(id, name, 1, t == 5 ? 10 : 1, 1));
                rows.Add(Skill(id + 1, name, 2, 1, 2));
            }
            b.SetTable("skillmain", Table(rows.ToArray()));
            List<object> info = new List<object> { 12 };
            foreach (int t in types) info.AddRange(new object[] { 100001 + t * 100, t == 4 || t == 5 ? 0 : 1 });
            info.Add(5);
            foreach (int t in types) info.Add(t == 1 || t == 2 || t == 3 || t >= 98 ? 100001 + t * 100 : 0);
            PlayerInfo(b).PutSFSArray("skillInfo", Arr(info.ToArray()));
        }

        [Fact]
        public void ASkillIsLearnedAndUpgradedWithPointsALockedOneShowsItsLevelAndTheLoadoutIsSaved()
        {
            BootWith = Skills;
            City();
            HallButton(5);
            C_SkilMonolManager skills = Hall.ComMainBg_tran.Find("SkillPanel").GetComponent<C_SkilMonolManager>();
            Transform list = skills.m_showpacks.transform;
            Assert.Equal("5", skills.m_shengdian.text);
            Assert.Equal("Ice Wall", list.Find("003otherpack").GetComponent<C_OneSkillPack>().m_skillname.text);

            // Ice Wall: learned (1 point), then raised to level 2 (2 points); it takes the first free slot.
            Click(list, "003otherpack");
            Click(skills.m_skillmiaoshu, "addobj/AddBtn");
            Assert.True(RunUntil(() => !C_SkilMonolManager.g_isup, 200));
            Click(skills.m_skillmiaoshu, "addobj/AddBtn");
            Assert.True(RunUntil(() => !C_SkilMonolManager.g_isup, 200));
            Assert.Equal("2", skills.m_shengdian.text);
            Assert.Equal(2, C_SkilMonolManager.g_selectdata.GetCurrentLV());
            Assert.Equal(100402, skills.m_drops[3].m_skilldata.GetID());

            // Fireball raised to level 2 with the last 2 points; Skill 6's next level (2 points) is then refused.
            Click(list, "002otherpack");
            Click(skills.m_skillmiaoshu, "addobj/AddBtn");
            Assert.True(RunUntil(() => !C_SkilMonolManager.g_isup, 200));
            Click(list, "005otherpack");
            Click(skills.m_skillmiaoshu, "addobj/AddBtn");
            Assert.False(C_SkilMonolManager.g_isup);
            Assert.Equal("0", skills.m_shengdian.text);
            Assert.Equal(1, C_SkilMonolManager.g_selectdata.GetCurrentLV());

            // Thunder needs level 10: its unlock conditions (in red) show instead of the details with their learn button.
            Click(list, "004otherpack");
            Assert.True(skills.m_jiesuodetail.gameObject.activeSelf);
            Assert.False(skills.m_skillmiaoshu.gameObject.activeSelf);
            Assert.StartsWith("[ff0000]", skills.m_jiesuodetail.m_jiesuodetail.text);

            // Leaving saves the changed skills and loadout.
            Click(skills, "BtnPanel/ExitBtn");
            ISFSObject saved = Sent("playerSkillInfo", "saveWuXueSkill").Params;
            Assert.Equal(2, saved.GetIntArray("lvs")[3]);
            Assert.Equal(100402, saved.GetIntArray("ids")[3]);
            Assert.Equal(100402, saved.GetIntArray("useids")[3]);
            Assert.Equal(2, saved.GetIntArray("lvs")[2]);
            Assert.Equal(0, saved.GetInt("skillpoint"));
            Reply("playerSkillInfo", Obj("method", "saveWuXueSkill", "result", 1, "currentPoint", 0));
            RunUntil(() => false, 10);
            Assert.False(skills.gameObject.activeSelf);
            Assert.Equal(0, Z_Player_Manager.getInstants().getSkillManager().m_currentpoint);
            Assert.Equal(100402, Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[3]);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception") || l.Contains("ui_chars didn't have"));
        }

        [Fact]
        public void AResetRefusedForAFullBagStillTakesTheServersPoints()
        {
            BootWith = Skills;
            City();
            HallButton(5);
            C_SkilMonolManager skills = Hall.ComMainBg_tran.Find("SkillPanel").GetComponent<C_SkilMonolManager>();
            Click(skills, "resetBtn");
            UICamera.Click(Object.FindObjectOfType<C_AffirmManager>().transform.Find("okBtn").gameObject);
            Assert.NotNull(Sent("playerSkillInfo", "resetWuXue"));
            Reply("playerSkillInfo", Obj("method", "resetWuXue", "result", 2, "currentPoint", 7));
            Assert.Equal(7, Z_Player_Manager.getInstants().getSkillManager().m_currentpoint);
            Assert.Equal("The bag is full", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.Equal(1, Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(100301).GetCurrentLV());   // nothing reset
        }
    }
}
