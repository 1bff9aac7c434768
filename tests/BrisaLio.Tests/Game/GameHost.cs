using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BrisaLio.Host;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Tests.Game
{
    /// <summary>
    /// The program started as the host starts it (first scene, stand-in server at the settings' address), with a
    /// fresh data folder, the log collected and frames run until a condition holds.
    /// </summary>
    public abstract class GameHost : IDisposable
    {
        protected readonly List<string> Log = new List<string>();
        private string dataFolder;
        protected SfsStandInServer Server { get { return HostStart.Server; } }

        protected GameHost()
        {
            Application.logMessageReceived += OnLog;
        }

        private void OnLog(string condition, string stackTrace, LogType type)
        {
            // A reply whose handling threw is logged by the game as an error ("Exception handling response ..."): the log
            // holds it as an exception, so a test's check for logged exceptions fails on it too.
            if (type == LogType.Error && condition.StartsWith("Exception handling response")) type = LogType.Exception;
            Log.Add(type + ": " + condition + (type == LogType.Exception ? "\n" + stackTrace : ""));
        }

        protected void Boot(string scene = "MainMenu")
        {
            Start(scene, Path.Combine(Path.GetTempPath(), "BrisaLio.Tests", Guid.NewGuid().ToString("N")));
        }

        /// <summary>The program stopped and started again on the data folder of its last start (as the host's fixed folder
        /// is), the stand-in server started anew with its boot data and the test's rows.</summary>
        protected void Restart()
        {
            Stop();
            Start("MainMenu", dataFolder);
        }

        private void Start(string scene, string data)
        {
            // A program starts without the static state an earlier test's run left: no request queued, no asset check
            // done, no level load asked for or level stood in, no network state reported, no tables' versions or data
            // folder of that run, no open functions, city quests, open talk, tournament return, workshop synthesis or
            // pending helper or function-open popup, refining room, trailers seen, teammates queued to befriend or sweep
            // refresh of its player.
            ServerSendList.getInstants().clearMessage();
            G_GameDataCentre.currentLevelID = 0;
            G_GameDataCentre.currentLevelType = 0;
            G_GameDataCentre.isFirstDistrict = true;
            G_GameDataCentre.mainPlayer = null;
            G_GameDataCentre.needAddFiendList.Clear();
            G_GameDataCentre.isCheckLocalDataFinish = false;
            typeof(Version_Data_Control).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(SL_FileManager).GetField("s_cInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Z_Player_Manager.Instants = null;
            Z_Scene_AtHome_Manager.Instants = null;
            Z_Player_Function.destoryInstants();
            FuncControl.instance = null;
            VipControl.instance = null;
            Z_Hall_MonoManager.isCloseFuncBtns = false;
            Z_Hall_MonoManager.isShowGameHelper = false;
            C_NewbieGuideManager.g_functionisshow = false;
            Z_TalkManager.g_talkshow = false;
            C_FengShengPanelManager.g_isfengsheng = false;
            SL_StateDiagram_GongFangHeChengManager.s_bHeChengResultFlag = false;
            SL_StateDiagram_GongFangHeChengManager.s_bPlayHechengProcess = false;
            SL_StateDiagram_GongFangHeChengManager.s_nHeChengStarLv = 0;
            SL_StateDiagram_GongFangHeChengManager.s_bHasShowItemTips = true;
            PlayerDevID.Instants = null;
            Lianqige.instance = null;
            GalvaTraManager.finishedTrailerName.Clear();
            C_SweepPanelManager.g_refresh = false;
            C_SoulEaterManager.g_allenable = true;   // no soul eater waiting for an answer
            typeof(G_PlayerPrefsHandler).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Nor the store rows or mute list of that run's tables and chat server, its signed-in account, debug login id
            // or login notice, its hero's camera target.
            G_GameDataCentre.cameraPlayer = null;
            DemonStore_Data_Control.instance = null;
            GmManager.Instants = null;
            GSLogin2.Playeraccountid = null;
            AlsaVel.loginInfo = null;
            SL_GongGaoManager.GetInstance().SetGongGaoInfoByType("logingonggao", string.Empty);
            dataFolder = data;
            HostStart.Boot(scene, data);
            // After the game's folder is set: Const reads its tables from it.
            Const.LoadName = string.Empty;
            Const.currentNetState = Const.NET_WORK_STATE_WIFI;
            WithBootData(Server.BootData());
        }

        /// <summary>A test's rows and replies on top of the stand-in's boot data, before the program asks for any.</summary>
        protected virtual void WithBootData(SfsBootData data)
        {
        }

        /// <summary>From the program's start to the city as a player goes: the stand-in answers the boot with its data,
        /// the main menu's server button, a server of the list, the confirm and Start buttons are clicked. True once the
        /// city (the Level scene) has its hero.</summary>
        protected bool BootToCity()
        {
            Boot();
            return EnterCity();
        }

        /// <summary>From the booted program's main menu into the city, as BootToCity goes on after the boot.</summary>
        protected bool EnterCity()
        {
            if (!RunUntil(() => GameLoginManager.getInstane().CurrentStateName == GameLoginManager.enum_statename.game, 1000)) return false;
            PickServer();
            UICamera.Click(MainMenuManager.getInstance().selectMenu.m_startobj);
            return RunUntil(() => Application.loadedLevelName == "Level" && G_GameDataCentre.mainPlayer != null
                && G_GameDataCentre.mainPlayer.GetComponent<Z_Player_Model_TouchController>() != null, 3000);
        }

        /// <summary>The main menu's server button, the list's first server and the confirm button clicked.</summary>
        protected static void PickServer()
        {
            MainMenuManager menu = MainMenuManager.getInstance();
            UICamera.Click(menu.transform.Find("serverBtn").gameObject);
            UICamera.Click(menu.m_servermanager.GetComponentInChildren<C_ServerPack>().gameObject);
            UICamera.Click(menu.m_servermanager.transform.Find("confirmBtn").gameObject);
        }

        /// <summary>The guide frame (C_GuideFrameMono) that comes on the button, showing that text.</summary>
        protected C_GuideFrameMono GuideFrame(Transform button, string text)
        {
            Xunit.Assert.True(RunUntil(() => button.Find("guideframe") != null && button.Find("guideframe").gameObject.activeSelf, 100), "no guide on " + button.name);
            C_GuideFrameMono frame = button.Find("guideframe").GetComponent<C_GuideFrameMono>();
            Xunit.Assert.Equal(text, frame.m_showlabel.text);
            return frame;
        }

        /// <summary>The hall's function button of that index (Z_Hall_MonoManager.UpdateFunctionButtons) tapped as a player
        /// taps it: a bar that hides it (its collider off) opened by its toggle first, the button tapped once it is out.</summary>
        protected void HallButton(int index)
        {
            Z_Hall_MonoManager hall = Z_Hall_MonoManager.Instance;
            string name = "Hall_Func_Btn" + index.ToString("d2");
            RunUntil(() => hall.BaseTableGo.transform.Find(name) != null || hall.UpTableGo.transform.Find(name) != null, 100);
            Transform button = hall.BaseTableGo.transform.Find(name) ?? hall.UpTableGo.transform.Find(name);
            Xunit.Assert.True(button != null, "no " + name);
            if (!button.collider.enabled) UICamera.Click(hall.hall_func_btn03_go);
            Xunit.Assert.True(RunUntil(() => button.collider.enabled, 100), name + " stays hidden");
            UICamera.Click(button.gameObject);
            RunUntil(() => false, 3);
        }

        /// <summary>The player walks the hero with the keys towards the target until it is there (by default: within the
        /// margin both ways); a key is held while the target is farther than the margin that way. The city's tap walk moves
        /// the hero only in level 1000201 (Z_Player_Model_TouchController.Touch_moveTOPostion).</summary>
        protected void WalkTo(Transform target, float margin, Func<bool> there = null)
        {
            Transform hero = G_GameDataCentre.mainPlayer.transform;
            Xunit.Assert.True(RunUntil(() =>
            {
                Vector3 to = target.localPosition - hero.localPosition;
                Input.SetKey(KeyCode.D, to.x > margin);
                Input.SetKey(KeyCode.A, to.x < -margin);
                Input.SetKey(KeyCode.W, to.z > margin);
                Input.SetKey(KeyCode.S, to.z < -margin);
                return there != null ? there() : Mathf.Abs(to.x) <= margin && Mathf.Abs(to.z) <= margin;
            }, 300));
            foreach (KeyCode k in new[] { KeyCode.D, KeyCode.A, KeyCode.W, KeyCode.S }) Input.SetKey(k, false);
        }

        /// <summary>The hero walked up to the city's NPC of that id, near enough to talk.</summary>
        protected Z_Npc_Manager WalkToNpc(int id)
        {
            Z_Npc_Manager npc = G_GameDataCentre.npcList.Single(n => n.npc.npc_data.NpcID == id);
            WalkTo(npc.transform, 50f, () => npc.CheckInMyArea(G_GameDataCentre.mainPlayer.transform));
            return npc;
        }

        /// <summary>Runs frames until the condition holds; false after the given number of frames.</summary>
        protected bool RunUntil(Func<bool> condition, int frames = 500)
        {
            for (int i = 0; i < frames; i++)
            {
                if (condition()) return true;
                EngineLoop.Step();
            }
            return condition();
        }

        protected bool Received(string command)
        {
            return Server.Requests.Any(r => r.Command == command);
        }

        /// <summary>An SFSArray laid out as a reader reads it: "3i2s1f1b" = three ints, two strings, a float, a bool.</summary>
        protected static ISFSArray Row(string layout)
        {
            SFSArray a = new SFSArray();
            int n = 0;
            foreach (char c in layout)
            {
                if (char.IsDigit(c)) { n = n * 10 + (c - '0'); continue; }
                for (int i = 0; i < n; i++)
                {
                    if (c == 'i') a.AddInt(1);
                    else if (c == 's') a.AddUtfString("0");
                    else if (c == 'f') a.AddFloat(1f);
                    else if (c == 'b') a.AddBool(false);
                }
                n = 0;
            }
            return a;
        }

        /// <summary>An SFSObject of key, value pairs, each put with the type of its value.</summary>
        protected static SFSObject Obj(params object[] keyValues)
        {
            SFSObject o = new SFSObject();
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                string k = (string)keyValues[i];
                object v = keyValues[i + 1];
                if (v is int) o.PutInt(k, (int)v);
                else if (v is string) o.PutUtfString(k, (string)v);
                else if (v is bool) o.PutBool(k, (bool)v);
                else if (v is long) o.PutLong(k, (long)v);
                else if (v is float) o.PutFloat(k, (float)v);
                else if (v is int[]) o.PutIntArray(k, (int[])v);
                else if (v is ISFSArray) o.PutSFSArray(k, (ISFSArray)v);
                else if (v is ISFSObject) o.PutSFSObject(k, (ISFSObject)v);
            }
            return o;
        }

        /// <summary>An SFSArray of the values, each added with its type.</summary>
        protected static SFSArray Arr(params object[] values)
        {
            SFSArray a = new SFSArray();
            foreach (object v in values)
            {
                if (v is int) a.AddInt((int)v);
                else if (v is string) a.AddUtfString((string)v);
                else if (v is bool) a.AddBool((bool)v);
                else if (v is long) a.AddLong((long)v);
                else if (v is float) a.AddFloat((float)v);
                else if (v is ISFSArray) a.AddSFSArray((ISFSArray)v);
                else if (v is Sfs2X.Util.ByteArray) a.AddByteArray((Sfs2X.Util.ByteArray)v);
            }
            return a;
        }

        private static IList Elements(ISFSArray a)
        {
            return (IList)typeof(SFSArray).GetProperty("Elements", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a);
        }

        /// <summary>The array's value at index replaced in place by the value, added with its type (as Arr adds it).</summary>
        protected static void Set(ISFSArray a, int index, object value) { Elements(a)[index] = Elements(Arr(value))[0]; }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            Stop();
            // A job's run logs no exception, nor a reply whose handling threw: a test that logged one fails here.
            Xunit.Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));
        }

        private void Stop()
        {
            // The main zone's client and state are static: a later test starts without them.
            SConnectionGUI.smartFox = null;
            SConnectionGUI.connectState = 0;
            if (HostStart.Server != null) HostStart.Server.Stop();
            EngineLoop.Reset();
        }
    }
}
