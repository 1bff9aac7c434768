using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 77 PLATFORM: the native side's UnitySendMessage callbacks on LocalApi fill the device record.
    /// (Analytics SDK calls and the remote log's HTTP GET leave nothing observable here.)</summary>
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
    }
}
