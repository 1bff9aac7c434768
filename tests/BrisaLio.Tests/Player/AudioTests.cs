using System.Linq;
using BrisaLio.Tests.Modes;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 75 AUDIO: the city's background music (G_CityManager -> G_MusicManager.playBgMusic, the music config
    /// naming none for the city: the default clip), the settings' sound page (G_AudioPanel) muting music and effects
    /// and keeping the choice, a system sound (a new mail's) played muted.</summary>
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

            // A new mail comes in: its system sound plays on a muted source.
            Reply("playerMail", Obj("method", "updateMail", "mail_data", Arr(Arr("m1", Uid, "Lio", "u200", "Brisa", "Hi",
                new Sfs2X.Util.ByteArray(new byte[0]), 0, Arr(0), 0, 1, 0, 10, "3600", 0, "0"))));
            AudioSource mail = G_MusicManager.effectMusicSources.Single(a => a.clip != null && a.clip.name.EndsWith("sys03"));
            Assert.True(mail.mute);

            // Music back on, then left without saving: the page goes back to the saved choice.
            Click(ui, "audioPanel/musicOnBtn");
            Assert.False(G_MusicManager.bgMusicSource.mute);
            Click(ui, "audioPanel/cancelBtn");
            Assert.True(G_MusicManager.bgMusicSource.mute);
        }
    }
}
