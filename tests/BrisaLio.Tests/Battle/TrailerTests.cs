using BrisaLio;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>TRAILER: skipping a trailer (Trailer_SkipButton click -> GalvaTraManager.OnEnd, ended in its next
    /// Update). The trailer prefabs and their animator controllers are art not in the source, so the trailer is an
    /// object holding the manager and its animator as the prefab does.</summary>
    [Collection("UnityEngine")]
    public class TrailerTests : BattleHost
    {
        [Fact]
        public void TheSkipButtonEndsThePlayingTrailerOnceAndRecordsItAsSeen()
        {
            BootPlayer();
            GameObject trailer = new GameObject("Intro_01(Clone)");
            GalvaTraManager manager = trailer.AddComponent<GalvaTraManager>();
            manager.animator = trailer.AddComponent<Animator>();
            int finished = 0;
            manager.onFinish = delegate { finished++; };
            GameObject skip = new GameObject("Skip");
            skip.transform.parent = trailer.transform;
            skip.AddComponent<Trailer_SkipButton>();
            G_GameDataCentre.Trailer_Data.IsPlaying = true;
            GalvaTraManager.finishedTrailerName.Clear();
            int mark = Log.Count;

            UICamera.Click(skip);
            Assert.Equal(0, finished);                            // ended from the manager's next frame
            RunUntil(() => false, 3);

            Assert.Equal(1, finished);
            Assert.Equal(new[] { "Intro_01" }, GalvaTraManager.finishedTrailerName);
            Assert.False(G_GameDataCentre.Trailer_Data.IsPlaying);
            Assert.False(manager.animator.enabled);
            Assert.Equal("", ExceptionsSince(mark));
        }
    }
}
