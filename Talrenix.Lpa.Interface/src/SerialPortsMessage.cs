/*
 * Builds a port list in the same format as ListMessage: a two-hex-digit count, then each port in
 * two hex digits, so ports 3 and 12 give "02030C".
 */
using System.Collections.Generic;
using System.Linq;

namespace Talrenix.Lpa.Interface
{
    public class SerialPortsMessage : Message
    {
        public SerialPortsMessage()
            : base()
        {

        }

        public SerialPortsMessage(string msg)
            : base(msg)
        {

        }

        public void SetPorts(int[] ports)
        {
            data.Remove(0, data.Length);
            data.Append(ports.Length.ToString("X").PadLeft(2, '0'));
            for (int i = 0; i < ports.Length; i++)
            {
                data.Append(ports[i].ToString("X").PadLeft(2, '0'));
            }
        }
    }
}
