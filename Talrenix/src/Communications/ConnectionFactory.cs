/*
 * Makes serial and TCP connections, and finds the serial port name for an FTDI serial number.
 * FT_DeviceInfo.List collects the FTDI devices from the /dev/serial/by-id links and from the
 * Windows registry, merged into one list. CreateUsbConnection and PortPoller both read from that
 * list.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Win32;

namespace Talrenix.Communications
{
    public static class ConnectionFactory
    {
        public static Connection CreateTcpConnection(IPAddress address, int port)
        {
            return new TcpConnection(address, port);
        }

        public static SerialConnection CreateSerialConnection(string portName, SerialBaudRate baudRate,
            SerialConnection.ReceiveMode mode = SerialConnection.ReceiveMode.AllReceived)
        {
            // The enum is cast straight to int because each SerialBaudRate value is its baud
            // number.
            return new SerialConnection(portName, (int)baudRate, mode);
        }

        /// <summary>
        /// Opens the serial port of the FTDI device with this serial number; when there is none,
        /// opening reports ConnectError.PortNotFound.
        /// </summary>
        public static Connection CreateUsbConnection(string serialNumber, uint baudRate)
        {
            FT_DeviceInfo device = FT_DeviceInfo.List().Find(d => d.SerialNumber == serialNumber);
            // With no match, the serial number itself is used as the port name.
            // SerialConnection.Connect then reports PortNotFound unless a port or file of that
            // name exists.
            return new SerialConnection(device == null ? serialNumber : device.PortName, (int)baudRate,
                SerialConnection.ReceiveMode.AllReceived);
        }
    }

    /// <summary>
    /// An FTDI USB serial device.
    /// </summary>
    public class FT_DeviceInfo
    {
        private const string ById = "/dev/serial/by-id";

        internal FT_DeviceInfo(string serialNumber, string portName)
        {
            SerialNumber = serialNumber;
            PortName = portName;
        }

        public string SerialNumber { get; }
        internal string PortName { get; }

        public override string ToString()
        {
            return "USB-" + SerialNumber;
        }

        /// <summary>
        /// The FTDI devices the system has serial ports for: the FTDIBUS entries of the Windows
        /// registry, or /dev/serial/by-id/usb-FTDI_..._SERIAL-if00-port0 elsewhere.
        /// </summary>
        internal static List<FT_DeviceInfo> List()
        {
            List<FT_DeviceInfo> list = new List<FT_DeviceInfo>();
            if (Directory.Exists(ById))
                foreach (string path in Directory.GetFiles(ById, "usb-FTDI_*"))
                {
                    string name = Path.GetFileName(path);
                    // The serial number lies between the last '_' and the following "-if". For
                    // example, "usb-FTDI_X_AB12-if00-port0" gives "AB12". Names without "-if"
                    // after the last '_' give end -1 and are skipped.
                    int start = name.LastIndexOf('_') + 1, end = name.IndexOf("-if", start);
                    if (end > start) list.Add(new FT_DeviceInfo(name.Substring(start, end - start), path));
                }
            using (RegistryKey bus = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\FTDIBUS"))
                if (bus != null)
                    foreach (string name in bus.GetSubKeyNames())
                        using (RegistryKey p = bus.OpenSubKey(name + @"\0000\Device Parameters"))
                        {
                            // Entry names are VID_0403+PID_6001+<serial number><port letter>.
                            string[] parts = name.Split('+');
                            // The last character of the third part is the port letter, so it is
                            // cut off. For example, "A1B2A" gives "A1B2". PortName may be null
                            // when the registry value is missing or not a string.
                            if (p != null && parts.Length == 3 && parts[2].Length > 1)
                                list.Add(new FT_DeviceInfo(parts[2].Substring(0, parts[2].Length - 1), p.GetValue("PortName") as string));
                        }
            return list;
        }
    }
}
