/*
 * Wraps a six-character data field holding three two-digit hex values: connection option at 0,
 * connection type at 2 and COM port at 4, read and written through ReadInt and Set.
 */
using System.Linq;
using Talrenix.Lpa.Interface;
using Talrenix.Communications;
using Talrenix.Lpa;

namespace Talrenix.Lpa.Interface
{
    public class ConnectionMessage : Message
    {
        public const int DataLength = 6;

        public ConnectionMessage()
            : base()
        {
            // Pre-fill with zeros so the setters, which overwrite existing characters, have
            // positions to write to.
            while (data.Length < 6)
            {
                data.Append('0');
            }
        }

        public ConnectionMessage(string msg)
            : base(msg)
        {

        }

        public ConnectionOption ConnectionOption
        {
            get
            {
                return (ConnectionOption)ReadInt(0, 2);
            }
            set
            {
                Set((int)value, 0, 2);
            }
        }

        public ConnectionType ConnectionType
        {
            get
            {
                return (ConnectionType)ReadInt(2, 2);
            }
            set
            {
                Set((int)value, 2, 2);
            }
        }

        public int ComPort
        {
            get
            {
                // For example, port 12 is stored as "0C".
                return ReadInt(4, 2);
            }
            set
            {
                Set(value, 4, 2);
            }
        }
    }
}
