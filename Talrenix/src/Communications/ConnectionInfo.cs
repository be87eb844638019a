/*
 * Holds the address of a device in one object, with separate properties for a COM port, a USB
 * device and TCP. Each constructor fills only its own pair and leaves the others at null or 0.
 */
using System.Net;

namespace Talrenix.Communications
{
    /// <summary>
    /// Address of a device: a serial port, an FTDI serial number or an IP address and port.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionInfo() { }

        public ConnectionInfo(string comPort, SerialBaudRate baudRate)
        {
            ComPort = comPort;
            BaudRate = baudRate;
        }

        /// <summary>
        /// An integer literal picks this overload rather than the SerialBaudRate one. For example,
        /// ("x", 9600) sets UsbBaudRate, not BaudRate.
        /// </summary>
        public ConnectionInfo(string usbSerialNumber, uint usbBaudRate)
        {
            UsbSerialNumber = usbSerialNumber;
            UsbBaudRate = usbBaudRate;
        }

        public ConnectionInfo(IPAddress address, int tcpPort)
        {
            IPAddress = address;
            TcpPort = tcpPort;
        }

        public string ComPort { get; set; }
        public SerialBaudRate BaudRate { get; set; }
        public string UsbSerialNumber { get; set; }
        public uint UsbBaudRate { get; set; }
        public IPAddress IPAddress { get; set; }
        public int TcpPort { get; set; }
        /// <summary>
        /// No constructor sets DeviceNumber.
        /// </summary>
        public int DeviceNumber { get; set; }
    }
}
