using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>
    /// Polls the serial (and, if asked, FTDI) ports on a timer while PredicateHandler says a device
    /// still waits for a port, and raises PortsChanged when the lists differ from the last ones.
    /// </summary>
    public static class PortPoller
    {
        private const int Interval = 1000;
        private static readonly object Sync = new object();
        private static Timer _timer;
        private static string _known;

        public static bool CheckForUSBAvaliable { get; set; }
        public static bool CheckSerialPortAvailable { get; set; } = true;
        public static Func<bool> PredicateHandler { get; set; }
        public static event Action<IList<string>, IList<FT_DeviceInfo>> PortsChanged;

        public static bool IsRunning { get { return _timer != null; } }

        public static void Start()
        {
            lock (Sync)
                if (_timer == null)
                    _timer = new Timer(s => { if (PredicateHandler == null || PredicateHandler()) CheckForChanges(); }, null, 0, Interval);
        }

        public static void Stop()
        {
            lock (Sync)
            {
                if (_timer != null) _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// Forgets the last lists, so the next check raises PortsChanged.
        /// </summary>
        public static void ResetCount()
        {
            lock (Sync) _known = null;
        }

        public static void CheckForChanges()
        {
            string[] comports = CheckSerialPortAvailable ? SerialPort.GetPortNames() : new string[0];
            List<FT_DeviceInfo> usbports = CheckForUSBAvaliable ? FT_DeviceInfo.List() : new List<FT_DeviceInfo>();
            Array.Sort(comports);
            string key = string.Join(",", comports) + ";" + string.Join(",", usbports);
            lock (Sync)
            {
                if (key == _known) return;
                _known = key;
            }
            if (PortsChanged != null) PortsChanged(comports, usbports);
        }
    }
}
