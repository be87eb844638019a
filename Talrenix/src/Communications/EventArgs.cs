using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// A chunk of bytes received or sent.
    /// </summary>
    public class BufferEventArgs : EventArgs
    {
        public BufferEventArgs(byte[] bytes, int offset, int count)
        {
            Bytes = bytes;
            Offset = offset;
            Count = count;
        }

        public byte[] Bytes { get; }
        public int Offset { get; }
        public int Count { get; }
    }

    /// <summary>
    /// A parsed object offered to the predicate of the instruction that waits for a reply.
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        public ResponseEventArgs(object obj, Instruction instruction)
        {
            Object = obj;
            Instruction = instruction;
        }

        public object Object { get; }
        public Instruction Instruction { get; }
    }

    /// <summary>
    /// What to connect to.
    /// </summary>
    public class ConnectEventArgs : EventArgs
    {
        public ConnectEventArgs(ConnectionType type, ConnectionInfo info, bool enabled)
        {
            ConnectionType = type;
            ConnectionInfo = info;
            Enabled = enabled;
        }

        public ConnectionType ConnectionType { get; }
        public ConnectionInfo ConnectionInfo { get; }
        /// <summary>
        /// Whether the connection is made again automatically (the settings' AC.Enabled).
        /// </summary>
        public bool Enabled { get; }
    }

    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs(ConnectionState state, ConnectError error)
        {
            ConnectionState = state;
            ConnectError = error;
        }

        public ConnectionState ConnectionState { get; }
        public ConnectError ConnectError { get; }
    }
}
