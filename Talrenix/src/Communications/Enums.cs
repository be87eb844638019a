namespace Talrenix.Communications
{
    public enum Ascii : byte
    {
        STX = 0x02,
        CR = 0x0D,
    }

    /// <summary>
    /// Kind of connection. The other names are the same kinds as the UI and the settings call them.
    /// </summary>
    public enum ConnectionType
    {
        Network = 0,
        TcpSerial = 1,
        Serial = 2,
        Usb = 3,
        Ethernet = Network,
        TCPIP = Network,
        EthernetUdp = TcpSerial,
        COM = Serial,
        RS232 = Serial,
        FTDI = Usb,
    }

    /// <summary>
    /// Baud rates; each value is the baud number.
    /// </summary>
    public enum SerialBaudRate
    {
        BAUD_9600 = 9600,
        BAUD_19200 = 19200,
        BAUD_38400 = 38400,
        BAUD_57600 = 57600,
        BAUD_115200 = 115200,
        _115200 = BAUD_115200,
        Baud115200 = BAUD_115200,
        BAUD_230400 = 230400,
        BAUD_460800 = 460800,
    }

    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Online,
        Offline,
        ConnectError,
    }

    /// <summary>
    /// Why opening a connection failed; None means the device does not respond, Success that all is well.
    /// </summary>
    public enum ConnectError
    {
        None,
        Success,
        UnauthorizedAccess,
        InvalidArgument,
        FileNotFound,
        Timeout,
        DetectingDevice,
        PortInUse,
        PortNotFound,
    }

    /// <summary>
    /// Result of Connection.Process.
    /// </summary>
    public enum ProcessError
    {
        None,
        Timeout,
        Disconnected,
        Ignore,
    }
}
