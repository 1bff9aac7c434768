using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 7 ASSETS: the main menu's asset check fetches the pack list from the asset server (the settings'
    /// assetServer, here a listener the test starts), the city shows the download panel, and the packs are fetched,
    /// counted on the panel and unpacked where the game reads them; a pack missing on the server is refused by its
    /// size. Also: a pack already on disk is unpacked only when its MD5 matches the asset list's; otherwise it is
    /// deleted for a new download.</summary>
    [Collection("UnityEngine")]
    public class AssetsTests : NetHost
    {
        bool checkAssets;

        protected override void WithBootData(SfsBootData d)
        {
            if (!checkAssets) return;
            // The scene's asset manager checks for downloads (its isNeedDownLoad), the platform reports a phone network
            // (2), the hero is level 25 (which asks for the download) and the city is the download's city (ClientConst).
            G_AssetManager.getInstance().isNeedDownLoad = true;
            GameObject.Find("Platform").SendMessage("refreshNetState", "2");
            d.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("BasicData", With(d.Reply("PlayerInfo", "Key=getData.ALL").GetSFSArray("BasicData"), 5, 25));
            d.Reply("loadDevID").PutSFSArray("clientConst", With(d.Reply("loadDevID").GetSFSArray("clientConst"), 90, 1000001, 91, 1));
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

        static string Md5(byte[] b) { return Convert.ToHexString(MD5.HashData(b)).ToLowerInvariant(); }

        static byte[] Zip(string entry, byte[] content)
        {
            MemoryStream m = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true))
            using (Stream s = zip.CreateEntry(entry).Open()) s.Write(content, 0, content.Length);
            return m.ToArray();
        }

        [Fact]
        public void TheCityPanelCountsTheDownloadedPacksAndTheirFilesLandWhereTheGameReadsThem()
        {
            // The server's folder: the pack list (Config/Android) and the packs (Android/). Two scene packs are there,
            // the enemy pack that the list also asks for is not.
            string served = Path.Combine(Path.GetTempPath(), "BrisaLio.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(served, "Config", "Android"));
            Directory.CreateDirectory(Path.Combine(served, "Android"));
            string[] files = { "hall" + Guid.NewGuid().ToString("N"), "gate" + Guid.NewGuid().ToString("N"), "wolf" + Guid.NewGuid().ToString("N") };
            string[] packs = { "sceneData1", "sceneData2", "enemyData1" };
            string[] dirs = { "5", "6", "1" };
            StringBuilder list = new StringBuilder();
            StringBuilder zips = new StringBuilder();
            for (int i = 0; i < 3; i++)
            {
                byte[] content = Encoding.UTF8.GetBytes("bundle " + files[i]);
                byte[] zip = Zip("Prefab/" + files[i] + ".assetbundle", content);
                if (i < 2) File.WriteAllBytes(Path.Combine(served, "Android", packs[i] + ".zip"), zip);
                list.Append(dirs[i] + "," + files[i] + "," + content.Length + "," + Md5(content) + "\n");
                zips.Append("8," + packs[i] + "," + zip.Length + "," + Md5(zip) + "\n");
            }
            foreach (string empty in new[] { "sceneData3", "enemyData2", "enemyData3", "enemyData4" }) zips.Append("8," + empty + ",0,0\n");
            File.WriteAllText(Path.Combine(served, "Config", "Android", "DownZipFileList.txt"), list.ToString() + zips);

            HttpListener http = new HttpListener();
            http.Prefixes.Add(BrisaLio.Host.HostStart.ReadSettings(Path.Combine(BrisaLio.Host.HostStart.GameFolder(), "Resources", "Config", "config.txt"))["assetServer"]);
            http.Start();
            Task.Run(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext c;
                    try { c = http.GetContext(); } catch (Exception) { return; }
                    string f = Path.Combine(served, c.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(f)) c.Response.OutputStream.Write(File.ReadAllBytes(f));
                    else c.Response.StatusCode = 404;
                    c.Response.Close();
                }
            });
            try
            {
                checkAssets = true;
                Assert.True(BootToCity());
                Assert.True(RunUntil(() => G_AssetLoadPanelManager.isExist(), 300));
                G_AssetLoadPanelManager panel = G_AssetLoadPanelManager.getInstance();
                // On the phone network the packs wait for the panel's start button: 7 packs listed, 2 steps each, the 4
                // that need nothing count as done.
                Assert.Equal("8/14", panel.label.text);
                Assert.True(panel.startSprite.gameObject.activeSelf);

                UICamera.Click(panel.transform.Find("startBtn").gameObject);
                List<string> shown = new List<string> { panel.label.text };
                Assert.True(RunUntil(() =>
                {
                    if (shown[shown.Count - 1] != panel.label.text) shown.Add(panel.label.text);
                    return Log.Exists(l => l.Contains("download fail size not right."));
                }, 2000));

                // Each fetched pack counts once fetched and once unpacked (the first done before the second starts); the
                // missing one is refused by its size.
                Assert.Equal("8/14", shown[0]);
                Assert.Contains("10/14", shown);
                Assert.Equal("12/14", shown[shown.Count - 1]);
                string prefab = G_AssetManager.getSceneRoot(false, true) + "Prefab/";
                Assert.Equal("bundle " + files[0], File.ReadAllText(prefab + files[0] + ".assetbundle"));
                Assert.Equal("bundle " + files[1], File.ReadAllText(prefab + files[1] + ".assetbundle"));
                Assert.False(File.Exists(G_AssetManager.getEnemyRoot(false, true) + "Prefab/" + files[2] + ".assetbundle"));
                // Claiming the download reward before the download is done is refused.
                UICamera.Click(panel.transform.Find("startBtn").gameObject);
                Assert.Equal("Not finished yet", Z_Tip_Manager.getInstants().ShowTipLabelText);
                Assert.False(Received("downloadReward"));
            }
            finally
            {
                http.Stop();
            }
        }

        string Pack(out string root)
        {
            BootWithTables();
            root = G_AssetManager.getRoot(false, false);
            string name = "/pack-" + Guid.NewGuid().ToString("N") + ".zip";
            Directory.CreateDirectory(root);
            using (ZipArchive zip = ZipFile.Open(root + name, ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("a.txt").Open()))
                w.Write("hello");
            return name;
        }

        [Fact]
        public void APackWithTheListedMd5IsUnpacked()
        {
            string root;
            string name = Pack(out root);
            string md5 = G_AssetManager.GetMD5HashFromFile(root + name);
            string outDir = name.Replace(".zip", "/");
            G_DownLoadZipHandler h = new G_DownLoadZipHandler(new G_AssetInfo(name, outDir, new FileInfo(root + name).Length, md5, "", ""), true);

            h.startDownLoad();

            // The unpacking runs on its own thread: frames go on, in real time, until it is done.
            Assert.True(RunUntil(() => { System.Threading.Thread.Sleep(1); return h.getState() == G_DownLoadZipHandler.PROGRESS_DONE; }, 3000));
            Assert.Equal("hello", File.ReadAllText(root + outDir + "a.txt"));
        }

        [Fact]
        public void APackWithAnotherMd5IsDeletedAndWaitsForDownload()
        {
            string root;
            string name = Pack(out root);
            G_DownLoadZipHandler h = new G_DownLoadZipHandler(new G_AssetInfo(name, "/x/", 1, "00000000000000000000000000000000", "", ""), true);

            h.startDownLoad();
            RunUntil(() => false, 5);

            Assert.False(File.Exists(root + name));
            Assert.Equal(G_DownLoadZipHandler.PROGRESS_WAIT, h.getState());
        }
    }
}
