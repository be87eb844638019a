using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>
    /// Connection over a serial port. The port is read on the connection's own thread, because
    /// SerialPort.DataReceived is not raised reliably under Mono.
    /// </summary>
    public class SerialConnection : Connection
    {
        /// <summary>
        /// ThresholdReached: read once BasePort.ReceivedBytesThreshold bytes are pending;
        /// AllReceived: read whatever is pending.
        /// </summary>
        [Flags]
        public enum ReceiveMode
        {
            AllReceived = 1,
            ThresholdReached = 2,
        }

        private readonly ReceiveMode _mode;

        internal SerialConnection(string portName, int baudRate, ReceiveMode mode)
        {
            BasePort = new Port(portName, baudRate);
            _mode = mode;
        }

        public Port BasePort { get; }

        /// <summary>
        /// The serial port with a ReceivedBytesThreshold of its own, which Mono's SerialPort does
        /// not implement (its setter throws); ThresholdReached reads by it.
        /// </summary>
        public class Port : SerialPort
        {
            public Port(string portName, int baudRate) : base(portName, baudRate) { }

            public new int ReceivedBytesThreshold { get; set; } = 1;
        }
        /// <summary>
        /// Most bytes handed on in one chunk.
        /// </summary>
        public int ThrottleRate { get; set; } = 4096;
        /// <summary>
        /// Read time-out of the port in milliseconds.
        /// </summary>
        public int AsyncWait { get; set; } = 100;
        public override string Name { get { return BasePort.PortName; } }

        internal override ConnectError Connect()
        {
            if (Array.IndexOf(SerialPort.GetPortNames(), Name) < 0 && !File.Exists(Name))
                return ConnectError.PortNotFound;
            return base.Connect();
        }

        protected override void OpenPort()
        {
            BasePort.ReadTimeout = AsyncWait;
            BasePort.WriteTimeout = SendTimeout;
            BasePort.Open();
        }

        protected override int Read(byte[] buffer)
        {
            int n = BasePort.BytesToRead;
            if (n == 0 || (_mode & ReceiveMode.AllReceived) == 0 && n < BasePort.ReceivedBytesThreshold)
            {
                Thread.Sleep(TickInterval);
                return 0;
            }
            return BasePort.Read(buffer, 0, Math.Min(Math.Min(n, ThrottleRate), buffer.Length));
        }

        protected override void Write(byte[] bytes)
        {
            BasePort.Write(bytes, 0, bytes.Length);
        }

        protected override void ClosePort()
        {
            BasePort.Close();
        }
    }
}
