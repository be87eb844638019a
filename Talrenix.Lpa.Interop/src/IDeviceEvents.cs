/*
 * Callback interface a client implements to receive wire results and system events after
 * registering through IDeviceManager.AddDeviceEventHandler.
 */
using System;
using System.Runtime.InteropServices;
using Talrenix.Lpa.Interop.DataTypes;

namespace Talrenix.Lpa.Interop
{
    [Guid("87B873E1-B716-487A-8BB7-E7E1ED7FEC88")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IDeviceEvents
    {
        void DataReceived(ILpaData data, bool isPass);
        void SystemEventReceived(LpaSystemEvents eventCode, ISystemEventData eventData);
    }
}
