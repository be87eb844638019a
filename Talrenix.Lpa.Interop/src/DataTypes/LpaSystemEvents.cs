/*
 * System-wide event codes passed to IDeviceEvents.SystemEventReceived with an ISystemEventData;
 * None is zero and the rest follow in declaration order.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Identifies the system event code
    /// </summary>
    [ComVisible(true)]
    public enum LpaSystemEvents
    {
        None = 0,

        ApplicationStart,
        ApplicationExit,
        ApplicationReady,

        DisplayLanguageChanged,
        UserChanged,
        WindowStatusChanged,
        DeviceGlobalSettingChanged,
        DeviceInputSettingChanged,
        DeviceOutputSettingChanged,
        AnalysisSettingChanged,
        DeviceStatusChanged,

        /// <summary>
        /// Has other numbers than the same names in LpaDeviceEvents, so the two enums don't
        /// convert.
        /// </summary>
        DeviceRemoved,
        DeviceAdded,
        Learning,
        Learned,
        UserAdded,
        UserRemoved,
    }
}
