using System;
using System.Net;
using System.Text;

namespace Talrenix.Communications
{
    public static class CommOps
    {
        /// <summary>
        /// Decodes UTF-8; a lone byte above 127, such as a frame CRC, becomes U+FFFD.
        /// </summary>
        public static string GetString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        public static string GetString(byte[] bytes, int offset, int count)
        {
            return Encoding.UTF8.GetString(bytes, offset, count);
        }

        /// <summary>
        /// One byte per character (its low 8 bits), so a CRC character goes out as one byte.
        /// </summary>
        public static byte[] GetBytes(string s)
        {
            byte[] bytes = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
                bytes[i] = (byte)s[i];
            return bytes;
        }

        /// <summary>
        /// True when every bit of flag is set in value.
        /// </summary>
        public static bool Contains<T>(T flag, T value) where T : struct, Enum
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// A command-line argument "address:port" gives TCP connection arguments; anything else gives null.
        /// </summary>
        public static ConnectEventArgs GenerateServerConnectEventArgs(string arg)
        {
            int colon = arg.LastIndexOf(':');
            IPAddress address;
            int port;
            if (colon < 0 || !IPAddress.TryParse(arg.Substring(0, colon), out address) ||
                !int.TryParse(arg.Substring(colon + 1), out port) || port < 1 || port > 65535)
                return null;
            return new ConnectEventArgs(ConnectionType.Network, new ConnectionInfo(address, port), true);
        }
    }
}
