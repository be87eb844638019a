using System;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Base of a logger writing to LogPath: Start opens it and Stop closes it, each raising
    /// StateChanged once; with a connection, every object it parses goes to OnObjectParsed.
    /// </summary>
    public abstract class Logging : IDisposable
    {
        private readonly Connection _connection;
        private LogState _state = LogState.Closed;

        protected Logging(string path)
        {
            LogPath = path;
        }

        protected Logging(string path, Connection connection) : this(path)
        {
            _connection = connection;
            if (connection != null)
                connection.ObjectParsed += OnObjectParsed;
        }

        public string LogPath { get; set; }

        public LogState State
        {
            get { return _state; }
        }

        public event TypedEventHandler<LogState> StateChanged;

        public void Start()
        {
            SetState(LogState.Open);
        }

        public void Stop()
        {
            SetState(LogState.Closed);
        }

        private void SetState(LogState state)
        {
            if (_state == state) return;
            _state = state;
            if (StateChanged != null) StateChanged(this, state);
        }

        protected virtual void OnObjectParsed(object sender, object obj)
        {
        }

        public virtual void Dispose()
        {
            if (_connection != null)
                _connection.ObjectParsed -= OnObjectParsed;
            Stop();
        }
    }
}
