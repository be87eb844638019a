/*
 * Reads and writes a single hex character as an on/off flag, with "1" meaning enabled; it is built
 * only from a received message string.
 */
namespace Talrenix.Lpa.Interface
{
    public class ServerCommunicationMessage : Message
    {
        public ServerCommunicationMessage(string msg)
            : base(msg)
        {

        }

        public bool Enabled
        {
            get
            {
                return ReadInt(0, 1) == 1;
            }
            set
            {
                Set(value ? 1 : 0, 0, 1);
            }
        }
    }
}
