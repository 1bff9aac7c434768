using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 77 PLATFORM: the native side's UnitySendMessage callbacks on LocalApi fill the device record.</summary>
    [Collection("UnityEngine")]
    public class PlatformTests : NetHost
    {
        [Fact]
        public void NativeCallbacksSetTheDeviceModelIdfaVersionAndChannel()
        {
            BootToLoginZone();
            UnityEngine.GameObject platform = LocalApi.getInstants().gameObject;

            platform.SendMessage("setDevModel", "12;idfa-1;1.0.3");
            platform.SendMessage("setChannelID", "hr_android");

            Assert.Equal(12, PlayerDevID.getInstants().player_dev_model);
            Assert.Equal("idfa-1", PlayerDevID.getInstants().idfaId);
            Assert.Equal("1.0.3", PlayerDevID.getInstants().version);
            Assert.Equal("hr_android", PlayerDevID.getInstants().channelID);
        }

        [Fact]
        public void TheFusionPlatformsLoginDataWithoutAVersionSignsTheDeviceIn()
        {
            BootToLoginZone();
            // session;sdkid;deviceId;token, as the fusion platform reports a sign-in.
            LocalApi.getInstants().gameObject.SendMessage("setDevIdRongHe", "sess-1;sdk-1;dev-1;tok-1");

            Assert.True(RunUntil(() => Last("loadLoginInfo") != null && Last("loadLoginInfo").Params.GetUtfString("devID") == "dev-1"));
            Assert.Equal("ronghe_android", Last("loadLoginInfo").Params.GetUtfString("chanelID"));
            Assert.Equal("sess-1", Last("loadLoginInfo").Params.GetUtfString("session"));
            Assert.Equal("tok-1", Last("loadLoginInfo").Params.GetUtfString("token"));
        }

        [Fact]
        public void TheFusionPlatformsLoginDataWithASignSendsThatSign()
        {
            BootToLoginZone();
            // session;sdkid;deviceId;token;version;sign
            LocalApi.getInstants().gameObject.SendMessage("setDevIdRongHe", "sess-2;sdk-2;dev-2;tok-2;1.0.3;sig-2");

            Assert.True(RunUntil(() => Last("loadLoginInfo") != null && Last("loadLoginInfo").Params.GetUtfString("devID") == "dev-2"));
            Assert.Equal("sig-2", Last("loadLoginInfo").Params.GetUtfString("sign"));
        }
    }

    /// <summary>Job 77 PLATFORM, remote logging: a request the server leaves unanswered for 50 seconds is reported
    /// (ServerSendList.updata -> LogSender.sendLogError) to the log server that the settings name (logServer), here a
    /// listener on this machine.</summary>
    [Collection("UnityEngine")]
    public class LogUploadTests : BrisaLio.Tests.Modes.EventsHost
    {
        [Fact]
        public void AnUnansweredRequestIsReportedToTheLogServerOfTheSettings()
        {
            List<string> received = new List<string>();
            ConnectMainZone();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://" + FileManager.getConfigInfoForKey("logServer") + "/");
                listener.Start();
                Thread serve = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext c = listener.GetContext();
                            lock (received) received.Add(c.Request.RawUrl);
                            c.Response.StatusCode = 200;
                            c.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });
                serve.IsBackground = true;
                serve.Start();

                Click(Hall, "PaiHangBtn");
                Assert.NotNull(Sent("paiHang"));
                // The server never answers: after 50 seconds of play the queue reports it.
                EngineLoop.RunFrames(60, 1f);
                Assert.True(RunUntil(() => { lock (received) return received.Count >= 2; }, 50));
                listener.Stop();
            }

            // Two reports: the connection break it shows the player (C_NewbieGuideManager.SetBreakLine) and the request.
            Assert.All(received, u => Assert.StartsWith("/interface/WriteLogImpAction!writeLog.action?logInfo=", u));
            List<string> infos = received.ConvertAll(u => Uri.UnescapeDataString(u.Substring(u.IndexOf('=') + 1)));
            string device = "||" + PlayerDevID.getInstants().DevID + "||debug||1||0||";
            // (Each is sent on its own thread: they may come in either order.)
            Assert.Contains("cltry||Excption" + device + "SetBreakLine: 1 >>> 1||" + Uid, infos);
            Assert.Contains(infos, i => i.StartsWith("cltry||Exception" + device + "MsgSend:paiHang") && i.EndsWith("||" + Uid));
        }
    }
}
