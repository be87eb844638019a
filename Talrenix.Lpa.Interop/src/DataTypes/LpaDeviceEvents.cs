/*
 * Device-level event codes numbered from zero in declaration order, grouped as membership, link
 * status, per-wire pass or fail, and learning outcomes.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// System Events related to Device Level
    /// </summary>
    [ComVisible(true)]
    public enum LpaDeviceEvents
    {
        DeviceAdded = 0,
        DeviceRemoved,

        DeviceOnline,
        DeviceOffline,
        DevicePollFail,
        DeviceConnectFail,

        WirePass,
        WireFail,

        Learning,
        LearnFailed,
        LearnPassed,
    }
}
