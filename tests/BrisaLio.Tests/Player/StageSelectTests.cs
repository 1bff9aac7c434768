using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 14 LEVELSEL: the team's stage picker (C_LevelSelect) of the create-team panel lists the chapter maps'
    /// areas (level_UIInformation) and the open stages of the picked one (PlayerLevelState); an area with none open
    /// cannot be picked; the stage picked is the one the panel shows.</summary>
    [Collection("UnityEngine")]
    public class StageSelectTests : PlayerHost
    {
        [Fact]
        public void ThePickerListsTheOpenStagesOfAnAreaAndTheChosenOneGoesToThePanel()
        {
            int[] stages = { 2000101, 2000102, 2000201 };
            string[] names = { "Wolf Den", "Bear Cave", "Old Keep" };
            BootData = d =>
            {
                // Two areas: the first with two stages, the second with one.
                d.AddRow("level_UIInformation", 5001, "2000101;2000102", "2", "", "1;Wolf Valley", "");
                d.AddRow("level_UIInformation", 5002, "2000201", "1", "", "2;Bear Hills", "");
                SFSArray states = Arr(3);
                for (int i = 0; i < 3; i++)
                {
                    // level_status (C_Level_Status.init): id, icon, name, district, difficulty.
                    d.AddRow("level_status", ChapterMapTests.Fields("1i2s3i6s2i1s1i1s2i3s2i1s2i14s6i1s1i2s", 0, stages[i], 1, "icon;commonLevel",
                        2, names[i], 4, 1, 5, 1));
                    // The hero has cleared the first area's stages; the second area's is locked.
                    SFSArray s = Arr(stages[i], i < 2 ? 3 : 1, 1);
                    s.AddIntArray(new[] { 0 });
                    s.AddIntArray(new[] { 0 });
                    states.AddSFSArray(s);
                }
                d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("LevelStateInfo", states);
                // The social panel (hall function 17) open: the character's open-icon string (BasicData 64).
                ISFSArray basic = d.Reply("PlayerInfo", "Key=getData.ALL").GetSFSArray("BasicData");
                SFSArray opened = new SFSArray();
                for (int i = 0; i < PlayerTests.BasicLayout.Length; i++)
                {
                    char c = PlayerTests.BasicLayout[i];
                    if (i == 64) opened.AddUtfString(string.Join(",", Enumerable.Range(0, 58).Select(f => f == 17 ? "1" : "0")));
                    else if (c == 's') opened.AddUtfString(basic.GetUtfString(i));
                    else if (c == 'f') opened.AddFloat(basic.GetFloat(i));
                    else opened.AddInt(basic.GetInt(i));
                }
                d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("BasicData", opened);
            };
            BootMainZone();
            Assert.True(RunUntil(() => Const.GameActorControl, 300));
            Z_Hall_MonoManager Hall = Z_Hall_MonoManager.Instance;
            Click(Hall.UpTableGo.transform, "Hall_Func_Btn17");
            Transform team = Hall.ComMainBg_tran.Find("SocialPanel/m_teammanager");
            Click(team.parent, "teamTab");
            Click(team, "m_teamlistobj/createBtn");
            C_CreateTeamPanelManager create = Hall.team_panel_manager.transform.Find("CreateTeamPanel").GetComponent<C_CreateTeamPanelManager>();

            Click(create, "fubenBtn");
            C_LevelSelect picker = create.m_levelselect;
            Assert.True(RunUntil(() => picker.transform.localPosition == new Vector3(0f, 0f, -5f), 200));
            C_Level_Select_Btn[] areas = picker.m_btnparent.GetComponentsInChildren<C_Level_Select_Btn>();
            Assert.Equal(2, areas.Length);
            Assert.Equal("btn_area_2", areas[0].m_bg.spriteName);
            Assert.Equal(Color.gray, areas[1].m_bg.color);
            C_Level_pack[] open = picker.m_putongparent.GetComponentsInChildren<C_Level_pack>();
            Assert.Equal(names.Take(2), open.Select(p => p.m_name.text));
            Assert.True(open[0].m_selectbg.enabled);

            // The locked area cannot be picked: its stages are not listed.
            Click(areas[1], "");
            Assert.Equal(5001, C_LevelSelect.g_selectid);
            Assert.Equal(2, picker.m_putongparent.GetComponentsInChildren<C_Level_pack>().Length);

            // The second stage is picked and taken into the panel.
            Click(open[1], "");
            Assert.True(open[1].m_selectbg.enabled);
            Assert.False(open[0].m_selectbg.enabled);
            Click(picker, "okBtn");
            Assert.Equal("Bear Cave", create.m_fubenname.text);
            Assert.True(RunUntil(() => picker.transform.localPosition == new Vector3(0f, -450f, -5f), 200));
        }

        void Click(Component root, string path)
        {
            UICamera.Click((path.Length == 0 ? root.transform : root.transform.Find(path)).gameObject);
            RunUntil(() => false, 3);
        }
    }
}
