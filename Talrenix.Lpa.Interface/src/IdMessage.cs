using System.Collections.Generic;
using System.Linq;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// This message is used to get the ID of the device.
    /// </summary>
    public class IdMessage : Message
    {
        public IdMessage()
            : base()
        {

        }

        public IdMessage(string msg)
            : base(msg)
        {

        }

        /// <summary>
        /// The firmware text is the whole data field, with no fixed length.
        /// </summary>
        public string Firmware
        {
            get
            {
                return data.ToString();

            }
            set
            {
                // Clears the data before adding the new text; the checksum stays stale until
                // SetProperties or FixChecksum runs.
                data.Remove(0, data.Length);
                data.Append(value);
            }
        }
    }
}
