// The host's part of Unity: points the engine stand-in at this machine's folders, starts the stand-in server at
// the address the game's settings name, registers what each scene holds at its root and the prefabs the start
// path loads, then loads the first scene. Program.cs runs it with a console; the tests run it without one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Host
{
    public static class HostStart
    {
        public static SfsStandInServer Server { get; private set; }

        /// <summary>The game's folder (002_BrisaLio): BRISALIO_GAME, else found upwards from the program's folder.</summary>
        public static string GameFolder()
        {
            if (Environment.GetEnvironmentVariable("BRISALIO_GAME") != null) return Environment.GetEnvironmentVariable("BRISALIO_GAME");
            for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
                if (Directory.Exists(Path.Combine(d, "002_BrisaLio", "Resources"))) return Path.Combine(d, "002_BrisaLio");
            throw new DirectoryNotFoundException("002_BrisaLio not found above " + AppContext.BaseDirectory);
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
            Server = new SfsStandInServer(config["loginZone"], int.Parse(config["port"])).Start();

            RegisterPrefabs();
            Application.RegisterScene("GSLogin2", delegate { Root("GSLogin2", typeof(GSLogin2)); });
            Application.RegisterScene("MainMenu", MainMenu);
            Application.RegisterScene("Loading", delegate { Ui(); Root("Loading", typeof(G_BaseDataLoading)); });
            Application.RegisterScene("Level", delegate { Ui(); Root("sceneManager", typeof(G_CityManager)); });
            Application.RegisterScene("Fight", delegate { Ui(); Root("FightUI", typeof(Z_FightUI_Manager)); Root("sceneManager", typeof(G_FightManager)); });
            Application.RegisterScene("Arena", delegate { Ui(); Root("FightUI", typeof(Z_FightUI_Manager)); Root("sceneManager", typeof(G_ArenaManager)); });
            Application.RegisterScene("GM", delegate { Root("GM", typeof(GM_ToolsManager), typeof(GMToolsServer)); });
            Application.RegisterScene("Pressure", delegate
            {
                // The load-test client's server is a setting of its own: point it at the stand-in.
                Z_PressureSConnectionGUI.serverName = config["loginZone"];
                Z_PressureSConnectionGUI.serverPort = int.Parse(config["port"]);
                Root("Pressure", typeof(Z_PressureMainGUI));
            });
            Application.LoadLevel(scene);
        }

        static void MainMenu()
        {
            Root("GameLoginManager", typeof(GameLoginManager));
            Root("Login", typeof(C_Login));
            Root("Server", typeof(SConnectionGUI), typeof(NetworkManager), typeof(ChatManager), typeof(BattleZoneManager));
            Root("Platform", typeof(LocalApi), typeof(LogSender), typeof(EventHandle));
            GameObject ui = Ui();
            Child(ui, "MainMenu", typeof(MainMenuManager));
            Child(ui, "InitLoading", typeof(G_InitLoadingPanel));
            // The server list's table sits in its own clipping panel.
            foreach (C_ServerPacks packs in ui.GetComponentsInChildren<C_ServerPacks>(true)) packs.m_table.gameObject.AddComponent<UIPanel>();
        }

        static void RegisterPrefabs()
        {
            Resources.RegisterPrefab("Prefabs/Server/LoginZoneManager", typeof(LoginZoneManager));
            RegisterPrefab("UI/Base/AffirmPanel", typeof(C_AffirmManager));
            RegisterPrefab("UI/MenuGongGao", typeof(C_MenuGongGaoManager));
            RegisterPrefab("UI/loading/LoadingPanel", typeof(G_LevelLoadingManager));
            RegisterPrefab("UI/TouXiang/HeadPortraitManager", typeof(G_HeadPortraitManager));
        }

        /// <summary>A prefab under Prefabs/ as the project holds it: the component, and a child object for each of
        /// its public GameObject, Transform or component fields (the prefab's own references).</summary>
        public static GameObject RegisterPrefab(string path, Type type)
        {
            GameObject go = Resources.RegisterPrefab("Prefabs/" + path, type);
            Component c = go.GetComponent(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                bool isGo = f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform);
                if (f.GetValue(c) != null || !(isGo || (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract))) continue;
                GameObject child = isGo
                    ? Resources.RegisterPrefab("Prefabs/" + path + "/" + f.Name)
                    : Resources.RegisterPrefab("Prefabs/" + path + "/" + f.Name, f.FieldType);
                child.transform.parent = go.transform;
                f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)child : f.FieldType == typeof(Transform) ? child.transform : child.GetComponent(f.FieldType));
            }
            return go;
        }

        /// <summary>The UI root every scene holds (G_PanelRoot with its roots and cameras).</summary>
        static GameObject Ui()
        {
            return Root("UI Root", typeof(G_PanelRoot), typeof(C_WaiteControl));
        }

        static GameObject Root(string name, params Type[] components)
        {
            return Child(null, name, 5, components);
        }

        static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            return Child(parent, name, 5, components);
        }

        static GameObject Child(GameObject parent, string name, int depth, params Type[] components)
        {
            // As a scene loads: every field is set before the objects wake.
            GameObject go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.parent = parent.transform;
            foreach (Type t in components)
            {
                Component c = go.AddComponent(t);
                if (depth > 0) Wire(c, go, depth - 1);
            }
            go.SetActive(true);
            return go;
        }

        /// <summary>What a scene file sets in the inspector: each public GameObject or component field left empty
        /// gets a child object of that name holding that component.</summary>
        static void Wire(Component c, GameObject go, int depth)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(c, Child(go, f.Name, depth));
                else if (f.FieldType == typeof(Transform))
                    f.SetValue(c, Child(go, f.Name, depth).transform);
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                {
                    // A field naming a component that an object above holds refers to that one.
                    Component[] up = go.GetComponentsInParent(f.FieldType, true);
                    f.SetValue(c, up.Length > 0 ? up[0] : Child(go, f.Name, depth, f.FieldType).GetComponent(f.FieldType));
                }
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
