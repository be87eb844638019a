/*
 * Device control exposed over COM. Devices are added by COM port and then addressed by the integer
 * id that comes back. Per-wire calls also take a wire index. Most operations report their outcome
 * as an LpaResultCode and return data through out parameters. Event subscribers register an
 * IDeviceEvents handler and keep the returned handle so they can unregister it later.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Talrenix.Lpa.Interop.DataTypes;

namespace Talrenix.Lpa.Interop
{
    [Guid("B5998158-8DB7-4FC6-92A9-871817E4472B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IDeviceManager
    {
        LpaDevice[] GetDeviceList();

        void Shutdown();

        /// <summary>
        /// The deviceId written here is the key that the other per-device methods take.
        /// </summary>
        LpaResultCode AddDevice(string comPort, out int deviceId);
        LpaResultCode RemoveDevice(int deviceId);
        LpaResultCode ConnectDevice(int deviceId, string comPort);
        LpaResultCode DisconnectDevice(int deviceId);
        LpaResultCode ResetFactoryDefault(int deviceId);

        LpaResultCode GetDeviceStatus(int deviceId);
    
        LpaResultCode ClearWireTrend(int deviceId, int wireIndex);
        LpaResultCode GetLearnStatus(int deviceId, int wireIndex, out int learnStatus);
        LpaResultCode StartLearn(int deviceId, int wireIndex);
        LpaResultCode StopLearn(int deviceId, int wireIndex);

        LpaResultCode ClearWireCounter(int deviceId, int wireIndex);

        LpaResultCode GetWireCount(int deviceId, out int numWire);
        /// <summary>
        /// Read the wire count that was applied from resultNumWire, not from the requested
        /// newNumWire.
        /// </summary>
        LpaResultCode SetWireCount(int deviceId, int newNumWire, out int resultNumWire);
       
        LpaResultCode GetInspectionMode(int deviceId, int wireIndex, out int mode);
        LpaResultCode SetInspectionMode(int deviceId, int wireIndex, int mode);
       
        LpaResultCode GetMachineCapacity(int deviceId, out int capacity);

        void ShowWireConfiguration(int deviceId, int wireIndex);
        void ShowDeviceConfiguration(int deviceId);
       
        /// <summary>
        /// Keep the returned integer, because it is the handle RemoveDeviceEventHandler expects.
        /// </summary>
        int AddDeviceEventHandler(IDeviceEvents handler);
        void RemoveDeviceEventHandler(int handle);

        void SetWindowsState(FormWindowState state);
        LpaResultCode GetWindowsState(out FormWindowState state);
        LpaResultCode GetComPort(int deviceId, out string portName);

        LpaResultCode LoadMachineConfiguration(int deviceId, string fileName);
        string GetConfigurationFolder();
    }
}
