using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 7 ASSETS: a pack already on disk is unpacked only when its MD5 matches the asset list's; otherwise it
    /// is deleted for a new download. (The download itself needs the asset server: not run here.)</summary>
    [Collection("UnityEngine")]
    public class AssetsTests : NetHost
    {
        string Pack(out string root)
        {
            BootWithTables();
            new GameObject("AssetManager").AddComponent<G_AssetManager>();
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
