using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 6 TABLES: the server's version list names the changed tables, each is fetched by getDBInfo on the
    /// login zone and read by its *_Data_Control; the version list is then saved.</summary>
    [Collection("UnityEngine")]
    public class TablesTests : NetHost
    {
        const string ClientConstLayout = "18i4s12i3s1i7s1i1f5i4s24i1s1i5s5i1s1f5i3s11i2s3i1s3i1f2s2i1s3i1s2f4i5s2i1s";

        ReceivedRequest AnswerDevId(params string[] tableVersions)
        {
            BootToLoginZone();
            SFSObject reply = new SFSObject();
            SFSArray versions = new SFSArray();
            versions.AddInt(tableVersions.Length / 2);
            foreach (string s in tableVersions) versions.AddUtfString(s);
            reply.PutSFSArray("Version", versions);
            reply.PutSFSArray("clientConst", Row(ClientConstLayout));
            reply.PutBool("fristStage", false);
            Server.Sessions[0].SendExtensionResponse("loadDevID", reply);
            Assert.True(RunUntil(() => Version_Data_Control.GetInstance().getNeedChangeArray().Length > 0 || tableVersions.Length == 0));
            // The asset check (job 7) ends in initLocalDataFinish; here it is called as that check calls it.
            MainMenuManager.getInstance().initLocalDataFinish(0f);
            return Sent("getDBInfo", null, 200);
        }

        [Fact]
        public void AChangedTableIsFetchedReadAndItsVersionSaved()
        {
            ReceivedRequest ask = AnswerDevId("demonstore", "v2");
            Assert.Equal("demonstore", ask.Params.GetSFSArray("needChange").GetUtfString(0));

            SFSArray rows = new SFSArray();
            rows.AddInt(1);
            rows.AddInt(9); rows.AddInt(60); rows.AddUtfString("60"); rows.AddUtfString("d"); rows.AddFloat(6f);
            rows.AddUtfString(""); rows.AddUtfString("debug"); rows.AddUtfString("p60"); rows.AddUtfString("diamond");
            SFSObject reply = new SFSObject();
            reply.PutSFSArray("needChange", (SFSArray)ask.Params.GetSFSArray("needChange"));
            reply.PutByteArray("demonstore", rows.ToBinary());
            ask.Session.SendExtensionResponse("getDBInfo", reply);

            Assert.True(RunUntil(() => DemonStore_Data_Control.getInstance().GetDataByID(9) != null, 50));
            Assert.Equal("p60", DemonStore_Data_Control.getInstance().GetDataByID(9).getProductID());
            Assert.True(RunUntil(() => SL_FileManager.GetInstance().ReadFileSFSArray("version.txt") != null, 50));
            ISFSArray saved = SL_FileManager.GetInstance().ReadFileSFSArray("version.txt");
            Assert.Equal("demonstore", saved.GetUtfString(1));
            Assert.Equal("v2", saved.GetUtfString(2));
        }

        [Fact]
        public void AReplyForAnotherTableIsNotTakenAsTheOneAsked()
        {
            ReceivedRequest ask = AnswerDevId("demonstore", "v3");
            DemonStore_Data_Control.getInstance().DemonStore_Data_List.Clear();
            SFSArray other = new SFSArray();
            other.AddUtfString("bag");
            SFSObject reply = new SFSObject();
            reply.PutSFSArray("needChange", other);
            ask.Session.SendExtensionResponse("getDBInfo", reply);
            RunUntil(() => false, 20);
            Assert.Contains(Log, l => l.Contains("needChange error"));
            Assert.Empty(DemonStore_Data_Control.getInstance().DemonStore_Data_List);
            Assert.Equal(1, Server.Requests.Count(r => r.Command == "getDBInfo"));
        }
    }
}
