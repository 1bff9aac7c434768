using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 39 DOUSHI: NetworkManager.DoushiJiHuo / DoushiShengji -> ext playerDoushi -> HandleGetDouShi.
    [Collection("UnityEngine")]
    public class DoushiTests : ItemsHost
    {
        Z_Player_DouShiManager Slots(int lvIndex0, int state0)
        {
            SFSArray a = new SFSArray();
            a.AddInt(5);
            for (int i = 0; i < 5; i++)
            {
                a.AddInt(i == 0 ? lvIndex0 : i * 5 + 1); a.AddInt(1); a.AddInt(i == 0 ? state0 : 0); a.AddInt(i);
            }
            Z_Player_DouShiManager m = new Z_Player_DouShiManager();
            m.getData(a, 0);
            Z_Player_Manager.getInstants().setPlayerDoushiManager(m);
            return m;
        }

        SFSObject Done(string method, Z_Player_DouShi d)
        {
            SFSObject r = Obj(method);
            r.PutInt("result", 1);
            r.PutSFSArray("usedCailiao", ItemKit.List());
            r.PutInt("indexinall", d.index_in_all_doushi);
            r.PutInt("lvindex", d.lv_index);
            r.PutInt("infoindex", d.info_index);
            return r;
        }

        [Fact]
        public void ActivationIsRequestedAndTheReplyActivatesTheSlot()
        {
            BootMainZone();
            Z_Player_DouShi first = Slots(1, Z_Player_DouShi.DOUSHI_STATE_NOJIHUO).all_doushi_list[0];

            NetworkManager.getInstants().DoushiJiHuo(first);
            var req = Sent("playerDoushi", "DoushiJiHuo");
            Assert.NotNull(req);
            Assert.Equal(0, req.Params.GetInt("indexinall"));
            Assert.Equal(1, req.Params.GetInt("lvindex"));

            Reply("playerDoushi", Done("DoushiJiHuo", first));
            Assert.Equal(Z_Player_DouShi.DOUSHI_STATE_JIHUO, first.state);
        }

        [Fact]
        public void TheFifthLevelOfATierIsMaxedTheOthersStayActive()
        {
            BootMainZone();
            Z_Player_DouShi first = Slots(4, Z_Player_DouShi.DOUSHI_STATE_JIHUO).all_doushi_list[0];

            Reply("playerDoushi", Done("DoushiShengji", first));
            Assert.Equal(5, first.lv_index);
            Assert.Equal(Z_Player_DouShi.DOUSHI_STATE_MANJI, first.state);

            first.lv_index = 5;
            Reply("playerDoushi", Done("DoushiShengji", first));
            Assert.Equal(6, first.lv_index);
            Assert.Equal(Z_Player_DouShi.DOUSHI_STATE_JIHUO, first.state);
        }
    }
}
