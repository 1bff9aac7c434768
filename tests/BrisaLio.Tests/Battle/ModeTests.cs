using System.Collections;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>PAOKU: the paoku table read into Paoku_Data_Control and the runs of one level picked as
    /// GL_PaoKu_Manager.Instance picks them (the run itself needs the Fight scene's art).</summary>
    [Collection("UnityEngine")]
    public class PaokuTests : BattleHost
    {
        // Paoku_Data.getData: level, big break point, track y, track x (float), speed, relic lift ratio (float),
        // small break point, interval, then nine counts / values.
        static object[] Run(int level, int bigBreak, int gold)
        {
            return new object[] { level, bigBreak, "1,2", 1.5f, "3", 0.5f, 2, "1", 4, gold, 6, 7, 8, 9, 10, 11, 12 };
        }

        [Fact]
        public void TheRunsOfALevelAreItsRowsInTableOrder()
        {
            Assert.True(LoadTable("paoku", ("paoku", Rows(Run(3001, 1, 20), Run(3002, 1, 5), Run(3001, 2, 30)))));

            ArrayList runs = Paoku_Data_Control.getInstance().GetCurrentData(3001);
            Assert.Equal(2, runs.Count);
            Assert.Equal(20, ((Paoku_Data)runs[0]).getGold_Num());
            Assert.Equal(2, ((Paoku_Data)runs[1]).getBigBreak_Point());
            Assert.Equal(1.5f, ((Paoku_Data)runs[1]).getTrack_X());
            Assert.Empty(Paoku_Data_Control.getInstance().GetCurrentData(4000));
        }
    }
}
