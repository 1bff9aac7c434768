// The host's part of Unity: points the engine stand-in at this machine's folders, starts the stand-in server and the
// asset server stand-in at the addresses the game's settings name, registers what each scene holds at its root, loads
// the first scene and plays the native layer's reports at the start. Program.cs runs it with a console; the tests run
// it without one.
using System;
using System.Collections.Generic;
using System.IO;
using AssetServer.StandIn;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Host
{
    public static partial class HostStart
    {
        public static SfsStandInServer Server { get; private set; }

        /// <summary>The asset server stand-in (stubs/AssetServer), serving its pack set at the settings' assetServer.</summary>
        public static AssetStandInServer AssetServer { get; private set; }

        /// <summary>The build's channel, which the native layer reports with the device id (setDevID): "debug" (the debug
        /// login) unless set, e.g. hr_android for the game's own accounts (Program's --channel).</summary>
        public static string Channel { get; set; } = "debug";

        /// <summary>The game's folder (BrisaLio): BRISALIO_GAME, else found upwards from the program's folder.</summary>
        public static string GameFolder()
        {
            if (Environment.GetEnvironmentVariable("BRISALIO_GAME") != null) return Environment.GetEnvironmentVariable("BRISALIO_GAME");
            for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
                if (Directory.Exists(Path.Combine(d, "BrisaLio", "Resources"))) return Path.Combine(d, "BrisaLio");
            throw new DirectoryNotFoundException("BrisaLio not found above " + AppContext.BaseDirectory);
        }

        /// <summary>Boots the program: the start scene is MainMenu, or GSLogin2 / GM / Pressure.</summary>
        public static void Boot(string scene, string dataFolder)
        {
            EngineLoop.Reset();
            string game = GameFolder();
            Application.dataPath = game;
            Application.streamingAssetsPath = Path.Combine(game, "StreamingAssets");
            Application.persistentDataPath = Path.Combine(dataFolder, "persistent");
            Application.temporaryCachePath = Path.Combine(dataFolder, "cache");
            Resources.rootPath = Path.Combine(game, "Resources");

            if (Server != null) Server.Stop();
            Dictionary<string, string> config = ReadSettings(Path.Combine(Application.streamingAssetsPath, "config2.txt"));
            Server = new SfsStandInServer(config["loginZone"], int.Parse(config["port"])).Start().AnswerBoot(Path.Combine(Path.GetDirectoryName(game), "stubs", "Sfs2X", "Server", "BootData.txt"));
            // The asset server at the settings' address; when another program holds its port, at a free one that the
            // settings' address is forwarded to.
            if (AssetServer != null) AssetServer.Stop();
            string assets = ReadSettings(Path.Combine(Resources.rootPath, "Config", "config.txt"))["assetServer"];
            AssetServer = new AssetStandInServer(Path.Combine(Path.GetDirectoryName(game), "stubs", "AssetServer", "Packs")).Start(assets);
            WWW.Forward(assets, AssetServer.Address);

            Application.RegisterScene("GSLogin2", delegate { PrefabView.Scene("GSLogin2: GSLogin2"); });
            Application.RegisterScene("MainMenu", delegate { PrefabView.Scene(MainMenu); });
            Application.RegisterScene("Loading", delegate { PrefabView.Scene(Ui + @"
Loading: G_BaseDataLoading
  levelLoadingManager <- Prefabs/UI/loading/LoadingPanel"); });
            Application.RegisterScene("Level", delegate { PrefabView.Scene(Ui + Level); });
            Application.RegisterScene("Fight", delegate { PrefabView.Scene(Ui + Fight); });
            Application.RegisterScene("Arena", delegate { PrefabView.Scene(Ui + Arena); });
            Application.RegisterScene("GM", delegate { PrefabView.Scene("GM: GM_ToolsManager GMToolsServer"); });
            Application.RegisterScene("Pressure", delegate
            {
                // The load-test client's server is a setting of its own: point it at the stand-in.
                Z_PressureSConnectionGUI.serverName = config["loginZone"];
                Z_PressureSConnectionGUI.serverPort = int.Parse(config["port"]);
                PrefabView.Scene("Pressure: Z_PressureMainGUI");
            });
            Application.LoadLevel(scene);

            // The native layer's reports at the start, sent to the Platform object (lost when the first scene has none,
            // as the debug login's): the device id with the build's channel, and the network (1, WiFi).
            GameObject platform = GameObject.Find("Platform");
            if (platform != null)
            {
                platform.SendMessage("setDevID", SystemInfo.deviceUniqueIdentifier + ";" + Channel);
                platform.SendMessage("refreshNetState", "1");
            }
        }

        /// <summary>key=value lines, as the game's config readers take them.</summary>
        public static Dictionary<string, string> ReadSettings(string file)
        {
            Dictionary<string, string> r = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith("//") || eq < 0) continue;
                r[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return r;
        }
    }
}
