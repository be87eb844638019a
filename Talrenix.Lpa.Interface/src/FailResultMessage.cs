/*
 * Holds a fail result as six hex characters: the wire number in the first two and FailedBits in
 * the next four, so flag values up to 0xFFFF fit. The wire number lets AckResend match it per
 * wire.
 */
using System.Linq;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    public class FailResultMessage : Message, IWireNumber
    {
        public FailResultMessage()
            : base()
        {
            while (data.Length < 6)
            {
                data.Append('0');
            }
        }

        public FailResultMessage(string msg)
            : base(msg)
        {

        }

        public int WireNumber
        {
            get
            {
                return ReadInt(0, 2);
            }
            set
            {
                Set(value, 0, 2);
            }
        }

        public FailedBits FailedBits
        {
            get
            {
                return (FailedBits)ReadInt(2, 4);
            }
            set
            {
                Set((int)value, 2, 4);
            }

        }
    }
}
