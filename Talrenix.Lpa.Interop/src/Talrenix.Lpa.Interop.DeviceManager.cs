/*
 * Exposes device functions to COM clients by forwarding each IDeviceManager call to a delegate
 * supplied by the hosting application through the long constructor. When a delegate is null, as it
 * always is after the parameterless constructor that COM uses, a call returns InternalError,
 * InvalidDeviceId, Failed or a default value, or does nothing. It also keeps a table of event
 * handlers keyed by integer cookies. A client registers with AddDeviceEventHandler, keeps the
 * returned cookie for RemoveDeviceEventHandler, and receives data and system events that the host
 * broadcasts through TriggerEvent and NotifySystemEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;

using Talrenix.Lpa.Interop.DataTypes;

namespace Talrenix.Lpa.Interop
{
    using Talrenix.Utilities;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("talrenix.lpa.interop.device")]
    public class DeviceManager : BaseManager, IDeviceManager
    {
        /// <summary>
        /// Maps each issued cookie to its handler. Values are cast to IDeviceEvents at broadcast
        /// time, so an entry of any other type is silently skipped.
        /// </summary>
        private Hashtable _comObjects;
        /// <summary>
        /// The last cookie issued. It is incremented before each add, so the first handler gets 1
        /// and an instance never hands out the same cookie twice.
        /// </summary>
        private int _cookie;
        private Action<int, int> _showWireConfig;
        private MethodInvoker _shutdown;
        private Func<LpaResultCode, int, int> _clearWireCounter;
        private Func<LpaResultCode, int, int> _clearWireTrend;
        private Func2<LpaResultCode, int, string, Exception> _startLogging;
        private Func<LpaResultCode, int, int> _stopLogging;
        private Func<LpaResultCode, int, string> _connectDevice;
        private Func<LpaResultCode, int> _disconnectDevice;
        private Func<LpaResultCode, int> _resetFactoryDefault;
        private Func<FormWindowState> _getWindowState;
        private Action<FormWindowState> _setWindowState;
        private Func<LpaResultCode, int, string> _loadMachineConfig;
        /// <summary>
        /// The call sites below invoke these Func2 delegates with their last argument as an out
        /// parameter, for example (deviceId, newCapacity, out resultCapacity).
        /// </summary>
        private Func2<LpaResultCode, int, int, int> _setMachineCapacity;
        private Func2<LpaResultCode, int, int> _getMachineCapacity;
        private Func<LpaResultCode, int, int, int> _setInspectionMode;
        private Func2<LpaResultCode, int, int, int> _getInspectionMode;
        private Func2<LpaResultCode, int, int, int> _getLearnStatus;
        private Action<int> _showDeviceConfig;
        private Func<Library.LpaModel[]> _getDeviceList;
        private Func<int, string> _addDevice;
        private Func<LpaResultCode, int> _removeDevice;
        private Func<LpaResultCode, int, int> _startLearn;
        private Func<LpaResultCode, int, int> _stopLearn;
        private Func<LpaResultCode, int> _getConnectionStatus;
        private Func<string> _getConfigFolder;

        /// <summary>
        /// Every delegate stays null here, so each forwarding member falls back to its error or
        /// default result.
        /// </summary>
        public DeviceManager() : base(typeof(IDeviceManager))
        {
            _comObjects = new Hashtable();
            _cookie = 0;
        }

        /// <summary>
        /// Chains to this() so the handler table and cookie are set up first. Any argument may be
        /// null, and the matching member then uses its fallback.
        /// </summary>
        public DeviceManager(
            Func<int, string> addDevice,
            Func<LpaResultCode, int> removeDevice,
            Action<int, int> showWireConfig,
            Action<int> showDeviceConfig,
            MethodInvoker shutdown,
            Func<LpaResultCode, int, int> clearWireCounter,
            Func<LpaResultCode, int, int> clearWireTrend,
            Func2<LpaResultCode, int, string, Exception> startLogging,
            Func<LpaResultCode, int, int> stopLogging,
            Func<LpaResultCode, int, string> connectDevice,
            Func<LpaResultCode, int> disconnectDevice,
            Func<LpaResultCode, int> resetFactoryDefault,
            Func<FormWindowState> getWindowState,
            Action<FormWindowState> setWindowState,
            Func<LpaResultCode, int, string> loadMachineConfig,
            Func2<LpaResultCode, int, int, int> setMachineCapacity,
            Func2<LpaResultCode, int, int> getMachineCapacity,
            Func<LpaResultCode, int, int, int> setInspectionMode,
            Func2<LpaResultCode, int, int, int> getInspectionMode,
            Func2<LpaResultCode, int, int, int> getLearnStatus,
            Func<Library.LpaModel[]> getDeviceList,
            Func<LpaResultCode, int, int> startLearn,
            Func<LpaResultCode, int, int> stopLearn,
            Func<LpaResultCode, int> getConnectionStatus,
            Func<string> getConfigFolder) : this()
        {
            this._removeDevice = removeDevice;
            this._addDevice = addDevice;
            this._showWireConfig = showWireConfig;
            this._showDeviceConfig = showDeviceConfig;
            this._shutdown = shutdown;
            this._clearWireCounter = clearWireCounter;
            this._clearWireTrend = clearWireTrend;
            this._startLogging = startLogging;
            this._stopLogging = stopLogging;
            this._connectDevice = connectDevice;
            this._disconnectDevice = disconnectDevice;
            this._resetFactoryDefault = resetFactoryDefault;
            this._getWindowState = getWindowState;
            this._setWindowState = setWindowState;
            this._loadMachineConfig = loadMachineConfig;
            this._setMachineCapacity = setMachineCapacity;
            this._getMachineCapacity = getMachineCapacity;
            this._setInspectionMode = setInspectionMode;
            this._getInspectionMode = getInspectionMode;
            this._getDeviceList = getDeviceList;
            this._getLearnStatus = getLearnStatus;
            this._startLearn = startLearn;
            this._stopLearn = stopLearn;
            this._getConnectionStatus = getConnectionStatus;
            this._getConfigFolder = getConfigFolder;
        }

        [ComVisible(false)]
        public void TriggerEvent(LpaDeviceEvents lpaEvent, object data)
        {
        }

        /// <summary>
        /// Calls DataReceived on each registered handler synchronously, in the Hashtable's
        /// unspecified order. Adding or removing a handler from inside the callback changes the
        /// table during enumeration, so Hashtable throws InvalidOperationException. An exception
        /// from one handler also stops delivery to the rest.
        /// </summary>
        [ComVisible(false)]
        public void TriggerEvent(DataTypes.LpaData data, bool isPass)
        {
            foreach (object obj in _comObjects.Values)
            {
                IDeviceEvents raiser = obj as IDeviceEvents;
                if (raiser != null)
                {
                    raiser.DataReceived(data, isPass);
                }
            }
        }

        /// <summary>
        /// Builds a new LpaDevice for each model the host reports, always marked disconnected. A
        /// null delegate or a null result yields an empty array. A null or empty registry name
        /// becomes "LPA" followed by the id, through the LpaDevice constructor.
        /// </summary>
        DataTypes.LpaDevice[] IDeviceManager.GetDeviceList()
        {
            List<DataTypes.LpaDevice> list = new List<DataTypes.LpaDevice>();
            if (this._getDeviceList != null)
            {
                Library.LpaModel[] result = this._getDeviceList();
                if (result != null)
                {
                    for (int i = 0; i < result.Length; i++)
                    {
                        list.Add(new DataTypes.LpaDevice(result[i].Id, result[i].ChannelCount, result[i].Registry.Name, false));
                    }
                }
            }
            return list.ToArray();
        }

        void IDeviceManager.Shutdown()
        {
            if (this._shutdown != null)
            {
                this._shutdown();
            }
        }

        /// <summary>
        /// deviceId is -1 only when no delegate exists. Otherwise it carries the host's raw result.
        /// For example, a returned 0 leaves deviceId 0 and yields SerialPortNotAvailable, while 5
        /// yields Success.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.AddDevice(string comPort, out int deviceId)
        {
            deviceId = -1;
            if (this._addDevice != null)
            {
                deviceId = this._addDevice(comPort);
                if (deviceId <= 0)
                {
                    return DataTypes.LpaResultCode.SerialPortNotAvailable;
                }
                return DataTypes.LpaResultCode.Success;
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        /// <summary>
        /// Like the other result-returning forwards below, this passes the host's code back
        /// unchanged. Only a missing delegate produces InternalError.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.RemoveDevice(int deviceId)
        {
            if (this._removeDevice != null)
            {
                return this._removeDevice(deviceId);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.ConnectDevice(int deviceId, string comport)
        {
            if (this._connectDevice != null)
            {
                return this._connectDevice(deviceId, comport);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.DisconnectDevice(int deviceId)
        {
            if (this._disconnectDevice != null)
            {
                return this._disconnectDevice(deviceId);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.ResetFactoryDefault(int deviceId)
        {
            if (this._resetFactoryDefault != null)
            {
                return this._resetFactoryDefault(deviceId);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        /// <summary>
        /// The status comes from the connection-status delegate, not from a separate device-status
        /// source.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.GetDeviceStatus(int deviceId)
        {
            if (this._getConnectionStatus != null)
            {
                return this._getConnectionStatus(deviceId);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.ClearWireTrend(int deviceId, int wireNumber)
        {
            if (this._clearWireTrend != null)
            {
                return this._clearWireTrend(deviceId, wireNumber);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.GetLearnStatus(int deviceId, int wireIndex, out int learnMode)
        {
            // Preset so the out value is defined even when no delegate exists. When the delegate
            // runs, it overwrites the value.
            learnMode = DataTypes.LpaConstants.MODE_None;
            if (this._getLearnStatus != null)
            {
                return this._getLearnStatus(deviceId, wireIndex, out learnMode);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.StartLearn(int deviceId, int wireIndex)
        {
            if (this._startLearn != null)
            {
                return this._startLearn(deviceId, wireIndex);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.StopLearn(int deviceId, int wireIndex)
        {
            if (this._stopLearn != null)
            {
                return this._stopLearn(deviceId, wireIndex);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.ClearWireCounter(int deviceId, int wireNumber)
        {
            if (this._clearWireCounter != null)
            {
                return this._clearWireCounter(deviceId, wireNumber);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        /// <summary>
        /// Looks the id up in a fresh device list. numWire stays 1 unless a match is found.
        /// Example: a model with Id 2 and ChannelCount 4 gives numWire 4 and Success for deviceId
        /// 2, while deviceId 5 gives numWire 1 and InvalidDeviceId. A missing delegate also gives
        /// InvalidDeviceId here, not InternalError.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.GetWireCount(int deviceId, out int numWire)
        {
            numWire = 1;
            if (this._getDeviceList != null)
            {
                var devices = this._getDeviceList();
                for (int i = 0; i < devices.Length; i++)
                {
                    if (devices[i] != null && devices[i].Id == deviceId)
                    {
                        numWire = devices[i].ChannelCount;
                        return LpaResultCode.Success;
                    }
                }
            }
            return LpaResultCode.InvalidDeviceId;
        }

        DataTypes.LpaResultCode IDeviceManager.GetInspectionMode(int deviceId, int wireIndex, out int mode)
        {
            if (this._getInspectionMode != null)
            {
                return this._getInspectionMode(deviceId, wireIndex, out mode);
            }
            else
            {
                // An out parameter must be assigned on every path, so the fallback fills in this
                // constant along with InternalError.
                mode = LpaConstants.ANALYSIS_Seal;
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.SetInspectionMode(int deviceId, int wireIndex, int mode)
        {
            if (this._setInspectionMode != null)
            {
                return this._setInspectionMode(deviceId, wireIndex, mode);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        /// <summary>
        /// Forwards to the machine-capacity delegate, which reports the capacity actually applied
        /// through resultCapacity. Without a delegate, resultCapacity is -1.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.SetWireCount(int deviceId, int newCapacity, out int resultCapacity)
        {
            if (this._setMachineCapacity != null)
            {
                return this._setMachineCapacity(deviceId, newCapacity, out resultCapacity);
            }
            else
            {
                resultCapacity = -1;
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        DataTypes.LpaResultCode IDeviceManager.GetMachineCapacity(int deviceId, out int capacity)
        {
            if (this._getMachineCapacity != null)
            {
                return this._getMachineCapacity(deviceId, out capacity);
            }
            else
            {
                capacity = -1;
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        /// <summary>
        /// A matching device returns Success with its port only when both ConnectionArgs and
        /// ConnectionInfo are non-null. A null ConnectionArgs returns LpaNotConnected at once. A
        /// non-null ConnectionArgs with a null ConnectionInfo lets the loop continue, and with no
        /// later match the result is InvalidDeviceId. portName stays "" on every non-success path.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.GetComPort(int deviceId, out string portName)
        {
            portName = "";
            if (this._getDeviceList != null)
            {
                var devices = this._getDeviceList();
                if (devices != null)
                {
                    for (int i = 0; i < devices.Length; i++)
                    {
                        if (devices[i] != null && devices[i].Id == deviceId)
                        {
                            if (devices[i].ConnectionArgs != null)
                            {
                                if (devices[i].ConnectionArgs.ConnectionInfo != null)
                                {
                                    portName = devices[i].ConnectionArgs.ConnectionInfo.ComPort;
                                    return LpaResultCode.Success;
                                }
                            }
                            else
                            {
                                return LpaResultCode.LpaNotConnected;
                            }
                        }
                    }
                }
            }
            return LpaResultCode.InvalidDeviceId;
        }

        /// <summary>
        /// Display actions like this one and the next return nothing, so a missing delegate makes
        /// the call a silent no-op.
        /// </summary>
        void IDeviceManager.ShowWireConfiguration(int deviceId, int wireIndex)
        {
            if (this._showWireConfig != null)
            {
                this._showWireConfig(deviceId, wireIndex);
            }
        }

        void IDeviceManager.ShowDeviceConfiguration(int deviceId)
        {
            if (this._showDeviceConfig != null)
            {
                this._showDeviceConfig(deviceId);
            }
        }

        /// <summary>
        /// A null handler is stored but skipped at broadcast, because the cast to IDeviceEvents
        /// fails.
        /// </summary>
        int IDeviceManager.AddDeviceEventHandler(IDeviceEvents handler)
        {
            this._cookie += 1;
            this._comObjects.Add(this._cookie, handler);
            return _cookie;
        }

        /// <summary>
        /// Hashtable.Remove ignores a key it does not hold, so an unknown or already removed cookie
        /// does nothing.
        /// </summary>
        void IDeviceManager.RemoveDeviceEventHandler(int handle)
        {
            this._comObjects.Remove(handle);
        }

        void IDeviceManager.SetWindowsState(FormWindowState state)
        {
            if (this._setWindowState != null)
            {
                _setWindowState(state);
            }
        }

        /// <summary>
        /// Without a delegate, the caller gets Normal together with Failed, so it should check the
        /// result before trusting the state.
        /// </summary>
        DataTypes.LpaResultCode IDeviceManager.GetWindowsState(out FormWindowState state)
        {
            if (this._getWindowState != null)
            {
                state = _getWindowState();
                return LpaResultCode.Success;
            }
            else
            {
                state = FormWindowState.Normal;
                return LpaResultCode.Failed;
            }
        }

        /// <summary>
        /// Sends the event with null data. Handlers must therefore not assume a SystemEventData is
        /// always supplied.
        /// </summary>
        [ComVisible(false)]
        public void NotifySystemEvent(LpaSystemEvents evtCode)
        {
            foreach (object obj in _comObjects.Values)
            {
                IDeviceEvents raiser = obj as IDeviceEvents;
                if (raiser != null)
                {
                    raiser.SystemEventReceived(evtCode, null);
                }
            }
        }

        [ComVisible(false)]
        public void NotifySystemEvent(LpaSystemEvents evtCode, SystemEventData data)
        {
            foreach (object obj in _comObjects.Values)
            {
                IDeviceEvents raiser = obj as IDeviceEvents;
                if (raiser != null)
                {
                    raiser.SystemEventReceived(evtCode, data);
                }
            }
        }

        /// <summary>
        /// Clears the handler table before base disposal, whatever the value of disposing, so later
        /// broadcasts reach no handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _comObjects.Clear();
            base.Dispose(disposing);
        }

        LpaResultCode IDeviceManager.LoadMachineConfiguration(int deviceId, string fileName)
        {
            if (this._loadMachineConfig != null)
            {
                return this._loadMachineConfig(deviceId, fileName);
            }
            else
            {
                return DataTypes.LpaResultCode.InternalError;
            }
        }

        /// <summary>
        /// Returns null, not an empty string, when the host supplied no delegate.
        /// </summary>
        string IDeviceManager.GetConfigurationFolder()
        {
            if (!ReferenceEquals(_getConfigFolder, null))
            {
                return _getConfigFolder();
            }
            return null;
        }
    }
}
