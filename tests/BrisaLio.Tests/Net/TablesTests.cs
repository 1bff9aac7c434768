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
        protected override void WithBootData(SfsBootData data)
        {
            // A store row as DemonStore_Data reads it: id, price, ..., product id, currency.
            data.AddRow("demonstore", 9, 60, "60", "d", 6f, "", "debug", "p60", "diamond");
        }

        [Fact]
        public void AChangedTableIsFetchedReadAndItsVersionSaved()
        {
            Boot();
            Assert.True(RunUntil(() => DemonStore_Data_Control.getInstance().GetDataByID(9) != null, 300));
            Assert.Equal("p60", DemonStore_Data_Control.getInstance().GetDataByID(9).getProductID());
            Assert.True(RunUntil(() => SL_FileManager.GetInstance().ReadFileSFSArray("version.txt") != null, 50));
            ISFSArray saved = SL_FileManager.GetInstance().ReadFileSFSArray("version.txt");
            // The count, then each table's name and stamp.
            Assert.Contains("demonstore", Enumerable.Range(0, saved.GetInt(0)).Select(i => saved.GetUtfString(1 + 2 * i)));
        }

        [Fact]
        public void AReplyForAnotherTableIsNotTakenAsTheOneAsked()
        {
            Boot();
            SFSArray other = new SFSArray();
            other.AddUtfString("bag");
            SFSObject reply = new SFSObject();
            reply.PutSFSArray("needChange", other);
            Server.SetExtensionHandler("getDBInfo", q => q.Session.SendExtensionResponse("getDBInfo", reply));
            Assert.True(RunUntil(() => Received("getDBInfo"), 300));
            RunUntil(() => false, 20);
            Assert.Contains(Log, l => l.Contains("needChange error"));
            Assert.Empty(DemonStore_Data_Control.getInstance().DemonStore_Data_List);
            Assert.Equal(1, Server.Requests.Count(r => r.Command == "getDBInfo"));
        }
    }
}
