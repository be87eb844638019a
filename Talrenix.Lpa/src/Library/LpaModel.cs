/*
 * Represents one inspection device, or a read-only view of a log file, as a set of per-wire LpaSet
 * channels plus a cache (LpaMemory) of the global, output and input settings last read from the
 * device. Changes are staged in "next" queues through the QueueWrite overloads, which check the
 * user's rights and seed each queue from the cache, reading the device first if the cache is
 * empty. The Write methods then send the queued settings, either synchronously or through
 * BeginProcess, and the matching callback refreshes the cache and raises an event. Objects parsed
 * from the device are routed by wire number to the first or second set, and the number of sets
 * follows the cached double-inspection flag. The model also builds connections for each connection
 * type, drives online and background logging, and loads profiles.
 */
namespace Talrenix.Lpa.Library
{
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Drawing;
    using System.Diagnostics;
    using Talrenix.Utilities;
    using Talrenix.Imaging;
    using System.Threading;
    using System.Reflection;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Collections.ObjectModel;
    using Talrenix.Communications;
    using Talrenix.Lpa.Protocol;
    using Talrenix.Lpa.Imaging;
    using Talrenix.Lpa.Controls;
    public class LpaModel : BaseModel, IDisposable, ITranslatable
    {
        public LpaDeviceID_Info LpaDeviceInfo;
        #region New Polling Implementation - Current structures for requests
        /// <summary>
        /// Staged global settings for the next write. Null until CheckGlobalSettings seeds it with
        /// a duplicate of the cached device settings; later QueueWrite calls edit the same object,
        /// so edits accumulate until the queue is cleared.
        /// </summary>
        private GlobalSettings _nextGlobalQueue;
        /// <summary>
        /// Staged output settings, indexed by output number minus one; WriteOutputs refuses to send
        /// until every slot is filled.
        /// </summary>
        private readonly OutputSettings[] _nextOutputsQueue = new OutputSettings[2];
        /// <summary>
        /// Staged input settings, indexed directly by the InputNumber value (input 0 in slot 0).
        /// </summary>
        private readonly InputSettings[] _nextInputsQueue = new InputSettings[2];
        public int ManualResetTimeout { get; } = 2000;
        #endregion
        #region Constants
        /// <summary>
        /// Applied as the serial port's ReceivedBytesThreshold in GetConnection, so the receive
        /// event can fire for a single byte.
        /// </summary>
        internal const int SerialPortThresholdDefault = 1;
        internal const int SerialPortThresholdRealtime = 2;
        #endregion
        #region delegates
        /// <summary>
        /// Shared signature of the three write-completion handlers: the converted error and the
        /// instructions that were sent, whose Tag carries each parsed response.
        /// </summary>
        internal delegate void CallbackWorkerHandler(ErrorCode ec, params Instruction[] i);
        #endregion
        #region Events
        /// <summary>
        /// Raised from OnObjectParsed for every SystemMessageResponse, unless the model is
        /// read-only.
        /// </summary>
        public event EventHandler<ResponseParsedEventArgs> SystemMessageReceived;
        public event EventHandler GlobalSettingsWritten;
        public event EventHandler DoubleInspectionChanged;
        public event EventHandler OutputSettingsWritten;
        public event EventHandler InputSettingsWritten;
        /// <summary>
        /// Raised with null event args when a synchronous write fails or when an asynchronous
        /// completion finds that the connection is gone.
        /// </summary>
        public event EventHandler ProcessErrorOccurred;
        #endregion
        #region Class Members
        /// <summary>
        /// Bound once to Callback in the registry constructor and passed to every BeginProcess
        /// call; the specific worker travels as the async state.
        /// </summary>
        private AsyncCallback _callbackMain;
        private CallbackWorkerHandler _callbackGlobalSettings;
        private CallbackWorkerHandler _callbackOutputs;
        private CallbackWorkerHandler _callbackInputs;
        /// <summary>
        /// While true, CheckState returns None whatever the user's rights or the connection state;
        /// LoadProfile sets it for the length of its run.
        /// </summary>
        internal bool _ignoreCheckState;
        /// <summary>
        /// One set per wire. Sets added in order by AddSet hold wire i+1 at index i, and the
        /// routing code treats index 0 as wire 1.
        /// </summary>
        private List<LpaSet> _sets = new List<LpaSet>(2);
        /// <summary>
        /// Holds the current user, whose rights gate every QueueWrite, and the online-logging flag.
        /// </summary>
        private LpaModelState _state = new LpaModelState();
        /// <summary>
        /// Cache of the last ID, version, global, output and input responses. Disconnect nullifies
        /// it, so the next Check call reads the device again.
        /// </summary>
        private LpaMemory _memPeek = new LpaMemory();
        /// <summary>
        /// Get the most recent InputSettings that have been read in or written in since ConnectLPAW or ConnectFPI
        /// </summary>
        public readonly InputSettings[] InputSettingsMemory = new InputSettings[InputCount];
        /// <summary>
        /// Get the most recent OutputSettings that have been read in or written in since ConnectLPAW or ConnectFPI
        /// </summary>
        public readonly OutputSettings[] OutputSettingsMemory = new OutputSettings[OutputCount];
        public const int MemoryCount = 20;
        /// <summary>
        /// Sizes OutputSettingsMemory and the default output array built by ResetDefaults.
        /// </summary>
        public const int OutputCount = 2;
        /// <summary>
        /// Sizes InputSettingsMemory and the default input array built by ResetDefaults.
        /// </summary>
        public const int InputCount = 2;
        /// <summary>
        /// Listen to this event to be notified when the writing of the measurement file fails as a result of insufficient 
        /// disk space.
        /// </summary>
        public TypedEventHandler<Object> DiskFull;
        /// <summary>
        /// This handle object is used for blocking/resuming write operations when doing Auto ccds.  If the handle object
        /// has been disposed of or was invalid to begin with a new object will be created.
        /// </summary>
        public ManualResetEvent ManualResetEvt;
        /// <summary>
        /// Reports whether ManualResetEvt can still be waited on. A handle found closed or invalid
        /// is disposed and the field set to null, so StartConnPolling can replace it.
        /// </summary>
        public bool IsManualResetValid()
        {
            if (this.ManualResetEvt == null)
            {
                return false;
            }
            if (this.ManualResetEvt.SafeWaitHandle.IsClosed || this.ManualResetEvt.SafeWaitHandle.IsInvalid)
            {
                this.ManualResetEvt.Dispose();
                this.ManualResetEvt = null;
                return false;
            }

            return true;
        }
        /// <summary>
        /// <c>LpaDbLogger</c> instance that handles onlline data logging
        /// </summary>
        internal LpaDbLogger _logger;
        /// <summary>
        /// <c>LpaDbLogger</c> instance that handles background data logging
        /// </summary>
        internal LpaDbLogger _backGroundLogger;
        /// <summary>
        /// <c>bool</c> indicates whether auto logger is enabled
        /// </summary>
        private bool _enableAutoLog;
        /// <summary>
        /// Live wrapper over _sets, so Sets reflects every AddSet and RemoveSet without being
        /// rebuilt.
        /// </summary>
        private ReadOnlyCollection<LpaSet> _setsReadonly;
        private LpaSettings _registry;
        /// <summary>
        /// Value last given to the DoubleInspection setter; the setter raises
        /// DoubleInspectionChanged when it changes.
        /// </summary>
        private bool _doubleinspection;
        /// <summary>
        /// True for models built from a log reader. It makes OnObjectParsed ignore every object and
        /// makes Dispose skip saving the registry.
        /// </summary>
        private bool _ro;
        private bool _manualconnection;
        #endregion
        /// <summary>
        /// Get the most recent GlobalSettings that have been read in or written in since ConnectLPAW or ConnectFPI
        /// </summary>
        /// <returns></returns>
        public GlobalSettings GetGlobalQueue() { return this._nextGlobalQueue?.Duplicate(); }
        /// <summary>
        /// Get the most recent InputSettings that have been read in or written in since ConnectLPAW or ConnectFPI
        /// </summary>
        /// <returns></returns>
        public InputSettings[] GetInputQueue()
        {
            // Array.Clone is shallow: the returned array is new, but its elements are the same
            // settings objects that are queued, so changing one changes the staged write.
            return (InputSettings[])this._nextInputsQueue.Clone();
        }
        /// <summary>
        /// Get the most recent OutputSettings that have been read in or written in since LpaConnect or FpiConnect
        /// </summary>
        /// <returns></returns>
        public OutputSettings[] GetOutputQueue()
        {
            // Shallow copy as in GetInputQueue; the elements stay shared with the queue.
            return (OutputSettings[])this._nextOutputsQueue.Clone();
        }
        /// <summary>
        /// Clears next queue for output,input,and globaloptions settings: This operation will ignore
        ///  any changes that have been made by setting the next queued settings
        /// </summary>
        public void ClearGIOQueue()
        {
            // A null global queue is seeded again from the cache on the next global QueueWrite.
            this._nextGlobalQueue = null;
            for (int i = 0; i < this._nextInputsQueue.Length; i++)
            {
                this._nextInputsQueue[i] = null;
            }
            // Output and input slots are only seeded again when a cache slot is also null; with a
            // full cache, each cleared slot stays null until QueueWrite fills it, and WriteOutputs
            // or WriteInputs returns NoQueue until then.
            for (int i = 0; i < this._nextOutputsQueue.Length; i++)
            {
                this._nextOutputsQueue[i] = null;
            }
        }
        /// <summary>
        /// Builds an unopened Connection for the requested type, with Network and TcpSerial both
        /// using TCP. An unknown type leaves the result null, and any exception while creating or
        /// configuring it also yields null.
        /// </summary>
        protected override Connection GetConnection(ConnectEventArgs e)
        {
            try
            {
                Connection c = null;
                switch (e.ConnectionType)
                {
                    case ConnectionType.Network:
                    case ConnectionType.TcpSerial:
                        c = ConnectionFactory.CreateTcpConnection(e.ConnectionInfo.IPAddress, e.ConnectionInfo.TcpPort);
                        break;
                    case ConnectionType.Serial:
                        SerialConnection s = ConnectionFactory.CreateSerialConnection(e.ConnectionInfo.ComPort, e.ConnectionInfo.BaudRate,
                            SerialConnection.ReceiveMode.AllReceived | SerialConnection.ReceiveMode.ThresholdReached);
                        if (s != null)
                        {
                            // Serial tuning: 32768 for both the throttle rate and the read buffer
                            // size, and 100 for AsyncWait.
                            s.ThrottleRate = 32768;
                            s.AsyncWait = 100;
                            s.BasePort.ReadBufferSize = 32768;
                            s.BasePort.ReceivedBytesThreshold = SerialPortThresholdDefault;
                            // Serial line errors are only written to the event log as warnings;
                            // the connection is left open.
                            s.BasePort.ErrorReceived += delegate(Object source, SerialErrorReceivedEventArgs args)
                            {
                                LpaOps.WriteEventLogEntry("Serial port error: " + args.EventType, EventLogEntryType.Warning);
                            };
                        }
                        c = s;
                        break;
                    case ConnectionType.Usb:
                        c = ConnectionFactory.CreateUsbConnection(e.ConnectionInfo.UsbSerialNumber, e.ConnectionInfo.UsbBaudRate);
                        break;
                }
                if (c != null)
                {
                    // Every connection type shares the buffer handler, a receive timeout of 3000,
                    // a send timeout of 1000 and a fresh LpaCommHelper as its Tag.
                    c.BufferHandler = CommHandlers.BufferHandler;
                    c.ReceiveTimeout = 3000;
                    c.SendTimeout = 1000;
                    c.Tag = new LpaCommHelper();
                }
                return c;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends a realtime Exit control first, ignoring its result, then passes only if
        /// VerifyResponses can fill the global, output, input and per-set caches.
        /// </summary>
        protected override bool VerifyConnection()
        {
            Connection.Process(InstructionGenerator.CreateWriteRealtimeControl(RTControl.Exit));
            return this.VerifyResponses();
        }

        /// <summary>
        /// Besides disposing the connection, this empties the model and set caches so that a later
        /// connection reads fresh settings through the Check methods.
        /// </summary>
        protected override void Disconnect()
        {
            if (this.Connection != null)
            {
                this.Connection.Dispose();
            }
            this.Connection = null;
            this._memPeek.Nullify();
            foreach (var set in this._sets)
            {
                set.MemoryPeek.Nullify();
            }
        }
        /// <summary>
        /// The return value tells whether the first set has cached measurements to decide from;
        /// is125 is then true when bit 0x80 of the version byte is clear, and stays false
        /// otherwise.
        /// </summary>
        public bool IsLpa125(out bool is125)
        {
            is125 = false;
            if (this._sets[0] != null && this._sets[0].MemoryPeek.Measurements != null)
            {
                var meas = this._sets[0].MemoryPeek.Measurements;
                is125 = ((byte)meas.Settings.Version & 0x80) == 0;
                return true;
            }
            return false;
        }
        public bool IsCalibAuto(out bool isNotAuto)
        {
            isNotAuto = false;
            return false;
        }
        /// <summary>
        /// Uses &amp;= rather than &amp;&amp; so every check runs even after one fails, letting
        /// each fill its own cache in one pass.
        /// </summary>
        public bool VerifyResponses()
        {
            bool ok = true;
            ok &= this.CheckGlobalSettings() == ErrorCode.None;
            ok &= this.CheckOutputSettings() == ErrorCode.None;
            ok &= this.CheckInputSettings() == ErrorCode.None;
            foreach (var set in this._sets)
            {
                ok &= set.VerifyResponses();
            }
            return ok;
        }
        /// <summary>
        /// Both None and Ignore count as success and hand back the cached ID response.
        /// </summary>
        protected override bool ReadId(out object response)
        {
            var e = this.ReadId(ReadIDType.Standard);
            response = null;
            if (e == ErrorCode.None)
            {
                response = this._memPeek.IdRequest;
                return true;
            }
            else if (e == ErrorCode.Ignore)
            {
                response = this._memPeek.IdRequest;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks the cache field that matches the requested type. Unlike the override above, only
        /// None counts as success.
        /// </summary>
        public bool ReadId(ReadIDType idType, out object response)
        {
            var e = this.ReadId(idType);
            response = null;
            if (e == ErrorCode.None)
            {
                if (idType == ReadIDType.Standard)
                {
                    response = this._memPeek.IdRequest;
                }
                else
                {
                    response = this._memPeek.VerRequest;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Read id or ver
        /// </summary>
        /// <param name="idType">Standard reads the id, otherwise the version is read</param>
        /// <returns>No error, no connection or no response</returns>
        public ErrorCode ReadId(ReadIDType idType)
        {
            // Checked before sending and again after a failed Process, so that a connection lost
            // during the request reports NoConnection rather than NoResponse.
            if (this.Connection == null || !this.Connection.Connected)
            {
                return ErrorCode.NoConnection;
            }

            Instruction i = InstructionGenerator.CreateReadId(idType);
            if (this.Connection != null &&
                (this.Connection.Process(i) == ProcessError.None))
            {
                if (idType == ReadIDType.Standard)
                {
                    // The response is taken from the Tag with "as", so a Tag of another type
                    // stores null while the method still returns None.
                    this.MemoryPeek.IdRequest = i.Tag as IdRequestResponse;
                }
                else
                {
                    this.MemoryPeek.VerRequest = i.Tag as VersionRequestResponse;
                }
                return ErrorCode.None;
            }
            if (this.Connection == null || !this.Connection.Connected)
            {
                return ErrorCode.NoConnection;
            }
            return ErrorCode.NoResponse;
        }
        /// <summary>
        /// Sends one request per cached output slot, numbering outputs from 1. The first failure
        /// returns NoResponse at once, leaving earlier slots refreshed and later ones unchanged.
        /// </summary>
        public ErrorCode ReadOutputs()
        {
            if (!this.Connected)
            {
                return ErrorCode.NoConnection;
            }
            ErrorCode e = ErrorCode.None;
            for (Int32 i = 0; i < this.MemoryPeek.Outputs.Length; i++)
            {
                Instruction ins = InstructionGenerator.CreateReadOutputs(i + 1);
                if (this.Connection.Process(ins) == ProcessError.None)
                {
                    this.MemoryPeek.Outputs[i] = ins.Tag as OutputsResponse;
                }
                else
                {
                    return ErrorCode.NoResponse;
                }
            }
            return e;
        }
        /// <summary>
        /// Like ReadOutputs, but inputs are numbered from 0 through the InputNumber cast.
        /// </summary>
        public ErrorCode ReadInputs()
        {
            if (!this.Connected)
            {
                return ErrorCode.NoConnection;
            }
            ErrorCode e = ErrorCode.None;
            for (Int32 i = 0; i < this.MemoryPeek.Inputs.Length; i++)
            {
                Instruction ins = InstructionGenerator.CreateReadInputs((InputNumber)i);
                if (this.Connection.Process(ins) == ProcessError.None)
                {
                    this.MemoryPeek.Inputs[i] = ins.Tag as InputsResponse;
                }
                else
                {
                    return ErrorCode.NoResponse;
                }
            }
            return e;
        }

        /// <summary>
        /// On success, updates the cache and runs the DoubleInspection setter, which can add or
        /// remove a set to match the new flag. Any exception is swallowed and reported as
        /// NoResponse.
        /// </summary>
        public ErrorCode ReadGlobalSettings()
        {
            if (!this.Connected)
            {
                return ErrorCode.NoConnection;
            }
            try
            {
                Instruction ins = InstructionGenerator.CreateReadGlobalSettings();
                if (this.Connection.Process(ins) == ProcessError.None)
                {
                    this.MemoryPeek.GlobalSettings = ins.Tag as GlobalSettingsResponse;
                    this.DoubleInspection = MemoryPeek.GlobalSettings.Settings.DoubleInspection;
                    return ErrorCode.None;
                }
            }
            catch
            {
            }
            return ErrorCode.NoResponse;
        }

        /// <summary>
        /// Sends the instructions in order and stops after the first result that is not None; the
        /// converted codes are OR-ed into e. A Disconnected result also closes the connection. A
        /// null connection gives NoConnection, and an empty list gives None.
        /// </summary>
        internal static ErrorCode CheckProcessDisposed(Connection c, params Instruction[] ins)
        {
            if (c == null)
            {
                return ErrorCode.NoConnection;
            }
            ErrorCode e = ErrorCode.None;
            for (int i = 0; i < ins.Length && e == ErrorCode.None; e |= LpaOps.Convert(c.Process(ins[i])), i++) ;
            if (e == ErrorCode.Disconnected)
            {
                c.Close();
            }
            return e;
        }

        /// <summary>
        /// Completion routine for BeginProcess. It ends the operation and calls the worker given as
        /// async state with the converted error. If the model has lost its connection, the worker
        /// never runs and ProcessErrorOccurred is raised instead.
        /// </summary>
        private void Callback(IAsyncResult ar)
        {
            Connection c = this.Connection;
            if (c != null)
            {
                CallbackWorkerHandler call = ar.AsyncState as CallbackWorkerHandler;
                Instruction[] ins = c.EndProcess(ar);
                if (ar.IsCompleted)
                {
                    call(LpaOps.Convert((ar as InstructionAsyncResult).Error), ins);
                }
            }
            else if (this.ProcessErrorOccurred != null)
            {
                this.ProcessErrorOccurred(this, null);
            }
        }

        /// <summary>
        /// Takes the response from the first instruction only. The cache and double-inspection
        /// state change only when that Tag is a GlobalSettingsResponse, but the event is raised
        /// whatever the error code.
        /// </summary>
        private void CallbackGlobalSettingsWritten(ErrorCode ec, params Instruction[] ins)
        {
            var resp = ins[0].Tag as GlobalSettingsResponse;
            if (resp != null)
            {
                this._memPeek.GlobalSettings = resp;
                this.DoubleInspection = resp.Settings.DoubleInspection;
            }

            if (this.GlobalSettingsWritten != null)
            {
                this.GlobalSettingsWritten(this, null);
            }
        }
        /// <summary>
        /// Instruction i refreshes output slot i, so the instructions must be in output order. A
        /// Tag that is not an OutputsResponse stores null, which makes the next CheckOutputSettings
        /// read the outputs again.
        /// </summary>
        private void CallbackOutputSettingsWritten(ErrorCode ec, params Instruction[] ins)
        {
            for (int i = 0; i < ins.Length; i++)
            {
                OutputsResponse resp = ins[i].Tag as OutputsResponse;
                this._memPeek.Outputs[i] = resp;
            }
            if (this.OutputSettingsWritten != null)
            {
                this.OutputSettingsWritten(this, null);
            }

        }
        /// <summary>
        /// Same as the output handler: instruction i refreshes input slot i, and a wrong Tag type
        /// leaves a null that forces a read later.
        /// </summary>
        private void CallbackInputSettingsWritten(ErrorCode ec, params Instruction[] ins)
        {
            for (int i = 0; i < ins.Length; i++)
            {
                InputsResponse resp = ins[i].Tag as InputsResponse;
                this._memPeek.Inputs[i] = resp;
            }
            if (this.InputSettingsWritten != null)
            {
                this.InputSettingsWritten(this, null);
            }
        }
        internal void TriggerConnectionErrorOccured()
        {
            if (this.ProcessErrorOccurred != null)
            {
                this.ProcessErrorOccurred(this, null);
            }
        }
        #region Implements default LpaModel operations
        /// <summary>
        /// With spawnThread, this returns SpawnedThread at once and the worker runs later from
        /// Callback. Otherwise it processes synchronously, calling the worker only on None and
        /// raising ProcessErrorOccurred on any other result. The Ignore default is always
        /// overwritten.
        /// </summary>
        internal ErrorCode OverrideWrite(CallbackWorkerHandler worker, Boolean spawnThread, params Instruction[] i)
        {
            var e = ErrorCode.Ignore;
            if (spawnThread)
            {
                e = ErrorCode.SpawnedThread;
                this.Connection.BeginProcess(this._callbackMain, worker, i);
            }
            else
            {
                e = CheckProcessDisposed(this.Connection, i);
                if (e == ErrorCode.None)
                {
                    worker(e, i);
                }
                else
                {
                    this.TriggerConnectionErrorOccured();
                }
            }
            return e;
        }
        /// <summary>
        /// Writes gs directly, bypassing both the queue and CheckState; ResetDefaults depends on
        /// this.
        /// </summary>
        public ErrorCode OverrideWriteGlobalSettings(GlobalSettings gs, Boolean spawnThread)
        {
            return this.OverrideWrite(
                this._callbackGlobalSettings, spawnThread,
                InstructionGenerator.CreateWriteGlobalSettings(gs));
        }
        public ErrorCode OverrideWriteOutputs(OutputSettings[] os, Boolean spawnThread)
        {
            return this.OverrideWrite(
                this._callbackOutputs, spawnThread,
                InstructionGenerator.CreateWriteOutputs(os));
        }
        public ErrorCode OverrideWriteInputs(InputSettings[] ins, Boolean spawnThread)
        {
            return this.OverrideWrite(
                this._callbackInputs, spawnThread,
                InstructionGenerator.CreateWriteInputs(ins));
        }
        /// <summary>
        /// Sends the staged global settings, or returns NoQueue if nothing is staged. The queue is
        /// not cleared after sending, so later QueueWrite calls keep editing the same object.
        /// </summary>
        public ErrorCode WriteGlobalSettings(Boolean spawnThread)
        {
            var e = ErrorCode.Ignore;
            if (this._nextGlobalQueue == null)
            {
                e = ErrorCode.NoQueue;
            }
            else
            {
                e = this.OverrideWriteGlobalSettings(this._nextGlobalQueue, spawnThread);
            }
            return e;
        }
        /// <summary>
        /// Every output slot must be staged; a shallow copy of the array is what gets sent.
        /// </summary>
        public ErrorCode WriteOutputs(Boolean spawnThread)
        {
            int i;
            for (i = 0; i < this._nextOutputsQueue.Length; i++)
            {
                if (this._nextOutputsQueue[i] == null)
                {
                    return ErrorCode.NoQueue;
                }
            }
            var os = this._nextOutputsQueue.Clone() as OutputSettings[];
            return this.OverrideWriteOutputs(os, spawnThread);
        }
        /// <summary>
        /// Every input slot must be staged, as with outputs.
        /// </summary>
        public ErrorCode WriteInputs(Boolean spawnThread)
        {
            int i;
            for (i = 0; i < this._nextInputsQueue.Length; i++)
            {
                if (this._nextInputsQueue[i] == null)
                {
                    return ErrorCode.NoQueue;
                }
            }
            var ins = this._nextInputsQueue.Clone() as InputSettings[];
            return this.OverrideWriteInputs(ins, spawnThread);
        }
        /// <summary>
        /// Always targets 1. Any exception, including one from a null Connection, ends in false.
        /// </summary>
        public Boolean WriteValidationMode(ValidationMode mode)
        {
            try
            {
                var i = InstructionGenerator.CreateWriteValidationMode(1, mode);
                return this.Connection.Process(i) == ProcessError.None;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Overloads without a user act on behalf of the state's current user.
        /// </summary>
        public ErrorCode QueueWrite(Boolean dontwaitonoutput, Boolean savechoppower, Boolean savechoplearn, Int32 chopperStation, int doublesTimeout)
        {
            return this.QueueWrite(dontwaitonoutput, savechoppower, savechoplearn, chopperStation, doublesTimeout, this._state.CurrentUser);
        }
        public ErrorCode QueueWrite(Boolean dontwaitonoutput, Boolean savechoppower, Boolean savechoplearn, Int32 chopperStation, int doublesTimeout, LpaUser user)
        {
            // The non-short-circuit | makes CheckGlobalSettings run, and possibly read the device,
            // even when the user is unauthorized; the codes combine as flags, and the queue
            // changes only on None.
            ErrorCode e = this.CheckState(user.MachineConfig) | this.CheckGlobalSettings();
            if (e == ErrorCode.None)
            {
                this._nextGlobalQueue.IOOptions.DontWaitOnOutput = dontwaitonoutput;
                this._nextGlobalQueue.IOOptions.SaveChopDataOnPower = savechoppower;
                this._nextGlobalQueue.IOOptions.SaveChopDataOnLearn = savechoplearn;
                this._nextGlobalQueue.ChopperStation = chopperStation;
                this._nextGlobalQueue.DoublesTimeout = doublesTimeout;
            }
            return e;
        }
        public ErrorCode QueueWrite(OutputSettings os)
        {
            return this.QueueWrite(os, this._state.CurrentUser);
        }
        /// <summary>
        /// Output numbers are one-based: output 1 goes to slot 0 and output 2 to slot 1. Below 1
        /// the call returns NoResponse without touching either array.
        /// </summary>
        public ErrorCode QueueWrite(OutputSettings os, LpaUser user)
        {
            if (os.OutputNumber < 1)
            {
                return ErrorCode.NoResponse;
            }
            ErrorCode e = this.CheckState(user.MachineConfig) | this.CheckOutputSettings();
            if (e == ErrorCode.None)
            {
                // The same object goes into both the queue and OutputSettingsMemory, so later
                // edits to it show in both.
                this._nextOutputsQueue[os.OutputNumber - 1] = os;
                this.OutputSettingsMemory[(os.OutputNumber - 1)] = os;
            }
            return e;
        }
        public ErrorCode QueueWrite(InputSettings isettings)
        {
            return this.QueueWrite(isettings, this._state.CurrentUser);
        }
        public ErrorCode QueueWrite(InputSettings isettings, LpaUser user)
        {
            ErrorCode e = this.CheckState(user.MachineConfig) | this.CheckInputSettings();
            if (e == ErrorCode.None)
            {
                // As with outputs, the queue and InputSettingsMemory share one object, here
                // indexed by the raw input number.
                this._nextInputsQueue[(int)isettings.InputNumber] = isettings;
                this.InputSettingsMemory[(int)isettings.InputNumber] = isettings;
            }
            return e;
        }
        public ErrorCode QueueWrite(Int32 firingPulseTimeout, Int32 setupMinDuration)
        {
            return this.QueueWrite(firingPulseTimeout, setupMinDuration, this._state.CurrentUser);
        }
        public ErrorCode QueueWrite(Int32 firingPulseTimeout, Int32 setupMinDuration, LpaUser user)
        {
            ErrorCode e = this.CheckState(user.MachineConfig) | this.CheckGlobalSettings();
            if (e == ErrorCode.None)
            {
                this._nextGlobalQueue.FiringPulseTimeout = firingPulseTimeout;
                this._nextGlobalQueue.SetupMinDuration = setupMinDuration;
            }
            return e;
        }
        public ErrorCode QueueWrite(Int32 ccdthreshold)
        {
            return this.QueueWrite(ccdthreshold, this._state.CurrentUser);
        }
        /// <summary>
        /// Requires the Maintenance right instead of MachineConfig. Setting a threshold also forces
        /// the CCD mode to manual and stamps the queue with today's date as a whole-day count since
        /// a fixed reference date; a date ten days after that reference stamps 10.
        /// </summary>
        public ErrorCode QueueWrite(Int32 ccdthreshold, LpaUser user)
        {
            ErrorCode e = this.CheckState(user.Maintenance) | this.CheckGlobalSettings();
            if (e == ErrorCode.None)
            {
                this._nextGlobalQueue.CcdMode = CcdMode.SetManually;
                this._nextGlobalQueue.CcdThreshold = ccdthreshold;
                DateTime n = new DateTime(2000, 1, 1);
                TimeSpan span = DateTime.Now.Date - n;
                this._nextGlobalQueue.CCDTimeStamp = span.Days;
            }
            return e;
        }
        public ErrorCode QueueWrite(Boolean doubles)
        {
            return this.QueueWrite(doubles, this._state.CurrentUser);
        }
        /// <summary>
        /// Besides the usual checks, this adds LogMode while online logging is active, so the
        /// double-inspection flag cannot be staged during a log.
        /// </summary>
        public ErrorCode QueueWrite(Boolean doubles, LpaUser user)
        {
            ErrorCode e = this.CheckState(user.MachineConfig) | this.CheckGlobalSettings();
            if (this._state.Logging)
            {
                e |= ErrorCode.LogMode;
            }
            if (e == ErrorCode.None)
            {
                this._nextGlobalQueue.DoubleInspection = doubles;
            }
            return e;
        }
        public ErrorCode QueueWrite(CcdMode mode)
        {
            return this.QueueWrite(mode, this._state.CurrentUser);
        }
        /// <summary>
        /// Changing the CCD mode needs the Maintenance right, like setting the threshold.
        /// </summary>
        public ErrorCode QueueWrite(CcdMode mode, LpaUser user)
        {
            ErrorCode e = this.CheckState(user.Maintenance) | this.CheckGlobalSettings();
            if (e == ErrorCode.None)
            {
                this._nextGlobalQueue.CcdMode = mode;
            }
            return e;
        }
        /// <summary>
        /// Reads from the device only if the cache is empty. The queue is seeded only when it is
        /// null, so staged global edits survive repeated calls.
        /// </summary>
        private ErrorCode CheckGlobalSettings()
        {
            if (this._memPeek.GlobalSettings == null)
            {
                this.ReadGlobalSettings();
            }
            if (this._memPeek.GlobalSettings == null)
            {
                return ErrorCode.NoResponse;
            }
            if (this._nextGlobalQueue == null)
            {
                this._nextGlobalQueue = this._memPeek.GlobalSettings.Settings.Duplicate();
            }
            return ErrorCode.None;
        }
        /// <summary>
        /// Reads the device only when some cached output is missing. After a successful read, every
        /// queue slot is replaced by a duplicate of the fresh reading, discarding any staged output
        /// edits; with a full cache the queue is left as it is.
        /// </summary>
        private ErrorCode CheckOutputSettings()
        {
            Boolean ok = true;
            ErrorCode e;
            for (int i = 0; i < this._memPeek.Outputs.Length; i++)
            {
                ok &= (this._memPeek.Outputs[i] != null);
            }
            e = ErrorCode.None;
            if (!ok)
            {
                e = this.ReadOutputs();
                if (e == ErrorCode.None)
                {
                    for (int i = 0; i < this._memPeek.Outputs.Length; i++)
                    {
                        if (this._memPeek.Outputs[i] != null)
                        {
                            this._nextOutputsQueue[i] = this._memPeek.Outputs[i].Settings.Duplicate();
                        }
                    }
                    return ErrorCode.None;
                }
            }
            return e;
        }
        /// <summary>
        /// Mirrors CheckOutputSettings for inputs, including the replacement of staged input edits
        /// after a read.
        /// </summary>
        private ErrorCode CheckInputSettings()
        {
            Boolean ok = true;
            ErrorCode e;
            for (int i = 0; i < this._memPeek.Inputs.Length; i++)
            {
                ok &= (this._memPeek.Inputs[i] != null);
            }
            e = ErrorCode.None;
            if (!ok)
            {
                e = this.ReadInputs();
                if (e == ErrorCode.None)
                {
                    for (int i = 0; i < this._memPeek.Inputs.Length; i++)
                    {
                        if (this._memPeek.Inputs[i] != null)
                        {
                            this._nextInputsQueue[i] = this._memPeek.Inputs[i].Settings.Duplicate();
                        }
                    }
                    return ErrorCode.None;
                }
            }
            return e;
        }
        #endregion
        #region State Operations
        /// <summary>
        /// Make sure everything's okay to write
        /// </summary>
        /// <param name="authorized">Allowable condition or not</param>
        /// <returns>No error, unauthorized, or no connection</returns>
        public ErrorCode CheckState(Boolean authorized)
        {
            // Checks run in this order: the profile-load bypass, then the caller's right, then the
            // connection.
            if (this._ignoreCheckState)
            {
                return ErrorCode.None;
            }
            if (!authorized)
            {
                return ErrorCode.Unauthorized;
            }
            if (!this.Connected)
            {
                return ErrorCode.NoConnection;
            }
            return ErrorCode.None;
        }

        /// <summary>
        /// Requires a connection and the FactoryDefaults right. Without wireIndex and without
        /// isFactoryReset, it writes global, output and input settings from the profile or from
        /// defaults. With wireIndex, it writes that wire's measurement settings, from the profile
        /// unless isFactoryReset is set. isFactoryReset without wireIndex writes nothing and
        /// returns None.
        /// </summary>
        public ErrorCode ResetDefaults(ILpaProfile profile = null, int? wireIndex = null, bool isFactoryReset = false)
        {
            if (!this.Connected)
            {
                return ErrorCode.NoConnection;
            }

            if (!this._state.CurrentUser.FactoryDefaults)
            {
                return ErrorCode.Unauthorized;
            }
            if (this.Connected)
            {
                Instruction i;
                Boolean wasDoubles = false;
                GlobalSettings ms = null;
                if (!isFactoryReset && !wireIndex.HasValue)
                {
                    // Load machine/factory
                    if (profile != null)
                    {
                        ms = profile.Global;
                    }
                    else
                    {
                        ms = new GlobalSettings(new StringBuilder());
                        ms.ResetDefaults();
                    }
                    if (ms != null)
                    {
                        Boolean wasDoublesSave = ms.DoubleInspection;
                        wasDoubles = true;
                        // Keeps the device's current CCD threshold and time stamp. It reads them
                        // from the cached global settings, so that cache must be filled before
                        // this call.
                        ms.CcdThreshold = this._memPeek.GlobalSettings.Settings.CcdThreshold;
                        ms.CCDTimeStamp = this._memPeek.GlobalSettings.Settings.CCDTimeStamp;
                        // Each write is synchronous, and the first failure returns NoResponse with
                        // the earlier writes already applied.
                        if (this.OverrideWriteGlobalSettings(ms, false) != ErrorCode.None)
                        {
                            return ErrorCode.NoResponse;
                        }
                        OutputSettings[] os;
                        if (profile != null)
                        {
                            os = profile.Outputs;
                        }
                        else
                        {
                            os = new OutputSettings[OutputCount];
                            for (int k = 0; k < os.Length; k++)
                            {
                                os[k] = new OutputSettings(new StringBuilder());
                                os[k].ResetDefaults(k + 1);
                            }
                        }
                        if (this.OverrideWriteOutputs(os, false) != ErrorCode.None)
                        {
                            return ErrorCode.NoResponse;
                        }
                        InputSettings[] isett;
                        if (profile != null)
                        {
                            isett = profile.Inputs;
                        }
                        else
                        {
                            isett = new InputSettings[InputCount];
                            for (int k = 0; k < isett.Length; k++)
                            {
                                isett[k] = new InputSettings(new StringBuilder());
                                isett[k].ResetDefaults((InputNumber)k);
                            }
                        }
                        if (this.OverrideWriteInputs(isett, false) != ErrorCode.None)
                        {
                            return ErrorCode.NoResponse;
                        }
                    }
                }
                if (wireIndex.HasValue)
                {
                    MeasurementsSettings measSettings = null;
                    if ((!isFactoryReset) && profile != null)
                    {
                        measSettings = profile.Tolerances;
                    }
                    else
                    {
                        measSettings = new MeasurementsSettings(new StringBuilder());
                        measSettings.ResetDefaults();
                    }
                    if (measSettings != null)
                    {
                        // The protocol numbers wires from 1, so index 0 is wire 1.
                        measSettings.WireNumber = wireIndex.Value + 1;
                        i = InstructionGenerator.CreateWriteMeasurements(measSettings);
                        if (this.Connection.Process(i) != ProcessError.None)
                        {
                            return ErrorCode.NoResponse;
                        }
                        // The cache and analysis mode are updated only when a set exists at that
                        // index.
                        if (wireIndex < this._sets.Count)
                        {
                            MeasurementsResponse resp = i.Tag as MeasurementsResponse;
                            if (resp != null)
                            {
                                this._sets[wireIndex.Value].MemoryPeek.Measurements = resp;
                                this._sets[wireIndex.Value].AnalysisMode = resp.Settings.AnalysisMode;
                            }
                        }
                    }
                }
                if (wireIndex.HasValue)
                {
                    // Unlike the cache update above, this indexes _sets without a range check, so
                    // wireIndex must name an existing set.
                    this._sets[wireIndex.Value].ColoredParts = new PartColors();
                }
                if (wasDoubles)
                {
                    // wasDoubles is true whenever the global block above ran; the setter then
                    // resizes the sets from the cache that the synchronous write callback has just
                    // refreshed.
                    this.DoubleInspection = ms.DoubleInspection;
                }
            }
            return ErrorCode.None;
        }

#endregion
        #region Dp Log Operations
        /// <summary>
        /// Generates a filename for background logging
        /// </summary>
        /// <param name="dirlogsPath">given path of the logs directory</param>
        /// <returns></returns>
        public string GetBackgroundLogName(String dirlogsPath)
        {
            // Combines the directory with the relative name from GetLogFileName, using the current
            // set count.
            return Path.Combine(dirlogsPath, GetLogFileName(this.Sets.Count));
        }

        /// <summary>
        /// Generates a filename for online logging
        /// </summary>
        /// <param name="channelCnt">Number of channels; more than one logs into the doubles directory</param>
        /// <returns></returns>
        public String GetLogFileName(int channelCnt)
        {
            // With more than one channel, the file goes into a "<Name>-Doubles" folder instead of
            // "<Name>". For a registry named A with two sets, the result is
            // A-Doubles\WSLog_A_1+2(date).lpadb.
            String s = this.CreateFileName();
            if (channelCnt > 1)
            {
                return String.Format(@"{0}-Doubles\{1}", this.Registry.Name, s);
            }
            return String.Format(@"{0}\{1}", this.Registry.Name, s);
        }
        public String CreateFileName()
        {
            // The name holds today's date in the current culture's month format, so it changes at
            // each day boundary; CheckLogDateChange relies on this.
            StringBuilder sb = new StringBuilder();
            sb.Append(this.Registry.Name);
            if (this.Sets.Count > 1)
            {
                sb.Append("_1+2");
            }
            return String.Format("WSLog_{0}({1}){2}", sb, DateTime.Now.ToString("yyyyMMMdd"), ".lpadb");
        }
        /// <summary>
        /// Checks if the model has a background logger initalized
        /// </summary>
        /// <returns></returns>
        public Boolean HasBackroundLogger()
        {
            return this._backGroundLogger != null;
        }
        /// <summary>
        /// Set the path of where online data logging will be set too
        /// </summary>
        /// <param name="logfile"></param>
        public void SetLogPath(String logfile)
        {
            // Creates the online logger on first use, and afterwards only points the existing
            // logger at the new path.
            if (this._logger == null && logfile != null)
            {
                this._logger = new LpaDbLogger(logfile);
            }
            else
            {
                this._logger.LogPath = logfile;
            }
        }

        /// <summary>
        /// Stops the background logger but keeps the reference, so HasBackroundLogger still reports
        /// true.
        /// </summary>
        public void BackgroundLogStop()
        {
            if (this._backGroundLogger != null)
            {
                this._backGroundLogger.Stop();
            }
        }
        public LpaDbLogger LpaLogger { get { return this._logger; } }
        public LpaDbLogger LpaBkgrdLogger { get { return this._backGroundLogger; } }
        #endregion
        #region Polling Implementations

        /// <summary>
        /// Routes each parsed device object. Read-only models ignore everything. System messages
        /// are raised first, and then nothing more is routed while the auto-CCD dialog flag is set.
        /// Exceptions during routing are swallowed, so they never escape this handler.
        /// </summary>
        protected override void OnObjectParsed(object sender, object obj)
        {
            if (this._ro)
            {
                return;
            }
            SystemMessageResponse smr = obj as SystemMessageResponse;
            if (smr != null && this.SystemMessageReceived != null)
            {
                this.SystemMessageReceived(this, new ResponseParsedEventArgs(smr));
            }
            if (Flags.AutoCcdDialogOnTop)
            {
                return;
            }
            try
            {
                // An exact type comparison, so a subclass of Block falls through to the other
                // branches.
                if (obj != null && obj.GetType() == typeof(Block))
                {
                    ObjectParsedSetWorker(obj, (Block)obj);
                }
                else
                {
                    MeasurementsResponse meas = obj as MeasurementsResponse;
                    // Measurements in learning mode or with no mode are wrapped in a Block sized
                    // by the first set's start-data width count, and only once that start data
                    // exists.
                    if (meas != null && (meas.Settings.ModeFlag == Modes.Learning || meas.Settings.ModeFlag == Modes.None) && this._sets[0].MemoryPeek.StartData != null)
                    {
                        ObjectParsedSetWorker(obj, new Block(meas, this._sets[0].MemoryPeek.StartData.Widths.Length));
                    }
                    else if (obj is ValidationModeResponse)
                    {
                        this._sets[0].TriggerObjectParsed(obj);
                    }
                    else
                    {
                        LearnSettingsDataResponse lsdr = obj as LearnSettingsDataResponse;
                        if (lsdr != null)
                        {
                            ObjectParsedSetWorker(lsdr);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Wire 1 always goes to the first set; any other wire goes to the second set only when
        /// double inspection is on and that set exists, and is dropped otherwise. Blocks without
        /// measurements are dropped.
        /// </summary>
        private void ObjectParsedSetWorker(object obj, Block b)
        {
            if (b.Measurements != null)
            {
                if (b.Measurements.Settings.WireNumber == 1)
                {
                    this._sets[0].HandleNext(b);
                    this._sets[0].TriggerObjectParsed(obj);
                }
                else if (this.DoubleInspection && this._sets.Count > 1)
                {
                    this._sets[1].HandleNext(b);
                    this._sets[1].TriggerObjectParsed(obj);
                }
            }
        }
        /// <summary>
        /// Same wire routing as for blocks, applied to learn settings.
        /// </summary>
        private void ObjectParsedSetWorker(LearnSettingsDataResponse ldr)
        {
            if (ldr.Settings != null)
            {
                if (ldr.Settings.WireNumber == 1)
                {
                    this._sets[0].LearnDataSettings = ldr.Settings;
                }
                else if (this.DoubleInspection && this._sets.Count > 1)
                {
                    this._sets[1].LearnDataSettings = ldr.Settings;
                }

            }
        }
        #endregion
        #region Initialize
        public override XmlSettings Settings { get { return this._registry; } }
        /// <summary>
        /// Returns the set at that index; an index outside the set list throws.
        /// </summary>
        public override Object this[int index] { get { return this._sets[index]; } }
        public override String ProductID
        {
            get
            {
                if (this._memPeek.IdRequest == null)
                {
                    return null;
                }
                return this._memPeek.IdRequest.ProductID;
            }
        }
        public override int ChannelCount { get { return this._sets.Count; } }
        public LpaSettings Registry { get { return this._registry; } }
        public LpaModelState State { get { return this._state; } }
        public LpaMemory MemoryPeek { get { return this._memPeek; } }
        public ReadOnlyCollection<LpaSet> Sets { get { return this._setsReadonly; } }
        /// <summary>
        /// The setter sizes the set list from the cached global flag, not from value: 2 sets when
        /// that flag is on, otherwise 1. Extra sets are removed from the end and missing ones are
        /// added with the next wire number. The event fires if the count changed or value differs
        /// from the stored flag.
        /// </summary>
        public bool DoubleInspection
        {
            get { return this._doubleinspection; }
            private set
            {
                Boolean changed = false;
                if (this._memPeek.GlobalSettings != null)
                {
                    int sets = (this._memPeek.GlobalSettings.Settings.DoubleInspection) ? 2 : 1;
                    while (this._sets.Count > sets)
                    {
                        this.RemoveSet(this._sets[this._sets.Count - 1]);
                        changed = true;
                    }
                    while (this._sets.Count < sets)
                    {
                        this.AddSet(this._sets.Count + 1);
                        changed = true;
                    }
                }
                if (changed || this._doubleinspection != value)
                {
                    this._doubleinspection = value;
                    if (this.DoubleInspectionChanged != null)
                    {
                        this.DoubleInspectionChanged(this, null);
                    }
                }
            }
        }
        /// <summary>
        /// Stored flag only; nothing in this class reads it.
        /// </summary>
        public bool IsEnableAutoLog
        {
            get => _enableAutoLog;
            set => _enableAutoLog = value;
        }
        /// <summary>
        /// Replaced by an all-false array whenever a set is added or removed; LoadProfile sets one
        /// entry per wire.
        /// </summary>
        public bool[] IsSoADLoaded { get; set; }
        public Boolean ReadOnly
        {
            get => this._ro;
            set => this._ro = value;
        }

        /// <summary>
        /// Reads in a log file for fpi or lpaw, does not go into connection mode so its not required to send unsets
        /// </summary>
        /// <param name="reader">Reader of the log file</param>
        /// <param name="autocreate">Create a set for each log entry</param>
        public LpaModel(ILpaLogReader reader, Boolean autocreate)
            : base(0)
        {
            // The log constructor passes 0 as the id, marks the model read-only, uses fresh
            // settings, binds no write callbacks and starts no polling.
            this._setsReadonly = new ReadOnlyCollection<LpaSet>(this._sets);
            this._ro = true;
            this._registry = new LpaSettings();
            // Reads the log only if it has not been read yet. autocreate then adds one set per
            // entry, numbered from 1.
            if (reader.Entries == null)
            {
                reader.Read();
            }
            if (autocreate)
            {
                for (int i = 0; i < reader.Entries.Count; i++)
                {
                    this.AddSet(i + 1);
                }
            }

        }
        /// <summary>
        /// Create a new LpaModel instance
        /// </summary>
        /// <param name="registry">The parameters used to determine connections</param>
        public LpaModel(LpaSettings registry)
            : base(registry.Id)
        {
            // Connected-model constructor: it binds the write callbacks, fills the settings memory
            // with blank objects, adds the set for wire 1 and only then starts polling.
            this._setsReadonly = new ReadOnlyCollection<LpaSet>(this._sets);
            this._registry = registry;

            // Copies the new user into every set present when security changes; sets added later
            // get the user from AddSet instead.
            this._state.SecurityChanged += delegate (Object o, EventArgs e)
            {
                foreach (var set in this.Sets)
                {
                    set.State.CurrentUser = (o as LpaModelState).CurrentUser;
                }
            };
            this._callbackMain = this.Callback;
            this._callbackGlobalSettings = this.CallbackGlobalSettingsWritten;
            this._callbackOutputs = this.CallbackOutputSettingsWritten;
            this._callbackInputs = this.CallbackInputSettingsWritten;
            for (int i = 0; i < this.InputSettingsMemory.Length; i++)
            {
                this.InputSettingsMemory[i] = new InputSettings(new StringBuilder());
            }
            for (int i = 0; i < this.OutputSettingsMemory.Length; i++)
            {
                this.OutputSettingsMemory[i] = new OutputSettings(new StringBuilder());
            }
            this.AddSet(1);
            this.StartConnPolling();
        }
        #endregion
        #region Polling
        /// <summary>
        /// Starting sentinel polling
        /// </summary>
        public void StartConnPolling()
        {
            // Makes sure a usable handle exists, then signals it, so that an existing handle that
            // was reset no longer holds back the polling started next.
            if (!this.IsManualResetValid())
            {
                this.ManualResetEvt = new ManualResetEvent(true);
            }
            if (this.IsManualResetValid())
            {
                this.ManualResetEvt.Set();
            }
            this.StartPollThread();
        }

        /// <summary>
        /// Stopping sentinel polling
        /// </summary>
        public void StopConnPolling()
        {
            this.StopPollThread();
        }

        /// <summary>
        /// A true result means the caller should log to logPath. Without a background logger it
        /// proposes a new path under the default directory. Otherwise it compares file names
        /// case-insensitively and, on a change such as a new day, swaps today's name into the
        /// current path. An empty current path gives false.
        /// </summary>
        public bool CheckLogDateChange(string defaultBGLogPath, out string logPath)
        {
            if (this._backGroundLogger == null)
            {
                logPath = this.GetBackgroundLogName(defaultBGLogPath);
                return true;
            }
            logPath = this._backGroundLogger.LogPath;
            if (string.IsNullOrEmpty(logPath))
            {
                return false;
            }

            string newName = Path.GetFileName(this.GetLogFileName(this.Sets.Count));
            string currentName = Path.GetFileName(logPath);
            if (string.Compare(currentName, newName, true) != 0)
            {
                logPath = logPath.Replace(currentName, newName);
                return true;
            }
            return false;
        }
        #endregion
        #region Add and Remove Sets
        /// <summary>
        /// Adds a set, then gives it its scan image and trend graphs.
        /// </summary>
        public LpaSet AddSet(Int32 wireNumber, Talrenix.Lpa.Imaging.ScanImage si, IList<TrendGraph> trends)
        {
            var set = this.AddSet(wireNumber);
            set.InitializeImageAndTrends(si, trends);
            return set;
        }
        private LpaSet AddSet(Int32 wireNumber)
        {
            // The set keeps a back-reference to this model, starts with the current user and
            // receives StatusPoll notifications.
            LpaSet set = new LpaSet(wireNumber);
            set._model = this;
            set.State.CurrentUser = this._state.CurrentUser;
            this.StatusPoll += set.OnStatusPollChanged;
            this._sets.Add(set);

            // Any previous per-wire loaded flags are lost here.
            this.IsSoADLoaded = new bool[this._sets.Count];
            // Add set registry
            while (this._registry.Sets.Count < this._sets.Count)
            {
                this._registry.Sets.Add(new LpaSettings.LpaSetSettings { WireNumber = wireNumber });
            }
            return set;
        }
        /// <summary>
        /// Drops the first registry entry with the set's wire number, unsubscribes the set from
        /// StatusPoll and disposes it; the caller must not use the set afterwards.
        /// </summary>
        public void RemoveSet(LpaSet set)
        {
            foreach (var setReg in this._registry.Sets)
            {
                if (setReg.WireNumber == set.WireNumber)
                {
                    this._registry.Sets.Remove(setReg);
                    break;
                }
            }
            this._sets.Remove(set);
            this.StatusPoll -= set.OnStatusPollChanged;
            set.Dispose();

            this.IsSoADLoaded = new bool[this._sets.Count];
        }
        #endregion
        #region String and Dispose
        /// <summary>
        /// Produces "Name - connection [Id]", with "LPA" when no registry is set and the localized
        /// offline text when disconnected.
        /// </summary>
        public override String ToString()
        {
            String name;
            if (this._registry == null)
            {
                name = "LPA";
            }
            else
            {
                name = this._registry.Name;
            }
            String connected;
            if (this.Connected)
            {
                connected = " - " + this.Connection.ToString();
            }
            else
            {
                connected = " - " + LpaOps.RM.GetString("LPA_Offline");
            }
            return name + connected + " [" + this.Id + "]";
        }

        /// <summary>
        /// Clears every event first, so that no handler runs during teardown. The registry is saved
        /// only for a model that is not read-only and has a COM port or IP address configured. The
        /// background logger is stopped before the sets are disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            this.SystemMessageReceived = null;
            this.GlobalSettingsWritten = null;
            this.DoubleInspectionChanged = null;
            this.OutputSettingsWritten = null;
            this.InputSettingsWritten = null;
            this.ProcessErrorOccurred = null;
            if (this.ManualResetEvt != null)
            {
                this.ManualResetEvt.Close();
            }
            if (!this.ReadOnly)
            {
                if (this._registry.AC.ComPort != null || this._registry.AC.IPAddress != null)
                {
                    this._registry.Save();
                }
            }

            this.BackgroundLogStop();
            foreach (LpaSet set in this._sets)
            {
                set.Dispose();
            }
            ImagingOps.Disposer(this);
        }
        #endregion
        #region Connect
        /// <summary>
        /// Shares the connection of another model
        /// </summary>
        /// <param name="model">Model whose connection is used</param>
        public void SetConnection(LpaModel model)
        {
            if (model.Connection == null)
            {
                return;
            }
            this.Connection = model.Connection;
            this._idresponse = model.MemoryPeek.IdRequest;
            this._memPeek.IdRequest = model.MemoryPeek.IdRequest;
            this._manualconnection = true;
        }
        #endregion
        #region Logging

        /// <summary>
        /// Forwards a logger's disk-full notice to DiskFull, keeping the logger as the sender.
        /// </summary>
        private void OnDiskFull(object sender, object value)
        {
            if (this.DiskFull != null)
            {
                this.DiskFull(sender, value);
            }
        }
        /// <summary>
        /// Sends image data to the device
        /// </summary>
        /// <param name="imageData">Image data being sent</param>
        /// <param name="wire">Wire the image belongs to</param>
        /// <param name="lineScans">Number of line scans</param>
        public bool Send(WidthDataResponse imageData, WireNumber wire, int lineScans = 0)
        {
            try
            {
                Instruction i = InstructionGenerator.CreateWriteImage(wire, imageData, lineScans);

                Connection.SendPacket(i.Command);
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Method writes as well as reads to pass raw data to a parser
        /// </summary>
        /// <param name="advData">The string that will be written to the parser</param>
        /// <returns></returns>
        public ErrorCode ReadWriteEng(String advData, out AdvancedCmdResponse advResp)
        {
            advResp = null;
            if (!this.Connected)
            {
                return ErrorCode.NoConnection;
            }
            try
            {
                Instruction i = InstructionGenerator.CreateReadWriteAdvancedEngineering(advData);
                if (this.Connection.Process(i) == ProcessError.None)
                {
                    advResp = (i.Tag as AdvancedCmdResponse);
                    return ErrorCode.None;
                }
            }
            catch
            {
            }
            return ErrorCode.NoResponse;
        }
        #endregion
        /// <summary>
        /// Save colors into LpaSettings
        /// </summary>
        /// <param name="imageColors">Image colors from ScanImage.DefaultColors</param>
        /// <param name="trendColors">Trend colors from TrendGraph.DefaultColors</param>
        public static void SaveColors(ScanImageColors imageColors, TrendGraphColors trendColors)
        {
            FieldInfo[] tFields = BaseColorChooser._trendFields;
            FieldInfo[] iFields =  BaseColorChooser._imageFields;
            var tType =  BaseColorChooser._trendType;
            var iType =  BaseColorChooser._imageType;
            String[] names = new String[tFields.Length + iFields.Length];
            Int32[] argbs = new Int32[names.Length];
            for (int i = 0, n = 0; i < tFields.Length; i++, n++)
            {
                names[n] = tType.Name + "." + tFields[i].Name;
                argbs[n] = ((System.Drawing.Color)tFields[i].GetValue(trendColors)).ToArgb();
            }
            for (int i = 0, n = tFields.Length; i < iFields.Length; i++, n++)
            {
                names[n] = iType.Name + "." + iFields[i].Name;
                argbs[n] = ((System.Drawing.Color)iFields[i].GetValue(imageColors)).ToArgb();
            }
            LpaSettings.Colors.ColorNames = names;
            LpaSettings.Colors.ColorValues = argbs;
            LpaSettings.Colors.Save();
        }
        /// <summary>
        /// This is a synchronous call.  If the log is open, the LPA has to be connected.
        /// </summary>
        /// <param name="logger">Logger used for online logging</param>
        /// <returns></returns>
        public bool LogStart(LpaDbLogger logger, out Int32 percentRemaining, out Boolean isDiskSpaceLow, out Boolean isDiskSpaceCritical, Boolean isInteropOwner = false)
        {
            // The logger is adopted before the disk check, and removing the handler before adding
            // it keeps a logger passed twice from reporting DiskFull twice.
            this._logger = logger;
            this._logger.DiskFull -= this.OnDiskFull;
            this._logger.DiskFull += this.OnDiskFull;
            // The disk check goes through the background logger, so one must already be assigned.
            // On critical space, the call returns false without starting the logger.
            if (this.IsDiskSpaceCritical(logger.LogPath, out percentRemaining, out isDiskSpaceLow, out isDiskSpaceCritical))
            {
                return false;
            }
            LpaDbLogReader ld = new LpaDbLogReader(logger.LogPath);
            // On success, logging starts, the state is marked as logging, the path is saved to the
            // registry, and every set's in-memory data is cleared.
            this._logger.Start();
            this._state.Logging = true;
            this._registry.LogPath = logger.LogPath;
            this._registry.Save();
            foreach (LpaSet set in this._sets)
            {
                set._memory.Clear();
            }
            return true;
        }


        public bool BackgroundLogStart(LpaDbLogger logger, out Int32 percentRemaining, out Boolean isDiskSpaceLow, out Boolean isDiskSpaceCritical, Boolean isInteropOwner = false)
        {
            // Assigned before the disk check because IsDiskSpaceCritical queries this logger.
            // Unlike LogStart, it does not set the logging flag or save the path.
            this._backGroundLogger = logger;
            this._backGroundLogger.DiskFull -= this.OnDiskFull;
            this._backGroundLogger.DiskFull += this.OnDiskFull;
            if (this.IsDiskSpaceCritical(logger.LogPath, out percentRemaining, out isDiskSpaceLow, out isDiskSpaceCritical))
            {
                return false;
            }
            LpaDbLogReader ld = new LpaDbLogReader(logger.LogPath);
            this._backGroundLogger.Start();
            foreach (LpaSet set in this._sets)
            {
                set._memory.Clear();
            }
            return true;
        }
        public bool IsBackgroundLoggingEnabled()
        {
            // True only for an assigned background logger whose state is Open.
            return this._backGroundLogger != null && this._backGroundLogger.State == LogState.Open;
        }
        /// <summary>
        /// This halts logger thread.
        /// </summary>
        /// <param name="clearpath">Clear the saved log path or leave it for files to be used</param>
        public void LogStop(Boolean clearpath)
        {
            // The logger is stopped only if the logging flag was set, but the flag is cleared
            // either way.
            if (this._state.Logging)
            {
                this._logger.Stop();
            }
            this._state.Logging = false;
            if (clearpath)
            {
                this._registry.LogPath = null;
                this._registry.Save();
            }
            foreach (LpaSet set in this._sets)
            {
                // Tolerance dragging comes back only for a user with the Analysis right while
                // connected.
                set.SetTolerancesDraggable(this._state.CurrentUser.Analysis && this.Connected);
            }
        }
        public void LogLoad(ILpaLogReader reader)
        {
            // The first entry goes to the first set, and a second entry needs a second set to
            // exist. Each set then resets its syncer and locks tolerance dragging.
            if (reader.Entries.Count == 0)
            {
                return;
            }
            this._sets[0].SetLog(reader.Entries[0]);
            if (reader.Entries.Count > 1)
            {
                this._sets[1].SetLog(reader.Entries[1]);
            }
            foreach (LpaSet set in this._sets)
            {
                if (set.Syncer != null)
                {
                    set.Syncer.Reset();
                }
                set.SetTolerancesDraggable(false);
            }
        }
        public void LogWriteComment(LpaDbRow row)
        {
            // Comment updates go to the online logger's queue, so it must have been set.
            this._logger.QueueUpdateComment(row);
        }
        public void LogWriteComment(String comment, int recId)
        {
            this._logger.QueueUpdateComment(comment, recId);
        }

        /// <summary>
        /// Check if current file has enough space
        /// </summary>
        /// <param name="path">Given file path</param>
        /// <returns>percentRemaining  isDiskSpaceLow isDiskSpaceCritical</returns>
        public Boolean IsDiskSpaceCritical(String path, out Int32 percentRemaining, out Boolean isDiskSpaceLow, out Boolean isDiskSpaceCritical)
        {
            // Critical means the background logger reports low space and x is also below 10000.
            // The return value always equals isDiskSpaceCritical, and percentRemaining comes
            // straight from the logger.
            isDiskSpaceLow = false;
            isDiskSpaceCritical = false;
            Int64 x, y;
            if (this._backGroundLogger.IsLowDiskSpace(path, out percentRemaining, out x, out y))
            {
                isDiskSpaceLow = true;
                if (x < 10000)
                {
                    isDiskSpaceCritical = true;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies a profile to the device and one wire. Write events are detached during the load
        /// and restored in the finally block. Every failed write turns the result into NoResponse,
        /// but loading carries on, and the return values of the QueueWrite calls are ignored.
        /// </summary>
        public ErrorCode LoadProfile(ILpaProfile p, ProfileLoad load, Int32 wireIdx)
        {
            ErrorCode e = ErrorCode.None;
            // While the profile loads, CheckState is bypassed so every QueueWrite below succeeds
            // whatever the current user's rights; the flag is set once the events are detached
            // and cleared in the finally block, even when an exception is thrown in between.

            Delegate[] oswi = null;
            Delegate[] iswi = null;
            Delegate[] gswi = null;
            if (this.OutputSettingsWritten != null)
            {
                oswi = this.OutputSettingsWritten.GetInvocationList();
            }
            if (this.InputSettingsWritten != null)
            {
                iswi = this.InputSettingsWritten.GetInvocationList();
            }
            if (this.GlobalSettingsWritten != null)
            {
                gswi = this.GlobalSettingsWritten.GetInvocationList();
            }
            // The chosen set's measurements-written handlers are saved and cleared as well, so
            // executing its queue raises none of them.
            Delegate[] invListMWList = this._sets[wireIdx].MeasurementsWrittenInvocationList;
            this._sets[wireIdx].ClearMeasurementsWrittenEvents();
            this.OutputSettingsWritten = null;
            this.InputSettingsWritten = null;
            this.GlobalSettingsWritten = null;
            this._ignoreCheckState = true;
            try
            {
            {
                if (load.MachineApplication)
                {
                    // The bypass skips only CheckState. While online logging is active, this
                    // overload still adds LogMode and queues nothing, and that result is discarded
                    // here.
                    this.QueueWrite(p.Global.DoubleInspection);
                }
                if (load.Inputs)
                {
                    for (int i = 0; i < p.Inputs.Length; i++)
                    {
                        this.QueueWrite(p.Inputs[i]);
                    }
                    // Inputs are written synchronously as soon as they are queued, before any
                    // output or global write.
                    if (this.WriteInputs(false) != ErrorCode.None)
                    {
                        e = ErrorCode.NoResponse;
                    }
                }
                if (load.Outputs)
                {
                    // An output load also stages the global I/O options and chopper values, and
                    // then the firing-pulse and setup timings.
                    this.QueueWrite(p.Global.IOOptions.DontWaitOnOutput,
                        p.Global.IOOptions.SaveChopDataOnPower,
                        p.Global.IOOptions.SaveChopDataOnLearn,
                        p.Global.ChopperStation,
                        p.Global.DoublesTimeout);
                    for (int i = 0; i < p.Outputs.Length; i++)
                    {
                        this.QueueWrite(p.Outputs[i]);
                    }

                    this.QueueWrite(p.Global.FiringPulseTimeout,
                        p.Global.SetupMinDuration
                        );

                    if (this.WriteOutputs(false) != ErrorCode.None)
                    {
                        e = ErrorCode.NoResponse;
                    }
                }
                if (load.CcdThreshold)
                {
                    this.QueueWrite(p.Global.CcdThreshold);
                }
                // One global write carries every global field queued above, whether it came from
                // machine application, the CCD threshold or the output options.
                if (load.MachineApplication || load.CcdThreshold || load.Outputs)
                {
                    if (this.WriteGlobalSettings(false) != ErrorCode.None)
                    {
                        e = ErrorCode.NoResponse;
                    }
                }
            }
            LpaSet set = this.Sets[wireIdx];
            MeasurementsSettings tolerances = null;
            LearnSettingsData sob = null;
            if (p != null)
            {
                tolerances = p.Tolerances;
            }
            // The set-level part reads the profile's tolerances and targets and sets their wire
            // numbers from wireIdx, counting from 1.
            tolerances.WireNumber = wireIdx + 1;
            // The flag is true only when the profile carries targets for this wire.
            this.IsSoADLoaded[wireIdx] = false;
            if (p != null)
            {
                sob = p.Targets;
            }
            if (sob != null)
            {
                sob.WireNumber = wireIdx + 1;
                set.LearnDataSettings = sob;
                this.IsSoADLoaded[wireIdx] = true;
            }
            // bug in learn.dat option where no sob file would copy start of data into the sob this is for
            // older versions of the learn.dat ( To truly fix the situation we may need to update the learn.dat
            // to a newer version and clear these bytes)
            if (sob == null && set.LearnDataSettings != null)
            {
                // With no targets in the profile, the set keeps its learn data but its four
                // targets are set to zero.
                set.LearnDataSettings.ConductorAreaTarget = 0;
                set.LearnDataSettings.SealPositionTarget = 0;
                set.LearnDataSettings.StripLengthTarget = 0;
                set.LearnDataSettings.WirePositionTarget = 0;
            }
            {
                if (load.Targets)
                {
                    if (sob != null)
                    {
                        // Targets are queued only when both requested and present.
                        set.QueueWrite(sob);
                    }
                }
                if (load.Tolerances)
                {
                    // Tolerances and their analysis mode are queued together on the set.
                    set.QueueWrite(tolerances);

                    set.QueueWrite(tolerances.AnalysisMode);
                }
                if (load.AdvancedWire)
                {
                    Boolean wasMfDark = tolerances.AdvancedFlags.SealAnalysisBack;
                    Boolean wasStDark = tolerances.AdvancedFlags.StraightenOn;
                }

                // The set's queue is executed synchronously whatever was requested, including when
                // nothing was queued.
                if (set.ExecuteQueue(false) != ErrorCode.None)
                {
                    e = ErrorCode.NoResponse;
                }
            }
            }
            finally
            {
            // Each saved delegate is added back to the event; any handler added during the load
            // stays alongside them.
            if (oswi != null)
            {
                foreach (EventHandler d in oswi)
                {
                    this.OutputSettingsWritten += d;
                }
            }
            if (iswi != null)
            {
                foreach (EventHandler d in iswi)
                {
                    this.InputSettingsWritten += d;
                }
            }
            if (gswi != null)
            {
                foreach (EventHandler d in gswi)
                {
                    this.GlobalSettingsWritten += d;
                }
            }
            if (invListMWList != null)
            {
                this.Sets[wireIdx].MeasurementsWrittenInvocationList = invListMWList;
            }
            // Cleared last, so CheckState applies again once the load has finished or thrown.
            this._ignoreCheckState = false;
            }
            return e;
        }
        /// <summary>
        /// Passes the resources and culture to each set.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            foreach (LpaSet set in this._sets)
            {
                set.Translate(resources, culture);
            }
        }
        /// <summary>
        /// Get all controls
        /// </summary>
        /// <returns></returns>
        public Control[] GetAllControls()
        {
            // Allocates five slots per set: one scan image and up to four trends. With 2 sets of 3
            // trends, slots 0–3 and 4–7 are filled and slots 8 and 9 stay null.
            Control[] ctls = new Control[this._sets.Count * 5];
            Int32 n = 0;
            for (int i = 0; i < this._sets.Count; i++)
            {
                ctls[n++] = this._sets[i].ScanImage;
                for (int j = 0; j < this._sets[i].Trends.Count; j++)
                {
                    ctls[n++] = this._sets[i].Trends[j];
                }
            }
            return ctls;
        }
    }
}
