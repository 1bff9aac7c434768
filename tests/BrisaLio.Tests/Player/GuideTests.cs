using System.Linq;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 71 GUIDE: the feature guides of the func table run at login (C_Player_GuideFunctionInfo.init) and
    /// on level events: a guide whose level is reached opens its feature and saves the open flags.</summary>
    [Collection("UnityEngine")]
    public class GuideTests : PlayerHost
    {
        const int Jiaojie = 6;   // Enum_Guide_function.jiaojie, open slot 4

        void Login(int level)
        {
            BootData = d =>
            {
                PlayerTests.Profession(d, 2);
                // func table (Func.getData): id, appear rule "type;value" (1 = player level), function, texts, kind, reward.
                d.AddRow("func", 901, "1;10", Jiaojie, "", "", 0, "");
            };
            BootMainZone();
            Z_Player_Function.destoryInstants();
            string closed = string.Join(",", Enumerable.Repeat("0", 58));
            Reply("PlayerInfo", Obj("u_id", Me, "BasicData", PlayerTests.Basic(5, level, 37, 2, 64, closed)));
        }

        [Fact]
        public void ReachingTheGuidesLevelOpensItsFeatureAndSavesIt()
        {
            Login(5);
            C_Player_GuideFunctionInfo guides = Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo();
            Assert.Equal(0, Z_Player_Function.getInstants().function_open[4]);
            Assert.False(guides.GetGuideFunctionIsFinis(Jiaojie));

            guides.UpdateGuideFunctionShowEvent("1", "9");
            Assert.Equal(0, Z_Player_Function.getInstants().function_open[4]);
            guides.UpdateGuideFunctionShowEvent("1", "10");
            Assert.Equal(1, Z_Player_Function.getInstants().function_open[4]);
            Assert.Equal("1", LastSent("playerOpenIcon").Params.GetUtfString("openIcon").Split(',')[4]);
        }
    }
}
