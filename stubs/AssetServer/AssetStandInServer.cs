// Stand-in for the game's asset (hot-update) server, which this machine lacks: a plain file server over HTTP
// (System.Net.HttpListener) for a folder laid out as G_AssetManager fetches it: the pack list under Config/Android/, the
// packs under Android/. A GET answers the file's bytes; a file that is not in the folder (or that a test withholds)
// answers 404. It invents nothing: what it serves is the folder (Packs/, made by make-packs.sh).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AssetServer.StandIn
{
    /// <summary>
    /// Usage: <c>var server = new AssetStandInServer(folder).Start("http://127.0.0.1:8090/");</c>; <c>server.Address</c>
    /// is where it listens (the given address, or the same host at a free port when another program holds that port);
    /// <c>server.Requests</c> lists the paths asked for; <c>server.Stop()</c> stops listening.
    /// </summary>
    public class AssetStandInServer
    {
        private readonly HashSet<string> withheld = new HashSet<string>();
        private readonly List<string> requests = new List<string>();
        private HttpListener listener;

        public AssetStandInServer(string folder)
        {
            Folder = folder;
        }

        /// <summary>The served folder.</summary>
        public string Folder { get; private set; }

        /// <summary>Where it listens, as http://host:port/.</summary>
        public string Address { get; private set; }

        /// <summary>The paths asked for (e.g. /Android/sceneData1.zip), in order.</summary>
        public List<string> Requests
        {
            get { lock (requests) return new List<string>(requests); }
        }

        /// <summary>Listens at the address (http://host:port/); if another program holds that port, at a free port of
        /// the same host.</summary>
        public AssetStandInServer Start(string address)
        {
            Uri uri = new Uri(address);
            try
            {
                Listen(uri.Host, uri.Port);
            }
            catch (HttpListenerException)
            {
                TcpListener probe = new TcpListener(IPAddress.Parse(uri.Host == "localhost" ? "127.0.0.1" : uri.Host), 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Listen(uri.Host, port);
            }
            Thread serve = new Thread(Serve) { IsBackground = true, Name = "AssetStandInServer" };
            serve.Start(listener);
            return this;
        }

        private void Listen(string host, int port)
        {
            HttpListener l = new HttpListener();
            l.Prefixes.Add("http://" + host + ":" + port + "/");
            l.Start();
            listener = l;
            Address = "http://" + host + ":" + port + "/";
        }

        /// <summary>The server lacks this file from now on (a path under the folder, e.g. Android/enemyData1.zip).</summary>
        public void Withhold(string path)
        {
            lock (withheld) withheld.Add(path.TrimStart('/'));
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        private void Serve(object state)
        {
            HttpListener l = (HttpListener)state;
            while (l.IsListening)
            {
                HttpListenerContext c;
                try { c = l.GetContext(); } catch (Exception) { return; }
                string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/');
                lock (requests) requests.Add("/" + path);
                string file = Path.Combine(Folder, path);
                bool served;
                lock (withheld) served = !withheld.Contains(path);
                try
                {
                    if (served && File.Exists(file))
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        c.Response.ContentLength64 = bytes.Length;
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        c.Response.StatusCode = 404;
                    }
                    c.Response.Close();
                }
                catch (Exception) { }
            }
        }
    }
}
