using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 10 HALL: the hall builds a button for each open function, on a bar that hides them while shut, and the
    /// growth helper (its bianqiang button) asks the level's average combat power, colours the player's score against it
    /// and lists the help packs, whose way in goes to an open function only.</summary>
    [Collection("UnityEngine")]
    public class HallTests : PlayerHost
    {
        [Fact]
        public void OpenFunctionsGetButtonsAndTheGrowthHelperGoesToAnOpenFunctionOnly()
        {
            string[] open = Enumerable.Repeat("0", 58).ToArray();
            open[0] = "1";
            open[7] = "1";
            BootData = d =>
            {
                SFSObject info = d.Reply("PlayerInfo", "Key=getData.ALL");
                info.PutSFSArray("BasicData", PlayerTests.Basic(0, "Lio", 5, 1, 37, 1, 38, 1000001, 39, 1,
                    40, "[,,,,,,,,,,,,,,,,,,,,,]", 63, "[,,]", 64, string.Join(",", open)));
                // The character's realm (JingjieData): six empty essence pools of kinds 1 to 6, the first altar, twelve empty
                // slots; the kinds' rows in jingyuanexp (exp 0, 2 make one of the next, 5 fill a pool).
                info.PutSFSArray("JingjieData", Arr(6, 1, 0, 0, 2, 0, 0, 3, 0, 0, 4, 0, 0, 5, 0, 0, 6, 0, 0, 1,
                    -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
                for (int h = 1; h <= 6; h++) d.AddRow("jingyuanexp", h, 0, 2, 5, 0, 0, 0, 0, 0, 0);
                d.AddRow("func", 901, "1;10", (int)Enum_Guide_function.Inherit, "", "", 0, "");
                d.AddRow("assistant", 1, "Realm", 6, "Raise your realm", 3);
                d.AddRow("assistant", 1, "Skills", 1, "Learn a skill", 2);
            };
            BootMainZone();
            Z_Hall_MonoManager hall = Z_Hall_MonoManager.Instance;
            Assert.True(RunUntil(() => hall.BaseTableGo.transform.Find("Hall_Func_Btn00") != null, 20));
            Assert.NotNull(hall.BaseTableGo.transform.Find("Hall_Func_Btn07"));
            Assert.Null(hall.BaseTableGo.transform.Find("Hall_Func_Btn05"));
            Assert.NotNull(hall.UpTableGo.transform.Find("Hall_Func_Btn17")); // always open

            Assert.True(RunUntil(() => Const.GameActorControl, 300));
            // The bar is shut: it hides its buttons, their colliders off, so a tap on the realm's opens nothing.
            Transform realm = hall.BaseTableGo.transform.Find("Hall_Func_Btn00");
            Assert.True(RunUntil(() => !realm.GetComponent<Z_Hall_FuncBtn>().scale_tran.gameObject.activeSelf, 100));
            UICamera.Click(realm.gameObject);
            RunUntil(() => false, 3);
            Assert.Null(hall.ComMainBg_tran.Find("JingjiePanel"));

            UICamera.Click(hall.transform.Find("bianqiangBtn").gameObject);
            C_GameHelper helper = hall.ComMainBg_tran.GetComponentInChildren<C_GameHelper>();
            var ask = Sent("getLevelTotalScore");
            Assert.Equal(1, ask.Params.GetInt("level"));
            Reply("getLevelTotalScore", Obj("result", 1, "aveTotalScore", 1000, "sendMessageID", ask.Params.GetInt("sendMessageID")));
            Assert.Equal("1000", helper.m_tuijianzhanli.text);
            Assert.StartsWith("[ff0000]", helper.m_currentzhanli.text);

            C_HelpPack[] packs = helper.m_table.GetComponentsInChildren<C_HelpPack>();
            Assert.Equal(2, packs.Length);
            // The skills are not open yet: their pack refuses with the game's tip and the helper stays.
            UICamera.Click(packs.Single(p => p.name_label.text == "Skills").jinru_btn_go);
            Assert.Equal("This function is not open yet", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.True(helper.gameObject.activeSelf);
            // The realm is: its pack closes the helper and opens the realm panel as the hall's button does.
            UICamera.Click(packs.Single(p => p.name_label.text == "Realm").jinru_btn_go);
            RunUntil(() => false, 3);
            Assert.False(helper.gameObject.activeSelf);
            Assert.NotNull(hall.ComMainBg_tran.Find("JingjiePanel"));
        }
    }
}
