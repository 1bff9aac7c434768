/*
 * Drives the client from boot into the city as a player would, then checks that the touch
 * controller, the model's animator, the hall and the city-join message are all in place. A second
 * run answers the device check with loadReslut 1 and checks that the login manager never leaves
 * its login-zone state.
 */
using GameLoginManagerState = GameLoginManager.enum_statename;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Game
{
    [Collection("UnityEngine")]
    public class BootTests : GameHost
    {
        [Fact]
        public void FromTheStartToTheCityAsAPlayerGoes()
        {
            Assert.True(BootToCity());
            // The condition is always false, so this only lets the client run a fixed 30 steps
            // after reaching the city.
            RunUntil(() => false, 30);
            GameObject hero = G_GameDataCentre.mainPlayer;
            Assert.True(hero.GetComponent<Z_Player_Model_TouchController>().enabled);
            Assert.NotNull(hero.transform.Find("MainBone").GetComponent<Animator>());
            Assert.True(Z_Hall_MonoManager.Instance.gameObject.activeInHierarchy);
            Assert.True(Received("PlayerJoinCityInfoHandler"));
        }

        [Fact]
        public void ATooOldClientStaysAtTheLoginZone()
        {
            Boot();
            // The handler answers every loadDevID request with only loadReslut set to 1, which
            // this test treats as the too-old-client reply.
            Server.SetExtensionHandler("loadDevID", q => q.Session.SendExtensionResponse("loadDevID", Obj("loadReslut", 1)));
            Assert.True(RunUntil(() => Received("loadDevID")));

            // Fifty more steps give the login manager time to move on, which it must not do.
            RunUntil(() => false, 50);
            Assert.Equal(GameLoginManagerState.loginzone, GameLoginManager.getInstane().CurrentStateName);
        }
    }
}
