using System;
using System.IO;
using BrisaLio.Host;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 7 ASSETS: the main menu's asset check fetches the pack list from the asset server stand-in (the
    /// settings' assetServer, started by the host), the city shows the download panel for a level-25 hero, and the packs
    /// are fetched, counted on the panel and unpacked where the game reads them; a pack the server lacks is refused (its
    /// 404 leaves no bytes, refused by their size). Also: a pack already on the device is unpacked without a download
    /// when its MD5 is the list's, and deleted and fetched anew when it is not.</summary>
    [Collection("UnityEngine")]
    public class AssetsTests : NetHost
    {
        Action<string> onDevice = delegate { };
        bool level25;

        protected override void WithBootData(SfsBootData d)
        {
            // The asset manager keeps the data folder of the process's first start (it reads its paths once): the packs
            // an earlier test's start downloaded there are cleared, as on a new device.
            string root = G_AssetManager.getRoot(false, false);
            if (Directory.Exists(root + "Download")) Directory.Delete(root + "Download", true);
            onDevice(root);
            if (!level25) return;
            // The hero is level 25, which asks for the download.
            d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("BasicData", With(d.Reply("PlayerInfo", "Key=getData.ALL").GetSFSArray("BasicData"), 5, 25));
        }

        /// <summary>The array with the ints at the given places changed (numbers are read back by the game as it
        /// reads them, int or float).</summary>
        static SFSArray With(ISFSArray a, params int[] at)
        {
            SFSArray r = new SFSArray();
            for (int i = 0; i < a.Size(); i++)
            {
                int k = Array.FindIndex(at, v => v == i);
                string s = null;
                try { s = a.GetUtfString(i); } catch (InvalidCastException) { }
                if (k >= 0 && k % 2 == 0) r.AddInt(at[k + 1]);
                else if (s != null) r.AddUtfString(s);
                else r.AddFloat(a.GetFloat(i));
            }
            return r;
        }

        static string Served(string path)
        {
            return Path.Combine(HostStart.AssetServer.Folder, path);
        }

        [Fact]
        public void TheCityPanelCountsTheDownloadedPacksAndTheirFilesLandWhereTheGameReadsThem()
        {
            level25 = true;
            // The server lacks the enemy pack that its list names.
            onDevice = delegate { HostStart.AssetServer.Withhold("Android/enemyData1.zip"); };
            Assert.True(BootToCity());
            Assert.Contains("/Config/Android/DownZipFileList.txt", HostStart.AssetServer.Requests);
            Assert.True(RunUntil(() => G_AssetLoadPanelManager.isExist(), 300));
            G_AssetLoadPanelManager panel = G_AssetLoadPanelManager.getInstance();

            // On WiFi the packs download without the start button: 7 packs listed, 2 steps each, the 4 that need
            // nothing count as done, each fetched pack counts once fetched and once unpacked; the missing one is refused.
            Assert.True(RunUntil(() => panel.label.text == "12/14" && Log.Exists(l => l.Contains("download fail size not right.")), 2000));
            string root = G_AssetManager.getRoot(false, false);
            Assert.Equal(File.ReadAllText(Served("Config/Android/DownZipFileList.txt")), File.ReadAllText(root + "Config/DownZipFileList.txt"));
            Assert.Equal("blank bundle city_hall\n", File.ReadAllText(root + "Download/LevelAsset/Prefab/city_hall.assetbundle"));
            Assert.Equal("blank bundle city_gate\n", File.ReadAllText(root + "Download/LevelAsset/Prefab/city_gate.assetbundle"));
            Assert.False(File.Exists(root + "Download/EnemyAsset/Prefab/wolf.assetbundle"));
            // Claiming the download reward before the download is done is refused.
            UICamera.Click(panel.transform.Find("startBtn").gameObject);
            Assert.Equal("Not finished yet", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.False(Received("downloadReward"));
        }

        [Fact]
        public void APackOnTheDeviceIsUnpackedWhenItsMd5IsTheListsAndFetchedAnewWhenNot()
        {
            // The device holds the first scene pack as the server has it and a damaged second one; the server lacks the
            // first from now on.
            onDevice = root =>
            {
                File.Copy(Served("Android/sceneData1.zip"), root + "sceneData1.zip");
                File.WriteAllText(root + "sceneData2.zip", "damaged");
                HostStart.AssetServer.Withhold("Android/sceneData1.zip");
            };
            Assert.True(BootToCity());
            string prefab = G_AssetManager.getRoot(false, false) + "Download/LevelAsset/Prefab/";

            // The packs download in the city's background on WiFi, one at a time.
            Assert.True(RunUntil(() => File.Exists(prefab + "city_hall.assetbundle") && File.Exists(prefab + "city_gate.assetbundle"), 2000));
            Assert.DoesNotContain("/Android/sceneData1.zip", HostStart.AssetServer.Requests);
            Assert.Contains("/Android/sceneData2.zip", HostStart.AssetServer.Requests);
        }
    }
}
