// Starts BrisaLio the way Unity would: boots the first scene and runs the frame loop, printing the game's log.
// Usage: BrisaLio.Host [--scene MainMenu|GSLogin2|GM|Pressure] [--frames N | --seconds S] [--channel debug|hr_android|...]
using System;
using System.Collections.Generic;
using System.IO;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "MainMenu";
            int frames = 300;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--scene") scene = args[i + 1];
                else if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
                else if (args[i] == "--seconds") frames = (int)(float.Parse(args[i + 1]) / EngineLoop.DefaultDeltaTime);
                else if (args[i] == "--channel") HostStart.Channel = args[i + 1];
            }
            Application.logMessageReceived += (text, stack, type) => Console.WriteLine("[" + type + "] " + text + (type == LogType.Exception ? "\n" + stack : ""));
            HostStart.Boot(scene, Path.Combine(Path.GetTempPath(), "BrisaLio.Host"));
            int seen = 0, seenAssets = 0;
            for (int f = 0; f < frames && !Application.quitRequested; f++)
            {
                EngineLoop.Step();
                // What reached the stand-in server and the asset server stand-in this frame.
                List<ReceivedRequest> received = HostStart.Server.Requests;
                for (; seen < received.Count; seen++)
                    Console.WriteLine("[Server] received " + received[seen].Request.GetType().Name + " " + received[seen].Command);
                List<string> asked = HostStart.AssetServer.Requests;
                for (; seenAssets < asked.Count; seenAssets++)
                    Console.WriteLine("[AssetServer] asked for " + asked[seenAssets]);
            }
            HostStart.Server.Stop();
            HostStart.AssetServer.Stop();
            return 0;
        }
    }
}
