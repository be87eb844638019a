/*
 * Runs a serial-line protocol server for LPA models. Received bytes are cut into STX...CR frames,
 * checksum-checked, parsed by their two-letter command and dispatched to handlers that read or
 * change the registered models and their sets, answering with Acknowledge or error frames. Model
 * and set events subscribed through Add go out as proactive Write frames. Outgoing frames are
 * transmitted only after a host SC Write sets Enabled; before that, only the latest CN, LR, DM or
 * DA Write per command is queued. Handlers detach set events while writing, and ParseMessage
 * re-attaches every model's events after each request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;

using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// All state lives in static fields: the model list, the receive buffer, the outgoing queue,
    /// the enabled flag and the single connection C. Every handler therefore works on the same
    /// Models list and the same connection.
    /// </summary>
    public static class Server
    {
        #region Commands

        #region Read Profile

        /// <summary>
        /// Replies with one Acknowledge PF frame per selected set, carrying that set's stored
        /// settings and profile name. GetSet throws before anything is sent if any selected model
        /// is disconnected or the wire number is invalid, so a rejected request produces no partial
        /// PF replies.
        /// </summary>
        private static void ReadProfile(Message msg)
        {
            foreach (LpaSet set in GetSet(msg))
            {
                // Detaching is undone in ParseMessage's finally block. Until then, no Server
                // handler reacts to this set's MeasurementsWritten, Learned or Learning events.
                RemoveEvents(set);

                Send(Convert.Profile((int)msg.DeviceId,
                    set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge, set.ProfileName));
            }
        }

        #region Write Profile

        /// <summary>
        /// Validates the message before touching any set, then writes the converted settings to
        /// each selected set. With wire number 0 on device 0, every set of every connected model
        /// receives the same profile. A set whose OverrideWriteMeasurements returns anything other
        /// than ErrorCode.None gets no reply and no ProfileReceived event.
        /// </summary>
        private static void WriteProfile(object o)
        {
            ProfileMessage msg = o as ProfileMessage;
            ErrorCheck.Profile(msg);

            foreach (LpaSet set in GetSet(msg))
            {
                // Conversion occurs after the ErrorCheck to ensure valid dynamic length string.
                MeasurementsSettings ms = Convert.Profile(msg);
                RemoveEvents(set);

                ErrorCode ret = set.OverrideWriteMeasurements(ms, false);
                if (ret == ErrorCode.None)
                {
                    // Raised before the acknowledgement. ThrowProfileReceivedEvent swallows
                    // subscriber exceptions, so a failing subscriber cannot stop the Acknowledge
                    // below.
                    ThrowProfileReceivedEvent(set, msg.ShortName);
                    // The reply echoes the requested short name, while the settings are read back
                    // from MemoryPeek, so it shows what the set holds after the write.
                    Send(Convert.Profile((int)msg.DeviceId,
                        set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge, msg.ShortName));
                }
            }
        }

        #endregion

        #endregion

        #region Read Firmware

        /// <summary>
        /// Sends the ID request data of each selected model. Unlike GetSet, the connection check
        /// runs inside the send loop, so with device 0 the models before the first disconnected one
        /// have already been answered when the Locked error goes out.
        /// </summary>
        private static void ReadFirmware(object o)
        {
            IdMessage msg = o as IdMessage;

            foreach (LpaModel model in GetModel(msg))
            {
                if (!model.Connected)
                    throw new RequestException(msg, RequestError.Locked);

                Send(Convert.Id(msg.DeviceId, model.MemoryPeek.IdRequest));
            }
        }

        #endregion

        #region Read / Write Double Inspection Mode

        /// <summary>
        /// Reads the double inspection setting, sending one DM Acknowledge per selected model. It
        /// uses the same per-model Locked check inside the loop as ReadFirmware.
        /// </summary>
        private static void ReadDoubleMode(object o)
        {
            DoubleModeMessage msg = o as DoubleModeMessage;

            foreach (LpaModel model in GetModel(msg))
            {
                if (!model.Connected)
                    throw new RequestException(msg, RequestError.Locked);

                Send(Convert.DoubleMode(msg.DeviceId, model.MemoryPeek.GlobalSettings, CommandType.Acknowledge));
            }
        }

        /// <summary>
        /// Changes only the DoubleInspection flag, keeping the other global settings as read from
        /// MemoryPeek. DoubleInspectionChanged is detached around the write so
        /// OnModelDoubleInspectionChanged does not also send a DM Write for this request's own
        /// change. ResetLpaSetEvents does not touch this handler, so the re-add after the write is
        /// what restores it.
        /// </summary>
        private static void WriteDoubleMode(object o)
        {
            DoubleModeMessage msg = o as DoubleModeMessage;

            foreach (LpaModel model in GetModel(msg))
            {
                if (!model.Connected)
                    throw new RequestException(msg, RequestError.Locked);

                model.DoubleInspectionChanged -= _delDoubleInspectionChanged;
                // The flag is set on the Cloner.GetClone result, which is then passed to
                // OverrideWriteGlobalSettings. A result other than ErrorCode.None sends no reply.
                GlobalSettings gs = Cloner.GetClone(model.MemoryPeek.GlobalSettings);
                gs.DoubleInspection = msg.Enabled;
                if (model.OverrideWriteGlobalSettings(gs, false) == ErrorCode.None)
                    Send(Convert.DoubleMode(msg.DeviceId, model.MemoryPeek.GlobalSettings, CommandType.Acknowledge));
                model.DoubleInspectionChanged += _delDoubleInspectionChanged;
            }
        }

        #endregion

        #region Read / Write Learn Mode

        /// <summary>
        /// Reports each selected set's learn state as an LR Acknowledge, built from the set's
        /// stored measurement settings.
        /// </summary>
        private static void ReadLearn(object o)
        {
            LearnMessage msg = o as LearnMessage;

            foreach (LpaSet set in GetSet(msg))
            {
                RemoveEvents(set);
                Send(Convert.Learn(msg.DeviceId, set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge));
            }
        }

        /// <summary>
        /// Writes back a copy of the set's measurements with only ModeFlag changed to the requested
        /// learn status. Set events are detached so the change is answered only by the Acknowledge;
        /// a failed write sends nothing.
        /// </summary>
        private static void WriteLearn(object o)
        {
            LearnMessage msg = o as LearnMessage;
            ErrorCheck.Learn(msg);

            foreach (LpaSet set in GetSet(msg))
            {
                RemoveEvents(set);

                MeasurementsSettings ms = Cloner.GetClone(set.MemoryPeek.Measurements);
                ms.ModeFlag = msg.LearnStatus;
                if (set.OverrideWriteMeasurements(ms, false) == ErrorCode.None)
                    Send(Convert.Learn(msg.DeviceId, set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge));
            }
        }

        #endregion

        #region List Models

        /// <summary>
        /// Only device 0 may ask for the list. The reply holds the ids of connected models in
        /// Models order, so with no connected model an LS Acknowledge with an empty id array is
        /// still sent.
        /// </summary>
        private static void ReadList(object o)
        {
            ListMessage msg = o as ListMessage;

            if (msg.DeviceId != 0)
                throw new RequestException(msg, RequestError.Locked);

            List<int> ids = new List<int>();
            foreach (LpaModel model in Models)
                if (model.Connected)
                    ids.Add(model.Id);

            ListMessage lm = new ListMessage();
            lm.SetIds(ids.ToArray());
            lm.SetProperties("LS", CommandType.Acknowledge, msg.ProductId, msg.DeviceId);
            Send(lm);
        }

        #endregion

        #region Read Fails

        /// <summary>
        /// Sends one FR frame per selected set, with the fail data taken from that set's stored
        /// settings. GetSet applies the usual connected and wire-number checks first.
        /// </summary>
        private static void ReadFailed(object o)
        {
            FailResultMessage msg = o as FailResultMessage;

            foreach (LpaSet set in GetSet(msg))
                Send(Convert.Fails(msg.DeviceId, set.MemoryPeek.Measurements.Settings));
        }

        #endregion

        #region Write Connected

        /// <summary>
        /// Only a single, specific device can be connected or disconnected; device 0 and unknown
        /// ids are Locked. Disconnect answers at once with the model's current state. Connect sends
        /// nothing here: its reply comes from OnLpaModelConnectionStateChanged, which marks it as
        /// Acknowledge while FlagWriteConnect is set.
        /// </summary>
        private static void WriteConnected(object o)
        {
            ConnectionMessage msg = o as ConnectionMessage;

            if (msg.DeviceId == 0)
                throw new RequestException(msg, RequestError.Locked);

            LpaModel[] models = GetModel(msg);
            if (models.Length != 1)
                throw new RequestException(msg, RequestError.Locked);

            switch (msg.ConnectionOption)
            {
                case ConnectionOption.Disconnect:
                    // Setting ConnectionArgs to null is the only step taken for a disconnect. The
                    // acknowledgement then reports m.Connected and Connection as they stand right
                    // after that assignment.
                    if (models[0].Connection != null)
                        models[0].ConnectionArgs = null;
                    SendLpaConnected(models[0], CommandType.Acknowledge, models[0].Connection);
                    break;
                case ConnectionOption.Connect:
                    // A connected model has ConnectionArgs cleared before the new arguments are
                    // assigned below, so a Connect on a live model always passes through a null
                    // assignment first.
                    if (models[0].Connected)
                        models[0].ConnectionArgs = null;

                    ConnectionInfo ci = new ConnectionInfo();

                    // Only RS232 fills in the port: wire port 3 becomes "COM3" at a fixed 115200
                    // baud. Other connection types get an empty ConnectionInfo.
                    if (msg.ConnectionType == ConnectionType.RS232)
                    {
                        ci.ComPort = "COM" + msg.ComPort;
                        ci.BaudRate = SerialBaudRate.Baud115200;
                    }

                    ConnectEventArgs args = new ConnectEventArgs(msg.ConnectionType, ci, false);
                    models[0].ConnectionArgs = args;
                    break;
                default:
                    throw new RequestException(msg, RequestError.DataFormat);
            }
        }

        #endregion

        #region Read Connected

        /// <summary>
        /// Answers for every selected model whatever its connection state. A disconnected model
        /// with no Connection is reported with option Disconnect and port 0.
        /// </summary>
        private static void ReadConnected(object o)
        {
            foreach (LpaModel model in GetModel(o as ConnectionMessage))
                SendLpaConnected(model, CommandType.Acknowledge, model.Connection);
        }

        #endregion

        #region Read Serial Ports

        private static void ReadSerialPorts(Message msg)
        {
            if (msg.DeviceId != 0)
                throw new RequestException(msg, RequestError.Locked);

            // Each port name is assumed to be "COM" plus digits. Any other name makes Int32.Parse
            // throw, and the caller maps that to DataFormat.
            string[] ports = SerialPort.GetPortNames();
            // Numbers are sent in the order GetPortNames returns the names; for example, COM1 and
            // COM4 become 1 and 4.
            int[] values = new int[ports.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = Int32.Parse(ports[i].Replace("COM", ""));

            SerialPortsMessage spm = new SerialPortsMessage();
            spm.SetPorts(values);
            spm.SetProperties("SP", CommandType.Acknowledge, msg.ProductId, msg.DeviceId);
            Send(spm);
        }

        #endregion

        #region Write Device

        /// <summary>
        /// When the device ID is unknown, GetModel throws. That case allows creation through
        /// CreateDevice. With no CreateDevice subscriber, execution falls through with models null
        /// and ends in the final Locked branch. An existing device can only be deleted. A Create
        /// request for an existing device is Locked.
        /// </summary>
        private static void WriteDevice(Message msg)
        {
            if (msg.DeviceId == 0)
                throw new RequestException(msg, RequestError.Locked);

            DeviceMessage dm = msg as DeviceMessage;
            // The same empty DA Acknowledge answers both a create and a delete.
            CustomMessage response = new CustomMessage("DA", CommandType.Acknowledge, msg.DeviceId, "");

            LpaModel[] models = null;
            try { models = GetModel(msg); }
            catch (RequestException)
            {
                if (dm.Option == DeviceOption.Create)
                {
                    if (CreateDevice != null)
                    {
                        // With a subscriber, a create request is acknowledged right after the
                        // event returns. Sender is null because the class is static.
                        CreateDevice(null, new CreateOrDeleteDeviceEventArgs(msg.DeviceId));
                        Send(response);
                        return;
                    }
                }
                else
                    throw new RequestException(msg, RequestError.DataFormat);
            }

            // A Delete with no DeleteDevice subscriber falls through both branches and gets no
            // reply. So does any option other than Create or Delete for a known device.
            if (DeleteDevice != null && dm.Option == DeviceOption.Delete)
            {
                // Execution reaches this point with models null only when the option is Create, so
                // models[0] is set whenever the option is Delete.
                DeleteDevice(null, new CreateOrDeleteDeviceEventArgs(models[0].Id));
                Send(response);
            }
            else if (dm.Option == DeviceOption.Create)
                throw new RequestException(msg, RequestError.Locked);
        }

        #endregion

        #region General Connect

        /// <summary>
        /// Reports the outcome of a connection attempt raised through ConnectionStateChanged. The
        /// frame is an Acknowledge while FlagWriteConnect is set, and a proactive Write otherwise.
        /// A failure becomes a CN error frame whose optional field holds connection type, port and
        /// ConnectionError as two hex digits each; for example, port 12 appears as 0C.
        /// </summary>
        private static void SendLpaConnected(LpaModel m, ConnectError connecterror)
        {
            ConnectionMessage msg = new ConnectionMessage();
            CommandType type = FlagWriteConnect ? CommandType.Acknowledge : CommandType.Write;

            ConnectionError ce = ConnectionError.None;
            // Only PortInUse and PortNotFound get their own codes; every other failure is reported
            // with ConnectionError.None.
            if (connecterror == ConnectError.PortInUse) ce = ConnectionError.PortAlreadyInUse;
            if (connecterror == ConnectError.PortNotFound) ce = ConnectionError.PortDoesNotExist;

            // A connection name that is not "COM" plus a number is reported as port 0.
            int port;
            // The port comes from the requested ConnectionArgs rather than a live connection, so a
            // failed attempt on "COM7" still reports 7.
            if (m.ConnectionArgs != null && m.ConnectionArgs.ConnectionInfo.ComPort != null &&
                Int32.TryParse(m.ConnectionArgs.ConnectionInfo.ComPort.Replace("COM", ""), out port))
                msg.ComPort = port;

            if (connecterror == ConnectError.Success)
            {
                msg.ConnectionOption = m.Connected ? ConnectionOption.Connect : ConnectionOption.Disconnect;
                msg.SetProperties("CN", type, ProductId.Lpa56b, m.Id);
                Send(msg);
            }
            else
            {
                type = CommandType.Error;
                StringBuilder sb = new StringBuilder();
                sb.Append(((int)msg.ConnectionType).ToString("X").PadLeft(2, '0'));
                sb.Append(msg.ComPort.ToString("X").PadLeft(2, '0'));
                sb.Append(((int)ce).ToString("X").PadLeft(2, '0'));
                SendError("CN", m.Id, RequestError.Other, sb.ToString(), ce.ToString());
            }
        }

        /// <summary>
        /// Reports a model's state from its live Connection. The option follows m.Connected, and
        /// the port is the number after "COM" in the connection name, or 0 when there is no
        /// connection or the name does not parse.
        /// </summary>
        private static void SendLpaConnected(LpaModel m, CommandType t, Connection c)
        {
            ConnectionMessage msg = new ConnectionMessage();
            msg.ConnectionOption = m.Connected ? ConnectionOption.Connect : ConnectionOption.Disconnect;
            if (c == null)
                msg.ComPort = 0;
            else
            {
                int value;
                if (Int32.TryParse(c.Name.Replace("COM", ""), out value))
                    msg.ComPort = value;
                else
                    msg.ComPort = 0;
            }
            msg.SetProperties("CN", t, ProductId.Lpa56b, m.Id);

            Send(msg);
        }

        #endregion

        #endregion

        #region Event Handlers

        /// <summary>
        /// Raised only after a successful PF Write, with the written set and the requested short
        /// name.
        /// </summary>
        public static event EventHandler<ProfileReceivedEventArgs> ProfileReceived;
        /// <summary>
        /// CreateDevice and DeleteDevice hand DA Write requests to the consumer; WriteDevice acts
        /// on a request only when the matching event has a subscriber.
        /// </summary>
        public static event EventHandler<CreateOrDeleteDeviceEventArgs> CreateDevice;
        public static event EventHandler<CreateOrDeleteDeviceEventArgs> DeleteDevice;
        /// <summary>
        /// Raised by the Enabled setter only when the value changes, with a null sender and null
        /// args.
        /// </summary>
        public static event EventHandler CommunicationsEnabledChanged;

        /// <summary>
        /// Subscriber exceptions are swallowed so they cannot reach ParseMessage's catch blocks and
        /// turn a completed write into an error reply.
        /// </summary>
        internal static void ThrowProfileReceivedEvent(LpaSet set, string name)
        {
            try { if (ProfileReceived != null) ProfileReceived(null, new ProfileReceivedEventArgs(set, name)); }
            catch { }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Holds outgoing frames while communication is disabled or a send is in progress.
        /// QueueData keeps at most one Write each for CN, LR, DM and DA.
        /// </summary>
        private static List<string> _commQueue = new List<string>();

        /// <summary>
        /// Registered models, maintained by Add, Remove, OnLpaModelDisposed and Stop; GetModel
        /// looks ids up here.
        /// </summary>
        internal static readonly List<LpaModel> Models = new List<LpaModel>();

        private static LpaUser _user = LpaUser.GenerateMasterUser();

        /// <summary>
        /// Each handler is cached once, so every subscribe and unsubscribe uses the same delegate
        /// instance.
        /// </summary>
        private static EventHandler _delDoubleInspectionChanged = OnModelDoubleInspectionChanged;
        private static EventHandler _delLpaModelDisposed = OnLpaModelDisposed;
        private static EventHandler _delLpaSetLearnChanged = OnLpaSetLearnChanged;
        private static EventHandler _delLpaSetMeasurementsChanged = OnLpaSetMeasurementsChanged;

        /// <summary>
        /// Device 0 selects a snapshot of every registered model. That snapshot may be empty, in
        /// which case the calling handler sends nothing. Any other id returns the first model with
        /// that id after calling VerifyResponses on it. An unknown id is Locked, and WriteDevice
        /// relies on that exception to detect a new device.
        /// </summary>
        private static LpaModel[] GetModel(Message msg)
        {
            if (msg.DeviceId == 0)
                return Models.ToArray();

            foreach (LpaModel m in Models)
                if (m.Id == msg.DeviceId)
                {
                    m.VerifyResponses();
                    return new LpaModel[] { m };
                }

            throw new RequestException(msg, RequestError.Locked);
        }

        /// <summary>
        /// Every selected model must be connected, otherwise the whole request fails. Wire number 0
        /// selects all sets, 1 the first set, and 2 the second set if it exists. Any other value is
        /// DataOutOfRange. With device 0, a single disconnected model fails the request for all models.
        /// </summary>
        private static LpaSet[] GetSet(Message msg)
        {
            List<LpaSet> ss = new List<LpaSet>();

            foreach (LpaModel m in GetModel(msg))
            {
                if (!m.Connected)
                    throw new RequestException(msg, RequestError.Locked);
                // The cast assumes the message implements IWireNumber.
                switch ((msg as IWireNumber).WireNumber)
                {
                    case 0: ss.AddRange(m.Sets); break;
                    case 1: ss.Add(m.Sets[0]); break;
                    case 2:
                        if (m.Sets.Count < 2)
                            throw new RequestException(msg, RequestError.DataOutOfRange, "wire number");
                        ss.Add(m.Sets[1]);
                        break;
                    default: throw new RequestException(msg, RequestError.DataOutOfRange, "wire number");
                }
            }

            return ss.ToArray();
        }

        #endregion

        #region Interface

        /// <summary>
        /// The product id this server answers to. Requests carrying another product byte are
        /// rejected, and error frames carry this id.
        /// </summary>
        public const ProductId PID = ProductId.Lpa56b;

        /// <summary>
        /// Set when a CN Write arrives and cleared by OnLpaModelPollStatusChanged on entering a
        /// polling status. Connection results reported in between are therefore sent as
        /// Acknowledge.
        /// </summary>
        internal static bool FlagWriteConnect = false;

        /// <summary>
        /// Starts false, so nothing is transmitted until a host SC Write enables communication.
        /// </summary>
        private static bool _commEnabled = false;

        /// <summary>
        /// Null while no connection is open.
        /// </summary>
        public static string ComPort
        {
            get { return C != null ? C.Name : null; }
        }

        public static bool Enabled
        {
            get { return _commEnabled; }
            // Private, so only an SC Write and Stop change it.
            private set
            {
                if (value != _commEnabled)
                {
                    _commEnabled = value;
                    if (CommunicationsEnabledChanged != null)
                        CommunicationsEnabledChanged(null, null);
                }
            }
        }

        public static LpaUser User
        {
            get { return _user; }
            set { _user = value; }
        }

        internal static Connection C;

        #region Pro-Active Messages

        /// <summary>
        /// A proactive DA Write announcing a device, with payload "00" for create and "01" for
        /// delete. It goes through Send(Message), so it is registered with AckResend. While
        /// communication is disabled it is queued, replacing any earlier DA Write.
        /// </summary>
        public static void SendCreateDevice(int deviceId)
        {
            Message msg = new CustomMessage("DA", CommandType.Write, deviceId, "00");
            Send(msg);
        }

        public static void SendDeleteDevice(int deviceId)
        {
            Message msg = new CustomMessage("DA", CommandType.Write, deviceId, "01");
            Send(msg);
        }

        #endregion

        #region Consumer Interface

        /// <summary>
        /// Calling Add twice for the same model leaves it in Models once and each handler
        /// subscribed once, because every handler is removed before it is added.
        /// </summary>
        public static void Add(LpaModel model)
        {
            if (!Models.Contains(model))
                Models.Add(model);

            ResetLpaSetEvents(model);
            model.DoubleInspectionChanged -= _delDoubleInspectionChanged;
            model.DoubleInspectionChanged += _delDoubleInspectionChanged;

            model.Disposed -= _delLpaModelDisposed;
            model.Disposed += _delLpaModelDisposed;
        }

        /// <summary>
        /// Detaches the poll, connection and set handlers before dropping the model from Models.
        /// </summary>
        public static void Remove(LpaModel model)
        {
            RemoveEvents(model);
            Models.Remove(model);
        }

        /// <summary>
        /// Runs when a registered model is disposed and takes it out of Models, so later requests
        /// no longer find it.
        /// </summary>
        private static void OnLpaModelDisposed(object sender, EventArgs e)
        {
            LpaModel model = sender as LpaModel;

            model.Disposed -= _delLpaModelDisposed;
            model.DoubleInspectionChanged -= _delDoubleInspectionChanged;

            Models.Remove(model);
        }

        /// <summary>
        /// Pushes a DM Write for a change made outside a DM Write request. It then re-subscribes
        /// the set handlers so they cover the sets model.Sets holds at that moment.
        /// </summary>
        private static void OnModelDoubleInspectionChanged(object sender, EventArgs e)
        {
            LpaModel model = sender as LpaModel;
            Send(Convert.DoubleMode(model.Id, model.MemoryPeek.GlobalSettings, CommandType.Write));
            ResetLpaSetEvents(model);
        }

        private static PollStatus _previouspollstatus;

        /// <summary>
        /// Clears FlagWriteConnect only on a transition into Polling, CompleteNoResponse or
        /// CompleteResponse. A repeated report of the same status does not clear it, because it is
        /// compared with _previouspollstatus first. Every status, including the others, is
        /// remembered.
        /// </summary>
        private static void OnLpaModelPollStatusChanged(object sender, PollStatus status)
        {
            if (_previouspollstatus != status && (status == PollStatus.Polling || status == PollStatus.CompleteNoResponse || status == PollStatus.CompleteResponse))
            {
                FlagWriteConnect = false;
            }

            _previouspollstatus = status;
        }

        private static void OnLpaModelConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            SendLpaConnected(sender as LpaModel, e.ConnectError);
        }

        /// <summary>
        /// Removing before adding keeps each handler subscribed exactly once, since removing a
        /// handler that is not subscribed does nothing.
        /// </summary>
        private static void ResetLpaSetEvents(LpaModel model)
        {
            RemoveEvents(model);
            AddEvents(model);
        }

        private static void RemoveEvents(LpaModel model)
        {
            model.StatusPoll -= OnLpaModelPollStatusChanged;
            model.ConnectionStateChanged -= OnLpaModelConnectionStateChanged;

            foreach (LpaSet set in model.Sets)
                RemoveEvents(set);
        }

        private static void RemoveEvents(LpaSet set)
        {
            set.MeasurementsWritten -= _delLpaSetMeasurementsChanged;
            set.Learned -= _delLpaSetLearnChanged;
            set.Learning -= _delLpaSetLearnChanged;
        }

        private static void AddEvents(LpaModel model)
        {
            model.StatusPoll += OnLpaModelPollStatusChanged;
            model.ConnectionStateChanged += OnLpaModelConnectionStateChanged;

            foreach (LpaSet set in model.Sets)
            {
                // Learned and Learning share one handler, so either event sends the same LR Write.
                set.Learned += _delLpaSetLearnChanged;
                set.Learning += _delLpaSetLearnChanged;
                set.MeasurementsWritten += _delLpaSetMeasurementsChanged;
            }
        }

        /// <summary>
        /// Pushes the set's current settings as a PF Write, which Send registers with AckResend.
        /// </summary>
        internal static void OnLpaSetMeasurementsChanged(object sender, EventArgs e)
        {
            LpaSet set = sender as LpaSet;
            Send(Convert.Profile(set.LpaModel.Id,
                set.MemoryPeek.Measurements.Settings, CommandType.Write, set.ProfileName));
        }

        internal static void OnLpaSetLearnChanged(object sender, EventArgs e)
        {
            LpaSet set = sender as LpaSet;
            Send(Convert.Learn(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings, CommandType.Write));
        }

        #endregion

        #region Communication

        /// <summary>
        /// Opens the serial port and subscribes to received data only on success; on failure C is
        /// reset to null and false is returned. Enabled is not changed here, so frames stay queued
        /// or dropped until an SC Write arrives.
        /// </summary>
        public static bool Start(string com, int baudrate)
        {
            C = ConnectionFactory.CreateSerialConnection(com, (SerialBaudRate)baudrate);

            if (C.Open())
            {
                C.RawDataReceived += OnRawDataReceived;
                return true;
            }
            else
                C = null;

            return false;
        }

        /// <summary>
        /// Closes the connection, unregisters every model and disables communication. The loop ends
        /// because each Remove takes Models[0] out. Enabled is cleared even when no connection was
        /// open.
        /// </summary>
        public static void Stop()
        {
            if (C != null)
            {
                C.RawDataReceived -= OnRawDataReceived;
                C.Close();
                C = null;

                while (Models.Count > 0)
                    Remove(Models[0]);
            }

            Enabled = false;
        }

        /// <summary>
        /// Used to collapse repeated STX characters in the receive buffer.
        /// </summary>
        private static readonly string DoubleStx = new string((char)Ascii.STX, 2);
        private static readonly string SingleStx = new string((char)Ascii.STX, 1);
        /// <summary>
        /// Receive buffer shared across calls. A frame split over several reads waits here until
        /// its CR arrives.
        /// </summary>
        private static readonly StringBuilder SB = new StringBuilder(2048);

        /// <summary>
        /// Appends the new bytes, then discards characters until the buffer starts with STX, and
        /// cuts out each frame from STX up to and including the next CR for checking and parsing.
        /// With no CR in the buffer, the loop stops and keeps the partial frame. An exception ends
        /// the loop, and the rest of the buffer waits for the next read.
        /// </summary>
        private static void OnRawDataReceived(object sender, BufferEventArgs e)
        {
            try
            {
                SB.Append(CommOps.GetString(e.Bytes, e.Offset, e.Count));

                while (SB.Length > 0)
                {
                    SB.Replace(String.Format("{0}\r", (char)Ascii.CR), "\r");
                    // Three STX in a row first become two, and collapse to one on the next pass of
                    // the loop.
                    SB.Replace(DoubleStx, SingleStx);

                    if (SB[0] != (char)Ascii.STX)
                        SB.Remove(0, 1);
                    else
                    {
                        int index = FindIndex(SB, (char)Ascii.CR);
                        if (index > -1)
                        {
                            // index + 1 takes the frame up to and including its CR, so
                            // IsValidChecksum finds the two checksum digits and the CR as the last
                            // three characters.
                            string s = SB.ToString(0, index + 1);
                            SB.Remove(0, s.Length);

                            // A short frame is still passed on to the checksum check after this
                            // error is sent. A frame under 3 characters makes the checksum
                            // substring throw, and the outer catch then sends an Other error.
                            if (s.Length < 11)
                                SendError(RequestError.MessageLength);

                            // A bad checksum is reported unless the type letter at index 3 is 'A',
                            // so acknowledgements with bad checksums are dropped silently.
                            if (IsValidChecksum(s))
                                ParseMessage(s);
                            else
                                if (s.Length > 3 && s[3] != 'A')
                                    SendError(RequestError.Checksum);
                        }
                        else 
                            break;
                    }
                }
            }
            catch (RequestException exc) { SendError(exc); }
            catch { SendError(RequestError.Other); }
        }

        /// <summary>
        /// Linear scan of the builder for the first occurrence of c; returns -1 when it is absent.
        /// </summary>
        private static int FindIndex(StringBuilder sb, char c)
        {
            for (int i = 0; i < sb.Length; i++)
                if (sb[i] == c)
                    return i;
            return -1;
        }

        /// <summary>
        /// Never answers an Acknowledge with an error, so a rejected ack produces no frame. For a
        /// ConnectionMessage, except on MessageLength errors, the optional field holds the
        /// message's Type and ComPort as two hex digits each, followed by 00. With no message, the
        /// error goes out with a blank command and device 0.
        /// </summary>
        internal static void SendError(RequestException exc)
        {
            Message msg = exc.RequestMessage;
            
            string text = String.IsNullOrEmpty(exc.RequestText) ? "" : exc.RequestText;

            if (msg != null)
            {
                if (msg.Type == CommandType.Acknowledge)
                    return;

                ConnectionMessage cm = msg as ConnectionMessage;
                if (cm != null && exc.RequestError != RequestError.MessageLength)
                {
                    String options = "";
                    options += ((int)cm.Type).ToString("X").PadLeft(2, '0');
                    options += cm.ComPort.ToString("X").PadLeft(2, '0');
                    options += "00";
                    SendError(cm.Command, (int)cm.DeviceId, exc.RequestError, options, text);
                }
                else
                    SendError(msg.Command, msg.DeviceId, exc.RequestError, text);
            }
            else
                SendError("  ", 0, exc.RequestError, text);
        }

        internal static void SendError(RequestError error)
        {
            SendError(error, "");
        }

        internal static void SendError(RequestError error, string text)
        {
            SendError("  ", 0, error, text);
        }

        internal static void SendError(Message msg, RequestError error)
        {
            SendError(msg.Command, msg.DeviceId, error, "");
        }

        internal static void SendError(string command, byte deviceid, RequestError error, string text)
        {
            SendError(command, (int)deviceid, error, "", text);
        }

        /// <summary>
        /// Builds an error frame: STX, command, 'E', product id, device id in hex, the optional
        /// field, and the error code as two hex digits (5 becomes 05). Then come the text, the
        /// checksum over everything before it, and CR.
        /// </summary>
        internal static void SendError(string command, int deviceid, RequestError error, string optional, string text)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append((char)Ascii.STX);
            sb.Append(command);
            sb.Append('E');
            sb.Append(PID.ToString("X").PadLeft(2, '0'));
            sb.Append(deviceid.ToString("X").PadLeft(2, '0'));
            sb.Append(optional);
            sb.Append(((int)error).ToString("X").PadLeft(2, '0'));
            sb.Append(text);
            sb.Append(GetChecksum(sb.ToString()).ToString("X").PadLeft(2, '0'));
            sb.Append((char)Ascii.CR);

            Send(sb.ToString());
        }

        #region Send

        internal static void Send(Message msg)
        {
            Send(msg, true);
        }

        /// <summary>
        /// Write messages are registered with AckResend even when Send(string) only queues or drops
        /// them, because registration does not depend on Enabled.
        /// </summary>
        internal static void Send(Message msg, bool ackReceive)
        {
            Send(msg.ToString());
            if (ackReceive && msg.Type == CommandType.Write)
                AckResend.SentWaitingForAck(msg);
        }

        /// <summary>
        /// While communication is disabled, everything is routed to QueueData, which keeps only
        /// some Write frames.
        /// </summary>
        private static void Send(string s)
        {
            if (_commEnabled)
                SendData(s);
            else
                QueueData(s);
        }

        /// <summary>
        /// Keeps only Write frames for CN, LR, DM and DA, and replaces any queued frame with the
        /// same command, so the queue holds the latest frame per command. For example, a queue of
        /// CN, LR given a new CN becomes LR, CN. All other frames are discarded. The data needs at
        /// least four characters.
        /// </summary>
        private static void QueueData(string data)
        {
            string command = data.Substring(1, 2);
            if (data[3] == 'W')
            {
                if (command == "CN" || command == "LR" ||
                    command == "DM" || command == "DA")
                {
                    // The i-- after RemoveAt keeps the index on the element that moved into the
                    // removed slot.
                    for (int i = 0; i < _commQueue.Count; i++)
                    {
                        string temp = _commQueue[i].Substring(1, 2);
                        if (String.Equals(command, temp) == true)
                            _commQueue.RemoveAt(i--);
                    }
                    _commQueue.Add(data);
                }
            }
        }

        /// <summary>
        /// Re-entrancy guard: a frame sent while SendPacket is still running goes to QueueData
        /// instead of nesting a second send.
        /// </summary>
        static bool _sending = false;

        private static void SendData(string data)
        {
            if (_sending == true)
            {
                QueueData(data);
                return;
            }

            _sending = true;

            // With no open connection, the frame is discarded.
            if (C != null)
                C.SendPacket(CommOps.GetBytes(data));

            _sending = false;
        }

        #endregion

        /// <summary>
        /// Sums everything before the last three characters (two checksum hex digits and the CR)
        /// and compares the uppercase two-digit hex of that sum with those digits, so lowercase
        /// digits fail. Fewer than three characters makes Substring throw.
        /// </summary>
        public static bool IsValidChecksum(string s)
        {
            string temp = s.Substring(0, s.Length - 3);
            string chk = GetChecksum(temp).ToString("X").PadLeft(2, '0');
            string chk2 = s.Substring(s.Length - 3, 2);
            return chk.Equals(chk2);
        }

        /// <summary>
        /// Sums the low bytes of the characters, wrapping at 256. For example, "AB" gives 0x41 +
        /// 0x42 = 0x83, and a total of 300 wraps to 44, sent as 2C.
        /// </summary>
        public static byte GetChecksum(string s)
        {
            byte sum = 0;
            for (int i = 0; i < s.Length; i++)
                sum += (byte)s[i];
            return sum;
        }

        #endregion

        /// <summary>
        /// Picks the message type from the two command letters after STX. An unknown command raises
        /// InvalidCommand with no message, so its error frame has a blank command and device 0.
        /// </summary>
        public static Message ParseCommand(string s)
        {
            switch (s.Substring(1, 2))
            {
                case "PF":
                    return new ProfileMessage(s);
                case "LR":
                    return new LearnMessage(s);
                case "DM":
                    return new DoubleModeMessage(s);
                case "ID":
                    return new IdMessage(s);
                case "LS":
                    return new ListMessage(s);
                case "FR":
                    return new FailResultMessage(s);
                case "CN":
                    return new ConnectionMessage(s);
                case "SP":
                    return new SerialPortsMessage(s);
                case "DA":
                    return new DeviceMessage(s);
                case "SC":
                    return new ServerCommunicationMessage(s);
            }

            throw new RequestException(null, RequestError.InvalidCommand);
        }

        /// <summary>
        /// The product byte at positions 4-5 must parse as hex and equal PID, or the
        /// request is rejected as InvalidProductId. Exceptions are mapped to protocol errors:
        /// argument or index range errors become DataOutOfRange, and format errors become DataFormat.
        /// Whatever the outcome, the finally block re-subscribes every model's events, which undoes
        /// the RemoveEvents calls made by the read and write handlers.
        /// </summary>
        private static void ParseMessage(string s)
        {
            Message msg = null;
            try
            {
                msg = ParseCommand(s);

                // The product check runs after parsing, so the rejection can name the parsed
                // command and device.
                if (Byte.Parse(s.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) != (byte)PID)
                    throw new RequestException(msg, RequestError.InvalidProductId);

                switch (msg.Command)
                {
                    case "PF":
                        if (msg.Type == CommandType.Read)
                        {
                            // Minimum lengths differ per command and type: 13 for a PF Read or
                            // Acknowledge, and 85 for a PF Write.
                            if (s.Length < 13)
                                throw new RequestException(msg, RequestError.MessageLength);
                            ReadProfile(msg);
                        }
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 85)
                                throw new RequestException(msg, RequestError.MessageLength);
                            WriteProfile(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (s.Length < 13)
                                throw new RequestException(msg, RequestError.MessageLength);
                            // SendError ignores Acknowledge messages, so this MessageType
                            // exception ends processing without any frame being sent.
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    case "LR":
                        if (msg.Type == CommandType.Read)
                        {
                            if (s.Length < 13)
                                throw new RequestException(msg, RequestError.MessageLength);
                            ReadLearn(msg);
                        }
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 15)
                                throw new RequestException(msg, RequestError.MessageLength);
                            WriteLearn(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    case "DM":
                        // DM Read has no length check beyond the MessageLength error
                        // OnRawDataReceived sends for frames under 11 characters.
                        if (msg.Type == CommandType.Read)
                            ReadDoubleMode(msg);
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 13)
                                throw new RequestException(msg, RequestError.MessageLength);
                            else
                                WriteDoubleMode(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    case "ID":
                        if (msg.Type == CommandType.Read)
                            ReadFirmware(msg);
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    case "LS":
                        if (msg.Type == CommandType.Read)
                            ReadList(msg);
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    // Device 0 = all devices.  1-7 = specific devices.
                    case "FR":
                        if (msg.Type == CommandType.Read)
                            ReadFailed(msg);
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    // Device 0 = all devices.  1-7 = specific devices.
                    case "CN":
                        if (msg.Type == CommandType.Read)
                            ReadConnected(msg);
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 17)
                                throw new RequestException(msg, RequestError.MessageLength);
                            // Set before WriteConnected so the connection result arriving through
                            // ConnectionStateChanged is sent as an Acknowledge. It stays set even
                            // when WriteConnected throws.
                            FlagWriteConnect = true;
                            WriteConnected(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    case "SP":
                        if (msg.Type == CommandType.Read)
                            ReadSerialPorts(msg);
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    // Edit / Create Devices for multiple unit support.
                    case "DA":
                        if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 13)
                                throw new RequestException(msg, RequestError.MessageLength);
                            WriteDevice(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;

                    case "SC":
                        if (msg.Type == CommandType.Write)
                        {
                            if (msg.DeviceId != (byte)0) 
                                throw new RequestException(msg, RequestError.Locked);

                            // Because Enabled is set first, the flush below transmits queued
                            // frames when enabling, and puts them straight back in the queue when
                            // disabling.
                            Enabled = (msg as ServerCommunicationMessage).Enabled;
                            // Sent with SendData directly, so the SC Acknowledge goes out even
                            // when this request disables communication.
                            SendData(new CustomMessage("SC",
                                CommandType.Acknowledge, msg.DeviceId, "").ToString());

                            // The queue is taken and cleared before sending, so a message that
                            // gets re-queued during sending stays in the queue.
                            string[] pending = _commQueue.ToArray();
                            _commQueue.Clear();
                            foreach (string queued in pending)
                                Send(queued);
                        }
                        else
                            throw new RequestException(msg, RequestError.MessageType);
                        break;
                }
            }
            catch (RequestException ex)
            {
                SendError(ex);
            }
            catch (ArgumentOutOfRangeException)
            {
                SendError(msg, RequestError.DataOutOfRange);
            }
            catch (IndexOutOfRangeException)
            {
                SendError(msg, RequestError.DataOutOfRange);
            }
            catch (FormatException)
            {
                SendError(msg, RequestError.DataFormat);
            }
            catch (Exception e)
            {
                // Any other exception is reported as Other, with its message as the error text.
                SendError(RequestError.Other, e.Message);
            }
            finally
            {
                // Runs after every request, success or error, re-attaching the poll, connection
                // and set handlers the handlers detached.
                foreach (LpaModel m in Models)
                    ResetLpaSetEvents(m);
            }
        }

        #endregion
    }
}
