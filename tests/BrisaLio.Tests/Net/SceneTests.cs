using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 8 SCENE: a stage id (2xxxxxx) is entered only after the expenditure check, through the server's
    /// verifyEnterBattle; a city id (1xxxxxx) loads the Loading scene with Level next.</summary>
    [Collection("UnityEngine")]
    public class SceneTests : NetHost
    {
        const int Stage = 2000105;

        void StageNeeding(int power)
        {
            G_LevelInformation info = new G_LevelInformation();
            info.setLevelID(Stage);
            info.setLevelType("putong");
            G_LevelInformationControl.getInstance().getLevelInformationList().Add(info);
            C_Level_Status status = new C_Level_Status();
            status.setLevelID(Stage);
            status.setLevelDifficulty(1);
            status.setExpendPower(power);
            status.setExpendItem("0");
            C_Level_Status_Control.getInstance().getLevelStatusList().Add(status);
            G_GameDataCentre.currentDifficulty = 1;
            G_GameDataCentre.currentLevelID = 0;
        }

        [Fact]
        public void AStageWithEnoughStaminaIsAskedOfTheServer()
        {
            JoinMainZone("u8001");
            Player("u8001", 0).getPlayeInfo().setPower(10);
            StageNeeding(6);

            G_SceneManager.loadLevel(Stage, 1);

            ReceivedRequest sent = Sent("PlayerSceneInfo", "verifyEnterBattle");
            Assert.NotNull(sent);
            Assert.Equal(Stage, sent.Params.GetInt("levelID"));
            Assert.Equal(1, sent.Params.GetInt("difficulty"));
        }

        [Fact]
        public void AStageNeedingMoreStaminaThanHeldIsNotEntered()
        {
            JoinMainZone("u8002");
            Player("u8002", 0).getPlayeInfo().setPower(5);
            StageNeeding(6);
            G_GameDataCentre.g_isautofindpath = true;

            G_SceneManager.loadLevel(Stage, 1);

            RunUntil(() => false, 20);
            Assert.Null(Last("PlayerSceneInfo", "verifyEnterBattle"));
            Assert.False(G_GameDataCentre.g_isautofindpath); // the stamina branch stops auto path-finding
        }

        [Fact]
        public void ACityIdLoadsTheLoadingSceneWithTheCityNext()
        {
            BootToLoginZone();
            Player("u8003", 0);
            C_Level_Status city = new C_Level_Status();
            city.setLevelID(1000001);
            city.setLevelDifficulty(1);
            city.setLevelName("city");
            C_Level_Status_Control.getInstance().getLevelStatusList().Add(city);

            G_SceneManager.loadLevel(1000001, 100001);

            Assert.True(RunUntil(() => UnityEngine.Application.loadedLevelName == "Loading", 20));
            Assert.Equal(1000001, G_GameDataCentre.currentLevelID);
            Assert.Equal(1, G_GameDataCentre.currentLevelType);
            Assert.Equal("Level", Const.LoadName);
        }
    }
}
