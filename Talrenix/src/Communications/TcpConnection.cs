/*
 * Implements Connection over a TcpClient; the base class drives OpenPort, Read, Write and
 * ClosePort.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Talrenix.Communications
{
    /// <summary>
    /// Connection over a TCP socket; the byte stream carries the device frames unchanged.
    /// </summary>
    internal class TcpConnection : Connection
    {
        private readonly IPAddress _address;
        private readonly int _port;
        private TcpClient _client;

        internal TcpConnection(IPAddress address, int port)
        {
            _address = address;
            _port = port;
        }

        public override string Name { get { return _address + ":" + _port; } }

        /// <summary>
        /// Connecting fails with a TimeoutException after ReceiveTimeout.
        /// </summary>
        protected override void OpenPort()
        {
            _client = new TcpClient(_address.AddressFamily) { NoDelay = true, SendTimeout = SendTimeout };
            IAsyncResult ar = _client.BeginConnect(_address, _port, null, null);
            // This TimeoutException, like socket errors from EndConnect, is mapped to a
            // ConnectError in Connection.Connect. A refused connection gives FileNotFound, and
            // other socket errors give Timeout.
            if (!ar.AsyncWaitHandle.WaitOne(ReceiveTimeout))
                throw new TimeoutException();
            _client.EndConnect(ar);
        }

        protected override int Read(byte[] buffer)
        {
            int n = _client.GetStream().Read(buffer, 0, buffer.Length);
            // The stream returns 0 only when the peer closed the connection. Returning -1 ends the
            // receive loop, which then calls Close.
            return n == 0 ? -1 : n;
        }

        protected override void Write(byte[] bytes)
        {
            _client.GetStream().Write(bytes, 0, bytes.Length);
        }

        protected override void ClosePort()
        {
            // ClosePort also runs after a failed OpenPort, when _client may never have been
            // assigned.
            if (_client != null) _client.Close();
        }
    }
}
