using System;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 82 INFRA: per-player settings kept in PlayerPrefs through G_PlayerPrefsHandler.</summary>
    [Collection("UnityEngine")]
    public class InfraTests : PlayerHost
    {
        [Fact]
        public void ThePlayersTownPositionIsStoredUnderItsOwnIdAndReadBack()
        {
            BootMainZone();
            string uid = "u-" + Guid.NewGuid().ToString("N");
            PlayerDevID.getInstants().u_id = uid;
            G_PlayerPrefsHandler.getInstance().updatePlayerPos(new Vector3(1.5f, 0f, -2f));

            Assert.Equal("1.5;0;-2", PlayerPrefs.GetString(uid + G_PlayerPrefsHandler.suffix_player_pos));
            Assert.Equal(new Vector3(1.5f, 0f, -2f), G_PlayerPrefsHandler.getInstance().getPlayerPos());
            PlayerDevID.getInstants().u_id = uid + "-other";
            Assert.Equal(Vector3.zero, G_PlayerPrefsHandler.getInstance().getPlayerPos());
        }

        [Fact]
        public void LevelOpenPromptsAreRememberedPerPlayer()
        {
            BootMainZone();
            string uid = "u-" + Guid.NewGuid().ToString("N");
            Z_Player_Manager.getInstants().setU_id(uid);
            G_PlayerPrefsHandler prefs = G_PlayerPrefsHandler.getInstance();
            Assert.False(prefs.checkAlreadyPromptOpen(2000101));
            prefs.updateOpenLevelPrompt(2000101);
            prefs.updateOpenLevelPrompt(2000305);
            Assert.True(prefs.checkAlreadyPromptOpen(2000101));
            Assert.True(prefs.checkAlreadyPromptOpen(2000305));
            Assert.Equal("2000101;2000305", PlayerPrefs.GetString(G_PlayerPrefsHandler.key_openLevelPrompt + uid));

            Z_Player_Manager.getInstants().setU_id(uid + "-other");
            Assert.False(prefs.checkAlreadyPromptOpen(2000101));
        }
    }
}
