using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 34 PULSE: sendPlayerPulseInfo("chongXue") (called only from the meridian panel, which the first commit
    // lacks) -> ext playerPulseInfo -> HandlePlayerPulseInfo.
    [Collection("UnityEngine")]
    public class PulseTests : ItemsHost
    {
        G_PulseBaseData Pulse(int energy)
        {
            SFSArray a = new SFSArray();
            a.AddInt(0);
            a.AddInt(1);
            a.AddInt(energy); a.AddLong(0); a.AddLong(0); a.AddLong(0); a.AddLong(0); a.AddLong(0); a.AddBool(false);
            G_AcupointDynamicDataControl c = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl();
            c.getData(a, 0);
            return (G_PulseBaseData)c.m_gpBaseDataControl.GetPluseBaseDataList()[0];
        }

        [Fact]
        public void OpeningAnAcupointIsSentAndASuccessSpendsTheGoldAndSetsTheEnergy()
        {
            BootMainZone();
            G_PulseBaseData pulse = Pulse(100);
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(1000);

            NetworkManager.getInstants().sendPlayerPulseInfo("chongXue", 2, 3, "");
            ISFSObject p = Sent("playerPulseInfo", "chongXue").Params;
            Assert.Equal(2, p.GetInt("pulseID"));
            Assert.Equal(3, p.GetInt("curXueRank"));

            SFSObject r = Obj("chongXue");
            r.PutInt("result", 1); r.PutInt("gold", 250); r.PutLong("chongXueTotalTime", 60L); r.PutInt("energy", 40);
            r.PutInt("actorDiamond", 5); r.PutInt("curXueRank", 4); r.PutInt("chongXueRand", 0); r.PutBool("chongXueTimeOut", false);
            Reply("playerPulseInfo", r);
            Assert.Equal(750, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
            Assert.Equal(40, pulse.getEnergy());
        }

        [Fact]
        public void AFailureTakesTheServersGoldAndEnergyAsTheyAre()
        {
            BootMainZone();
            G_PulseBaseData pulse = Pulse(100);
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(1000);

            SFSObject r = Obj("chongXue");
            r.PutInt("result", 6); r.PutInt("playerActorgold", 90); r.PutInt("playerEnergy", 70);
            Reply("playerPulseInfo", r);
            Assert.Equal(90, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());
            Assert.Equal(70, pulse.getEnergy());
            Assert.Equal(6, G_PulsePanelManager.g_chongxueresult);
        }
    }
}
