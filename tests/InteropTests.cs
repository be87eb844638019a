using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;
using Xunit;

namespace WireScan.Tests
{
    public class InteropTests
    {
        [Fact]
        public void ManagerWithoutHostDelegatesAnswersInternalError()
        {
            IDeviceManager dm = new DeviceManager();
            int id;
            Assert.Equal(LpaResultCode.InternalError, dm.AddDevice("COM1", out id));
            Assert.Equal(-1, id);
            Assert.Equal(LpaResultCode.InternalError, dm.ConnectDevice(1, "127.0.0.1:4000"));
        }
    }
}
