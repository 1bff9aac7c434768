using BrisaLio.Tests.Game;
using BrisaLio.Tests.Modes;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 75 AUDIO: the city's background music (G_CityManager -> G_MusicManager.playBgMusic, the music config
    /// naming none for the city: the default clip), the settings' sound page (G_AudioPanel) muting music and effects
    /// and keeping the choice, the 22 effect sources (5 system, 5 own fight, 5 other players', the rest monsters).</summary>
    [Collection("UnityEngine")]
    public class AudioTests : EventsHost
    {
        [Fact]
        public void TheCityPlaysItsMusicAndTheSoundPageMutesMusicAndEffects()
        {
            BootWith = d => PlayerData(d, At.OpenIcon, HallOpened(14));
            ConnectMainZone();
            Assert.True(G_MusicManager.bgMusicSource.isPlaying);
            Assert.True(G_MusicManager.bgMusicSource.loop);
            Assert.EndsWith("Music1003", G_MusicManager.bgMusicSource.clip.name);

            HallButton(14);
            G_SettingManager ui = G_SettingManager.getInstance();
            Click(ui, "mainPanel/audioBtn");
            Click(ui, "audioPanel/musicOffBtn");
            Click(ui, "audioPanel/effectOffBtn");
            Assert.True(G_MusicManager.bgMusicSource.mute);
            Assert.Equal("icon_off", ui.m_audiomanager.musicIcon.spriteName);
            Click(ui, "audioPanel/saveBtn");
            Assert.Equal(0, G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_music));
            Assert.Equal(0, G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_effect));

            // A system sound plays on a muted source.
            int source = G_MusicManager.playEffectMusic("sys10");
            Assert.True(G_MusicManager.effectMusicSources[source].mute);

            // Music back on, then left without saving: the page goes back to the saved choice.
            Click(ui, "audioPanel/musicOnBtn");
            Assert.False(G_MusicManager.bgMusicSource.mute);
            Click(ui, "audioPanel/cancelBtn");
            Assert.True(G_MusicManager.bgMusicSource.mute);
        }

        [Fact]
        public void ASixthSystemSoundCutsTheFirstAndOwnFightSoundsBeyondFiveAreDropped()
        {
            EngineLoop.Reset();
            Resources.rootPath = System.IO.Path.Combine(BrisaLio.Host.HostStart.GameFolder(), "Resources");
            G_MusicManager.effectMusicObj = null;
            G_MusicManager.isCanPlayEffect = true;
            for (int i = 0; i < 5; i++) Assert.Equal(i, G_MusicManager.playEffectMusic("sys0" + i, true, true));
            Assert.Equal(0, G_MusicManager.playEffectMusic("sys05", true, true));
            Assert.EndsWith("sys05", G_MusicManager.effectMusicSources[0].clip.name);

            for (int i = 0; i < 5; i++) Assert.Equal(5 + i, G_MusicManager.playEffectMusic("hit", true, true, 0, 1));
            Assert.Equal(-1, G_MusicManager.playEffectMusic("hit", true, true, 0, 1));
            Assert.Equal(10, G_MusicManager.playEffectMusic("hit", false, true, 0, 1));
            Assert.Equal(15, G_MusicManager.playEffectMusic("roar", false, true, 1, 1));
        }
    }
}
