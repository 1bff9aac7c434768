using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Items.ItemKit;

namespace BrisaLio.Tests.Items
{
    /// <summary>Job 71 GUIDE: the forge guides (C_MiddleGuide.CuiHuoGuide, series 16) frame the workshop's buttons by the paths
    /// they find: the forge tab's button (guide 49, "10;candazao" once the shown plate can be forged), on reopening the
    /// temper tab (50, "7;49") and there the temper button (51, "10;cancuihuo" for a level 30 piece that can take a plate);
    /// each frame's click does what its button does. The strength guide (C_MiddleGuide.StrengthGuide, series 4) marks the hall's
    /// role button (step 24) and, as the role panel opens ("14;showqianghua"), frames the bag's row of item 111009
    /// ("MyPackage/UI/DragPanel/000wuqi", step 25), whose click opens that item's tip.</summary>
    [Collection("UnityEngine")]
    public class ForgeGuideTests : ItemsHost
    {
        const int Stone = 610001, Sword = 110101, Weapon = 111009;

        [Fact]
        public void TheForgeGuidesFrameTheForgeTheTemperTabAndTheTemperButtonAndTheirClicksDoTheSteps()
        {
            BootWith = boot =>
            {
                Basic(boot, 1, 500, 64, Opened(4));
                // Guide.getData: id, text, next, series, type, shown text, appear, disappear 1 and 2.
                boot.AddRow("guide", 49, "", 50, 16, 0, "Forge a plate", "10;candazao", "8;49", "0;0");
                boot.AddRow("guide", 50, "", 51, 16, 0, "Now temper", "7;49", "12;cuihuoshow", "0;0");
                boot.AddRow("guide", 51, "", 0, 16, 0, "Put it on", "10;cancuihuo", "8;51", "0;0");
                Bag(boot, 6, 0, Prop(Stone, "m1", 5), Equip(Sword, "e1"));
            };
            Plates(Stone);
            Table("equipment", Rows(EquipRow(Sword, "Sword", part: 0, level: 30)));
            City();

            // The forge tab opens on the Star plate, whose five stones are in the bag; the plate is forged, then put on the
            // level 30 sword.
            HallButton(4);
            C_LianQiMonoManager workshop = Object.FindObjectOfType<C_LianQiMonoManager>();
            Click(GuideFrame(workshop.duanzao_manager.motie_aoyi.transform.Find("MinddleInfo/DownInfo/FuncBtn"), "Forge a plate"), "guideclick");
            Assert.Equal(Plate3, Sent("duanzao", "duanzao").Params.GetInt("job_pro_id"));
            SFSObject r = Obj("duanzao");
            r.PutInt("result", 1); r.PutInt("have_gold", 400);
            r.PutSFSArray("usedCailiao", List(Prop(Stone, "m1", 0)));
            r.PutSFSArray("itemlist", List(Prop(Plate3, "t1", 1)));
            Reply("duanzao", r);

            Click(workshop, "basePanel/ForgeHide");
            HallButton(4);
            Click(GuideFrame(workshop.transform.Find("basePanel/CuiHuoBtn"), "Now temper"), "guideclick");
            Assert.True(workshop.m_cuohuomanager.gameObject.activeSelf);

            Click(GuideFrame(workshop.m_cuohuomanager.left_info.transform.Find("DownInfo/DaZao"), "Put it on"), "guideclick");
            Assert.Equal(Plate3, Sent("duanzao", "MoTie").Params.GetInt("motie_item_id"));
            Assert.True(Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(51));
        }

        [Fact]
        public void TheStrengthGuideMarksTheRoleButtonAndInThePanelFramesTheBagsWeaponWhoseClickOpensItsTip()
        {
            BootWith = boot =>
            {
                Basic(boot, 64, Opened(7));
                boot.AddRow("actorlv", 1, 100, "", "", 0, "", "1:2:3");
                boot.AddRow("actorlv", 2, 200, "", "", 0, "", "1:2:3");
                boot.AddRow("guide", 24, "", 25, 4, 0, "Gear up", "9;2", "14;equiptip", "0;0");
                boot.AddRow("guide", 25, "", 0, 4, 0, "Your weapon", "14;showqianghua", "8;25", "0;0");
                Bag(boot, 6, 0, Equip(Weapon, "e1"));
            };
            Table("equipment", Rows(EquipRow(Weapon, "Blade", part: 0, level: 1)));
            City();

            // A finished hang-up pays 120 exp: level 2 raises guide 24, which marks the role button (C_MiddleGuide step 24).
            SFSObject r = Obj("endHangUp");
            r.PutInt("result", 1); r.PutInt("gold", 0); r.PutInt("exp", 120); r.PutBool("needStart", false);
            r.PutInt("levelID", 1000001); r.PutInt("difficulty", 1);
            Reply("HangUp", r);
            Transform role = Hall.BaseTableGo.transform.Find("Hall_Func_Btn07");
            Assert.True(RunUntil(() => role.Find("showfunction") != null, 100), "no marker on the role button");
            Click(role, "showfunction/m_clickbtn");

            // The panel's opening raises guide 25 on the bag's row of item 111009.
            SL_MyRoleManager panel = Object.FindObjectOfType<SL_MyRoleManager>();
            Click(GuideFrame(panel.packageManager.transform.Find("UI/DragPanel/000wuqi"), "Your weapon"), "guideclick", 20);
            Assert.True(RunUntil(() => Object.FindObjectOfType<Z_Tip_PopEquipMainManager>() != null && !Z_Tip_Manager.getInstants().IsStartTipPopEquipInfo, 100));
            Assert.Equal("[3caefe][3caefe]Blade[-][-]", Object.FindObjectOfType<Z_Tip_PopEquipMainManager>().this_equip_popmanager.equip_name.text);
            // The click ends 25 ("8;25"), the tip of a piece the hero can wear ends 24 ("14;equiptip").
            C_Player_GuideInfo guides = Z_Player_Manager.getInstants().getPlayer_GuideInfo();
            Assert.True(guides.GetGuideIsFinis(25) && guides.GetGuideIsFinis(24));
        }
    }
}
