using BrisaLio.Tests.Game;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 75 AUDIO: background music and the 22 effect sources of G_MusicManager (5 system, 5 own fight,
    /// 5 other players', the rest monsters), and mute kept across the lazily built sources.</summary>
    [Collection("UnityEngine")]
    public class AudioTests : GameHost
    {
        public AudioTests()
        {
            EngineLoop.Reset();
            Resources.rootPath = System.IO.Path.Combine(BrisaLio.Host.HostStart.GameFolder(), "Resources");
            G_MusicManager.bgMusicObj = null;
            G_MusicManager.effectMusicObj = null;
            G_MusicManager.isBgMute = false;
            G_MusicManager.isEffectMute = false;
            G_MusicManager.isCanPlayEffect = true;
        }

        [Fact]
        public void BackgroundMusicLoopsTheNamedClipAndAMuteSetBeforeItIsKept()
        {
            G_MusicManager.muteBgMusic();
            G_MusicManager.playBgMusic("Music1001");
            Assert.True(G_MusicManager.bgMusicSource.isPlaying);
            Assert.True(G_MusicManager.bgMusicSource.loop);
            Assert.EndsWith("Music1001", G_MusicManager.bgMusicSource.clip.name);
            Assert.True(G_MusicManager.bgMusicSource.mute);
        }

        [Fact]
        public void ASixthSystemSoundCutsTheFirstAndOwnFightSoundsBeyondFiveAreDropped()
        {
            for (int i = 0; i < 5; i++) Assert.Equal(i, G_MusicManager.playEffectMusic("sys0" + i, true, true));
            Assert.Equal(0, G_MusicManager.playEffectMusic("sys05", true, true));
            Assert.EndsWith("sys05", G_MusicManager.effectMusicSources[0].clip.name);

            for (int i = 0; i < 5; i++) Assert.Equal(5 + i, G_MusicManager.playEffectMusic("hit", true, true, 0, 1));
            Assert.Equal(-1, G_MusicManager.playEffectMusic("hit", true, true, 0, 1));
            Assert.Equal(10, G_MusicManager.playEffectMusic("hit", false, true, 0, 1));
            Assert.Equal(15, G_MusicManager.playEffectMusic("roar", false, true, 1, 1));
        }

        [Fact]
        public void NoEffectPlaysWhileEffectsAreSwitchedOff()
        {
            G_MusicManager.isCanPlayEffect = false;
            Assert.Equal(-1, G_MusicManager.playEffectMusic("sys01"));
        }
    }
}
