using System;
using System.Threading;
using Talrenix.Utilities;

namespace Talrenix.Communications
{
    /// <summary>
    /// A device model. Its poll thread opens the connection for ConnectionArgs, polls the device
    /// with ReadId every PollInterval, verifies it when it answers again and reports the state.
    /// </summary>
    public abstract class BaseModel : IDisposable
    {
        private readonly object _sync = new object();
        private readonly AutoResetEvent _wake = new AutoResetEvent(false);
        private Thread _poll;
        private Connection _connection;
        private ConnectEventArgs _args;
        private ConnectionState _state = ConnectionState.Disconnected;
        /// <summary>
        /// The reply to the last successful poll.
        /// </summary>
        protected object _idresponse;

        protected BaseModel(int id)
        {
            Id = id;
        }

        public int Id { get; }
        public int PollInterval { get; set; } = 1000;

        public bool Connected
        {
            get
            {
                Connection c = _connection;
                return c != null && c.Connected;
            }
        }

        /// <summary>
        /// Setting it raises ConnectionChanged and moves the OnObjectParsed subscription to the new
        /// connection.
        /// </summary>
        public Connection Connection
        {
            get { return _connection; }
            protected set
            {
                if (_connection == value) return;
                if (_connection != null) _connection.ObjectParsed -= OnObjectParsed;
                _connection = value;
                if (value != null) value.ObjectParsed += OnObjectParsed;
                if (ConnectionChanged != null) ConnectionChanged(this, value);
            }
        }

        /// <summary>
        /// Setting it drops the current connection; the poll thread then connects with the new
        /// arguments, or, for null, stays disconnected. New arguments are stored as the automatic
        /// connection of Settings.
        /// </summary>
        public ConnectEventArgs ConnectionArgs
        {
            get { return _args; }
            set
            {
                if (value != null) XmlSettings.SetRegistry(Settings, value);
                bool dropped;
                lock (_sync)
                {
                    _args = value;
                    dropped = Drop();
                }
                if (dropped) SetState(ConnectionState.Disconnected, ConnectError.Success);
                if (ConnectionArgsChanged != null) ConnectionArgsChanged(this, EventArgs.Empty);
                _wake.Set();
            }
        }

        public event EventHandler ConnectionArgsChanged;
        public event TypedEventHandler<Connection> ConnectionChanged;
        public event TypedEventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        public event TypedEventHandler<PollStatus> StatusPoll;
        public event EventHandler Disposed;

        public abstract XmlSettings Settings { get; }
        public abstract object this[int index] { get; }
        public abstract string ProductID { get; }
        public abstract int ChannelCount { get; }

        protected abstract Connection GetConnection(ConnectEventArgs e);
        /// <summary>
        /// Reads what the device must report before it counts as online.
        /// </summary>
        protected abstract bool VerifyConnection();
        /// <summary>
        /// Closes the connection and sets Connection to null.
        /// </summary>
        protected abstract void Disconnect();
        protected abstract bool ReadId(out object response);
        /// <summary>
        /// Receives the objects of the connection that no instruction waited for.
        /// </summary>
        protected abstract void OnObjectParsed(object sender, object obj);

        public void StartPollThread()
        {
            lock (_sync)
            {
                if (_poll != null) return;
                _poll = new Thread(PollLoop) { IsBackground = true, Name = "Poll " + Id };
                _poll.Start();
            }
        }

        /// <summary>
        /// The thread ends after the poll in progress.
        /// </summary>
        public void StopPollThread()
        {
            lock (_sync) _poll = null;
            _wake.Set();
        }

        private void PollLoop()
        {
            while (_poll == Thread.CurrentThread)
            {
                try { Poll(); }
                catch (NullReferenceException) when (_connection == null) { } // new arguments dropped the connection mid-poll
                _wake.WaitOne(PollInterval);
            }
        }

        private void Poll()
        {
            ConnectEventArgs args = _args;
            if (args == null)
            {
                RaiseStatus(PollStatus.ConnectDisabled);
                return;
            }
            Connection c = _connection;
            if (c != null && !c.Connected)
            {
                bool dropped;
                lock (_sync) dropped = _connection == c && Drop();
                if (dropped) SetState(ConnectionState.Disconnected, ConnectError.Success);
                RaiseStatus(PollStatus.Offline);
                return;
            }
            if (c == null)
            {
                c = GetConnection(args);
                ConnectError error = c == null ? ConnectError.InvalidArgument : c.Connect();
                if (error == ConnectError.Success)
                    lock (_sync)
                        if (_args == args && _connection == null) Connection = c;
                        else error = ConnectError.None;
                if (error != ConnectError.Success)
                {
                    if (c != null) c.Dispose();
                    if (error == ConnectError.None) return;
                    SetState(ConnectionState.ConnectError, error);
                    RaiseStatus(PollStatus.ConnectFail);
                    return;
                }
            }
            RaiseStatus(PollStatus.Polling);
            object response;
            if (!ReadId(out response))
            {
                RaiseStatus(PollStatus.CompleteNoResponse);
                if (c.Connected)
                {
                    SetState(ConnectionState.Offline, ConnectError.None);
                    RaiseStatus(PollStatus.PollFail);
                }
                return;
            }
            _idresponse = response;
            RaiseStatus(PollStatus.CompleteResponse);
            if (_state != ConnectionState.Online)
            {
                RaiseStatus(PollStatus.StatusDetected);
                SetState(ConnectionState.Connecting, ConnectError.DetectingDevice);
                if (!VerifyConnection())
                {
                    SetState(ConnectionState.Offline, ConnectError.Timeout);
                    return;
                }
                SetState(ConnectionState.Online, ConnectError.Success);
            }
            RaiseStatus(PollStatus.Connected);
        }

        /// <summary>
        /// Disconnects if connected; call under _sync. Returns whether a connection was dropped.
        /// </summary>
        private bool Drop()
        {
            if (_connection == null) return false;
            Disconnect();
            return true;
        }

        /// <summary>
        /// Raises ConnectionStateChanged when the state changes, and for every failed connect.
        /// </summary>
        private void SetState(ConnectionState state, ConnectError error)
        {
            if (state == _state && state != ConnectionState.ConnectError) return;
            _state = state;
            if (ConnectionStateChanged != null) ConnectionStateChanged(this, new ConnectionStateEventArgs(state, error));
        }

        private void RaiseStatus(PollStatus status)
        {
            if (StatusPoll != null) StatusPoll(this, status);
        }

        /// <summary>
        /// Stops polling, drops the connection the model made, then raises Disposed.
        /// </summary>
        public void Dispose()
        {
            StopPollThread();
            bool dropped = false;
            lock (_sync)
                if (_args != null)
                {
                    _args = null;
                    dropped = Drop();
                }
            if (dropped) SetState(ConnectionState.Disconnected, ConnectError.Success);
            Dispose(true);
            if (Disposed != null) Disposed(this, EventArgs.Empty);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
